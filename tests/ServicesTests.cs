/*
 * Checks that GameManager and GoogleAnalytics carry across scene openings and that start counts,
 * rate-us and level progress land in PlayerPrefs. Screen views and events are expected to appear
 * in GoogleAnalyticsV4.Hits in a fixed order.
 */
using UnityEngine;
using Xunit;

public class ServicesTests : GameTest
{
	[Fact]
	public void GameManagerIsFoundOrMadeAndKeptAndCountsEachStart()
	{
		Open(0);
		GameManager inScene = O("gameManager").GetComponent<GameManager>();
		Assert.Same(inScene, GameManager.instance);
		Assert.Equal(1, PlayerPrefs.GetInt("gamecountkey"));
		// After scene 1, isActive is false but instance still yields an object, which must be the
		// same one after scene 2 opens, by which time gamecountkey reaches 2.
		Open(1);
		Assert.False(GameManager.isActive);
		GameManager made = GameManager.instance;
		Open(2);
		Assert.Same(made, GameManager.instance);
		Assert.Equal(2, PlayerPrefs.GetInt("gamecountkey"));
		made.Rateus();
		Assert.Equal("true", PlayerPrefs.GetString("Rateuskey"));
		made.LevelCompleted();
		Assert.Equal(2, made.LevelNumber);
	}

	[Fact]
	public void AnalyticsKeepsOneSessionAndLogsEachSceneAndEvent()
	{
		Open(0, 1);
		GoogleAnalytics.instance.SendEvent(GameAnalytics_Events.LevelEnded);
		Open(0, 2, 3);
		// Scene 0 opens twice but only one session start is expected, and Level_Selection appears
		// twice for the single opening of scene 2.
		Assert.Equal(new string[] { "session start", "screen Main_Menu", "screen Mode_Selection", "event Event_TEST_CAT Event_TEST_ACTION LevelEnded 1", "screen Main_Menu", "screen Level_Selection", "screen Level_Selection", "screen Game_Play" }, GoogleAnalyticsV4.Hits);
	}

	[Fact]
	public void AnalyticsLogsNothingBeforeItsSession()
	{
		// The component is made directly rather than through a scene, so no session exists, and
		// the view and event must add no hits.
		GoogleAnalytics unstarted = Make<GoogleAnalytics>();
		unstarted.SendlogForView(GameAnalytics_Views.Game_Over);
		unstarted.SendEvent(GameAnalytics_Events.InAppPurchased);
		Assert.Empty(GoogleAnalyticsV4.Hits);
	}
}
