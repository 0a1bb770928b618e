/*
 * Runs level 6 as a two-stage fire mission. Start spawns two fire and two smoke instances from
 * prefabs, shows only the first pair and puts the player in the truck with the control set chosen
 * in PlayerPrefs. Level6TruckReaches calls ChangeToFirstperson when the truck enters its trigger,
 * which swaps the truck and its UI for the on-foot player. Update watches the first fire's
 * emission rate; once it drops below zero, ChangeToTruck restores the truck at its second position
 * and the second fire appears. When that fire's rate also drops below zero, LevelCompleted saves
 * progress and EndLevel hides both player modes two seconds later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace EVP
{

    public class Level6 : MonoBehaviour {


        /// <summary>
        /// Written to GameConstants in Start and used as the floor for the saved completed-level
        /// count.
        /// </summary>
        private int thisLevel = 6;
        private int nextLevel = 7;


        public Texture yellowTruckTexture;
        public Texture redTruckTexture;
        /// <summary>
        /// Needs at least seven renderers, since ChangeTextureTruck writes to index 0 and indices 1
        /// through 6.
        /// </summary>
        public MeshRenderer[] truckRend;

        public GameObject backGroundSound;
        public GameObject blastSound;
        public GameObject levelCompleteSound;
        public GameObject gameOverSound;
        public GameObject screemSound;

        public ManageWaterGun manageWaterGun;

        public GameObject animationCamera;

        bool isLevelCompleted;

        bool isCompleted;

        /// <summary>
        /// Stage flags read by Update: exactly one is true while the level runs, and both are false
        /// after completion.
        /// </summary>
        private bool isFirstObjective = true;
        private bool isSecondObjective;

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
        public GameObject firstPerson;


        public GameObject FirstPersonCanvas;


        public Vector3 startingPosition = new Vector3(0, 0, 0);
        public Vector3 startingPosition1 = new Vector3(0, 0, 0);
        public Vector3 firstPersonStartingPosition = new Vector3(1050, 0, 75);
        public Vector3 firstPersonStartingPosition1 = new Vector3(735, 0, 75);

        /// <summary>
        /// The default fire and smoke positions match, so each smoke instance sits on its fire
        /// unless the Inspector sets them apart.
        /// </summary>
        public Vector3 destination = new Vector3(735, 8f, 580);
        public Vector3 smokeDestination = new Vector3(735, 8f, 580);


        public Vector3 destination1 = new Vector3(1000, 8f, 580);
        public Vector3 smokeDestination1 = new Vector3(1000, 8f, 580);

        public GameObject objectiveImage;
        public GameObject objectiveText;
        public GameObject objectiveDialogueImage;

        public GameObject fireObject;

        private ParticleSystem fire;
        /// <summary>
        /// Holds the result of float.CompareTo, so only -1, 0 or 1, not an actual rate.
        /// </summary>
        private float emissionrate;
        private GameObject obj;

        public GameObject smoke;
        private GameObject smokeInstance;
        private ParticleSystem fire1;
        private GameObject obj1;


        private GameObject smokeInstance1;

        /// <summary>
        /// Sets the texture on the second material slot of renderer 0 and on the main material of
        /// renderers 1 to 6; a shorter array throws IndexOutOfRangeException.
        /// </summary>
        private void ChangeTextureTruck(MeshRenderer[] rend, Texture texture)
        {
            rend[0].materials[1].mainTexture = texture;

            for (int i = 1; i < 7; i++)
            {
                rend[i].material.mainTexture = texture;
            }
        }



        void Start () {

            backGroundSound.SetActive(true);
            objectiveDialogueImage.SetActive(true);
            canvas.SetActive(true);
            Text objectiveDialogueImageText = objectiveDialogueImage.GetComponentInChildren<Text>();
            objectiveDialogueImageText.text = "Objective: Go to the destination and extinguish fire.";
            GameConstants.loadedLevel = thisLevel;
            GameConstants.selectedLevel = nextLevel;
            isCompleted = false;

            animationCamera.SetActive(false);


            firstPerson.transform.position = firstPersonStartingPosition;
            firstPerson.SetActive(false);


            vehicle.transform.position = startingPosition;
            vehicle.GetComponent<Rigidbody>().isKinematic = false;
            vehicle.SetActive(true);
            accelrate.SetActive(true);
            reverse.SetActive(true);
            // Only the exact values "Steering" or "Arrow" show a control set; any other stored
            // value leaves both hidden.
            if (PlayerPrefs.GetString("SelectedControl") == "Steering")
            {
                steering.SetActive(true);
            }

            if (PlayerPrefs.GetString("SelectedControl") == "Arrow")
            {
                leftArrow.SetActive(true);
                rightArrow.SetActive(true);
            }
            camera.SetActive(true);
            waterGun.SetActive(true);
            truck.SetActive(true);
            siren.SetActive(true);
            horn.SetActive(true);

            blastSound.SetActive(true);

            screemSound.SetActive(true);

            obj = Instantiate(fireObject, destination, Quaternion.identity) as GameObject;
            obj.SetActive(true);
            fire = obj.GetComponent<ParticleSystem>();

            smokeInstance = Instantiate(smoke, smokeDestination, Quaternion.identity) as GameObject;
            smokeInstance.SetActive(true);

            // The second fire is spawned now but kept inactive; GetComponent still finds the
            // ParticleSystem on an inactive object, so fire1 is ready when Update reaches the
            // second stage.
            obj1 = Instantiate(fireObject, destination1, Quaternion.identity) as GameObject;
            obj1.SetActive(false);
            fire1 = obj1.GetComponent<ParticleSystem>();



            smokeInstance1 = Instantiate(smoke, smokeDestination1, Quaternion.identity) as GameObject;
            smokeInstance1.SetActive(false);



            // Retexturing happens only for the truck; without "Red" or "Yellow" stored, the truck
            // keeps its assigned materials.
            if (PlayerPrefs.GetString("SelectedVehicle") == "Truck")
            {
                if (PlayerPrefs.GetString("SelectedTruck") == "Red")
                {
                    Debug.Log("SelectedTruck is Red....");
                    ChangeTextureTruck(truckRend, redTruckTexture);
                }
                if (PlayerPrefs.GetString("SelectedTruck") == "Yellow")
                {
                    Debug.Log("SelectedTruck is Yellow....");
                    ChangeTextureTruck(truckRend, yellowTruckTexture);
                }

            }


        }

        void Update () {
			if(isCompleted == false)
            {
                if (isFirstObjective == true)
                {

                    // CompareTo with 0 yields -1 only when the rate is below zero: a rate of 3
                    // gives 1 and exactly 0 gives 0, so the fire counts as out only once its rate
                    // is negative.
                    emissionrate = fire.emissionRate.CompareTo(0);

                    if (emissionrate == -1)
                    {
                        // Switching these objects off and back on in the same frame makes Unity
                        // call OnDisable and then OnEnable on their components.
                        blastSound.SetActive(false);

                        screemSound.SetActive(false);

                        blastSound.SetActive(true);

                        screemSound.SetActive(true);

                        obj.SetActive(false);
                       
                        isFirstObjective = false;
                        isSecondObjective = true;

                        ChangeToTruck();

                        obj1.SetActive(true);
                        smokeInstance1.SetActive(true);
                    }
                }
                // This is a separate if, not an else-if: on the frame the first fire goes out,
                // fire1's rate is also checked, and the level completes at once only if that rate
                // is already below zero.
                if (isSecondObjective == true)
                {
                    emissionrate = fire1.emissionRate.CompareTo(0);

                    if (emissionrate == -1)
                    {
                        blastSound.SetActive(false);

                        screemSound.SetActive(false);

                        obj1.SetActive(false);
                        isSecondObjective = false;
                        // isCompleted stops all further checks in Update, so Update calls
                        // LevelCompleted at most once.
                        isCompleted = true;
                        isLevelCompleted = true;
                        LevelCompleted();
                    }

                }

            }
        }



        /// <summary>
        /// Reverses ChangeToFirstperson: it hides the on-foot player and its canvas, moves that
        /// player to its second spawn, and returns the truck, its controls and the truck canvas at
        /// startingPosition1.
        /// </summary>
        void ChangeToTruck()
        {

           
            manageWaterGun.OnPointerClickTruck();
            

            firstPerson.transform.position = firstPersonStartingPosition1;
            firstPerson.SetActive(false);
            FirstPersonCanvas.SetActive(false);


            vehicle.transform.position = startingPosition1;
            // Clears the kinematic flag that ChangeToFirstperson set, so the truck is moved by
            // physics again.
            vehicle.GetComponent<Rigidbody>().isKinematic = false;
            vehicle.SetActive(true);
            accelrate.SetActive(true);
            reverse.SetActive(true);
            if (PlayerPrefs.GetString("SelectedControl") == "Steering")
            {
                steering.SetActive(true);
            }

            if (PlayerPrefs.GetString("SelectedControl") == "Arrow")
            {
                leftArrow.SetActive(true);
                rightArrow.SetActive(true);
            }
            camera.SetActive(true);
            waterGun.SetActive(true);
            truck.SetActive(true);
            siren.SetActive(true);
            horn.SetActive(true);

            canvas.SetActive(true);
        }
        /// <summary>
        /// Called by Level6TruckReaches; turns off every truck object and both control sets,
        /// whatever control type is selected, and shows the on-foot side.
        /// </summary>
        public void ChangeToFirstperson()
        {
            
            firstPerson.SetActive(true);
            FirstPersonCanvas.SetActive(true);

            vehicle.GetComponent<Rigidbody>().isKinematic = true;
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
        /// <summary>
        /// Waits two seconds after LevelCompleted starts it, then hides both player modes and their
        /// controls and shows the objective image, the objective text and the animation camera.
        /// </summary>
        IEnumerator EndLevel()
        {
            yield return new WaitForSeconds(2.0f);



            vehicle.GetComponent<Rigidbody>().isKinematic = true;
            vehicle.SetActive(false);
            accelrate.SetActive(false);
            steering.SetActive(false);
            camera.SetActive(false);
            waterGun.SetActive(false);
            reverse.SetActive(false);
            siren.SetActive(false);
            horn.SetActive(false);
            truck.SetActive(false);

            FirstPersonCanvas.SetActive(false);
            firstPerson.SetActive(false);



            objectiveImage.SetActive(true);
            objectiveText.SetActive(true);
            animationCamera.SetActive(true);

            // Each fire and smoke instance is destroyed two seconds after this call, about four
            // seconds after LevelCompleted.
            Destroy(obj, 2);
            Destroy(smokeInstance, 2);

            Destroy(obj1, 2);
            Destroy(smokeInstance1, 2);
        }

        /// <summary>
        /// Starts the end sequence, raises the completed level count to 6 and shows the
        /// interstitial.
        /// </summary>
        public void LevelCompleted()
        {
            backGroundSound.SetActive(false);
            levelCompleteSound.SetActive(true);
            // The coroutine's two-second wait starts here, so progress is saved and the ad is
            // shown before the scene is hidden.
            StartCoroutine(EndLevel());
            // Raises the saved count to 6 but never lowers it after later levels.
            PlayerPrefs.SetInt("CompletedLevels", Mathf.Max(PlayerPrefs.GetInt("CompletedLevels"), thisLevel));

            MoPubAds.showAd(MoPubAds._interstitialOnGpEndId, MoPubAds._locGameOver);
            Debug.Log(" MoPubAds.showAd(OnGpEndId) Level-6");
        }





        void LateUpdate () {

		}

        public void GamePlay()
        {

        }
    }
}
