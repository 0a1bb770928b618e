/*
 * Plays each career level through the game's scenes and checks what the player sees: the vehicle,
 * controls and paint chosen on the selection screen, the tutorial hints that lead to the fire, the
 * order in which fires appear and modes switch, and how a level ends. Each test starts with Play
 * from GameTest and then drives the game only through UnityHost frames, touches and the scripts'
 * hook methods. The ad request list is read to tell whether a level has ended yet.
 */
using System;
using System.Linq;
using EVP;
using UnityEngine;
using Xunit;

public class CareerLevelTests : GameTest
{
	[Fact]
	public void Level1TruckPutsOutItsFire()
	{
		Play("Career", 1, "Truck");
		Assert.True(O("vehicle").activeSelf && O("accelrate").activeSelf);
		Assert.Equal("redTruckTexture", Paint("truckRend"));
		this.PutOut();
		this.AssertLevelEnds(1, "vehicle", "accelrate", "camera", "canvas");
	}

	[Fact]
	public void AFireAtExactlyZeroStillBurns()
	{
		Play("Career", 1, "Truck");
		GameObject fire = Burning();
		// Emission at exactly zero must leave the fire burning and record no CompletedLevels; the
		// fire goes out only once the rate is below zero, as -0.01 shows.
		fire.GetComponent<ParticleSystem>().emissionRate = 0f;
		UnityHost.RunFrames(1);
		Assert.True(fire.activeSelf);
		Assert.False(PlayerPrefs.HasKey("CompletedLevels"));
		fire.GetComponent<ParticleSystem>().emissionRate = -0.01f;
		UnityHost.RunFrames(1);
		Assert.False(fire.activeSelf);
	}

	[Fact]
	public void StartPaintsTheChosenColourAndShowsTheChosenControls()
	{
		Play("Career", 4, "Truck", "Yellow", "Arrow");
		Assert.Equal("yellowTruckTexture", Paint("truckRend"));
		Assert.True(O("leftArrow").activeSelf && O("rightArrow").activeSelf);
		Assert.False(O("steering").activeSelf);
		// Blue and Tilt are values the selection accepts neither of, so nothing is painted and
		// neither the steering wheel nor the arrows show.
		Play("Career", 4, "Truck", "Blue", "Tilt");
		Assert.Null(Paint("truckRend"));
		Assert.False(O("steering").activeSelf || O("leftArrow").activeSelf);
		Play("Career", 5, "Heli", "Yellow");
		Assert.Equal("yellowHeliTexture", Paint("heliRend"));
	}

	/// <summary>
	/// Each dismissal hides its hint and, after its delay, shows the next hint and control.
	/// </summary>
	private static void AssertChain(string firstHint, params (Action dismiss, string hint, string control)[] steps)
	{
		string shown = firstHint;
		Assert.True(O(shown).activeSelf);
		foreach ((Action dismiss, string hint, string control) step in steps)
		{
			step.dismiss();
			// Right after a dismissal the next hint must still be hidden, and it shows only once
			// the delay has passed, which 2.1 seconds of game time must cover. The hint being
			// dismissed is the assertion message, naming the step that failed.
			Assert.False(O(shown).activeSelf || O(step.hint).activeSelf, shown);
			UnityHost.RunSeconds(2.1f);
			Assert.True(O(step.hint).activeSelf && O(step.control).activeSelf, step.hint);
			shown = step.hint;
		}
	}

	[Fact]
	public void Level1TutorialLeadsHintByHintBackToTheFire()
	{
		Play("Career", 1, "Truck");
		Level1TutorialScript tutorial = O("level1TutorialScript").GetComponent<Level1TutorialScript>();
		AssertChain("accelrateText",
			(tutorial.hookRemoveAccelrateBox, "brakeText", "reverse"),
			(tutorial.hookRemoveBrakeBox, "steeringText", "steering"),
			(tutorial.hookRemoveSteeringBox, "cameraText", "camera"),
			(tutorial.hookRemoveCameraSwitchBox, "waterText", "waterGun"),
			(tutorial.hookRemoveWaterGunBox, "truckText", "truck"),
			(tutorial.hookRemoveTruckBox, "sirenText", "siren"),
			(tutorial.hookRemoveSirenBox, "hornText", "horn"));
		GameObject fire = Burning();
		// The fire is hidden first so the test can see the last dismissal turn it back on.
		fire.SetActive(false);
		tutorial.hookRemoveHornBox();
		Assert.False(O("hornText").activeSelf);
		Assert.True(fire.activeSelf);
	}

