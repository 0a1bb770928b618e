/*
 * Nudges the local position each frame by sin(4·time)·sway/200 on x and y; the offsets accumulate,
 * so the resulting path depends on frame rate.
 */
using UnityEngine;

public class GunSway : MonoBehaviour
{
	private float idleX;
	private float idleY;
	private float swayX = 1f;
	private float swayY = 1f;

	void Start()
	{

	}

	void Update ()
	{
		idleX = Mathf.Sin(Time.time * 4) * swayX/200;
		idleY = Mathf.Sin(Time.time * 4) * swayY/200;
		transform.localPosition = new Vector3(transform.localPosition.x + idleX, transform.localPosition.y + idleY, transform.localPosition.z);
	}
}
