using UnityEngine;

namespace EVP
{
	/// <summary>
	/// Trigger at the level 3 destination; only colliders tagged "FireTruck" switch the player to
	/// first person.
	/// </summary>
	public class Level3TruckReaches : MonoBehaviour
	{
		public Level3 level3;
		
		// Use this for initialization
		void Start ()
		{
		}
		
		// Update is called once per frame
		void Update ()
		{
		}

	 	void OnTriggerEnter(Collider other)
	 	{
			Debug.Log("OnTriggerEntered : called");
			// Entering again calls ChangeToFirstperson again; nothing here guards against repeated
			// entries.
			if(other.gameObject.tag == "FireTruck") {
				Debug.Log("ChangeToFirstperson() : called");
				level3.ChangeToFirstperson();

			}
		  	Debug.Log("ChangeToFirstperson() : called");
	 	}
	}
}
