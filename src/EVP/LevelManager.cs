using UnityEngine;

namespace EVP {
	/// <summary>
	/// Every level holds a field of it; nothing calls it.
	/// </summary>
	public class LevelManager : MonoBehaviour {
	}
}
