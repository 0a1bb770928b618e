/*
 * Runs level 8 as a single-stage mission with four fires. Start places the truck and its chosen
 * controls, then spawns four fire and smoke pairs from the same prefabs, all active at once.
 * Update re-reads each fire's emission rate every frame and hides each fire whose rate is below
 * zero. The level completes only when all four rates are below zero in the same frame.
 * LevelCompleted then saves progress and starts EndLevel, which after two seconds hides the truck
 * side, shows the objective screen and destroys every fire and smoke instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace EVP
{

    public class Level8 : MonoBehaviour {


        private int thisLevel = 8;
        private int nextLevel = 9;


        public Texture yellowTruckTexture;
        public Texture redTruckTexture;
        /// <summary>
        /// ChangeTextureTruck writes to indices 0 to 6, so at least seven renderers are needed.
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


        public GameObject objectiveImage;
        public GameObject objectiveText;
        public GameObject objectiveDialogueImage;

        public GameObject fireObject;
        public GameObject smoke;

        /// <summary>
        /// Each emissionrate field holds a float.CompareTo result (-1, 0 or 1), not a rate; fireN,
        /// objN and smokeInstanceN with the same N belong together.
        /// </summary>
        private float emissionrate;

        private ParticleSystem fire;
        private GameObject obj;
        private GameObject smokeInstance;



        private float emissionrate1;
        private ParticleSystem fire1;
        private GameObject obj1;
        private GameObject smokeInstance1;

        private float emissionrate2;
        private ParticleSystem fire2;
        private GameObject obj2;
        private GameObject smokeInstance2;

        private float emissionrate3;
        private ParticleSystem fire3;
        private GameObject obj3;
        private GameObject smokeInstance3;

        /// <summary>
        /// All four defaults share one point, so without Inspector values the four fires and smokes
        /// spawn on top of each other.
        /// </summary>
        public Vector3 destination = new Vector3(735, 8f, 580);
        public Vector3 smokeDestination = new Vector3(735, 8f, 580);


        public Vector3 destination1 = new Vector3(735, 8f, 580);
        public Vector3 smokeDestination1 = new Vector3(735, 8f, 580);

        public Vector3 destination2 = new Vector3(735, 8f, 580);
        public Vector3 smokeDestination2 = new Vector3(735, 8f, 580);

        public Vector3 destination3 = new Vector3(735, 8f, 580);
        public Vector3 smokeDestination3 = new Vector3(735, 8f, 580);



        /// <summary>
        /// Retextures the second material slot of renderer 0 and the main material of renderers 1
        /// to 6.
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
            // The first Text on the dialogue image or its children receives the objective line.
            Text objectiveDialogueImageText = objectiveDialogueImage.GetComponentInChildren<Text>();
            objectiveDialogueImageText.text = "Objective: Go to the destination and extinguish fire.";
            Debug.Log("LevelRestarted");
            // Static state for other scripts: loadedLevel becomes 8 and selectedLevel 9.
            GameConstants.loadedLevel = thisLevel;
            GameConstants.selectedLevel = nextLevel;
            isCompleted = false;



            animationCamera.SetActive(false);




            vehicle.transform.position = startingPosition;
            vehicle.GetComponent<Rigidbody>().isKinematic = false;
            vehicle.SetActive(true);
            accelrate.SetActive(true);
            reverse.SetActive(true);
            // Only "Steering" or "Arrow" shows a control set; any other stored value leaves both
            // hidden.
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
            siren.SetActive(true);
            horn.SetActive(true);

            blastSound.SetActive(true);

            screemSound.SetActive(true);

            // The four fire-and-smoke pairs are created the same way and all start active, so they
            // can be put out in any order.
            obj = Instantiate(fireObject, destination, Quaternion.identity) as GameObject;
            obj.SetActive(true);
            fire = obj.GetComponent<ParticleSystem>();

            smokeInstance = Instantiate(smoke, smokeDestination, Quaternion.identity) as GameObject;
            smokeInstance.SetActive(true);

            obj1 = Instantiate(fireObject, destination1, Quaternion.identity) as GameObject;
            obj1.SetActive(true);
            fire1 = obj1.GetComponent<ParticleSystem>();



            smokeInstance1 = Instantiate(smoke, smokeDestination1, Quaternion.identity) as GameObject;
            smokeInstance1.SetActive(true);


            obj2 = Instantiate(fireObject, destination2, Quaternion.identity) as GameObject;
            obj2.SetActive(true);
            fire2 = obj2.GetComponent<ParticleSystem>();



            smokeInstance2 = Instantiate(smoke, smokeDestination2, Quaternion.identity) as GameObject;
            smokeInstance2.SetActive(true);


            obj3 = Instantiate(fireObject, destination3, Quaternion.identity) as GameObject;
            obj3.SetActive(true);
            fire3 = obj3.GetComponent<ParticleSystem>();



            smokeInstance3 = Instantiate(smoke, smokeDestination3, Quaternion.identity) as GameObject;
            smokeInstance3.SetActive(true);





            // Retexturing applies only when the stored vehicle is "Truck" and the colour is "Red"
            // or "Yellow"; otherwise the renderers keep their assigned textures.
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
                // All four rates are read every frame before any fire is hidden; CompareTo gives 1
                // for a rate of 4, 0 for exactly 0, and -1 only below zero.
                emissionrate = fire.emissionRate.CompareTo(0);

                emissionrate1 = fire1.emissionRate.CompareTo(0);

                emissionrate2 = fire2.emissionRate.CompareTo(0);

                emissionrate3 = fire3.emissionRate.CompareTo(0);

                // Hiding a fire does not stop it from being checked: its rate is still read on
                // later frames.
                if (emissionrate == -1)
                {
                    obj.SetActive(false);

                }
                if (emissionrate1 == -1)
                {
                    obj1.SetActive(false);

                }
                if (emissionrate2 == -1)
                {
                    obj2.SetActive(false);

                }
                if (emissionrate3 == -1)
                {
                    obj3.SetActive(false);

                }

                // Completion needs all four rates below zero on the same frame; if one rate were
                // back at zero or above, the level would keep waiting even though that fire is
                // hidden.
                if (emissionrate == -1 && emissionrate1 == -1 && emissionrate2 == -1 && emissionrate3 == -1)
                    {
                    // Hides the fires on completion; EndLevel destroys them all anyway.
                    obj1.SetActive(false);
                    obj2.SetActive(false);
                    obj3.SetActive(false);
                    // isCompleted stops Update's checks, so Update calls LevelCompleted at most
                    // once.
                    isCompleted = true;
                    LevelCompleted();
                }
            }

        }



        /// <summary>
        /// Waits two seconds after LevelCompleted starts it, then hides the truck, both control
        /// sets and the truck canvas, and shows the objective image, the objective text and the
        /// animation camera.
        /// </summary>
        IEnumerator EndLevel()
        {
            yield return new WaitForSeconds(2.0f);


            vehicle.GetComponent<Rigidbody>().isKinematic = true;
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
            animationCamera.SetActive(true);


            // Each of the eight instances is destroyed two seconds after this point, about four
            // seconds after LevelCompleted.
            Destroy(obj, 2);
            Destroy(smokeInstance, 2);

            Destroy(obj1, 2);
            Destroy(smokeInstance1, 2);


            Destroy(obj2, 2);
            Destroy(smokeInstance2, 2);

            Destroy(obj3, 2);
            Destroy(smokeInstance3, 2);





        }

        /// <summary>
        /// Starts the end sequence, raises the completed level count to 8 and shows the
        /// interstitial.
        /// </summary>
        public void LevelCompleted()
        {
            backGroundSound.SetActive(false);
            levelCompleteSound.SetActive(true);
            StartCoroutine(EndLevel());
            // Keeps the higher value: a stored 10 stays 10, a stored 3 becomes 8, and a missing
            // key reads as 0 and becomes 8.
            PlayerPrefs.SetInt("CompletedLevels", Mathf.Max(PlayerPrefs.GetInt("CompletedLevels"), thisLevel));

            // Called in the same frame as the save, while EndLevel is still waiting out its two
            // seconds.
            MoPubAds.showAd(MoPubAds._interstitialOnGpEndId, MoPubAds._locGameOver);
        }





        void LateUpdate () {

		}

        public void GamePlay()
        {

        }
    }
}
