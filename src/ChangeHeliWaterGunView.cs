/*
 * Swaps the helicopter view between a main camera and a water-gun camera, and can hide an
 * objective text object.
 */
using UnityEngine;

public class ChangeHeliWaterGunView : MonoBehaviour
{
	public GameObject mainCamera;

	public GameObject waterGunCamera;

	public GameObject objectiveText;

	public void removeObjectiveText()
	{
		this.objectiveText.SetActive(false);
	}

	public void HookEnableDisableWaterGun()
	{
		if (this.mainCamera.activeSelf)
		{
			this.mainCamera.SetActive(false);
			this.waterGunCamera.SetActive(true);
		}
		else
		{
			this.mainCamera.SetActive(true);
			this.waterGunCamera.SetActive(false);
		}
	}

	public void HookActiveMainCamera()
	{
		// This only switches back when the water-gun view is the one showing; in any other state
		// both cameras are left as they are.
		if (!this.mainCamera.activeSelf && this.waterGunCamera.activeSelf)
		{
			this.mainCamera.SetActive(true);
			this.waterGunCamera.SetActive(false);
		}
	}
}
