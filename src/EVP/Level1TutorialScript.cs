/*
 * Drives level 1's step-by-step control tutorial as a chain of hint boxes. Update shows the
 * accelerate hint once, on the first frame, if GameConstants says level 1 is loaded. Each
 * hookRemove method hides its hint and, the first time and only in level 1, starts a coroutine.
 * That coroutine waits, reveals the next buttons and hint, and then sets the step's flag. The
 * steps run accelerate, brake, steering, camera, water gun, truck view, siren and horn, and
 * dismissing the horn hint calls Level1.setFire.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

namespace EVP {
public class Level1TutorialScript : MonoBehaviour {

	public Level1 level1;
	public GameObject accelrate;
	public GameObject reverse;
	public GameObject steering;
	public GameObject leftArrow;
	public GameObject rightArrow;
	public GameObject camera;
	public GameObject waterGun;
	public GameObject siren;
	public GameObject horn;
	public GameObject truck;



	public GameObject accelrateText;
	public GameObject brakeText;
	public GameObject steeringText;
	public GameObject cameraText;
	public GameObject waterText;
	public GameObject truckText;
	public GameObject sirenText;
	public GameObject hornText;

	/// <summary>
	/// Each flag is set only after its coroutine's wait, so a second press during the wait starts
	/// another run that repeats the same reveals.
	/// </summary>
	private bool isAccelrted = false;
	private bool isBraked = false;
	private bool isTurned = false;
	private bool isCameraSwitched = false;
	private bool isWatered = false;
	private bool isTruckView = false;
	private bool isHorned = false;
	private bool isSirenUsed = false;

	private bool objectiveDialogue=false;
	private bool fireObjDestroyed = false;
	private bool isAccelratedTextShown = false;

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
		// Level1.Start sets loadedLevel, and Start runs before the first Update, so this single
		// check sees level 1. The flag is set either way, so the hint is never retried.
		if (!isAccelratedTextShown) {
			isAccelratedTextShown = true;
			if(GameConstants.loadedLevel == 1) {
				accelrateText.SetActive(true);
			}
		}
	}

	/// <summary>
	/// The level and flag condition is checked again inside, so a run that starts after the flag is
	/// set ends at once without revealing anything.
	/// </summary>
	IEnumerator Accelrate ()  {
		if (!isAccelrted && GameConstants.loadedLevel == 1) {
			yield return new WaitForSeconds (1);
			reverse.SetActive(true);
			brakeText.SetActive(true);
			isAccelrted=true;
		}
	}

	/// <summary>
	/// Reveals the steering wheel or the two arrows depending on SelectedControl; with any other
	/// saved value neither appears, but the steering hint still shows.
	/// </summary>
	IEnumerator Brake() {
		if (!isBraked && GameConstants.loadedLevel == 1) {
			yield return new WaitForSeconds (1);
			if(PlayerPrefs.GetString("SelectedControl")== "Steering"){
				steering.SetActive(true);
			}
			if(PlayerPrefs.GetString("SelectedControl")== "Arrow"){
				leftArrow.SetActive(true);
				rightArrow.SetActive(true);
			}
			steeringText.SetActive(true);
			isBraked = true;
		}
	}


	/// <summary>
	/// Reveals the remaining buttons and the camera hint, which leads on to the water, truck, siren
	/// and horn hints.
	/// </summary>
	IEnumerator Steering()    {
		if (!isTurned && GameConstants.loadedLevel == 1) {
			yield return new WaitForSeconds (2);
			camera.SetActive (true);
			cameraText.SetActive (true);
			waterGun.SetActive (true);
			siren.SetActive (true);
			horn.SetActive (true);
			isTurned = true;
		}
	}
	/// <summary>
	/// The water gun button is already on from Steering, so activating it again changes nothing;
	/// the water hint is what this step adds.
	/// </summary>
	IEnumerator Camera ()  {
		if (!isCameraSwitched && GameConstants.loadedLevel == 1) {
			yield return new WaitForSeconds (2);
			waterGun.SetActive (true);
			waterText.SetActive(true);
			isCameraSwitched = true;
		}
	}

	IEnumerator WaterGun()
	{ 
		if (!isWatered && GameConstants.loadedLevel == 1) {
			yield return new WaitForSeconds (2);
			truck.SetActive (true);
			truckText.SetActive(true);
			isWatered = true;
		}
	}
	/// <summary>
	/// Like Siren below, this re-activates a button that Steering already showed; the hint text is
	/// the new part.
	/// </summary>
	IEnumerator Truck() {
		if (!isTruckView && GameConstants.loadedLevel == 1) {
			yield return new WaitForSeconds (2);
			siren.SetActive (true);
			sirenText.SetActive(true);
			isTruckView = true;
		}
	}

	IEnumerator Siren() {
		if (!isSirenUsed && GameConstants.loadedLevel == 1) {
			yield return new WaitForSeconds (2);
			horn.SetActive (true);
			hornText.SetActive(true);
			isSirenUsed = true;
		}
	}

	/// <summary>
	/// Last step: nothing is revealed. The flag is set after two seconds, then the coroutine waits
	/// three more seconds and ends.
	/// </summary>
	IEnumerator Horn() {
		if (!isHorned && GameConstants.loadedLevel == 1) {
			yield return new WaitForSeconds (2);
			isHorned = true;
			yield return new WaitForSeconds (3);
		}
	}


	/// <summary>
	/// Each hook hides its hint every time it is called, but starts the next step only the first
	/// time and only in level 1.
	/// </summary>
	public void hookRemoveAccelrateBox() {
		accelrateText.SetActive(false);
		if (!isAccelrted && GameConstants.loadedLevel == 1) {
			StartCoroutine(Accelrate());
		}
	}
	public void hookRemoveBrakeBox() {
		brakeText.SetActive(false);
		if (!isBraked && GameConstants.loadedLevel == 1) {
			StartCoroutine(Brake());
		}
	}

	public void hookRemoveSteeringBox() {
		steeringText.SetActive(false);
		if (!isTurned && GameConstants.loadedLevel == 1) {
			StartCoroutine(Steering());
		}
	}

	public void hookRemoveCameraSwitchBox() {
		cameraText.SetActive(false);
		if (!isCameraSwitched && GameConstants.loadedLevel == 1) {
			StartCoroutine(Camera());
		}
	}

	public void hookRemoveWaterGunBox() {
		waterText.SetActive(false);
		if (!isWatered && GameConstants.loadedLevel == 1) {
			StartCoroutine(WaterGun());
		}
	}

	public void hookRemoveTruckBox() {
		truckText.SetActive(false);
		if (!isTruckView && GameConstants.loadedLevel == 1) {
			StartCoroutine(Truck());
		}
	}

	public void hookRemoveSirenBox() {
		sirenText.SetActive(false);
		if (!isSirenUsed && GameConstants.loadedLevel == 1) {
			StartCoroutine(Siren());
		}
	}

	public void hookRemoveHornBox() {
		hornText.SetActive(false);
		if (!isHorned && GameConstants.loadedLevel == 1) {
            // The fire is re-activated at once, before Horn's two-second wait.
            level1.setFire();
            StartCoroutine(Horn());
		}
	}
}
}
