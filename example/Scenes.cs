using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Unity's part of the game: its four scenes, built in code as the editor would have saved them.
/// Each scene has one object per name that a script's field names, shared where two scripts name
/// the same thing; fields are set before any object wakes. Art is blank.
/// </summary>
public static class Scenes
{
	public const string GamePlay = "GamePlay";

	private static readonly Dictionary<string, GameObject> named = new Dictionary<string, GameObject>();

	private static readonly Dictionary<string, Component> parts = new Dictionary<string, Component>();

	private static readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

	public static void Register()
	{
		UnityHost.RegisterScene(0, "MainMenu", Scenes.BuildMainMenu);
		UnityHost.RegisterScene(1, "ModeSelection", Scenes.Begin);
		UnityHost.RegisterScene(2, "LevelSelection", Scenes.BuildLevelSelection);
		UnityHost.RegisterScene(3, Scenes.GamePlay, Scenes.BuildGamePlay);
	}

	/// <summary>
	/// The loaded scene's object of that name, or null.
	/// </summary>
	public static GameObject Find(string name)
	{
		GameObject gameObject;
		Scenes.named.TryGetValue(name, out gameObject);
		return gameObject;
	}

	private static void Begin()
	{
		Scenes.named.Clear();
		Scenes.parts.Clear();
		Scenes.textures.Clear();
	}

	private static GameObject Named(string name)
	{
		GameObject gameObject = Scenes.Find(name);
		if (gameObject == null)
		{
			gameObject = new GameObject(name);
			gameObject.SetActive(false);
			Scenes.named[name] = gameObject;
		}
		return gameObject;
	}

	/// <summary>
	/// The component of that type on the object of that name, added and filled on first use.
	/// </summary>
	private static Component Part(Type type, string name)
	{
		Component part;
		if (!Scenes.parts.TryGetValue(name, out part))
		{
			part = (Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(Scenes.Named(name), null);
			Scenes.parts[name] = part;
			Scenes.Fill(part);
		}
		return part;
	}

	private static void Fill(Component part)
	{
		foreach (FieldInfo field in part.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			Type type = field.FieldType;
			if (type == typeof(GameObject))
			{
				field.SetValue(part, Scenes.Named(field.Name));
			}
			else if (type == typeof(GameObject[]))
			{
				// Level 1 has no lock: lockImages[i] covers level i + 2.
				GameObject[] images = new GameObject[field.Name == "lockImages" ? 9 : 10];
				for (int i = 0; i < images.Length; i++)
				{
					images[i] = Scenes.Named(field.Name + i);
				}
				field.SetValue(part, images);
			}
			else if (type == typeof(Transform[]))
			{
				Transform[] points = new Transform[9];
				for (int i = 0; i < points.Length; i++)
				{
					points[i] = Scenes.Named(field.Name + i).transform;
					points[i].position = new Vector3(100f * i, 0f, 50f);
				}
				field.SetValue(part, points);
			}
			else if (type == typeof(Texture))
			{
				if (!Scenes.textures.ContainsKey(field.Name))
				{
					Scenes.textures[field.Name] = new Texture();
					Scenes.textures[field.Name].name = field.Name;
				}
				field.SetValue(part, Scenes.textures[field.Name]);
			}
			else if (type == typeof(MeshRenderer[]))
			{
				MeshRenderer[] renderers = new MeshRenderer[field.Name.StartsWith("truck") ? 7 : 3];
				for (int i = 0; i < renderers.Length; i++)
				{
					renderers[i] = (MeshRenderer)Scenes.Part(typeof(MeshRenderer), field.Name + i);
					renderers[i].materials = i == 0 ? new Material[] { new Material(), new Material() } : new Material[] { new Material() };
				}
				field.SetValue(part, renderers);
			}
			else if (typeof(Component).IsAssignableFrom(type))
			{
				field.SetValue(part, Scenes.Part(type, field.Name));
			}
		}
	}

	/// <summary>
	/// Wakes every object that holds a script, after all fields are set.
	/// </summary>
	private static void Activate()
	{
		foreach (Component part in new List<Component>(Scenes.parts.Values))
		{
			if (part is MonoBehaviour)
			{
				part.gameObject.SetActive(true);
			}
		}
	}

	private static void BuildMainMenu()
	{
		Scenes.Begin();
		GameObject prefab = Scenes.Named("GAv4");
		prefab.AddComponent<GoogleAnalyticsV4>();
		GoogleAnalytics analytics = (GoogleAnalytics)Scenes.Part(typeof(GoogleAnalytics), "googleAnalytics");
		analytics.GAv3_Prefab = prefab;
		analytics.Scene_Views = new GameAnalytics_Views[] { GameAnalytics_Views.Main_Menu, GameAnalytics_Views.Mode_Selection, GameAnalytics_Views.Level_Selection, GameAnalytics_Views.Game_Play };
		Scenes.Part(typeof(GameManager), "gameManager");
		Scenes.Activate();
	}

	private static void BuildLevelSelection()
	{
		Scenes.Begin();
		SelectionModeScript selection = (SelectionModeScript)Scenes.Part(typeof(SelectionModeScript), "selectionMode");
		foreach (GameObject lockImage in selection.lockImages)
		{
			lockImage.SetActive(true);
		}
		selection.fireImages[0].SetActive(true);
		Scenes.Activate();
	}

	/// <summary>
	/// Free mode, or the career level that SelectedLevel names with its tutorial or destination
	/// trigger where it has one.
	/// </summary>
	private static void BuildGamePlay()
	{
		Scenes.Begin();
		GameObject fire = Scenes.Named("fireObject");
		fire.AddComponent<ParticleSystem>().emissionRate = 10f;
		fire.AddComponent<ContactWithWater>();
		Scenes.Named("objectiveDialogueText").AddComponent<Text>();
		Scenes.Named("objectiveDialogueText").transform.parent = Scenes.Named("objectiveDialogueImage").transform;
		Scenes.Named("water").AddComponent<Collider>();
		Scenes.Named("water").tag = "FireBrigadeWater";
		Scenes.Named("vehicle").tag = "FireTruck";
		foreach (string vehicle in new string[] { "vehicle", "vehicle1", "truck" })
		{
			Scenes.Named(vehicle).AddComponent<Rigidbody>();
			Scenes.Named(vehicle).AddComponent<Collider>();
		}
		if (PlayerPrefs.GetString("GameMode") == "Free")
		{
			Scenes.Part(typeof(FreeModeManager), "freeModeManager");
		}
		else
		{
			int level = PlayerPrefs.GetInt("SelectedLevel");
			foreach (string script in new string[] { "", "TutorialScript", "TruckReaches" })
			{
				Type type = typeof(GameManager).Assembly.GetType("EVP.Level" + level + script);
				if (type != null)
				{
					Scenes.Part(type, "level" + level + script);
				}
			}
			if (Scenes.Find("level" + level) == null)
			{
				Debug.Log("Level " + level + " has no script in this code: there is nothing to play.");
			}
		}
		Scenes.Activate();
	}
}
