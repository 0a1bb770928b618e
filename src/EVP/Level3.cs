/*
 * Runs a level where the player drives to a marked spot and then puts out one fire on foot. Start
 * records level 3 as loaded and 4 as next, resets the vehicle, enables the driving controls that
 * match the saved control preference, and spawns a hidden fire and smoke. Level3TruckReaches calls
 * ChangeToFirstperson when a collider tagged FireTruck enters its trigger; that call swaps the
 * vehicle for the first-person player and reveals the fire. Update then polls the fire's emission
 * rate. Once the rate drops below zero, it calls LevelCompleted, which saves progress and starts
 * EndLevel.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

namespace EVP
{	
	public class Level3 : MonoBehaviour
	{
		public Texture yellowTruckTexture;
		public Texture redTruckTexture;

		public MeshRenderer[] truckRend;
		public GameObject backGroundSound;
		public GameObject blastSound;
		public GameObject levelCompleteSound;
		public GameObject gameOverSound;
		public GameObject screemSound;
		public ManageWaterGun manageWaterGun;
		public GameObject animationCamera;
		private bool isLevelCompleted = false;
		private bool isCompleted = false;
		public LevelManager levelManager;
		
		
		public GameObject vehicle;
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
		public GameObject firstPerson;
		public GameObject FirstPersonCanvas;
		public GameObject objectiveImage;
		public GameObject objectiveText;
		public GameObject objectiveDialogueImage;
		public GameObject fireObject;
		private ParticleSystem fire;
		private float emissionrate;
		private GameObject obj;
		public GameObject smoke;
		private GameObject smokeInstance;
		public GameObject canvas;

		private bool isAccelrted = false;
		private bool isBraked = false;
		private bool isTurned = false;
		private bool isCameraSwitched = false;
		private bool isWatered = false;
		private bool isTruckView = false;
		private bool isHorned =false;
		private bool isSirenUsed = false;
		private bool objectiveDialogue = false;
		private bool fireObjDestroyed = false;	
		private int thisLevel=3;
		private int nextLevel = 4;


	    /// <summary>
	    /// These are public, so values set in the Inspector replace the defaults; destination and
	    /// smokeDestination default to the same point.
	    /// </summary>
	    public Vector3 startingPosition = new Vector3(0f,0f, 0f);
	    public Vector3 firstPersonStartingPosition = new Vector3(1050f,0f, 75f);
	    public Vector3 destination = new Vector3 (735f , 8f , 580f) ;
	    public Vector3 smokeDestination = new Vector3 (735f , 8f , 580f) ;

		void ChangeTextureTruck(MeshRenderer[] rend,Texture texture)
		{ 
			// Needs at least seven renderers and a second material on the first one; otherwise an
			// index is out of range. Reading material gives each renderer its own material
			// instance in Unity.
			rend [0].materials [1].mainTexture = texture;
                for (int i = 1; i < 7; i++) 
                {
				rend [i].material.mainTexture = texture;	
			}
		}

		// Use this for initialization
		void Start ()
		{
			backGroundSound.SetActive(true);
            objectiveDialogueImage.SetActive(true);
            canvas.SetActive(true);
              Text text= objectiveDialogueImage.GetComponentInChildren<Text>();
              text.text="Objective: Go to the destination and extinguish fire.";

		  	// Set at startup so other scripts that read GameConstants see this level as loaded;
		  	// selectedLevel points at the next level.
		  	GameConstants.loadedLevel = thisLevel;
			GameConstants.selectedLevel = nextLevel;
		  	isCompleted = false;
			firstPerson.transform.position = firstPersonStartingPosition;
			firstPerson.SetActive(false);
		  	vehicle.transform.position = startingPosition;
		  	animationCamera.SetActive(false);
		  	vehicle.SetActive(true);
		  	vehicle.GetComponent<Rigidbody> ().isKinematic = false;
		  	accelrate.SetActive(true);
		  	reverse.SetActive(true);

		  	// Any preference other than Steering or Arrow leaves every steering control off.
		  	if(PlayerPrefs.GetString("SelectedControl") == "Steering") 
			{
				steering.SetActive(true);
			}
			if(PlayerPrefs.GetString("SelectedControl") == "Arrow") 
			{
				leftArrow.SetActive(true);
				rightArrow.SetActive(true);
			}

		  	camera.SetActive(true);
		  	waterGun.SetActive(true);
		  	siren.SetActive(true);
		  	horn.SetActive(true);
		  	blastSound.SetActive(true);
			screemSound.SetActive(true);
			obj = Instantiate(fireObject,destination,Quaternion.identity) as GameObject;
			// Spawned hidden; ChangeToFirstperson reveals it. fire is cached here so Update can
			// poll it every frame.
			obj.SetActive(false);
			fire = obj.GetComponent<ParticleSystem>();

			smokeInstance = Instantiate(smoke,smokeDestination,Quaternion.identity) as GameObject;
			smokeInstance.SetActive(false);

			// Textures change only for a Truck selection, and only for Red or Yellow; any other
			// value keeps the mesh's current textures.
			if(PlayerPrefs.GetString("SelectedVehicle") == "Truck") 
			{
				if(PlayerPrefs.GetString("SelectedTruck") == "Red") 
				{
					Debug.Log("SelectedTruck is Red....");
					ChangeTextureTruck (truckRend, redTruckTexture);
				}
				if(PlayerPrefs.GetString("SelectedTruck") == "Yellow") 
				{
					Debug.Log("SelectedTruck is Yellow....");
					ChangeTextureTruck (truckRend, yellowTruckTexture);
				}
			}

		}


		// Update is called once per frame
		void Update ()
		{
			if(!isCompleted)
			{
				// float.CompareTo returns -1 only when the rate is below zero. A rate of 0.5 gives
				// 1 and exactly 0 gives 0, so neither ends the level; the rate must be pushed
				// negative from outside this class.
				emissionrate = fire.emissionRate.CompareTo(0);
				if (emissionrate == -1)
				{
					blastSound.SetActive(false);
					screemSound.SetActive(false);
					obj.SetActive(false);	
					// Set before LevelCompleted so completion runs only once.
					isCompleted = true;
					LevelCompleted();
				}
			}
		}

	  	public void ChangeToFirstperson()
	  	{
		  	Debug.Log("ChangeToFirstperson() : called111");
		  	firstPerson.SetActive(true);
			FirstPersonCanvas.SetActive(true);
			obj.SetActive(true);
			smokeInstance.SetActive(true);  
		  	// Made kinematic so physics no longer moves the vehicle; Start sets this back to false
		  	// on the next load.
		  	vehicle.GetComponent<Rigidbody> ().isKinematic = true;
		  	vehicle.SetActive(false);
		  	accelrate.SetActive(false);
		  	reverse.SetActive(false);
  		  	steering.SetActive(false);
			leftArrow.SetActive(false);
			rightArrow.SetActive(false);
		  	camera.SetActive(false);
		  	waterGun.SetActive(false);
		  	truck.SetActive(false);
		  	siren.SetActive(false);
		  	horn.SetActive(false);
			canvas.SetActive(false);
	  }

	  IEnumerator EndLevel()
	  { 
		// The UI teardown waits two seconds, and the spawned effects are destroyed two seconds
		// after that, about four seconds after completion in all.
		yield return new WaitForSeconds(2);
		vehicle.SetActive(false);
		accelrate.SetActive(false);
		steering.SetActive(false);
		camera.SetActive(false);
		waterGun.SetActive(false);
		reverse.SetActive(false);
		siren.SetActive(false);
		horn.SetActive(false);
		truck.SetActive(false);
		canvas.SetActive(false);
		FirstPersonCanvas.SetActive(false);
		firstPerson.SetActive(false);
		objectiveImage.SetActive(true);
		objectiveText.SetActive(true);
		animationCamera.SetActive (true);

		Destroy(obj, 2);
		Destroy(smokeInstance, 2);

        }


	  	public void LevelCompleted()
	  	{
		  	backGroundSound.SetActive(false);
		  	levelCompleteSound.SetActive(true);
		  	// EndLevel runs later, but the progress save and ad call below happen in this same
		  	// frame.
		  	StartCoroutine (EndLevel ());
		  	// Stores the highest level reached, so replaying this level keeps a higher value.
		  	PlayerPrefs.SetInt("CompletedLevels", Mathf.Max(PlayerPrefs.GetInt("CompletedLevels"), thisLevel));
		  	MoPubAds.showAd(MoPubAds._interstitialOnGpEndId,MoPubAds._locGameOver);
		  	Debug.Log(" MoPubAds.showAd(OnGpEndId) Level-3");
	  	}

		void LateUpdate()
		{
		}

	  	public void GamePlay()
	  	{
	  	}
	  
  }
}
