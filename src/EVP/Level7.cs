/*
 * Runs level 7 as a two-stage fire mission that switches vehicles. Start puts the player in the
 * truck, prepares the helicopter and its controls while keeping them hidden, spawns two fire and
 * two smoke instances and shows only the first pair. Update watches the first fire's emission
 * rate; once it drops below zero, the second fire appears and changeToHeli hands control to the
 * helicopter. When the second fire's rate also drops below zero, LevelCompleted saves progress.
 * The EndLevel coroutine then hides both vehicles' controls, shows the objective screen and
 * destroys the fires.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace EVP
{

    public class Level7 : MonoBehaviour {


        private int thisLevel = 7;
        private int nextLevel = 8;

        public Texture yellowTruckTexture;
        public Texture redTruckTexture;
        /// <summary>
        /// ChangeTextureTruck writes to indices 0 to 6, so this array needs at least seven
        /// renderers.
        /// </summary>
        public MeshRenderer[] truckRend;

        public Texture yellowHeliTexture;
        public Texture redHeliTexture;
        /// <summary>
        /// Needs at least three renderers, since ChangeTextureHeli writes to indices 0 to 2.
        /// </summary>
        public MeshRenderer[] heliRend;



        public GameObject backGroundSound;
        public GameObject blastSound;
        public GameObject levelCompleteSound;
        public GameObject gameOverSound;
        public GameObject screemSound;

        public ManageWaterGun manageWaterGun;

        public GameObject animationCamera;

        bool isLevelCompleted;

        bool isCompleted;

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


        public Vector3 startingPosition = new Vector3(0, 0, 0);



        /// <summary>
        /// Helicopter-side objects; vehicle1 and canvas1 stay hidden until changeToHeli shows them.
        /// </summary>
        public GameObject vehicle1;
        public GameObject accelrate1;

        public GameObject steering1;

        public GameObject CameraSwitch1;

        public GameObject waterGun1;

        public GameObject mainCamera;

        public GameObject control;

        public GameObject canvas1;

        public GameObject objectiveImage;
        public GameObject objectiveText;
        public GameObject objectiveDialogueImage;

        public GameObject fireObject;

        private ParticleSystem fire;
        /// <summary>
        /// Holds a float.CompareTo result of -1, 0 or 1, not a rate.
        /// </summary>
        private float emissionrate;
        private GameObject obj;

        public GameObject smoke;
        private GameObject smokeInstance;
        private ParticleSystem fire1;
        private GameObject obj1;

        public Vector3 heliStartingPosition = new Vector3(1050, 0, 75);

        public Vector3 destination = new Vector3(735, 8f, 580);
        public Vector3 smokeDestination = new Vector3(735, 8f, 580);


        public Vector3 destination1 = new Vector3(1000, 8f, 580);
        public Vector3 smokeDestination1 = new Vector3(1000, 8f, 580);

        private GameObject smokeInstance1;

        /// <summary>
        /// Swaps the truck's texture on the second material slot of renderer 0 and on the main
        /// material of renderers 1 to 6.
        /// </summary>
        private void ChangeTextureTruck(MeshRenderer[] rend, Texture texture)
        {
            rend[0].materials[1].mainTexture = texture;

            for (int i = 1; i < 7; i++)
            {
                rend[i].material.mainTexture = texture;
            }
        }

        /// <summary>
        /// Works like ChangeTextureTruck but for the helicopter: it uses the first material slot of
        /// renderer 0 and renderers 1 and 2.
        /// </summary>
        private void ChangeTextureHeli(MeshRenderer[] rend, Texture texture)
        {
            rend[0].materials[0].mainTexture = texture;

            for (int i = 1; i < 3; i++)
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
            // Static state for other scripts: loadedLevel becomes 7 and selectedLevel 8.
            GameConstants.loadedLevel = thisLevel;
            GameConstants.selectedLevel = nextLevel;
            isCompleted = false;

            animationCamera.SetActive(false);


            vehicle.transform.position = startingPosition;
            vehicle.GetComponent<Rigidbody>().isKinematic = false;
            // Both vehicles start non-kinematic; vehicle1 keeps this while hidden, and EndLevel
            // sets both back to kinematic.
            vehicle1.GetComponent<Rigidbody>().isKinematic = false;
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

            // The helicopter controls are switched on while canvas1 is briefly active, then
            // canvas1 is hidden; each control keeps its own active flag, so the controls reappear
            // when changeToHeli activates canvas1.
            canvas1.SetActive(true);

            accelrate1.SetActive(true);

            steering1.SetActive(true);

            waterGun1.SetActive(true);

            CameraSwitch1.SetActive(true);
            canvas1.SetActive(false);

            // The helicopter is placed before it is hidden, so it appears at heliStartingPosition
            // when changeToHeli shows it.
            vehicle1.transform.position = heliStartingPosition;

            vehicle1.SetActive(false);

            blastSound.SetActive(true);

            screemSound.SetActive(true);

            obj = Instantiate(fireObject, destination, Quaternion.identity) as GameObject;
            obj.SetActive(true);
            fire = obj.GetComponent<ParticleSystem>();

            smokeInstance = Instantiate(smoke, smokeDestination, Quaternion.identity) as GameObject;
            smokeInstance.SetActive(true);

            // The second fire is spawned now but inactive; GetComponent still finds its
            // ParticleSystem on an inactive object.
            obj1 = Instantiate(fireObject, destination1, Quaternion.identity) as GameObject;
            obj1.SetActive(false);
            fire1 = obj1.GetComponent<ParticleSystem>();



            smokeInstance1 = Instantiate(smoke, smokeDestination1, Quaternion.identity) as GameObject;
            smokeInstance1.SetActive(false);



            // "Truck" and "Heli" are checked separately, so only the matching model is retextured,
            // and any other stored value leaves both as assigned.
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

            if (PlayerPrefs.GetString("SelectedVehicle") == "Heli")
            {
                if (PlayerPrefs.GetString("SelectedHeli") == "Red")
                {
                    ChangeTextureHeli(heliRend, redHeliTexture);
                }
                if (PlayerPrefs.GetString("SelectedHeli") == "Yellow")
                {
                    ChangeTextureHeli(heliRend, yellowHeliTexture);
                }
            }

        }

        void Update () {
			if(isCompleted == false)
            {

                if (isFirstObjective == true)
                {

                    // A rate of 2 gives 1 and a rate of 0 gives 0; only a rate below zero yields
                    // -1 and counts the fire as out.
                    emissionrate = fire.emissionRate.CompareTo(0);

                    if (emissionrate == -1)
                    {

                        // Turning these off and on again within one frame makes Unity call
                        // OnDisable and then OnEnable on their components.
                        blastSound.SetActive(false);

                        screemSound.SetActive(false);

                        blastSound.SetActive(true);

                        screemSound.SetActive(true);

                        obj.SetActive(false);
                        
                        isFirstObjective = false;
                        isSecondObjective = true;

                        obj1.SetActive(true);



                        smokeInstance1.SetActive(true);
                        // Runs after the second fire and smoke are shown; the second-stage block
                        // below still runs in this same frame because it is a separate if.
                        changeToHeli();


                    }
                }


                if (isSecondObjective == true)
                {

                    emissionrate = fire1.emissionRate.CompareTo(0);

                    if (emissionrate == -1)
                    {

                        blastSound.SetActive(false);

                        screemSound.SetActive(false);

                        obj1.SetActive(false);
                        isSecondObjective = false;
                        // isCompleted blocks every later pass of Update, so Update calls
                        // LevelCompleted at most once.
                        isCompleted = true;
                        isLevelCompleted = true;
                        LevelCompleted();
                    }

                }



            }

        }



        /// <summary>
        /// Switches from truck to helicopter by hiding only the truck's canvas and vehicle; nothing
        /// here changes the truck's camera, water gun, siren, horn or controls.
        /// </summary>
        void changeToHeli()
        {
            canvas.SetActive(false);
            vehicle.SetActive(false);

            canvas1.SetActive(true);
            vehicle1.SetActive(true);

            mainCamera.SetActive(true);
            control.SetActive(true);
        }

        /// <summary>
        /// Runs two seconds after LevelCompleted starts it, then turns off both vehicles with their
        /// controls and shows the objective image, the objective text and the animation camera.
        /// </summary>
        IEnumerator EndLevel()
        {
            yield return new WaitForSeconds(2.0f);



            vehicle.GetComponent<Rigidbody>().isKinematic = true;
            vehicle.SetActive(false);
            // canvas is turned on before the truck objects are switched off and turned off again
            // after them, which leaves it hidden.
            canvas.SetActive(true);
            accelrate.SetActive(false);
            steering.SetActive(false);
            camera.SetActive(false);
            waterGun.SetActive(false);
            reverse.SetActive(false);
            siren.SetActive(false);
            horn.SetActive(false);
            truck.SetActive(false);
            canvas.SetActive(false);






            vehicle1.GetComponent<Rigidbody>().isKinematic = true;
            vehicle1.SetActive(false);
            // The helicopter's camera and controls are switched off, then canvas1 is hidden.
            canvas1.SetActive(true);
            accelrate1.SetActive(false);
            mainCamera.SetActive(false);
            control.SetActive(false);
            steering1.SetActive(false);
            waterGun1.SetActive(false);
            CameraSwitch1.SetActive(false);
            canvas1.SetActive(false);



            objectiveImage.SetActive(true);
            objectiveText.SetActive(true);
            animationCamera.SetActive(true);

            // Fires and smoke are destroyed two seconds after this point, about four seconds after
            // LevelCompleted.
            Destroy(obj ,2);
            Destroy(smokeInstance , 2);

            Destroy(obj1 , 2);
            Destroy(smokeInstance1 , 2);
        }

        /// <summary>
        /// Starts the end sequence, raises the completed level count to 7 and shows the
        /// interstitial.
        /// </summary>
        public void LevelCompleted()
        {
            backGroundSound.SetActive(false);
            levelCompleteSound.SetActive(true);
            StartCoroutine(EndLevel());

            // Keeps the higher value: a stored 9 stays 9, a stored 5 becomes 7, and a missing key
            // reads as 0 and becomes 7.
            PlayerPrefs.SetInt("CompletedLevels", Mathf.Max(PlayerPrefs.GetInt("CompletedLevels"), thisLevel));

            // Runs in the same frame as the save, while EndLevel is still in its two-second wait.
            MoPubAds.showAd(MoPubAds._interstitialOnGpEndId, MoPubAds._locGameOver);
        }





        void LateUpdate () {

		}

        public void GamePlay()
        {

        }
    }
}
