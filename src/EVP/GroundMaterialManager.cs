/*
 * Finds the configured GroundMaterial whose physicMaterial equals the given one by a linear scan;
 * the first match wins, and no match returns null.
 */
using UnityEngine;

namespace EVP {
	public class GroundMaterialManager : MonoBehaviour {		

		public GroundMaterial[] groundMaterials = new GroundMaterial[0];

		public GroundMaterial GetGroundMaterial(PhysicMaterial physicMaterial) {
			for (int i = 0, length = groundMaterials.Length; i < length; i++) {
				if (groundMaterials[i].physicMaterial == physicMaterial) {
					return groundMaterials[i];
				}
			}
			return null;
		}

	}

}
