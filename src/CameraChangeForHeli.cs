/*
 * Toggles between two camera objects so that after each call exactly one is active, and an
 * inactive main camera is always turned back on.
 */
using UnityEngine;

public class CameraChangeForHeli : MonoBehaviour
{
	public GameObject mainCam;

	public GameObject sideCam;

	public void SwitchCamera()
	{
		if (this.mainCam.activeSelf)
		{
			this.mainCam.SetActive(false);
			this.sideCam.SetActive(true);
		}
		else
		{
			this.mainCam.SetActive(true);
			this.sideCam.SetActive(false);
		}
	}
}
