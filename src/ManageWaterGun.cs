using UnityEngine;

public class ManageWaterGun : MonoBehaviour
{
	public GameObject truckCamera;

	public GameObject waterGunCamera;

	/// <summary>
	/// Puts the truck back in truck mode: its camera on and the water-gun camera off.
	/// </summary>
	public void OnPointerClickTruck()
	{
		this.truckCamera.SetActive(true);
		this.waterGunCamera.SetActive(false);
	}
}
