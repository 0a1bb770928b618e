/*
 * Holds session-wide game state such as the current level, vehicle, currency and game-over state,
 * reached through a lazily created singleton. On start it loads the unlocked level count and the
 * rated flag from PlayerPrefs, and it increments a launch counter that is kept in PlayerPrefs.
 * Rateus stores the rated flag so that later loads see it.
 */
using iTS.Advertising;
using System;
using System.Text;
using UnityEngine;

public class GameManager : MonoBehaviour
{
	private static GameManager _instance;

	private int _levelNumber = 1;

	private int _vehicleNumber = 1;

	private int _unlockedvehicleNumber = 1;

	/// <summary>
	/// Holds the configured default until Start loads the saved value.
	/// </summary>
	private int _unlockedLevels = GameConfigurations.UnlockedLevelsAtStart;

	private int _currency;

	private int _GameCounter;

	private bool _rated;

	private bool _testMode;

	private GameOverState _gameOverState;

	public int LevelNumber
	{
		get
		{
			return this._levelNumber;
		}
		set
		{
			this._levelNumber = value;
		}
	}

	public int VeichleNumber
	{
		get
		{
			return this._vehicleNumber;
		}
		set
		{
			this._vehicleNumber = value;
		}
	}

	public int Currency
	{
		get
		{
			return this._currency;
		}
		set
		{
			this._currency = value;
		}
	}

	public int GameCounter
	{
		get
		{
			return this._GameCounter;
		}
	}

	public bool TestMode
	{
		get
		{
			return this._testMode;
		}
		set
		{
			this._testMode = value;
		}
	}

	public GameOverState gameOverState
	{
		get
		{
			return this._gameOverState;
		}
		set
		{
			this._gameOverState = value;
		}
	}

	/// <summary>
	/// True once an instance has been assigned, without creating one the way instance does.
	/// </summary>
	public static bool isActive
	{
		get
		{
			return GameManager._instance != null;
		}
	}

	public static GameManager instance
	{
		get
		{
			if (GameManager._instance == null)
			{
				// Reuses any GameManager already in the scene, and only when none exists creates
				// one on a new object that survives scene loads.
				GameManager._instance = UnityEngine.Object.FindObjectOfType(typeof(GameManager)) as GameManager;
				if (GameManager._instance == null)
				{
					GameObject managerObject = new GameObject("_gamemanager");
					UnityEngine.Object.DontDestroyOnLoad(managerObject);
					GameManager._instance = managerObject.AddComponent<GameManager>();
				}
			}
			return GameManager._instance;
		}
	}

	public void Start()
	{
		Debug.Log("GameManager StartCalled From Scene: " + Application.loadedLevelName);
		Debug.Log("Initilizing GameManager");
		this.LoadPersistantProperites();
	}

	private void Update()
	{
		
	}

	private void LoadPersistantProperites()
	{
		Debug.Log("Loading Persistant Properites of GameManger");
		this._unlockedLevels = PlayerPrefs.GetInt("unlockedLevelsKey", GameConfigurations.UnlockedLevelsAtStart);
		// Any stored value other than the string true leaves the rated flag unchanged.
		if (PlayerPrefs.GetString("Rateuskey") == "true")
		{
			this._rated = true;
		}
		this._GameCounter = PlayerPrefs.GetInt("gamecountkey", 0);
		// The counter counts starts: a first run reads 0 and saves 1, and the next run saves 2.
		this._GameCounter++;
		PlayerPrefs.SetInt("gamecountkey", this._GameCounter);
		PlayerPrefs.Save();
	}

	public void Rateus()
	{
		this._rated = true;
		PlayerPrefs.SetString("Rateuskey", "true");
		PlayerPrefs.Save();
	}

	public void LevelCompleted()
	{
		// Only the level number in memory is incremented; nothing is written to PlayerPrefs.
		this._levelNumber++;
	}
}
