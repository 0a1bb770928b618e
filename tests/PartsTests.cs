/*
 * Tests single game scripts on their own, built with new GameObject or Make instead of playing a
 * scene. The scripts covered are fire and water, touch button sizes, camera and water gun views,
 * truck paint, nitro and impulse forces, aiming, gun sway and ground materials. Each test sets
 * fields by hand, runs a few UnityHost frames or calls a hook, and checks the result, often in
 * terms of Time.deltaTime so the figures hold whatever frame length UnityHost uses.
 */
using System;
using EVP;
using UnityEngine;
using Xunit;

public class PartsTests : GameTest
{
	[Fact]
	public void HoseWaterLowersAFireByTenASecondAndSprayByATenth()
	{
		GameObject fire = new GameObject("fire");
		ParticleSystem particles = fire.AddComponent<ParticleSystem>();
		particles.emissionRate = 10f;
		fire.AddComponent<ContactWithWater>();
		GameObject water = new GameObject("water");
		water.tag = "FireBrigadeWater";
		water.AddComponent<Collider>();
		GameObject rain = new GameObject("rain");
		rain.AddComponent<Collider>();
		// One frame runs first so that deltaTime is set and the fire's script has woken before any
		// touch.
		UnityHost.RunFrames(1);
		// Water particles lower the rate by 0.1 per second, trigger contact with FireBrigadeWater
		// by 10 per second, and the untagged rain by nothing. With deltaTime 0.02 the rate goes
		// 10, 9.998, 9.998, 9.798.
		UnityHost.Touch(fire, water, Contact.OnParticleCollision);
		Assert.Equal(10f - 0.1f * Time.deltaTime, particles.emissionRate, 4);
		UnityHost.Touch(fire, rain, Contact.OnTriggerStay);
		Assert.Equal(10f - 0.1f * Time.deltaTime, particles.emissionRate, 4);
		UnityHost.Touch(fire, water, Contact.OnTriggerStay);
		Assert.Equal(10f - 10.1f * Time.deltaTime, particles.emissionRate, 4);
	}

	[Fact]
	public void TouchButtonsGrowWhilePressedAndBrakeLightsFollowReverse()
	{
		ChangeButtonSizes buttons = Make<ChangeButtonSizes>("accelrate", "reverse", "steering", "leftArrow", "rightArrow", "brakeLights");
		(Action press, Action release, GameObject button, Vector2 pressed, Vector2 released)[] cases =
		{
			(buttons.hookAccelratePressedSize, buttons.hookAccelrateReleasedSize, buttons.accelrate, new Vector2(70f, 120f), new Vector2(60f, 114f)),
			(buttons.hookReversePressedSize, buttons.hookReverseReleasedSize, buttons.reverse, new Vector2(82f, 84f), new Vector2(76f, 78f)),
			(buttons.hookSteeringPressedSize, buttons.hookSteeringReleasedSize, buttons.steering, new Vector2(180f, 180f), new Vector2(150f, 150f)),
			(buttons.hookLeftArrowPressedSize, buttons.hookLeftArrowReleasedSize, buttons.leftArrow, new Vector2(130f, 130f), new Vector2(100f, 100f)),
			(buttons.hookRightArrowPressedSize, buttons.hookRightArrowReleasedSize, buttons.rightArrow, new Vector2(130f, 130f), new Vector2(100f, 100f))
		};
		foreach ((Action press, Action release, GameObject button, Vector2 pressed, Vector2 released) touch in cases)
		{
			RectTransform rect = touch.button.AddComponent<RectTransform>();
			touch.press();
			Assert.Equal(touch.pressed, rect.sizeDelta);
			// Brake lights are on only while reverse is pressed, and off after any release.
			Assert.Equal(touch.button == buttons.reverse, buttons.brakeLights.activeSelf);
			touch.release();
			Assert.Equal(touch.released, rect.sizeDelta);
			Assert.False(buttons.brakeLights.activeSelf);
		}
	}

