/*
 * Ties the first-person object and its canvas to this component's enabled state, showing both when
 * it starts or is enabled and hiding both when it is disabled.
 */
using UnityEngine;

public class FreeModeFirstPerson : MonoBehaviour
{
	public GameObject firstPerson;

	public GameObject firstPersonCanvas;

	private void Start()
	{
		this.firstPerson.SetActive(true);
		this.firstPersonCanvas.SetActive(true);
	}

	private void OnEnable()
	{
		this.firstPerson.SetActive(true);
		this.firstPersonCanvas.SetActive(true);
	}

	private void OnDisable()
	{
		this.firstPerson.SetActive(false);
		this.firstPersonCanvas.SetActive(false);
	}

	private void Update()
	{
		
	}
}
