/*
 * Publishes the most recently awakened instance in a static field, giving other code access to its
 * engine-force text.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIGameController : MonoBehaviour
{
	public Text EngineForceView;

	public static UIGameController runtime;

	private void Awake()
	{
		UIGameController.runtime = this;
	}

	private void Update()
	{
		
	}
}