	[Fact]
	public void HelicopterCameraSwitchKeepsOneCameraOn()
	{
		CameraChangeForHeli cameras = Make<CameraChangeForHeli>("mainCam", "sideCam");
		cameras.mainCam.SetActive(true);
		cameras.SwitchCamera();
		Assert.True(!cameras.mainCam.activeSelf && cameras.sideCam.activeSelf);
		cameras.SwitchCamera();
		Assert.True(cameras.mainCam.activeSelf && !cameras.sideCam.activeSelf);
	}

	[Fact]
	public void HelicopterWaterGunViewTogglesAndReturnsOnlyFromTheGunView()
	{
		ChangeHeliWaterGunView view = Make<ChangeHeliWaterGunView>("mainCamera", "waterGunCamera", "objectiveText");
		// The gun view is off, so returning to the main camera does nothing and both stay off.
		// Only the toggle turns the main camera on, and the second toggle swaps to the gun camera.
		view.HookActiveMainCamera();
		Assert.False(view.mainCamera.activeSelf || view.waterGunCamera.activeSelf);
		view.HookEnableDisableWaterGun();
		Assert.True(view.mainCamera.activeSelf && !view.waterGunCamera.activeSelf);
		view.HookEnableDisableWaterGun();
		Assert.True(!view.mainCamera.activeSelf && view.waterGunCamera.activeSelf);
		view.HookActiveMainCamera();
		Assert.True(view.mainCamera.activeSelf && !view.waterGunCamera.activeSelf);
		view.objectiveText.SetActive(true);
		view.removeObjectiveText();
		Assert.False(view.objectiveText.activeSelf);
	}

	[Fact]
	public void RepaintFlipsEachOfTheSevenRenderersBetweenRedAndYellow()
	{
		ChangeTruckTexture paint = Make<ChangeTruckTexture>();
		paint.redTexture = new Texture();
		paint.yellowTexture = new Texture();
		paint.rend = new MeshRenderer[7];
		for (int i = 0; i < 7; i++)
		{
			paint.rend[i] = new GameObject("rend" + i).AddComponent<MeshRenderer>();
			paint.rend[i].materials = new Material[] { new Material(), new Material() };
			// Renderer 0 paints its second material and the others their first. Even renderers
			// start red and odd ones yellow, so rend[3] must end red and rend[4] yellow.
			paint.rend[i].materials[i == 0 ? 1 : 0].mainTexture = i % 2 == 0 ? paint.redTexture : paint.yellowTexture;
		}
		paint.ChangeTexture();
		for (int i = 0; i < 7; i++)
		{
			Assert.Same(i % 2 == 0 ? paint.yellowTexture : paint.redTexture, paint.rend[i].materials[i == 0 ? 1 : 0].mainTexture);
		}
	}

	[Fact]
	public void NitroImpulseOncePerPressAccelerationWhileHeldBothBelowMaxVelocity()
	{
		VehicleNitro nitro = Make<VehicleNitro>();
		Rigidbody body = nitro.gameObject.AddComponent<Rigidbody>();
		nitro.mode = VehicleNitro.Mode.Impulse;
		nitro.gameObject.SetActive(true);
		// N held for three frames adds 10 along z once, not once a frame; at z = 50 a second press
		// adds nothing.
		UnityHost.HoldKey(KeyCode.N);
		UnityHost.RunFrames(3);
		Assert.Equal(new Vector3(0f, 0f, 10f), body.velocity);
		body.velocity = new Vector3(0f, 0f, 50f);
		UnityHost.HoldKey(KeyCode.N);
		UnityHost.RunFrames(1);
		Assert.Equal(new Vector3(0f, 0f, 50f), body.velocity);

		// Acceleration mode also adds nothing at 50. From rest, two held frames give 20·deltaTime
		// along z (0.4 at deltaTime 0.02), and releasing N stops any further gain.
		nitro.mode = VehicleNitro.Mode.Acceleration;
		UnityHost.RunFrames(1);
		Assert.Equal(new Vector3(0f, 0f, 50f), body.velocity);
		body.velocity = Vector3.zero;
		UnityHost.RunFrames(2);
		Assert.Equal(20f * Time.deltaTime, body.velocity.z, 4);
		UnityHost.ReleaseKey(KeyCode.N);
		UnityHost.RunFrames(1);
		Assert.Equal(20f * Time.deltaTime, body.velocity.z, 4);
	}

