using UnityEngine;

/// <summary>
/// Touch-button hooks that enlarge a control while pressed and restore it on release.
/// </summary>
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
		RectTransform component = this.accelrate.GetComponent<RectTransform>();
		// The released hook restores 60x114, so keep both sizes of a pair in step.
		component.sizeDelta = new Vector2(70f, 120f);
	}

	public void hookAccelrateReleasedSize()
	{
		RectTransform component = this.accelrate.GetComponent<RectTransform>();
		component.sizeDelta = new Vector2(60f, 114f);
	}

	public void hookReversePressedSize()
	{
		// Brake lights follow the reverse button: on while held, off on release.
		this.brakeLights.SetActive(true);
		RectTransform component = this.reverse.GetComponent<RectTransform>();
		component.sizeDelta = new Vector2(82f, 84f);
	}

	public void hookReverseReleasedSize()
	{
		this.brakeLights.SetActive(false);
		RectTransform component = this.reverse.GetComponent<RectTransform>();
		component.sizeDelta = new Vector2(76f, 78f);
	}

	public void hookSteeringPressedSize()
	{
		RectTransform component = this.steering.GetComponent<RectTransform>();
		// Steering grows from 150 to 180 on press, 20% larger.
		component.sizeDelta = new Vector2(180f, 180f);
	}

	public void hookSteeringReleasedSize()
	{
		RectTransform component = this.steering.GetComponent<RectTransform>();
		component.sizeDelta = new Vector2(150f, 150f);
	}

	public void hookRightArrowPressedSize()
	{
		RectTransform component = this.rightArrow.GetComponent<RectTransform>();
		// Arrows grow from 100 to 130, 30% larger.
		component.sizeDelta = new Vector2(130f, 130f);
	}

	public void hookRightArrowReleasedSize()
	{
		RectTransform component = this.rightArrow.GetComponent<RectTransform>();
		component.sizeDelta = new Vector2(100f, 100f);
	}

	public void hookLeftArrowPressedSize()
	{
		RectTransform component = this.leftArrow.GetComponent<RectTransform>();
		component.sizeDelta = new Vector2(130f, 130f);
	}

	public void hookLeftArrowReleasedSize()
	{
		RectTransform component = this.leftArrow.GetComponent<RectTransform>();
		component.sizeDelta = new Vector2(100f, 100f);
	}
}
