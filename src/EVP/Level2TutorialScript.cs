/*
 * Runs a four-stage driving tutorial: accelerate, steer, switch camera, then fire the water gun.
 * Update shows the first prompt once. Each public hook hides its prompt. If that stage is
 * unfinished and GameConstants.loadedLevel is 2, the hook starts a coroutine that waits two
 * seconds, reveals the next control and its prompt, and marks the stage done. The hooks must be
 * called in that order for each next control to appear, and the water-gun hook also calls
 * level2.setFire().
 */
using UnityEngine;
using System.Collections;


namespace EVP{
	public class Level2TutorialScript : MonoBehaviour
	{
		public Level2 level2;
		public GameObject accelrate;
		public GameObject steering;
		public GameObject CameraSwitch;
		public GameObject waterGun;



		public GameObject accelrateText;
		public GameObject steeringText;
		public GameObject CameraSwitchText;
		public GameObject waterText;

		private bool isAccelrted=false;
		private bool isTurned=false;
		private bool isCameraSwitched=false;
		private bool isWatered=false;
		private bool objectiveDialogue=false;
		private bool fireObjDestroyed=false;
		private bool isAccelratedTextShown=false;



		// Use this for initialization
		void Start () 
		{

		}

		// Update is called once per frame
		void Update () 
		{
			// Runs on the first frame only. The flag is set before the level check, so if
			// SelectedLevel is not 2 then, the prompt is never shown, even if the preference
			// changes later.
			if(!isAccelratedTextShown)
			{
				isAccelratedTextShown=true;
				if(PlayerPrefs.GetInt("SelectedLevel") == 2) 
				{
					accelrateText.SetActive (true);
				}
			}
		}

      IEnumerator Accelrate()
      { 
			// The stage flag is set only after the two-second wait, so this check still passes
			// while the wait is running.
			if(!isAccelrted && GameConstants.loadedLevel == 2) 
			{
				accelrateText.SetActive (false);
				yield return new WaitForSeconds (2);
				steering.SetActive (true);
				steeringText.SetActive (true);
				isAccelrted = true;
			}
        }

	  IEnumerator Steering()
	  { 
			if(!isTurned && GameConstants.loadedLevel == 2) 
			{
				steeringText.SetActive (false);
				yield return new WaitForSeconds (2);
				CameraSwitch.SetActive (true);
				CameraSwitchText.SetActive (true);
				isTurned = true;
			}
        }

	  IEnumerator ChangeCamera()
	  { 
			if(!isCameraSwitched && GameConstants.loadedLevel == 2) 
			{
                CameraSwitchText.SetActive (false);
                yield return new WaitForSeconds (2);
                waterGun.SetActive (true);
                waterText.SetActive (true);
                isCameraSwitched = true;
            }
        }

	  IEnumerator WaterGun()
	  { 
			if(!isWatered && GameConstants.loadedLevel == 2) 
			{
                waterText.SetActive (false);
				yield return new WaitForSeconds (2);
				// This is the last stage: nothing further is revealed, and only the flag is set.
				isWatered = true;
			}
        }

        public void hookRemoveAccelrateBox()
        {
			// The prompt is hidden even when the stage is already done or the level is not 2.
			accelrateText.SetActive (false);
			if(!isAccelrted && GameConstants.loadedLevel == 2) 
			{
				StartCoroutine (Accelrate ());
			}
        }

	  	public void hookRemoveSteeringBox()
	  	{
			steeringText.SetActive (false);
			if(!isTurned && GameConstants.loadedLevel == 2) 
			{
				StartCoroutine (Steering ());
			}
        }

	  	public void hookRemoveCameraSwitchBox()
	  	{
			CameraSwitchText.SetActive (false);
			if(!isCameraSwitched && GameConstants.loadedLevel == 2) 
			{
				StartCoroutine (ChangeCamera ());
			}
        }

	  	public void hookRemoveWaterGunBox()
	  	{
			waterText.SetActive (false);	
			if(!isWatered && GameConstants.loadedLevel == 2) 
			{	
				// This runs before the coroutine starts, so level2.setFire() takes effect at once
				// rather than after the two-second wait.
				level2.setFire();
                StartCoroutine (WaterGun ());
			}
        }



	}
}
