/*
 * Boosts the rigidbody forward along its own axis when a key is used, as long as its speed is
 * below a cap, either once per press or continuously while the key is held.
 */
using UnityEngine;

public class VehicleNitro : MonoBehaviour
{
	public enum Mode
	{
		Acceleration,
		Impulse
	}

	public VehicleNitro.Mode mode;

	private Rigidbody m_rigidbody;

	public float value = 10f;

	public float maxVelocity = 50f;

	public KeyCode key = KeyCode.N;

	private void OnEnable()
	{
		this.m_rigidbody = base.GetComponent<Rigidbody>();
	}

	private void Update()
	{
		// Impulse mode runs in Update because key-down events are reported per frame.
		if (this.mode == VehicleNitro.Mode.Impulse && Input.GetKeyDown(this.key) && this.m_rigidbody.velocity.magnitude < this.maxVelocity)
		{
			// The cap is tested before the boost, so at speed 45 with the defaults the speed can
			// reach about 55.
			this.m_rigidbody.AddRelativeForce(Vector3.forward * this.value, ForceMode.VelocityChange);
		}
	}

	private void FixedUpdate()
	{
		// Acceleration mode pushes every physics step while the key is held, so the boost does not
		// depend on frame rate.
		if (this.mode == VehicleNitro.Mode.Acceleration && Input.GetKey(this.key) && this.m_rigidbody.velocity.magnitude < this.maxVelocity)
		{
			this.m_rigidbody.AddRelativeForce(Vector3.forward * this.value, ForceMode.Acceleration);
		}
	}
}
