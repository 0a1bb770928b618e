/*
 * Applies a one-off velocity change to the attached rigidbody each time the key is pressed.
 */
using UnityEngine;

namespace EVP
{
	[RequireComponent(typeof(Rigidbody))]
	public class RigidbodyImpulse : MonoBehaviour
	{
		private Rigidbody m_rigidbody;

		public float velocity = 6f;

		public Vector3 direction = Vector3.up;

		public KeyCode key = KeyCode.E;

		private void OnEnable()
		{
			this.m_rigidbody = base.GetComponent<Rigidbody>();
		}

		private void Update()
		{
			if (Input.GetKeyDown(this.key))
			{
				// The direction is normalized so that velocity alone sets the speed gained; with
				// the defaults each press adds 6 units per second upward.
				this.m_rigidbody.AddForce(this.direction.normalized * this.velocity, ForceMode.VelocityChange);
			}
		}
	}
}
