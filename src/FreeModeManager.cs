/*
 * Runs the free-roam scene. Start briefly enables each vehicle's canvas and controls and then
 * hides the canvases, picks steering or arrow controls from PlayerPrefs, and spawns a fire and
 * smoke at the first spawn point. It then retextures the saved vehicle colour and switches to that
 * vehicle. Update watches the current fire's emission rate and, once it is below zero, retires
 * that fire and smoke and spawns a new pair at a random point. Each public hook method activates
 * one mode (first person, helicopter or truck) and deactivates the other two.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class FreeModeManager : MonoBehaviour {

	public Texture yellowTruckTexture;
	public Texture redTruckTexture;
	public MeshRenderer[] truckRend;
	public Texture yellowHeliTexture;
	public Texture redHeliTexture;
	public MeshRenderer[] heliRend;

	public GameObject firstPerson;
	public GameObject firstPersonCanvas;

	public GameObject heli;
	public GameObject heliCanvas;
	public GameObject heliFollowCamera;
	public GameObject heliControlPanel;
	public GameObject leftJoyStick;
	public GameObject rightJoyStick;
	public GameObject waterGunOnOff;
	public GameObject camerSwitch;

	public GameObject truck;
	public GameObject truckCanvas;
	public GameObject truckAccelrate;
	public GameObject truckReverse;
	public GameObject truckSteering;
	public GameObject leftArrow;
	public GameObject rightArrow;
	public GameObject truckCameraChange;
	public GameObject truckWaterGun;
	public GameObject truckSiren;
	public GameObject truckHorn;
	public GameObject truckPause;
	public GameObject truckCamera;
	public GameObject camera;

	public GameObject freeModeCanvas;
	public GameObject TruckButton;
	public GameObject helicopterButton;
	public GameObject firstPersonButton;

	public GameObject fireObject;
	/// <summary>
	/// Particle system of the current fire; Update reads it every frame, which works because Start
	/// assigns it before the first Update.
	/// </summary>
	ParticleSystem fire;
	/// <summary>
	/// Holds the CompareTo result, not a rate; Update treats -1 as below zero.
	/// </summary>
	float emissionrate;
	GameObject obj;

	public GameObject smoke;
	GameObject smokeInstance;

	public Transform[] spawnPoints;
	int spawnIndex;

	private void ChangeTextureTruck(MeshRenderer[] rend, Texture texture)
	{
		// Only the second material slot of the first renderer takes the texture, so that renderer
		// needs at least two materials; reading materials gives the renderer its own material
		// copies.
		rend[0].materials[1].mainTexture = texture;
		// Renderers 1 to 6 get the texture on their main material, so the array needs at least
		// seven entries.
		for(int i = 1; i < 7; i++)
		{
			rend[i].material.mainTexture = texture;
		}
	}

	private void ChangeTextureHeli(MeshRenderer[] rend, Texture texture)
	{
		// The helicopter version uses the first renderer's first slot plus renderers 1 and 2, so
		// the array needs at least three entries.
		rend[0].materials[0].mainTexture = texture;
		for(int i = 1; i < 3; i++)
		{
			rend[i].material.mainTexture = texture;
		}
	}

	void Update () {
	
		// CompareTo against 0 gives -1 only while the rate is negative: a rate of 5 gives 1, and
		// exactly 0 gives 0, so neither triggers a respawn.
		emissionrate = fire.emissionRate.CompareTo(0);
		if(emissionrate == -1)
		{
			// The old fire is hidden at once; it and its smoke are destroyed 2 s later.
			obj.SetActive(false);
			Destroy(obj, 2);
			Destroy(smokeInstance, 2);
			// The int overload excludes the upper bound, so this picks 0 to 8 and spawnPoints
			// needs at least nine entries; the same point can come up again.
			spawnIndex = UnityEngine.Random.Range(0, 9);
			obj = Instantiate(fireObject, spawnPoints[spawnIndex].transform.position, UnityEngine.Quaternion.identity) as GameObject;
			obj.SetActive(true);
			// Repointing fire makes the next check read the new instance instead of the retired
			// one.
			fire = obj.GetComponent<ParticleSystem>();

			// The smoke reuses spawnIndex, so it always appears at the same point as its fire.
			smokeInstance = Instantiate(smoke, spawnPoints[spawnIndex].transform.position, UnityEngine.Quaternion.identity) as GameObject;
			smokeInstance.SetActive(true);
		}
	}
	void Start () {
		camera.SetActive(true);
		freeModeCanvas.SetActive(true);

		// Each canvas is switched on with all its controls and then off again, leaving the
		// controls active inside a hidden canvas until a hook shows it.
		truckCanvas.SetActive(true);
		truckAccelrate.SetActive(true);
		truckReverse.SetActive(true);

		// If SelectedControl is neither "Steering" nor "Arrow", both branches are skipped and the
		// wheel and arrows keep their scene states.
		if(PlayerPrefs.GetString("SelectedControl") == "Steering")
		{
			truckSteering.SetActive(true);
			leftArrow.SetActive(false);
			rightArrow.SetActive(false);
		}
		if(PlayerPrefs.GetString("SelectedControl") == "Arrow")
		{
			truckSteering.SetActive(false);
			leftArrow.SetActive(true);
			rightArrow.SetActive(true);
		}

		truckCameraChange.SetActive(true);
		truckWaterGun.SetActive(true);
		truckSiren.SetActive(true);
		truckHorn.SetActive(true);
		truckPause.SetActive(true);
		truckCanvas.SetActive(false);

		heliCanvas.SetActive(true);
		heliControlPanel.SetActive(true);
		leftJoyStick.SetActive(true);
		rightJoyStick.SetActive(true);
		waterGunOnOff.SetActive(true);
		camerSwitch.SetActive(true);
		heliCanvas.SetActive(false);

		// The first fire always starts at spawnPoints[0]; only later fires use random points.
		obj = Instantiate(fireObject, spawnPoints[0].transform.position, UnityEngine.Quaternion.identity) as GameObject;
		obj.SetActive(true);
		fire = obj.GetComponent<ParticleSystem>();

		smokeInstance = Instantiate(smoke, spawnPoints[0].transform.position, UnityEngine.Quaternion.identity) as GameObject;
		smokeInstance.SetActive(true);

		// With no matching SelectedVehicle no hook runs here; an unmatched colour skips the
		// retexture but still switches to the vehicle.
		if(PlayerPrefs.GetString("SelectedVehicle") == "Truck")
		{
			if(PlayerPrefs.GetString("SelectedTruck") == "Red")
			{
				ChangeTextureTruck(truckRend, redTruckTexture);
			}
			if(PlayerPrefs.GetString("SelectedTruck") == "Yellow")
			{
				ChangeTextureTruck(truckRend, yellowTruckTexture);
			}
			hookFreeModeTruck();
		}

		if(PlayerPrefs.GetString("SelectedVehicle") == "Heli")
		{
			if(PlayerPrefs.GetString("SelectedHeli") == "Red")
			{
				ChangeTextureHeli(heliRend, redHeliTexture);
			}
			if(PlayerPrefs.GetString("SelectedHeli") == "Yellow")
			{
				ChangeTextureHeli(heliRend, yellowHeliTexture);
			}
			hookFreeModeHeli();
		}
	}
	
	/// <summary>
	/// Leaves camera unchanged, as hookFreeModeHeli also does.
	/// </summary>
	public void hookFreeModeFirstPerson()
	{
		
		firstPerson.SetActive(true);
		firstPersonCanvas.SetActive(true);
		
		heli.SetActive(false);
		heliCanvas.SetActive(false);
		heliFollowCamera.SetActive(false); 
		
		truck.SetActive(false);
		truckCanvas.SetActive(false);
		truckCamera.SetActive(false);
	}
	
	public void hookFreeModeHeli()
	{
		firstPerson.SetActive(false);
		firstPersonCanvas.SetActive(false);
		
		heli.SetActive(true);
		heliCanvas.SetActive(true);
		heliFollowCamera.SetActive(true); 
		
		truck.SetActive(false);
		truckCanvas.SetActive(false);
		truckCamera.SetActive(false);
	}
	
	public void hookFreeModeTruck()
	{
		// Only this hook turns camera off, and none of the three hooks turns it back on.
		camera.SetActive(false);
		firstPerson.SetActive(false);
		firstPersonCanvas.SetActive(false);
		
		heli.SetActive(false);
		heliCanvas.SetActive(false);
		heliFollowCamera.SetActive(false); 
		
		truckCanvas.SetActive(true);
		truck.SetActive(true);
		truckCamera.SetActive(true);
	}
}
