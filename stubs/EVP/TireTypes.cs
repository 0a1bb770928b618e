// Stand-ins for TireMarksRenderer and TireParticleEmitter of the vehicle-physics package: types
// only, for GroundMaterial's fields.
using UnityEngine;

namespace EVP
{
	public class TireMarksRenderer : MonoBehaviour
	{
	}

	public class TireParticleEmitter : MonoBehaviour
	{
	}
}