	[Fact]
	public void Level1TutorialStaysQuietInOtherLevels()
	{
		Play("Career", 4, "Truck");
		// The test reads the named fields back as objects; this is level 4, so a dismissal must
		// show nothing, not even after the delay.
		Level1TutorialScript tutorial = Make<Level1TutorialScript>("accelrateText", "reverse", "brakeText");
		tutorial.gameObject.SetActive(true);
		UnityHost.RunFrames(1);
		tutorial.hookRemoveAccelrateBox();
		UnityHost.RunSeconds(2f);
		Assert.False(tutorial.accelrateText.activeSelf || tutorial.reverse.activeSelf || tutorial.brakeText.activeSelf);
	}

	[Fact]
	public void Level2HelicopterPutsOutItsFire()
	{
		Play("Career", 2, "Heli");
		Assert.True(O("vehicle").activeSelf && O("mainCamera").activeSelf && O("control").activeSelf);
		Assert.Equal("redHeliTexture", Paint("heliRend"));
		this.PutOut();
		this.AssertLevelEnds(2, "vehicle", "mainCamera", "control", "canvas");
	}

	[Fact]
	public void Level2TutorialLeadsToTheWaterGunAndTheFire()
	{
		Play("Career", 2, "Heli");
		Level2TutorialScript tutorial = O("level2TutorialScript").GetComponent<Level2TutorialScript>();
		AssertChain("accelrateText",
			(tutorial.hookRemoveAccelrateBox, "steeringText", "steering"),
			(tutorial.hookRemoveSteeringBox, "CameraSwitchText", "CameraSwitch"),
			(tutorial.hookRemoveCameraSwitchBox, "waterText", "waterGun"));
		GameObject fire = Burning();
		fire.SetActive(false);
		tutorial.hookRemoveWaterGunBox();
		Assert.False(O("waterText").activeSelf);
		Assert.True(fire.activeSelf);
	}

	[Fact]
	public void Level3FireShowsWhenTheTruckReachesItAndIsFoughtOnFoot()
	{
		Play("Career", 3, "Truck");
		Assert.Null(Burning());
		GameObject passer = new GameObject("passer");
		passer.AddComponent<Collider>();
		// A passing collider other than the vehicle must neither show the fire nor take the player
		// on foot.
		UnityHost.Touch(O("level3TruckReaches"), passer, Contact.OnTriggerEnter);
		Assert.Null(Burning());
		Assert.False(O("firstPerson").activeSelf);
		UnityHost.Touch(O("level3TruckReaches"), O("vehicle"), Contact.OnTriggerEnter);
		Assert.True(O("firstPerson").activeSelf && O("FirstPersonCanvas").activeSelf);
		Assert.False(O("vehicle").activeSelf || O("canvas").activeSelf);
		this.PutOut();
		this.AssertLevelEnds(3, "firstPerson", "FirstPersonCanvas");
	}

	[Fact]
	public void Level4TruckFiresBurnInTurn()
	{
		Play("Career", 4, "Truck");
		GameObject first = this.PutOut();
		// After the first fire the next one is a different object, and no ad request may appear
		// before the last fire is out.
		Assert.NotSame(first, Burning());
		Assert.Empty(MoPubAds.Requests);
		this.PutOut();
		this.AssertLevelEnds(4, "vehicle", "steering", "canvas");
	}

	[Fact]
	public void Level5HelicopterFiresBurnInTurn()
	{
		Play("Career", 5, "Heli");
		Assert.Equal("redHeliTexture", Paint("heliRend"));
		GameObject first = this.PutOut();
		Assert.NotSame(first, Burning());
		Assert.Empty(MoPubAds.Requests);
		this.PutOut();
		this.AssertLevelEnds(5, "vehicle", "mainCamera", "control", "canvas");
	}

