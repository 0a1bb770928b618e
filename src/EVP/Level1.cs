/*
 * Runs the level-1 firefighting round. On start it records level 1 as loaded and 2 as next in
 * GameConstants, places the vehicle, spawns one fire and one smoke copy, and retextures the truck
 * from saved PlayerPrefs choices. Each frame Update polls the spawned fire's particle emission
 * rate; once the rate goes below zero, the blast and scream sounds stop and LevelCompleted runs
 * once from Update. LevelCompleted saves progress, shows an ad and starts EndLevel. Two seconds
 * later EndLevel hides the driving controls, shows the objective panel, switches to the animation
 * camera and removes the fire and smoke.
 */
using UnityEngine;
using System.Collections;
using EVP;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace EVP {
public class Level1 : MonoBehaviour {
	public Texture yellowTruckTexture;
	public Texture redTruckTexture;
	/// <summary>
	/// Needs at least seven entries, and the first one needs two or more materials, because
	/// ChangeTextureTruck indexes them directly.
	/// </summary>
	public MeshRenderer[] truckRend;
	private int thisLevel = 1;
	private int nextLevel = 2;
	public GameObject backGroundSound;
	public GameObject blastSound;
	public GameObject levelCompleteSound;
	public GameObject gameOverSound;
	public GameObject screemSound;
	public GameObject animationCamera;
	public ManageWaterGun manageWaterGun;

	public Vector3 startingPosition = new Vector3(0, 0, 0);
	private bool  isLevelCompleted=false;


	/// <summary>
	/// Set before LevelCompleted is called, so Update stops polling and handles the win a single
	/// time.
	/// </summary>
	private bool isCompleted = false;
	public LevelManager levelManager;
	public GameObject vehicle;
	public GameObject accelrate;
	public GameObject reverse;
	public GameObject steering;
	public GameObject leftArrow;
	public GameObject rightArrow;
	public GameObject  camera;
	public GameObject waterGun;
	public GameObject siren;
	public GameObject horn;
	public GameObject truck;
	public GameObject objectiveImage;
	public GameObject objectiveText;
	public GameObject objectiveDialogueImage;

	public GameObject fireObject;
	/// <summary>
	/// Particle system of the spawned fire, cached in Start and read every frame by Update.
	/// </summary>
	private ParticleSystem fire;
	/// <summary>
	/// Holds the result of comparing the emission rate with zero; Update treats -1 as below zero.
	/// </summary>
	private float emissionrate;
	private GameObject obj ;
	public Vector3 destination = new Vector3(735, 8, 580);
	public GameObject smoke;
	private GameObject smokeInstance;
	public Vector3 smokeDestination = new Vector3(735, 8, 580);

	public GameObject canvas;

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

	/// <summary>
	/// Renderer 0 gets the texture on its second material slot, and renderers 1 to 6 get it on
	/// their main material; entries past index 6 are left unchanged.
	/// </summary>
	private void ChangeTextureTruck(MeshRenderer[] rend, Texture texture) {
		rend[0].materials[1].mainTexture = texture;
		for (int k=1; k<7; k++) {
			rend[k].material.mainTexture = texture;
		}
	}

	void Start () {
		backGroundSound.SetActive (true);
		canvas.SetActive (true);
		objectiveDialogueImage.SetActive (true);

		Text text = objectiveDialogueImage.GetComponentInChildren<Text>();
		text.text ="Tutorial: Go to the destination and extinguish fire.";

		// Publishes this level as loaded, which Level1TutorialScript checks before showing any
		// hint, and sets level 2 as the next one to select.
		GameConstants.loadedLevel = thisLevel;
		GameConstants.selectedLevel = nextLevel;
		isCompleted = false;
		animationCamera.SetActive (false);
		vehicle.transform.position = startingPosition;
		vehicle.SetActive (true);
		vehicle.GetComponent<Rigidbody> ().isKinematic = false;
		accelrate.SetActive (true);
		blastSound.SetActive (true);
		screemSound.SetActive (true);
		// The spawned copies, not the prefabs, are what setFire, Update and EndLevel act on.
		obj = Instantiate (fireObject, destination, Quaternion.identity) as GameObject;
		obj.SetActive (true);
		fire = obj.GetComponent<ParticleSystem> ();
		smokeInstance = Instantiate (smoke, smokeDestination, Quaternion.identity) as GameObject;
		smokeInstance.SetActive (true);

		// Only a Truck selection with Red or Yellow changes the texture; any other saved value
		// leaves the model's default.
		if (PlayerPrefs.GetString ("SelectedVehicle") == "Truck") {
			if (PlayerPrefs.GetString ("SelectedTruck") == "Red") {
				Debug.Log ("SelectedTruck is Red....");
				ChangeTextureTruck (truckRend, redTruckTexture);
			}
			if (PlayerPrefs.GetString ("SelectedTruck") == "Yellow") {
				Debug.Log ("SelectedTruck is Yellow....");
				ChangeTextureTruck (truckRend, yellowTruckTexture);
			}
		}
	}

	private void Update() {
		if (!isCompleted) {
			// Example: a rate of -0.5 gives -1 and ends the level; a rate of exactly 0 gives 0, so
			// the check keeps waiting.
			emissionrate = fire.emissionRate.CompareTo (0.0f);
			if (emissionrate == -1) {
				blastSound.SetActive (false);
				screemSound.SetActive (false);
				obj.SetActive (false);
				isCompleted = true;
				LevelCompleted ();
			}
		}
	}


	/// <summary>
	/// Waits two seconds after the win before tearing down the play view; fire and smoke go two
	/// seconds after that, about four seconds after the win.
	/// </summary>
	IEnumerator EndLevel() {
		yield return new WaitForSeconds (2f);

		vehicle.SetActive (false);
		accelrate.SetActive (false);
		steering.SetActive (false);
		leftArrow.SetActive (false);
		rightArrow.SetActive (false);
		camera.SetActive (false);
		waterGun.SetActive (false);
		reverse.SetActive (false);
		siren.SetActive (false);
		horn.SetActive (false);
		truck.SetActive (false);
		canvas.SetActive (false);

		objectiveImage.SetActive (true);
		objectiveText.SetActive (true);

		animationCamera.SetActive (true);


		Destroy (obj, 2.0f);
		Destroy (smokeInstance, 2.0f);
		// Making the body kinematic stops physics from moving the now hidden vehicle.
		vehicle.GetComponent<Rigidbody> ().isKinematic = true;


	}


    /// <summary>
    /// Re-activates the spawned fire and smoke; Level1TutorialScript calls it when the horn hint is
    /// dismissed. It relies on Start having already created both copies.
    /// </summary>
    public void setFire(){
        obj.SetActive(true);
        smokeInstance.SetActive(true);
    }
	public void LevelCompleted () {
		backGroundSound.SetActive (false);
		levelCompleteSound.SetActive (true);
		MoPubAds.showAd  (MoPubAds._interstitialOnGpEndId, MoPubAds._locGameOver);
		Debug.Log (" MoPubAds.showAd(OnGpEndId) Level-1");
		// EndLevel starts now but does its first work two seconds later; the progress save below
		// happens immediately.
		StartCoroutine (EndLevel());

		// Raises the stored value to 1 but never lowers it, so replaying level 1 keeps later levels.
		PlayerPrefs.SetInt ("CompletedLevels", Mathf.Max (PlayerPrefs.GetInt ("CompletedLevels"), thisLevel));
	}



	void LateUpdate () {
    } 
	public void GamePlay() {
	}
}
}
