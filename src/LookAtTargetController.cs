/*
 * Turns this object toward a target after the other updates each frame, either snapping to face it
 * or easing into the facing.
 */
using UnityEngine;

public class LookAtTargetController : MonoBehaviour
{
	public Transform Target;

	public bool smooth = true;

	public float damping = 6f;

	private void Start()
	{
		
	}

	private void LateUpdate()
	{
		if (this.Target != null)
		{
			if (this.smooth)
			{
				Quaternion targetRotation = Quaternion.LookRotation(this.Target.position - base.transform.position);
				// Slerp uses deltaTime times damping, so at 60 fps with damping 6 each frame
				// covers about a tenth of the remaining angle.
				base.transform.rotation = Quaternion.Slerp(base.transform.rotation, targetRotation, Time.deltaTime * this.damping);
			}
			else
			{
				base.transform.LookAt(this.Target);
			}
		}
	}
}
