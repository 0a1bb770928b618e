/*
 * Gives the on-screen driving buttons press feedback by setting a larger RectTransform size when
 * pressed and a smaller fixed size when released. Each control has its own pressed and released
 * method, and the reverse pair also shows the brake lights while the button is held.
 */
using UnityEngine;

public class ChangeButtonSizes : MonoBehaviour
{
	public GameObject accelrate;

	public GameObject reverse;

	public GameObject steering;

	public GameObject leftArrow;

	public GameObject rightArrow;

	public GameObject brakeLights;

	private void Start()
	{
		
	}

	private void Update()
	{
		
	}

	public void hookAccelratePressedSize()
	{
		// The pressed size is 10 wider and 6 taller than the 60 by 114 size that the released
		// handler sets.
		this.accelrate.GetComponent<RectTransform>().sizeDelta = new Vector2(70f, 120f);
	}

	public void hookAccelrateReleasedSize()
	{
		this.accelrate.GetComponent<RectTransform>().sizeDelta = new Vector2(60f, 114f);
	}

	public void hookReversePressedSize()
	{
		// The brake lights stay on only between a reverse press and the matching release.
		this.brakeLights.SetActive(true);
		this.reverse.GetComponent<RectTransform>().sizeDelta = new Vector2(82f, 84f);
	}

	public void hookReverseReleasedSize()
	{
		this.brakeLights.SetActive(false);
		this.reverse.GetComponent<RectTransform>().sizeDelta = new Vector2(76f, 78f);
	}

	public void hookSteeringPressedSize()
	{
		// Steering grows from 150 to 180 on each side while held.
		this.steering.GetComponent<RectTransform>().sizeDelta = new Vector2(180f, 180f);
	}

	public void hookSteeringReleasedSize()
	{
		this.steering.GetComponent<RectTransform>().sizeDelta = new Vector2(150f, 150f);
	}

	public void hookRightArrowPressedSize()
	{
		// Both arrow buttons grow from 100 to 130 on each side while held.
		this.rightArrow.GetComponent<RectTransform>().sizeDelta = new Vector2(130f, 130f);
	}

	public void hookRightArrowReleasedSize()
	{
		this.rightArrow.GetComponent<RectTransform>().sizeDelta = new Vector2(100f, 100f);
	}

	public void hookLeftArrowPressedSize()
	{
		this.leftArrow.GetComponent<RectTransform>().sizeDelta = new Vector2(130f, 130f);
	}

	public void hookLeftArrowReleasedSize()
	{
		this.leftArrow.GetComponent<RectTransform>().sizeDelta = new Vector2(100f, 100f);
	}
}
