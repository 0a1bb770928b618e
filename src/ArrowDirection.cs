/*
 * Keeps this object's forward axis aimed at a target transform, once at start and again every
 * frame.
 */
using UnityEngine;

public class ArrowDirection : MonoBehaviour
{
	public Transform objectToLookAt;

	public Transform arrowOriginalposition;

	private void Start()
	{
		base.transform.LookAt(this.objectToLookAt);
	}

	private void Update()
	{
		base.transform.LookAt(this.objectToLookAt);
	}
}