	[Fact]
	public void ImpulseKeyAddsVelocityAlongItsDirection()
	{
		RigidbodyImpulse impulse = Make<RigidbodyImpulse>();
		// A direction of (0, 2, 0) with E held for two frames must end at velocity (0, 6, 0); the
		// test adds no Rigidbody itself.
		impulse.direction = new Vector3(0f, 2f, 0f);
		impulse.gameObject.SetActive(true);
		UnityHost.HoldKey(KeyCode.E);
		UnityHost.RunFrames(2);
		Assert.Equal(new Vector3(0f, 6f, 0f), impulse.GetComponent<Rigidbody>().velocity);
	}

	[Fact]
	public void LookAtTurnsPartWayWhenSmoothAtOnceOtherwiseAndArrowFollowsItsObject()
	{
		GameObject target = new GameObject("target");
		target.transform.position = new Vector3(10f, 0f, 10f);
		// The look object stays at the origin, so aim faces the target: a 45° turn about y, with y
		// = sin 22.5° ≈ 0.383 and w ≈ 0.924.
		Quaternion aim = Quaternion.LookRotation(target.transform.position);
		LookAtTargetController look = Make<LookAtTargetController>();
		look.gameObject.SetActive(true);
		UnityHost.RunFrames(1);
		Assert.Equal(Quaternion.identity, look.transform.rotation);
		look.Target = target.transform;
		UnityHost.RunFrames(1);
		// When smoothed, one frame turns only part way: y must lie between 0.01 and 0.01 short of
		// aim.y.
		Assert.InRange(look.transform.rotation.y, 0.01f, aim.y - 0.01f);
		look.smooth = false;
		UnityHost.RunFrames(1);
		Assert.Equal(aim, look.transform.rotation);

		ArrowDirection arrow = Make<ArrowDirection>();
		arrow.objectToLookAt = target.transform;
		arrow.gameObject.SetActive(true);
		UnityHost.RunFrames(1);
		Assert.Equal(aim, arrow.transform.rotation);
		target.transform.position = new Vector3(-5f, 0f, 5f);
		UnityHost.RunFrames(1);
		Assert.Equal(Quaternion.LookRotation(target.transform.position), arrow.transform.rotation);
	}

	[Fact]
	public void GunSwaysWithTheSineOfTime()
	{
		GunSway gun = Make<GunSway>();
		gun.transform.localPosition = new Vector3(1f, 2f, 3f);
		gun.gameObject.SetActive(true);
		UnityHost.RunFrames(1);
		// Both x and y move by sin(4t)/200 from the start position while z stays; at t = 0.5 that
		// is sin 2 / 200 ≈ 0.0045.
		float sway = Mathf.Sin(Time.time * 4f) / 200f;
		Assert.Equal(1f + sway, gun.transform.localPosition.x, 5);
		Assert.Equal(2f + sway, gun.transform.localPosition.y, 5);
		Assert.Equal(3f, gun.transform.localPosition.z);
	}

	[Fact]
	public void GroundMaterialIsTheFirstEntryForItsPhysicMaterialElseNull()
	{
		PhysicMaterial ice = new PhysicMaterial();
		GroundMaterial first = new GroundMaterial();
		first.physicMaterial = ice;
		GroundMaterial second = new GroundMaterial();
		second.physicMaterial = ice;
		GroundMaterialManager manager = Make<GroundMaterialManager>();
		manager.groundMaterials = new GroundMaterial[] { first, second };
		// Both entries share ice, and the first one is returned; a physic material with no entry
		// gives null.
		Assert.Same(first, manager.GetGroundMaterial(ice));
		Assert.Null(manager.GetGroundMaterial(new PhysicMaterial()));
	}
}
