/*
 * Static level numbers shared by every scene; they start at zero and reset only when the app
 * restarts.
 */
using UnityEngine;

public class GameConstants : MonoBehaviour {
	public static int selectedLevel = 0;
	public static int loadedLevel;
	public static int completedLevel;
}