	[Fact]
	public void Level6FirstFireOnFootThenBackInTheTruck()
	{
		Play("Career", 6, "Truck");
		UnityHost.Touch(O("level6TruckReaches"), O("vehicle"), Contact.OnTriggerEnter);
		Assert.True(O("firstPerson").activeSelf);
		Assert.False(O("vehicle").activeSelf);
		// The water gun camera is switched on so the test can see the level turn it off when the
		// on-foot fire is out.
		O("waterGunCamera").SetActive(true);
		this.PutOut();
		Assert.True(O("truckCamera").activeSelf && O("vehicle").activeSelf && O("canvas").activeSelf);
		Assert.False(O("waterGunCamera").activeSelf || O("firstPerson").activeSelf);
		this.PutOut();
		this.AssertLevelEnds(6, "vehicle", "firstPerson");
	}

	[Fact]
	public void Level7TruckFireThenHelicopterFire()
	{
		Play("Career", 7, "Truck");
		Assert.False(O("vehicle1").activeSelf);
		this.PutOut();
		Assert.True(O("vehicle1").activeSelf && O("canvas1").activeSelf && O("mainCamera").activeSelf && O("control").activeSelf);
		Assert.False(O("vehicle").activeSelf || O("canvas").activeSelf);
		this.PutOut();
		this.AssertLevelEnds(7, "vehicle", "vehicle1", "canvas1", "accelrate1", "mainCamera", "control", "steering1", "waterGun1", "CameraSwitch1");
	}

	[Fact]
	public void Level8EndsWhenAllFourFiresAreOut()
	{
		Play("Career", 8, "Truck");
		for (int i = 0; i < 4; i++)
		{
			Assert.Empty(MoPubAds.Requests);
			this.PutOut();
		}
		// Four distinct objects in fires, all inactive, show that each round put out a different
		// fire.
		Assert.Equal(4, this.fires.Distinct().Count());
		Assert.All(this.fires, fire => Assert.False(fire.activeSelf));
		this.AssertLevelEnds(8, "vehicle", "canvas");
	}

	[Fact]
	public void ReplayingAnEarlierLevelKeepsTheHigherProgress()
	{
		foreach (int level in new int[] { 1, 2, 3, 4, 5, 6, 7, 8 })
		{
			MoPubAds.Requests.Clear();
			// Progress is preset above every level played, so finishing any of them must leave
			// CompletedLevels at 9 rather than lowering it.
			PlayerPrefs.SetInt("CompletedLevels", 9);
			Play("Career", level, level == 2 || level == 5 ? "Heli" : "Truck");
			// Levels with an arrival trigger need the vehicle to touch it before their fire burns.
			if (O("level" + level + "TruckReaches") != null)
			{
				UnityHost.Touch(O("level" + level + "TruckReaches"), O("vehicle"), Contact.OnTriggerEnter);
			}
			// A level has ended once an ad request appears, so fires are put out until one does,
			// whatever their count.
			while (MoPubAds.Requests.Count == 0)
			{
				this.PutOut();
			}
			Assert.Equal(9, PlayerPrefs.GetInt("CompletedLevels"));
		}
	}

	[Fact]
	public void Level10OnFootThenTruckThenHelicopter()
	{
		Play("Career", 10, "Truck");
		Assert.True(O("firstPerson").activeSelf && O("firstPersonCanvas").activeSelf);
		Assert.False(O("truck").activeSelf || O("heli").activeSelf);
		this.PutOut();
		Assert.True(O("truck").activeSelf && O("truckCanvas").activeSelf && O("truckCamera").activeSelf);
		Assert.False(O("firstPerson").activeSelf);
		this.PutOut();
		Assert.True(O("heli").activeSelf && O("heliCanvas").activeSelf && O("heliFollowCamera").activeSelf);
		Assert.False(O("truck").activeSelf);
		this.PutOut();
		this.AssertLevelEnds(9, "heli", "heliCanvas", "truck", "truckCanvas", "firstPerson");
	}
}
