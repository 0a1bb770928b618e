/*
 * Checks free mode: the vehicle, camera and controls the selection turns on, the switches between
 * on foot, helicopter and truck, fires that restart at spawn points once put out, and the pause
 * button. The last two tests build single scripts with Make rather than playing the scenes.
 */
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

public class FreeModeTests : GameTest
{
	[Fact]
	public void StartShowsTheChosenTruckAndTheFirstFireAtSpawnPointZero()
	{
		Play("Free", 1, "Truck");
		Assert.True(O("truck").activeSelf && O("truckCanvas").activeSelf && O("truckCamera").activeSelf && O("truckSteering").activeSelf);
		Assert.False(O("camera").activeSelf || O("heli").activeSelf || O("firstPerson").activeSelf || O("leftArrow").activeSelf);
		Assert.Equal("redTruckTexture", Paint("truckRend"));
		Assert.Equal(O("spawnPoints0").transform.position, Burning().transform.position);
	}

	[Fact]
	public void StartShowsTheChosenHelicopterWithArrowsOnTheTruckCanvas()
	{
		Play("Free", 1, "Heli", "Yellow", "Arrow");
		Assert.True(O("heli").activeSelf && O("heliCanvas").activeSelf && O("heliFollowCamera").activeSelf && O("camera").activeSelf);
		Assert.False(O("truck").activeSelf || O("truckCanvas").activeSelf || O("truckSteering").activeSelf);
		Assert.True(O("leftArrow").activeSelf && O("rightArrow").activeSelf);
		Assert.Equal("yellowHeliTexture", Paint("heliRend"));
	}

	[Fact]
	public void EachSwitchShowsOneModeAndOnlyTheTruckTurnsTheCameraOff()
	{
		Play("Free", 1, "Truck");
		FreeModeManager manager = O("freeModeManager").GetComponent<FreeModeManager>();
		// Row i lists the objects that must be on only after hooks[i]. The camera is switched on
		// first so each hook's effect on it shows: after on foot (0) and helicopter (1) it stays
		// on, and after the truck (2) it is off.
		string[][] modes = { new string[] { "firstPerson", "firstPersonCanvas" }, new string[] { "heli", "heliCanvas", "heliFollowCamera" }, new string[] { "truck", "truckCanvas", "truckCamera" } };
		Action[] hooks = { manager.hookFreeModeFirstPerson, manager.hookFreeModeHeli, manager.hookFreeModeTruck };
		O("camera").SetActive(true);
		for (int on = 0; on < hooks.Length; on++)
		{
			hooks[on]();
			for (int mode = 0; mode < modes.Length; mode++)
			{
				Assert.All(modes[mode], name => Assert.Equal(mode == on, O(name).activeSelf));
			}
			Assert.Equal(on != 2, O("camera").activeSelf);
		}
	}

	[Fact]
	public void AFireOutHidesAndANewOneStartsAtASpawnPoint()
	{
		Play("Free", 1, "Truck");
		// These are the nine spawn point positions; every new fire must start at one of them.
		Vector3[] points = new Vector3[9];
		for (int i = 0; i < points.Length; i++)
		{
			points[i] = O("spawnPoints" + i).transform.position;
		}
		for (int i = 0; i < 3; i++)
		{
			GameObject fire = this.PutOut();
			Assert.NotSame(fire, Burning());
			Assert.Contains(Burning().transform.position, points);
		}
	}

	[Fact]
	public void PauseFreezesTimeAndTheNextPressResumes()
	{
		// No scene is needed: the button toggles the global Time.timeScale between 0 and 1, so a
		// second press resumes.
		FreeModePauseButton pause = Make<FreeModePauseButton>();
		pause.hookFreeModePauseButton();
		Assert.Equal(0f, Time.timeScale);
		pause.hookFreeModePauseButton();
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void OnFootRigFollowsItsScriptAndTheHelicopterShowsEveryPart()
	{
		FreeModeFirstPerson onFoot = Make<FreeModeFirstPerson>("firstPerson", "firstPersonCanvas");
		onFoot.gameObject.SetActive(true);
		Assert.True(onFoot.firstPerson.activeSelf && onFoot.firstPersonCanvas.activeSelf);
		onFoot.gameObject.SetActive(false);
		Assert.False(onFoot.firstPerson.activeSelf || onFoot.firstPersonCanvas.activeSelf);

		// Every public field of FreeModeHeli is treated as a part, and Make gets each field's
		// name, so any part declared there is checked too.
		FieldInfo[] parts = typeof(FreeModeHeli).GetFields();
		FreeModeHeli heli = Make<FreeModeHeli>(Array.ConvertAll(parts, part => part.Name));
		heli.gameObject.SetActive(true);
		UnityHost.RunFrames(1);
		Assert.All(parts, part => Assert.True(((GameObject)part.GetValue(heli)).activeSelf, part.Name));
	}
}
