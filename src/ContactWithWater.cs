/*
 * Lowers this object's particle emission rate while water-tagged colliders stay in its trigger or
 * particles hit it.
 */
using UnityEngine;

public class ContactWithWater : MonoBehaviour
{
	private ParticleSystem fire;

	private float emissionrate;

	private void OnTriggerStay(Collider other)
	{
		this.fire = base.GetComponent<ParticleSystem>();
		if (other.gameObject.tag == "FireBrigadeWater")
		{
			// Contact lowers emission by 10 per second, scaled by frame time.
			this.fire.emissionRate -= 10f * Time.deltaTime;
		}
	}

	private void OnParticleCollision()
	{
		Debug.Log("FirstPerson Activated...");
		if (this.fire == null)
		{
			this.fire = base.GetComponent<ParticleSystem>();
		}
		// Particle hits lower emission far more slowly, by 0.1 per second.
		this.fire.emissionRate -= 0.1f * Time.deltaTime;
	}
}
