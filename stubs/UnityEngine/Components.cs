// Stand-in for Unity's built-in components and assets that src/ uses (Rigidbody, ForceMode,
// ParticleSystem, MeshRenderer, Material, Texture, Collider, PhysicMaterial, AudioSource,
// UnityEngine.UI.Text, the UnityEngine.SceneManagement namespace). There is no physics engine:
// forces only change Rigidbody.velocity, and the host says what touches what.
namespace UnityEngine
{
	public enum ForceMode
	{
		Acceleration,
		VelocityChange
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;

		public Vector3 velocity;

		public void AddForce(Vector3 force, ForceMode mode)
		{
			this.velocity = this.velocity + (mode == ForceMode.Acceleration ? force * Time.deltaTime : force);
		}

		public void AddRelativeForce(Vector3 force, ForceMode mode)
		{
			this.AddForce(base.transform.rotation * force, mode);
		}
	}

	public class ParticleSystem : Component
	{
		public float emissionRate;
	}

	public class Texture : Object
	{
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class MeshRenderer : Component
	{
		public Material[] materials;

		public Material material
		{
			get
			{
				return this.materials[0];
			}
		}
	}

	public class Collider : Component
	{
	}

	public class PhysicMaterial : Object
	{
	}

	public class AudioSource : Component
	{
		public bool isPlaying;

		public void Play()
		{
			this.isPlaying = true;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}
}

namespace UnityEngine.SceneManagement
{
	// Nothing of this namespace is called; the type only lets src/ import the namespace.
	internal static class NamespaceMarker
	{
	}
}
