/*
 * Toggles a global pause: each call alternates Time.timeScale between 0 and 1, tracking the state
 * in isPaused.
 */
using UnityEngine;

public class FreeModePauseButton : MonoBehaviour {

	bool isPaused;

	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void hookFreeModePauseButton()
	{
		if(!isPaused)
		{
			Time.timeScale = 0;
			isPaused = true;
		}
		else
		{
			Time.timeScale = 1;
			isPaused = false;
		}
	}
}
