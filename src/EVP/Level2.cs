/*
 * Runs level 2, a helicopter firefighting round. Start records level 2 as loaded and 3 as next,
 * places and enables the vehicle and its controls, spawns one fire and one smoke copy and applies
 * the saved helicopter skin. Update watches the fire's emission rate. Once the rate drops below
 * zero, the fire and sounds are switched off and LevelCompleted runs once. LevelCompleted saves
 * progress, shows an ad and starts EndLevel, which two seconds later hides the play view, shows
 * the objective panel and switches to the animation camera.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using EVP;

namespace EVP {
public class Level2 : MonoBehaviour {
	public Texture yellowHeliTexture;
	public Texture redHeliTexture;
	/// <summary>
	/// Needs at least three entries, because ChangeTextureHeli indexes them directly.
	/// </summary>
	public MeshRenderer[] heliRend;
	public GameObject backGroundSound;
	public GameObject blastSound;
	public GameObject levelCompleteSound;
	public GameObject gameOverSound;
	public GameObject screemSound;
	public GameObject smoke;
	private GameObject smokeInstance;
	public Vector3 startingPosition = new Vector3(0, 0, 0);
	private int thisLevel = 2;
	private int nextLevel = 3;
	public ManageWaterGun manageWaterGun;
	public ChangeHeliWaterGunView manageHeliCam ;
	public GameObject animationCamera;
	public GameObject vehicle;
	public GameObject accelrate;
	public GameObject steering;
	public GameObject CameraSwitch;
	public GameObject waterGun;
	public GameObject mainCamera;
	public GameObject control;
	private float emissionrate;
	public GameObject fireObject;
	private ParticleSystem fire;
	private GameObject fireObj ;
	public Vector3 destination = new Vector3(735, 8, 580);
	public Vector3 smokeDestination = new Vector3(735, 8, 580);

	public GameObject objectiveImage;
	public GameObject objectiveText;
	public GameObject objectiveDialogueImage;
	public LevelManager levelManager;
	/// <summary>
	/// Set before LevelCompleted is called, so Update handles the win a single time.
	/// </summary>
	private bool isCompleted = false;
	public GameObject canvas;
	private bool  isAccelrted = false;
	private bool  isTurned = false;
	private bool  isCameraSwitched = false;
	private bool  isWatered = false;
	private bool  objectiveDialogue=false;
	private bool  fireObjDestroyed = false;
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
	void Start () {
		backGroundSound.SetActive (true);
		objectiveDialogueImage.SetActive (true);
		canvas.SetActive (true);

		Text text = objectiveDialogueImage.GetComponentInChildren<Text>();
		text.text ="Tutorial: Go to the destination and extinguish fire.";

		// Level 3 becomes the next level to select.
		GameConstants.loadedLevel = thisLevel;
		GameConstants.selectedLevel = nextLevel;
		vehicle.transform.position = startingPosition;
		vehicle.SetActive (true);
		vehicle.GetComponent<Rigidbody> ().isKinematic = false;
		accelrate.SetActive (true);
		animationCamera.SetActive (false);
		mainCamera.SetActive (true);
		control.SetActive (true);
		if (isAccelrted && !steering.activeSelf) {
			steering.SetActive (true);
		}
		if (isTurned && !CameraSwitch.activeSelf) {
			CameraSwitch.SetActive (true);
		}
		if (isCameraSwitched && !waterGun.activeSelf) {
			waterGun.SetActive (true);
		}
		blastSound.SetActive (true);
		screemSound.SetActive (true);
		// Update, setFire and EndLevel act on these spawned copies, not on the prefabs.
		fireObj = Instantiate (fireObject, destination, Quaternion.identity) as GameObject;
		fireObj.SetActive (true);
		fire = fireObj.GetComponent<ParticleSystem> ();
		smokeInstance = Instantiate (smoke, smokeDestination, Quaternion.identity) as GameObject;
		smokeInstance.SetActive (true);

		// Only a Heli selection with Red or Yellow changes the skin; any other saved value keeps
		// the default.
		if (PlayerPrefs.GetString ("SelectedVehicle") == "Heli") {
			if (PlayerPrefs.GetString ("SelectedHeli") == "Red") {
				ChangeTextureHeli (heliRend, redHeliTexture);
			}
			if (PlayerPrefs.GetString ("SelectedHeli") == "Yellow") {
				ChangeTextureHeli (heliRend, yellowHeliTexture);
			}
		}


	}

	private void Update() {
		if (!isCompleted) {
			// A negative rate yields -1 and ends the level; a rate of exactly 0 yields 0 and does
			// not.
			emissionrate = fire.emissionRate.CompareTo (0.0f);
			if (emissionrate == -1) {
				fireObj.SetActive (false);
				blastSound.SetActive (false);
				screemSound.SetActive (false);
				isCompleted = true;
				LevelCompleted ();
			}
		}
	}
    /// <summary>
    /// Re-activates the spawned fire and smoke; it relies on Start having already created both
    /// copies.
    /// </summary>
    public void setFire(){
        Debug.Log("GameConstants.loadedLevel == 2 ");
        fireObj.SetActive(true);
        smokeInstance.SetActive(true);
    }
	/// <summary>
	/// Waits two seconds before teardown; fire and smoke are removed two seconds after that, about
	/// four seconds after the win.
	/// </summary>
	IEnumerator EndLevel() {
		yield return new WaitForSeconds (2f);
		vehicle.SetActive (false);
		accelrate.SetActive (false);
		steering.SetActive (false);
		CameraSwitch.SetActive (false);
		waterGun.SetActive (false);
		control.SetActive (false);
		mainCamera.SetActive (false);
		canvas.SetActive (false);

		objectiveImage.SetActive (true);
		objectiveText.SetActive (true);

		animationCamera.SetActive (true);


		Destroy (fireObj, 2.0f);
		Destroy (smokeInstance, 2.0f);
		// Making the body kinematic stops physics from moving the hidden vehicle.
		vehicle.GetComponent<Rigidbody> ().isKinematic = true;


	}
	public void LevelCompleted () {
		backGroundSound.SetActive (false);
		levelCompleteSound.SetActive (true);
		// EndLevel's first work comes two seconds later; the save and ad call below run
		// immediately.
		StartCoroutine (EndLevel());

		// Raises the stored value to 2 but never lowers it, so replaying level 2 keeps later levels.
		PlayerPrefs.SetInt("CompletedLevels", Mathf.Max(PlayerPrefs.GetInt("CompletedLevels"), thisLevel));

		MoPubAds.showAd  (MoPubAds._interstitialOnGpEndId, MoPubAds._locGameOver);
		Debug.Log (" MoPubAds.showAd(OnGpEndId) Level-2");
	}

	void LateUpdate () {
	} 

	public void GamePlay() {
	}

}
}
