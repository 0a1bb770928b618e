/*
 * Drives the level selection screen through its public hook methods, then checks PlayerPrefs
 * values and which named scene objects are active. Every test gets the screen from the Screen
 * helper, which stores GameMode before scene 2 opens, so the mode is already in place when the
 * screen starts. The tests cover several behaviours: career unlocking, free mode keeping the
 * level, the vehicle each career level forces, colours kept per vehicle, control choice, tab
 * toggling, back navigation, and a scene load delayed in scaled time.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SelectionScreenTests : GameTest
{
	/// <summary>
	/// GameMode is written after scenes 0 and 1 open and before scene 2 opens, so the selection
	/// screen reads the mode that the caller asked for.
	/// </summary>
	private static SelectionModeScript Screen(string mode)
	{
		Open(0, 1);
		PlayerPrefs.SetString("GameMode", mode);
		Open(2);
		return O("selectionMode").GetComponent<SelectionModeScript>();
	}

	[Fact]
	public void OpeningInCareerUnlocksCompletedLevelsAndResetsTheChoices()
	{
		// With three completed levels the loop below expects lock images 0 to 2 hidden and 3 to 8
		// shown; for example i = 2 gives false and i = 3 gives true.
		PlayerPrefs.SetInt("CompletedLevels", 3);
		PlayerPrefs.SetInt("SelectedLevel", 5);
		Screen("Career");
		for (int i = 0; i < 9; i++)
		{
			Assert.Equal(i >= 3, O("lockImages" + i).activeSelf);
		}
		Assert.True(O("CareerModeSelectionView").activeSelf);
		Assert.False(O("FreeModeSelectionView").activeSelf);
		// The preset level 5 is expected to be reset to 1 in Career mode, and vehicle, control and
		// truck colour to Truck, Steering and Red.
		Assert.Equal(1, PlayerPrefs.GetInt("SelectedLevel"));
		Assert.Equal("Truck Steering Red", PlayerPrefs.GetString("SelectedVehicle") + " " + PlayerPrefs.GetString("SelectedControl") + " " + PlayerPrefs.GetString("SelectedTruck"));
		Assert.Equal(new KeyValuePair<string, string>(MoPubAds._interstitialOnSelectionId, MoPubAds._locSelectionScene), MoPubAds.Requests[0]);
		// This counts Level_Selection screen hits instead of checking their position, and expects
		// exactly two.
		Assert.Equal(2, GoogleAnalyticsV4.Hits.FindAll(hit => hit == "screen Level_Selection").Count);
	}

	[Fact]
	public void FreeModeKeepsTheLevelAndFirstRunOrUnknownModeShowsNoUnlockOrView()
	{
		PlayerPrefs.SetInt("SelectedLevel", 5);
		PlayerPrefs.SetString("SelectedVehicle", "Heli");
		Screen("Free");
		Assert.True(O("FreeModeSelectionView").activeSelf);
		Assert.False(O("CareerModeSelectionView").activeSelf);
		Assert.Equal(5, PlayerPrefs.GetInt("SelectedLevel"));
		Assert.Equal("Truck", PlayerPrefs.GetString("SelectedVehicle"));

		// The second half uses a mode name the screen does not expect and checks that
		// CompletedLevels is created as 0, so lock image 0 shows and neither view is active.
		UnityHost.Reset();
		Screen("Story");
		Assert.True(PlayerPrefs.HasKey("CompletedLevels"));
		Assert.Equal(0, PlayerPrefs.GetInt("CompletedLevels"));
		Assert.True(O("lockImages0").activeSelf);
		Assert.False(O("CareerModeSelectionView").activeSelf || O("FreeModeSelectionView").activeSelf);
	}

	[Fact]
	public void PickingALevelLightsItsFireAndFixesTheVehicle()
	{
		SelectionModeScript screen = Screen("Career");
		// The hook names are built from the number, so each of the ten level hooks is found by
		// reflection; levels 2, 5 and 9 expect Heli and all others Truck.
		for (int level = 1; level <= 10; level++)
		{
			typeof(SelectionModeScript).GetMethod("hookLevel" + level + "Selected").Invoke(screen, null);
			// Checks are made only after one frame has run following the pick.
			UnityHost.RunFrames(1);
			bool heli = level == 2 || level == 5 || level == 9;
			Assert.Equal(level, PlayerPrefs.GetInt("SelectedLevel"));
			Assert.Equal(heli ? "Heli" : "Truck", PlayerPrefs.GetString("SelectedVehicle"));
			for (int i = 0; i < 10; i++)
			{
				// Only the fire image at index level - 1 may be active; level 5, for example,
				// lights fireImages4 alone.
				Assert.Equal(i == level - 1, O("fireImages" + i).activeSelf);
			}
			Assert.Equal(heli, O("vehiclesHeliRed").activeSelf && O("vehiclesHeliYellow").activeSelf);
			Assert.Equal(!heli, O("vehiclesTruckRed").activeSelf && O("vehiclesTruckYellow").activeSelf);
			Assert.True(O("Steering").activeSelf);
			// Steering stays offered for both vehicles, while Arrows is expected only for a truck.
			Assert.Equal(!heli, O("Arrows").activeSelf);
		}
	}

	[Fact]
	public void FreeModeHeliOffersNoArrows()
	{
		SelectionModeScript screen = Screen("Free");
		// A free mode heli expects Steering1 and no arrows in either control group, and switching
		// back to a truck must bring both arrow objects back.
		screen.hookFreeModeRedHeliSelected();
		UnityHost.RunFrames(1);
		Assert.True(O("Steering1").activeSelf);
		Assert.False(O("Arrows1").activeSelf || O("Arrows").activeSelf);
		screen.hookFreeModeYellowTruckSelected();
		UnityHost.RunFrames(1);
		Assert.True(O("Arrows1").activeSelf && O("Arrows").activeSelf);
	}

	[Fact]
	public void ColoursAreKeptPerVehicleAndFreeModeSetsVehicleWithColour()
	{
		SelectionModeScript screen = Screen("Career");
		screen.hookYellowTruckSelected();
		screen.hookRedHeliSelected();
		// Career colour hooks change only the colour key of their vehicle and leave the other
		// vehicle's colour as it was.
		Assert.Equal("Yellow Red", PlayerPrefs.GetString("SelectedTruck") + " " + PlayerPrefs.GetString("SelectedHeli"));
		screen.hookRedTruckSelected();
		screen.hookYellowHeliSelected();
		Assert.Equal("Red Yellow", PlayerPrefs.GetString("SelectedTruck") + " " + PlayerPrefs.GetString("SelectedHeli"));
		screen.hookFreeModeRedHeliSelected();
		Assert.Equal("Heli Red", PlayerPrefs.GetString("SelectedVehicle") + " " + PlayerPrefs.GetString("SelectedHeli"));
		screen.hookFreeModeYellowTruckSelected();
		Assert.Equal("Truck Yellow", PlayerPrefs.GetString("SelectedVehicle") + " " + PlayerPrefs.GetString("SelectedTruck"));
		screen.hookFreeModeYellowHeliSelected();
		screen.hookFreeModeRedTruckSelected();
		// Free mode hooks also set SelectedVehicle, so the last pick decides the vehicle, while
		// SelectedHeli keeps the Yellow set just before.
		Assert.Equal("Truck Red Yellow", PlayerPrefs.GetString("SelectedVehicle") + " " + PlayerPrefs.GetString("SelectedTruck") + " " + PlayerPrefs.GetString("SelectedHeli"));
	}

	[Fact]
	public void PickingAControlStoresIt()
	{
		SelectionModeScript screen = Screen("Career");
		screen.hookArrowControlSelected();
		Assert.Equal("Arrow", PlayerPrefs.GetString("SelectedControl"));
		screen.hookTiltControlSelected();
		Assert.Equal("Tilt", PlayerPrefs.GetString("SelectedControl"));
		screen.hookSteeringControlSelected();
		Assert.Equal("Steering", PlayerPrefs.GetString("SelectedControl"));
	}

	[Fact]
	public void EachTabTurnsOnOneButtonAndOneTab()
	{
		SelectionModeScript screen = Screen("Career");
		string[] career = { "Level", "Vehicle", "Controls" };
		Action[] careerTabs = { screen.hookCareerModeLevelSelectionTab, screen.hookCareerModeVehicleSelectionTab, screen.hookCareerModeControlsSelectionTab };
		string[] free = { "Vehicle", "Controls" };
		Action[] freeTabs = { screen.hookFreeModeVehicleSelectionTab, screen.hookFreeModeControlsSelectionTab };
		AssertTabs("CareerMode", career, careerTabs);
		AssertTabs("FreeMode", free, freeTabs);
	}

	/// <summary>
	/// Invokes each tab action in turn; only the matching index may show its Selected button and
	/// SelectionTab, and the others show UnSelected. For example, with on = 1 in career,
	/// CareerModeVehicleButtonSelected is active.
	/// </summary>
	private static void AssertTabs(string view, string[] names, Action[] tabs)
	{
		for (int on = 0; on < tabs.Length; on++)
		{
			tabs[on]();
			for (int i = 0; i < names.Length; i++)
			{
				Assert.Equal(i == on, O(view + names[i] + "ButtonSelected").activeSelf);
				Assert.Equal(i != on, O(view + names[i] + "ButtonUnSelected").activeSelf);
				Assert.Equal(i == on, O(view + names[i] + "SelectionTab").activeSelf);
			}
		}
	}

	[Fact]
	public void BackAndEscapeOpenTheModeMenu()
	{
		SelectionModeScript screen = Screen("Career");
		screen.hookGoBackToGameMode();
		// The click sound is checked before any frame runs, and the scene change is checked only
		// after one frame.
		Assert.True(O("buttonClick").GetComponent<AudioSource>().isPlaying);
		UnityHost.RunFrames(1);
		Assert.Equal("ModeSelection", Application.loadedLevelName);
		// Scene 2 is opened again so that holding Escape for a frame is tested from a fresh screen
		// and must also lead to ModeSelection.
		Open(2);
		UnityHost.HoldKey(KeyCode.Escape);
		UnityHost.RunFrames(1);
		Assert.Equal("ModeSelection", Application.loadedLevelName);
	}

	[Fact]
	public void NextShowsLoadingAndOpensGamePlayAfterATenthOfASecondButNotWhilePaused()
	{
		SelectionModeScript screen = Screen("Career");
		// With timeScale 0 a full second passes without loading. At scale 1, 0.05 s still shows
		// LevelSelection, and after 0.11 s in total GamePlay is open, which matches a delay of a
		// tenth of a second in scaled time.
		Time.timeScale = 0f;
		screen.hookGoNextToGamePlayScene();
		Assert.True(O("loadingImage").activeSelf && O("loadingImage1").activeSelf);
		UnityHost.RunSeconds(1f);
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		Time.timeScale = 1f;
		UnityHost.RunSeconds(0.05f);
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		UnityHost.RunSeconds(0.06f);
		Assert.Equal(Scenes.GamePlay, Application.loadedLevelName);
	}
}
