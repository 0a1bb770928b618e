/*
 * Keeps one persistent analytics object across scene loads. Awake adopts the first instance,
 * builds the analytics prefab and starts a session, and destroys later duplicates. After each
 * scene load, the scene index picks an entry from Scene_Views to log as a screen, and SendEvent
 * logs fixed gameplay events. Both logging methods do nothing until the prefab's GoogleAnalyticsV4
 * component has been obtained.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GoogleAnalytics : MonoBehaviour
{
	private static GoogleAnalytics _instance;
	public Object GAv3_Prefab;
	private GoogleAnalyticsV4 m_googleAnalytics;
	public GameAnalytics_Views[]  Scene_Views;

	public static GoogleAnalytics instance
	{
		get
		{
			// FindObjectOfType only finds active loaded objects; when none exists, a new object is
			// created and kept across scene loads.
			if (_instance == null)
			{
				_instance = FindObjectOfType(typeof(GoogleAnalytics)) as GoogleAnalytics;

				if (_instance == null)
				{
					GameObject googleAnalytics = new GameObject("_googleAnalytics");
					DontDestroyOnLoad(googleAnalytics);
					_instance = googleAnalytics.AddComponent<GoogleAnalytics>();
				}
			}
			
			return _instance;
		}
	}
	
	void Awake()
	{
		Debug.Log("Awake Called");

		// The first instance wins: it stays across scene loads and starts the session, while any
		// later copy destroys its whole GameObject.
		if ( _instance == null)
		{
			_instance = this;
			_instance.Instantiate();
			DontDestroyOnLoad(gameObject);
			Debug.Log("New Instance Created in Awake");
		}
		else if(_instance != this)
		{
			Debug.Log("Another Instance Exists So Destroying Current");
			Destroy(gameObject);
		}
	}

	void OnEnable()
	{
	}

	/// <summary>
	/// Named like Object.Instantiate but takes no arguments, so the one-argument call inside still
	/// resolves to Unity's Object.Instantiate.
	/// </summary>
	private void Instantiate()
	{
		GameObject obj = Instantiate(GAv3_Prefab) as GameObject;
		m_googleAnalytics = obj.GetComponent<GoogleAnalyticsV4>();
		// The session starts here, once, for the surviving instance only.
		m_googleAnalytics.StartSession();
		Debug.Log("Views Count:"+Scene_Views.Length);
	}

	void Start()
	{
	}
	
	/// <summary>
	/// The build index of the loaded scene selects the entry, so Scene_Views needs one entry per
	/// scene in build order.
	/// </summary>
	void OnLevelWasLoaded(int level)
	{
		SendlogForView(Scene_Views[level]);
	}

	
	public void SendEvent(GameAnalytics_Events events)
	{
		// Unity's bool conversion treats a missing or destroyed component as false, so events sent
		// before setup are dropped.
		if(!m_googleAnalytics)
		{
			return;
		}

		switch(events)
		{
		case GameAnalytics_Events.InAppPurchased:
			// Every event shares one category and action, with the event name as label and a value
			// of 1.
			m_googleAnalytics.LogEvent("Event_TEST_CAT", "Event_TEST_ACTION","InAppPurchased", 1);
			Debug.Log("Logging Event: InAppPurchased");
			break;
		case GameAnalytics_Events.LevelEnded:
			m_googleAnalytics.LogEvent("Event_TEST_CAT", "Event_TEST_ACTION","LevelEnded", 1);
			Debug.Log("Logging Event: LevelEnded");
			break;
		case GameAnalytics_Events.LevelStarted:
			m_googleAnalytics.LogEvent("Event_TEST_CAT", "Event_TEST_ACTION","LevelStarted", 1);
			Debug.Log("Logging Event: LevelStarted");
			break;
		case GameAnalytics_Events.VehicleSelected:
			m_googleAnalytics.LogEvent("Event_TEST_CAT", "Event_TEST_ACTION","VehicleSelected", 1);
			Debug.Log("Logging Event: VehicleSelected");
			break;
		}

	}
	
	public void SendlogForView(GameAnalytics_Views views)
	{
		if(!m_googleAnalytics)
		{
			return;
		}

		// A view with no matching case is not logged.
		switch(views)
		{
		case GameAnalytics_Views.Main_Menu:
			m_googleAnalytics.LogScreen("Main_Menu");
			Debug.Log("Logging Screen: Main_Menu");
			break;
		case GameAnalytics_Views.Level_Selection:
			m_googleAnalytics.LogScreen("Level_Selection");
			Debug.Log("Logging Screen: Level_Selection");
			break;
		case GameAnalytics_Views.Mode_Selection:
			m_googleAnalytics.LogScreen("Mode_Selection");
			Debug.Log("Logging Screen: Mode_Selection");
			break;
		case GameAnalytics_Views.Vehicle_Selection:
			m_googleAnalytics.LogScreen("Vehicle_Selection");
			Debug.Log("Logging Screen: Vehicle_Selection");
			break;
		case GameAnalytics_Views.Game_Play:
			m_googleAnalytics.LogScreen("Game_Play");
			Debug.Log("Logging Screen: Game_Play");
			break;
		case GameAnalytics_Views.Game_Over:
			m_googleAnalytics.LogScreen("Game_Over");
			Debug.Log("Logging Screen: Game_Over");
			break;
		}

	}
	
}
