/*
 * Runs level 10 as a chain of three fires, each fought in a different mode. Start spawns three
 * fire and smoke pairs from the same prefabs with only the first active, prepares the truck and
 * helicopter controls, applies the saved vehicle skin and puts the player in first-person mode.
 * Update steps through three stage flags. Putting out the first fire reveals the second and
 * switches to the truck, putting out the second reveals the third and switches to the helicopter,
 * and putting out the third calls LevelCompleted. Each hookFreeMode method leaves one of first
 * person, truck and helicopter active with its canvas, and EndLevel hides everything after a short
 * delay.
 */
using UnityEngine;
using System.Collections;
using EVP;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace EVP {
public class Level10 : MonoBehaviour {
	private int thisLevel = 10;
	/// <summary>
	/// Same as thisLevel, so GameConstants.selectedLevel stays at 10 after this level.
	/// </summary>
	private int nextLevel = 10;

	public Texture yellowTruckTexture;
	public Texture redTruckTexture;
	/// <summary>
	/// Needs at least seven entries, and the first one needs two or more materials.
	/// </summary>
	public MeshRenderer[] truckRend;

	public Texture yellowHeliTexture;
	public Texture redHeliTexture;
	/// <summary>
	/// Needs at least three entries, indexed directly by ChangeTextureHeli.
	/// </summary>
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
	public GameObject truckCamera;

	public Vector3 FPSStartingPosition = new Vector3(0, 0, 0);
	public Vector3 heliStartingPosition = new Vector3(0, 0, 0);
	public Vector3 truckStartingPosition = new Vector3(0, 0, 0);

	//RING FIRE

	public GameObject smoke;



	public GameObject fireObject;
	private ParticleSystem fire;
	private float emissionrate;
	private GameObject obj ;
	public Vector3 destination = new Vector3(735, 8, 580);
	private GameObject smokeInstance;
	public Vector3 smokeDestination = new Vector3(735, 8, 580);

	/// <summary>
	/// fire1, obj1 and smokeInstance1 mirror the first set for stage two; the fields ending in 2 do
	/// the same for stage three.
	/// </summary>
	private ParticleSystem fire1;
	private float emissionrate1;
	private GameObject obj1 ;
	/// <summary>
	/// Defaults to the same point as destination, so the fires only appear in different places if
	/// these values are changed in the Inspector.
	/// </summary>
	public Vector3 destination1 = new Vector3(735, 8, 580);
	private GameObject smokeInstance1;
	public Vector3 smokeDestination1 = new Vector3(735, 8, 580);

	private ParticleSystem fire2;
	private float emissionrate2;
	private GameObject obj2 ;
	public Vector3 destination2 = new Vector3(735, 8, 580);
	private GameObject smokeInstance2;
	public Vector3 smokeDestination2 = new Vector3(735, 8, 580);

	//RING FIRE

	public GameObject backGroundSound;
	public GameObject blastSound;
	public GameObject levelCompleteSound;
	public GameObject gameOverSound;
	public GameObject screemSound;
	public ManageWaterGun manageWaterGun;
	public ChangeHeliWaterGunView manageHeliCam ;
	public GameObject animationCamera;

	//objects
	private bool  isLevelEnded=false;
	private bool  isLevelCompleted=false;
	/// <summary>
	/// At most one of these three flags is true while the level runs; all are false once the third
	/// fire is out.
	/// </summary>
	private bool isFirstObjective = true;
	private bool isSecondObjective = false;
	private bool isThirdObjective = false;

	public LevelManager levelManager;
	public GameObject objectiveImage;
	public GameObject objectiveText;



	/// <summary>
	/// Renderer 0 takes the texture on its second material slot, and renderers 1 to 6 take it on
	/// their main material.
	/// </summary>
	private void ChangeTextureTruck(MeshRenderer[] rend, Texture texture) {
		rend[0].materials[1].mainTexture = texture;
		for (int k=1; k<7; k++) {
			rend[k].material.mainTexture = texture;
		}
	}


	/// <summary>
	/// Renderer 0 takes the texture on its first material slot, and renderers 1 and 2 take it on
	/// their main material.
	/// </summary>
	private void ChangeTextureHeli(MeshRenderer[] rend, Texture texture) {
		rend[0].materials[0].mainTexture = texture;
		for (int k=1; k<3; k++) {
			rend[k].material.mainTexture = texture;
		}
	}


	//RING FIRES
	private void Update() {
		if (isFirstObjective) {
			// A fire counts as out only once its emission rate is below zero, where CompareTo
			// gives -1; a rate of exactly zero gives 0.
			emissionrate = fire.emissionRate.CompareTo(0.0f);
			if (emissionrate == -1) {
				obj.SetActive (false);
				obj1.SetActive (true);
				smokeInstance1.SetActive (true);
				isFirstObjective = false;
				isSecondObjective = true;
				// Stage two is fought from the truck.
				hookFreeModeTruck();
			}
		}
		// This check runs in the same frame right after stage one ends, but the newly activated
		// fire1 must itself drop below zero before it passes.
		if (isSecondObjective) {
			emissionrate1 = fire1.emissionRate.CompareTo(0.0f);
			if (emissionrate1 == -1) {
				obj1.SetActive (false);
				obj2.SetActive (true);
				smokeInstance2.SetActive (true);
				isSecondObjective = false;
				isThirdObjective = true;
				// Stage three is fought from the helicopter.
				hookFreeModeHeli();
			}
		}

		if (isThirdObjective) {
			emissionrate2 = fire2.emissionRate.CompareTo (0.0f);
			if (emissionrate2 == -1) {
				obj2.SetActive (false);
				isThirdObjective = false;
				// The flag is cleared first, so Update never calls LevelCompleted again on later
				// frames.
				LevelCompleted ();
			}
		}

	}
	//RING FIRES

	private void hideControls() {
		// The truck canvas is on only while its buttons are switched off; it is switched off again
		// below along with the truck.
		truckCanvas.SetActive (true);
		truckAccelrate.SetActive (false);
		truckReverse.SetActive (false);
		truckSteering.SetActive (false);
		leftArrow.SetActive (false);
		rightArrow.SetActive (false);
		truckCameraChange.SetActive (false);
		truckWaterGun.SetActive (false);
		truckSiren.SetActive (false);
		truckHorn.SetActive (false);

		truckCanvas.SetActive (false);
		truck.SetActive (false);

		// The helicopter canvas gets the same treatment: on while its controls are switched off,
		// then off together with the helicopter.
		heliCanvas.SetActive (true);
		heliControlPanel.SetActive (false);
		leftJoyStick.SetActive (false);
		rightJoyStick.SetActive (false);
		waterGunOnOff.SetActive (false);
		camerSwitch.SetActive (false);


		heliCanvas.SetActive (false);
		heli.SetActive (false);
		// First person goes too, so after this no player mode is active.
		firstPersonCanvas.SetActive (false);
		firstPerson.SetActive (false);
	}
	/// <summary>
	/// Waits two seconds after the last fire is out, then freezes the truck's physics, hides every
	/// mode and switches to the animation camera; all six fire and smoke copies are destroyed two
	/// seconds later.
	/// </summary>
	IEnumerator EndLevel() {
		yield return new WaitForSeconds (2f);

		truck.GetComponent<Rigidbody> ().isKinematic = true;

		hideControls ();
		objectiveImage.SetActive (true);
		objectiveText.SetActive (true);

		animationCamera.SetActive (true);

		Destroy (obj, 2.0f);
		Destroy (smokeInstance, 2.0f);
		Destroy (obj1, 2.0f);
		Destroy (smokeInstance1, 2.0f);

		Destroy (obj2, 2.0f);
		Destroy (smokeInstance2, 2.0f);



	}
	public void LevelCompleted () {
		backGroundSound.SetActive (false);
		levelCompleteSound.SetActive (true);
		// EndLevel's work begins two seconds from now; the save and ad call below happen
		// immediately.
		StartCoroutine (EndLevel());

		// Writes a fixed 9 whatever value was stored before.
		PlayerPrefs.SetInt("CompletedLevels", 9);
		MoPubAds.showAd  (MoPubAds._interstitialOnGpEndId, MoPubAds._locGameOver);
	}
	void Start () {
		GameConstants.loadedLevel = thisLevel;
		GameConstants.selectedLevel = nextLevel;
		backGroundSound.SetActive (true);
		animationCamera.SetActive (false);
		blastSound.SetActive (true);
		screemSound.SetActive (true);
		//RING FIRE
		obj = Instantiate (fireObject, destination, Quaternion.identity) as GameObject;
		obj.SetActive (true);
		// Each fire's ParticleSystem is cached for Update's per-frame check.
		fire = obj.GetComponent<ParticleSystem> ();
		smokeInstance = Instantiate (smoke, smokeDestination, Quaternion.identity) as GameObject;
		smokeInstance.SetActive (true);

		// The second and third fires start inactive; Update activates each one only when the stage
		// before it is won.
		obj1 = Instantiate (fireObject, destination1, Quaternion.identity) as GameObject;
		obj1.SetActive (false);
		fire1 = obj1.GetComponent<ParticleSystem> ();
		smokeInstance1 = Instantiate (smoke, smokeDestination1, Quaternion.identity) as GameObject;
		smokeInstance1.SetActive (false);

		obj2 = Instantiate (fireObject, destination2, Quaternion.identity) as GameObject;
		obj2.SetActive (false);
		fire2 = obj2.GetComponent<ParticleSystem> ();
		smokeInstance2 = Instantiate (smoke, smokeDestination2, Quaternion.identity) as GameObject;
		smokeInstance2.SetActive (false);
		//RING FIRE

		firstPerson.transform.position = FPSStartingPosition;
		firstPerson.SetActive (true);
		firstPersonCanvas.SetActive (true);

		truck.transform.position = truckStartingPosition;
		// The truck canvas is on only while its buttons are set, then off again; the buttons keep
		// the state set here for when hookFreeModeTruck shows the canvas.
		truckCanvas.SetActive (true);
		truckAccelrate.SetActive (true);
		truckReverse.SetActive (true);
		// With a SelectedControl other than Steering or Arrow, the steering wheel and arrows keep
		// whatever state they already had.
		if (PlayerPrefs.GetString ("SelectedControl") == "Steering") {
			truckSteering.SetActive (true);
			leftArrow.SetActive (false);
			rightArrow.SetActive (false);
		}
		if (PlayerPrefs.GetString ("SelectedControl") == "Arrow") {
			truckSteering.SetActive (false);
			leftArrow.SetActive (true);
			rightArrow.SetActive (true);
		}

		truckCameraChange.SetActive (true);
		truckWaterGun.SetActive (true);
		truckSiren.SetActive (true);
		truckHorn.SetActive (true);
		truckCanvas.SetActive (false);

		heli.transform.position = heliStartingPosition;
		heliCanvas.SetActive (true);
		heliControlPanel.SetActive (true);
		leftJoyStick.SetActive (true);
		rightJoyStick.SetActive (true);
		waterGunOnOff.SetActive (true);
		camerSwitch.SetActive (true);
		heliCanvas.SetActive (false);

		// Only the saved vehicle type is retextured; the other keeps its default look.
		if (PlayerPrefs.GetString ("SelectedVehicle") == "Truck") {
			if (PlayerPrefs.GetString ("SelectedTruck") == "Red") {
				ChangeTextureTruck (truckRend, redTruckTexture);
			}
			if (PlayerPrefs.GetString ("SelectedTruck") == "Yellow") {
				ChangeTextureTruck (truckRend, yellowTruckTexture);
			}
		}
		if (PlayerPrefs.GetString ("SelectedVehicle") == "Heli") {
			if (PlayerPrefs.GetString ("SelectedHeli") == "Red") {
				ChangeTextureHeli (heliRend, redHeliTexture);
			}
			if (PlayerPrefs.GetString ("SelectedHeli") == "Yellow") {
				ChangeTextureHeli (heliRend, yellowHeliTexture);
			}
		}
		// Set non-kinematic here; EndLevel sets it kinematic again when the level ends.
		truck.GetComponent<Rigidbody> ().isKinematic = false;
		// Runs last, so first person is the opening mode no matter how the canvases were left
		// above.
		hookFreeModeFirstPerson ();
	}


	/// <summary>
	/// Called last in Start, which makes first person the mode for stage one.
	/// </summary>
	public void hookFreeModeFirstPerson() {
		firstPerson.SetActive (true);
		firstPersonCanvas.SetActive (true);

		heli.SetActive (false);
		heliCanvas.SetActive (false);
		heliFollowCamera.SetActive (false);

		truck.SetActive (false);
		truckCanvas.SetActive (false);
		truckCamera.SetActive (false);
	}

	/// <summary>
	/// Called by Update when the second fire is out; it also switches off first person and the
	/// truck.
	/// </summary>
	public void hookFreeModeHeli () {
		firstPerson.SetActive (false);
		firstPersonCanvas.SetActive (false);
		heli.SetActive (true);
		heliCanvas.SetActive (true);
		heliFollowCamera.SetActive (true);

		truck.SetActive (false);
		truckCanvas.SetActive (false);
		truckCamera.SetActive (false);
	}
	/// <summary>
	/// Called by Update when the first fire is out. Reactivating the truck leaves its position
	/// wherever it was.
	/// </summary>
	public void hookFreeModeTruck () {
		firstPerson.SetActive (false);
		firstPersonCanvas.SetActive (false);
		heli.SetActive (false);
		heliCanvas.SetActive (false);
		heliFollowCamera.SetActive (false);

		truckCanvas.SetActive (true);
		truck.SetActive (true);
		truckCamera.SetActive (true);
	}

}
}
