/*
 * Activates the helicopter, its canvas, follow camera, control panel, joysticks, water-gun toggle
 * and camera switch when this component starts. Nothing here deactivates them, so disabling the
 * component leaves the helicopter setup active.
 */
using UnityEngine;

public class FreeModeHeli : MonoBehaviour
{
	public GameObject heli;

	public GameObject heliCanvas;

	public GameObject heliFollowCamera;

	public GameObject heliControlPanel;

	public GameObject leftJoyStick;

	public GameObject rightJoyStick;

	public GameObject waterGunOnOff;

	public GameObject camerSwitch;

	private void Start()
	{
		this.heli.SetActive(true);
		this.heliCanvas.SetActive(true);
		this.heliFollowCamera.SetActive(true);
		this.heliControlPanel.SetActive(true);
		this.leftJoyStick.SetActive(true);
		this.rightJoyStick.SetActive(true);
		this.waterGunOnOff.SetActive(true);
		this.camerSwitch.SetActive(true);
	}

	private void Update()
	{
		
	}
}
