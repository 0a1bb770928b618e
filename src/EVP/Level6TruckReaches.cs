/*
 * Trigger relay for level 6: when a collider tagged "FireTruck" enters this object's trigger, it
 * tells the assigned Level6 to switch from driving to the on-foot first-person mode.
 */
using UnityEngine;

namespace EVP
{
    public class Level6TruckReaches : MonoBehaviour {

        public Level6 level6;


        void Start () {

        }

        void Update () {

        }

        void OnTriggerEnter(Collider other)
        {
            Debug.Log("OnTriggerEntered : called");
		
            if(other.gameObject.tag == "FireTruck")
            {
               
                Debug.Log("ChangeToFirstperson() : called");
                level6.ChangeToFirstperson();
            }
            Debug.Log("ChangeToFirstperson() : called");
        }

    }
}
