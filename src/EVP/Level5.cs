/*
 * Runs a helicopter level with two fires put out in turn. Start records level 5 as loaded and 6 as
 * next, enables the flight controls and camera, and spawns the first fire and smoke visible and
 * the second pair hidden. It also retextures the helicopter for a saved Heli choice. Update polls
 * the active fire's emission rate. When the first fire goes below zero, the second is revealed;
 * when the second does, Update calls LevelCompleted, which saves progress and starts EndLevel.
 * setFire lets other code show the first fire and smoke again.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
namespace EVP
{
	public class Level5 : MonoBehaviour
	{
		public Texture yellowHeliTexture;
		public Texture redHeliTexture;

		public MeshRenderer[] heliRend;
		public GameObject backGroundSound;
		public GameObject blastSound;
		public GameObject levelCompleteSound;
		public GameObject gameOverSound;
		public GameObject screemSound;
		public ManageWaterGun manageWaterGun;
		public ChangeHeliWaterGunView manageHeliCam;
		public GameObject animationCamera;
		/// <summary>
		/// This is the guard Update checks; once it is set, neither fire is polled again.
		/// </summary>
		private bool isLevelEnded = false;
		private bool isLevelCompleted = false;
		private bool isSecondObjective = false;
		public GameObject vehicle;
		public GameObject accelrate;
		public GameObject steering;
		public GameObject CameraSwitch;
		public GameObject waterGun;

		public GameObject mainCamera;
		public GameObject control;

		public GameObject objectiveImage;
		public GameObject objectiveText;
		public GameObject objectiveDialogueImage;
		public LevelManager levelManager;
		public GameObject canvas;

		private float emissionrate;
		public GameObject fireObject;
		private ParticleSystem fire;
		private GameObject fireObj;
		public GameObject smoke;
		private GameObject smokeInstance;

		private ParticleSystem fire1;
		private GameObject fireObj1;

		private GameObject smokeInstance1;

		private bool isObjective2 = false;

		private bool isObjectActive=false;
        public Vector3 startingPosition = new Vector3(0f,0f, 0f);
        private int thisLevel=5;
		private int nextLevel = 6;
		private bool isFirstObjective = true;
		private bool isObjective1 = true;

	    public Vector3 destination = new Vector3 (735f , 8f , 580f) ;
	    public Vector3 smokeDestination = new Vector3 (735f , 8f , 580f) ;
	    /// <summary>
	    /// This defaults to the first fire's spot, so the second fire appears there unless the
	    /// Inspector sets it.
	    /// </summary>
	    public Vector3 destination1 = new Vector3 (735f , 8f , 580f) ;
	    public Vector3 smokeDestination1 = new Vector3 (735f , 8f , 580f) ;

		void ChangeTextureHeli(MeshRenderer[] rend,Texture texture)
		{ 
			// Uses the first material of the first renderer, not the second as the truck version
			// does, then renderers 1 and 2; at least three renderers are needed.
			rend [0].materials [0].mainTexture = texture;
			for (int i = 1; i < 3; i++) {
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

		  GameConstants.loadedLevel = thisLevel;
		GameConstants.selectedLevel = nextLevel;
		vehicle.transform.position = startingPosition;

		vehicle.SetActive(true);
		vehicle.GetComponent<Rigidbody> ().isKinematic = false;
		animationCamera.SetActive (false);
		accelrate.SetActive(true);
		mainCamera.SetActive(true);
		control.SetActive(true);
		// Unlike in the truck levels, steering is enabled without checking the SelectedControl
		// preference.
		steering.SetActive(true);
		waterGun.SetActive(true);
		CameraSwitch.SetActive(true);

		blastSound.SetActive(true);
		screemSound.SetActive(true);

		fireObj = Instantiate(fireObject,destination,Quaternion.identity) as GameObject;
		fireObj.SetActive(true);
		fire = fireObj.GetComponent<ParticleSystem>();
		smokeInstance = Instantiate(smoke,smokeDestination,Quaternion.identity) as GameObject;
		smokeInstance.SetActive(true);
		
		fireObj1 = Instantiate(fireObject,destination1,Quaternion.identity) as GameObject;
		// Hidden at spawn; Update reveals it only after the first fire is out. fire1 is cached now
		// so Update can poll it.
		fireObj1.SetActive(false);
		fire1 = fireObj1.GetComponent<ParticleSystem>();
		smokeInstance1 = Instantiate(smoke,smokeDestination1,Quaternion.identity) as GameObject;
		smokeInstance1.SetActive(false);
			// Only a Heli selection with Red or Yellow retextures the mesh; other values keep its
			// current textures.
			if(PlayerPrefs.GetString("SelectedVehicle") == "Heli") 
				{
					if(PlayerPrefs.GetString("SelectedHeli") == "Red") 
					{
						ChangeTextureHeli (heliRend, redHeliTexture);
					}
					if(PlayerPrefs.GetString("SelectedHeli") == "Yellow") 
					{
						ChangeTextureHeli (heliRend, yellowHeliTexture);
					}
				}	
			
		}

		// Update is called once per frame
		void Update ()
		{
			if(!isLevelEnded)
			{
				if (isFirstObjective) 
				{
						// CompareTo yields -1 only for a negative rate: 0.2 gives 1, 0 gives 0,
						// and -0.1 gives -1.
						emissionrate = fire.emissionRate.CompareTo (0);
						if (emissionrate == -1) 
						{
							fireObj.SetActive(false);
							isFirstObjective = false;//move to second when first extinguished
								blastSound.SetActive(false);
								screemSound.SetActive(false);
								blastSound.SetActive(true);
								screemSound.SetActive(true);
							fireObj1.SetActive(true);
							smokeInstance1.SetActive(true);
							isSecondObjective = true;
						}
				}
				// Because this is a separate if, it is checked in the same frame the first fire
				// goes out.
				if (isSecondObjective) 
				{
					emissionrate = fire1.emissionRate.CompareTo (0);
					if (emissionrate == -1) 
					{
						blastSound.SetActive (false);
						screemSound.SetActive (false);
						fireObj1.SetActive (false);
						isLevelCompleted = true;
						isSecondObjective = false;
						isLevelEnded = true;
						LevelCompleted ();
					}
				}
			}
		}

  		public  void setFire()
	  	{
		  	Debug.Log("GameConstants.loadedLevel == 2 ");
			// Only activates the first fire and smoke; it resets no objective flags, so Update's
			// progress is unchanged.
			fireObj.SetActive(true);
			smokeInstance.SetActive(true);    
	  	}
 
	  	IEnumerator EndLevel()
	  	{ 
			yield return new WaitForSeconds(2);
			// Made kinematic so physics stops moving the helicopter; Start resets it to false on
			// the next load.
			vehicle.GetComponent<Rigidbody> ().isKinematic = true;
			vehicle.SetActive(false);
			accelrate.SetActive(false);
			steering.SetActive(false);
			CameraSwitch.SetActive(false);
			waterGun.SetActive(false);
			control.SetActive(false);
			mainCamera.SetActive(false);
			canvas.SetActive(false);	
			objectiveImage.SetActive(true);
			objectiveText.SetActive(true);
			animationCamera.SetActive (true);

			// The effects are destroyed two seconds after this teardown, about four seconds after
			// completion.
			Destroy(fireObj, 2);
			Destroy(smokeInstance, 2);

			Destroy(fireObj1, 2);
			Destroy(smokeInstance1, 2);
        }


	  	public void LevelCompleted()
	  	{
			backGroundSound.SetActive(false);
			levelCompleteSound.SetActive(true);
			// EndLevel starts waiting now, while the progress save and ad call below run in this
			// frame.
			StartCoroutine (EndLevel ());

			// Stores 5 as completed unless a higher value was stored before.
			PlayerPrefs.SetInt("CompletedLevels", Mathf.Max(PlayerPrefs.GetInt("CompletedLevels"), thisLevel));
			MoPubAds.showAd(MoPubAds._interstitialOnGpEndId,MoPubAds._locGameOver);
			Debug.Log(" MoPubAds.showAd(OnGpEndId) Level-5");

	  	}


		void LateUpdate()
		{
		}

	  	public void GamePlay()
	  	{
	  	}
	  
  }
}
