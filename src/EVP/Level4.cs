/*
 * Runs a level with two fires to put out one after the other from the vehicle. Start records level
 * 4 as loaded and 5 as next, resets the vehicle and controls, and spawns both fires with their
 * smoke, hiding the second pair. Update polls the first fire's emission rate. Once that rate is
 * below zero, it hides that fire, re-enables the blast and scream sounds, reveals the second fire,
 * and then polls that one the same way. When the second fire goes out, LevelCompleted saves
 * progress and starts EndLevel, which tears down the scene after two seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

namespace EVP
{
	public class Level4 : MonoBehaviour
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
		/// <summary>
		/// This becomes true at the same step that clears isFirstObjective, so the two objectives
		/// are never polled as open together after the switch.
		/// </summary>
		private bool isSecondObjective = false;

		public LevelManager levelManager;
		
		public GameObject canvas;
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
		public GameObject objectiveImage;
		public GameObject objectiveText;
		public GameObject objectiveDialogueImage;
		public GameObject fireObject;
		private ParticleSystem fire;
		private float emissionrate;
		private GameObject obj;
		public GameObject smoke;
		private GameObject smokeInstance;

		private ParticleSystem fire1;
		private GameObject obj1;
		
		private GameObject smokeInstance1;
		private int thisLevel=4;
		private int nextLevel = 5;
		private bool isFirstObjective = true;

	    public Vector3 startingPosition = new Vector3(0f,0f, 0f);
	    public Vector3 destination = new Vector3 (735f , 8f , 580f) ;
	    public Vector3 smokeDestination = new Vector3 (735f , 8f , 580f) ;
	    /// <summary>
	    /// The second fire's spots default to the first fire's spots, so unless the Inspector sets
	    /// them, the second fire appears where the first one was.
	    /// </summary>
	    public Vector3 destination1 = new Vector3 (735f , 8f , 580f) ;
	    public Vector3 smokeDestination1 = new Vector3 (735f , 8f , 580f) ;
		
		void ChangeTextureTruck(MeshRenderer[] rend,Texture texture)
		{ 
			// As in the other truck level, this needs at least seven renderers and a second
			// material on the first one.
			rend [0].materials [1].mainTexture = texture;
			for (int i = 1; i < 7; i++) {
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

			Debug.Log("LevelRestarted");
			// Sets the shared level numbers during Start so other scripts see level 4 as loaded
			// and 5 as next.
			GameConstants.loadedLevel = thisLevel;
			GameConstants.selectedLevel = nextLevel;
			isCompleted = false;
			animationCamera.SetActive(false);
			vehicle.transform.position = startingPosition;
			vehicle.GetComponent<Rigidbody> ().isKinematic = false;
		  	vehicle.SetActive(true);
		  	accelrate.SetActive(true);
		  	reverse.SetActive(true);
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
			obj.SetActive(true);
			fire = obj.GetComponent<ParticleSystem>();
			smokeInstance = Instantiate(smoke,smokeDestination,Quaternion.identity) as GameObject;
			smokeInstance.SetActive(true);

			// The second fire and smoke are spawned active and then hidden, so fire1 is cached now
			// while only the first pair is visible.
			obj1 = Instantiate(fireObject,destination1,Quaternion.identity) as GameObject;
			obj1.SetActive(true);
			fire1 = obj1.GetComponent<ParticleSystem>();
			smokeInstance1 = Instantiate(smoke,smokeDestination1,Quaternion.identity) as GameObject;
			smokeInstance1.SetActive(true);
			
		  	obj1.SetActive(false);
		  	smokeInstance1.SetActive(false);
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
			if (!isCompleted) 
			{
				if (isFirstObjective) 
				{
						// CompareTo yields -1 only for a negative rate, so a rate of exactly zero
						// keeps the first objective open.
						emissionrate = fire.emissionRate.CompareTo (0);
						if (emissionrate == -1) 
						{
							obj.SetActive(false);
							isFirstObjective = false;//move to second when first extinguished
							// Each sound object is switched off and straight back on in the same
							// frame, ready for the second fire.
							blastSound.SetActive(false);
							screemSound.SetActive(false);
							blastSound.SetActive(true);
							screemSound.SetActive(true);
							isSecondObjective = true;
							obj1.SetActive (true);
							smokeInstance1.SetActive (true);
						}
					
				}
                // This is not an else branch, so the frame that reveals the second fire also
                // checks fire1 at once.
                if (isSecondObjective) 
                {
					emissionrate = fire1.emissionRate.CompareTo (0);
					if (emissionrate == -1) {
						blastSound.SetActive (false);
						screemSound.SetActive (false);
						obj1.SetActive (false);
						// isCompleted stops Update from running either check again after the level
						// ends.
						isCompleted = true;
						isSecondObjective = false;
						LevelCompleted ();
					}
                }
			}
		}


	  IEnumerator EndLevel()
	  { 
		yield return new WaitForSeconds(2);
		// Made kinematic so physics stops moving the vehicle; Start resets it to false on the next
		// load.
		vehicle.GetComponent<Rigidbody> ().isKinematic = true;
		vehicle.SetActive(false);
		accelrate.SetActive(false);
		steering.SetActive(false);
		leftArrow.SetActive(false);
		rightArrow.SetActive(false);
		camera.SetActive(false);
		waterGun.SetActive(false);
		reverse.SetActive(false);
		siren.SetActive(false);
		horn.SetActive(false);
		truck.SetActive(false);
		canvas.SetActive(false);	
		objectiveImage.SetActive(true);
		objectiveText.SetActive(true);
		animationCamera.SetActive (true);
		// Destroy waits two more seconds, so the effects vanish about four seconds after
		// completion.
		Destroy(obj, 2);
		Destroy(smokeInstance, 2);

		Destroy(obj1, 2);
		Destroy(smokeInstance1, 2);
        }


	  	public void LevelCompleted() {

		  	backGroundSound.SetActive(false);
		  	levelCompleteSound.SetActive(true);
		  	// EndLevel starts waiting now, while the save and ad call below run in this frame.
		  	StartCoroutine (EndLevel ());

		  	// Stores 4 as completed unless a higher value was stored before.
		  	PlayerPrefs.SetInt("CompletedLevels", Mathf.Max(PlayerPrefs.GetInt("CompletedLevels"), thisLevel));
		  	MoPubAds.showAd(MoPubAds._interstitialOnGpEndId,MoPubAds._locGameOver);
		  	Debug.Log(" MoPubAds.showAd(OnGpEndId) Level-4");
	  	}


		void LateUpdate()
		{
		}

	  	public void GamePlay()
	  	{
	  	}
	  
  }
}
