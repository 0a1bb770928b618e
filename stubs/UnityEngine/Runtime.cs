// Stand-in for Unity's runtime services that src/ calls (Time, Input, KeyCode, Debug, Application,
// PlayerPrefs, WaitForSeconds). UnityHost drives time, keys and scene loads; PlayerPrefs are kept
// in PlayerPrefs.json beside the program and written on Save, as Unity writes them.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public enum KeyCode
	{
		E,
		N,
		Escape
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }

		public static float time { get; internal set; }

		public static float timeScale = 1f;
	}

	public static class Input
	{
		public static bool GetKey(KeyCode key)
		{
			return UnityHost.heldKeys.Contains(key);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return UnityHost.downKeys.Contains(key);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		public static void LoadLevel(int index)
		{
			UnityHost.pendingLoad = index;
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class PlayerPrefs
	{
		internal sealed class Store
		{
			/// <summary>
			/// Ints and strings live in separate dictionaries, so one key can hold both; in Unity a
			/// key holds one value, and setting it with another type replaces it.
			/// </summary>
			public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();

			public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
		}

		internal static readonly string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json");

		private static Store store;

		private static Store Prefs
		{
			get
			{
				if (PlayerPrefs.store == null)
				{
					PlayerPrefs.store = File.Exists(PlayerPrefs.path) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(PlayerPrefs.path)) : new Store();
				}
				return PlayerPrefs.store;
			}
		}

		internal static void Reset()
		{
			PlayerPrefs.store = new Store();
			File.Delete(PlayerPrefs.path);
		}

		public static int GetInt(string key)
		{
			return PlayerPrefs.GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue)
		{
			int value;
			return PlayerPrefs.Prefs.Ints.TryGetValue(key, out value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			PlayerPrefs.Prefs.Ints[key] = value;
		}

		public static string GetString(string key)
		{
			string value;
			return PlayerPrefs.Prefs.Strings.TryGetValue(key, out value) ? value : "";
		}

		public static void SetString(string key, string value)
		{
			PlayerPrefs.Prefs.Strings[key] = value;
		}

		public static bool HasKey(string key)
		{
			return PlayerPrefs.Prefs.Ints.ContainsKey(key) || PlayerPrefs.Prefs.Strings.ContainsKey(key);
		}

		public static void Save()
		{
			File.WriteAllText(PlayerPrefs.path, JsonSerializer.Serialize(PlayerPrefs.Prefs));
		}
	}
}
