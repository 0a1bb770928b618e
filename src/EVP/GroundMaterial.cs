/*
 * Bundles one surface's settings, matched by its PhysicMaterial: grip and drag factors, a hard or
 * soft kind, and mark and particle effects.
 */
using UnityEngine;

namespace EVP {
	[System.Serializable]
	public class GroundMaterial {

		public PhysicMaterial physicMaterial;
		public TireMarksRenderer marksRenderer;
		public TireParticleEmitter particleEmitter;
		public SurfaceType surfaceType;
		public float grip = 1.0f;
		public float drag = 0.1f;

		public enum SurfaceType {
			Hard,
			Soft
		}

	}

}
