// Stand-in for the Unity player itself: the host-side part that runs frames, loads the scenes that
// the host registers, holds keys, reports touches and resets everything for a fresh run.
// It holds nothing of the game's.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// The touches the host can report: the message sent to the touched object's behaviours.
	/// </summary>
	public enum Contact
	{
		OnTriggerEnter,
		OnTriggerStay,
		OnParticleCollision
	}

	public static class UnityHost
	{
		private sealed class Routine
		{
			public MonoBehaviour owner;

			public IEnumerator body;

			public float resumeAt;

			public int frame;
		}

		public const float FrameTime = 1f / 60f;

		internal static readonly List<GameObject> objects = new List<GameObject>();

		internal static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();

		internal static readonly HashSet<KeyCode> heldKeys = new HashSet<KeyCode>();

		internal static HashSet<KeyCode> downKeys = new HashSet<KeyCode>();

		internal static int pendingLoad = -1;

		private static HashSet<KeyCode> pressedKeys = new HashSet<KeyCode>();

		private static readonly List<Routine> routines = new List<Routine>();

		private static readonly Dictionary<int, KeyValuePair<string, Action>> scenes = new Dictionary<int, KeyValuePair<string, Action>>();

		private static int frame;

		/// <summary>
		/// Application.LoadLevel(index) builds the scene with build, which makes its objects.
		/// </summary>
		public static void RegisterScene(int index, string name, Action build)
		{
			UnityHost.scenes[index] = new KeyValuePair<string, Action>(name, build);
		}

		public static void HoldKey(KeyCode key)
		{
			UnityHost.heldKeys.Add(key);
			UnityHost.pressedKeys.Add(key);
		}

		public static void ReleaseKey(KeyCode key)
		{
			UnityHost.heldKeys.Remove(key);
		}

		/// <summary>
		/// Tells the behaviours of touched that other touches it, with other's Collider.
		/// </summary>
		public static void Touch(GameObject touched, GameObject other, Contact contact)
		{
			foreach (MonoBehaviour behaviour in touched.Behaviours())
			{
				if (behaviour.Alive())
				{
					behaviour.Send(contact.ToString(), other.GetComponent<Collider>());
				}
			}
		}

		public static void RunSeconds(float seconds)
		{
			UnityHost.RunFrames((int)Math.Ceiling(seconds / UnityHost.FrameTime));
		}

		public static void RunFrames(int count)
		{
			for (int i = 0; i < count; i++)
			{
				UnityHost.RunFrame();
			}
		}

		private static void RunFrame()
		{
			UnityHost.frame++;
			Time.deltaTime = UnityHost.FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			UnityHost.downKeys = UnityHost.pressedKeys;
			UnityHost.pressedKeys = new HashSet<KeyCode>();
			foreach (MonoBehaviour behaviour in UnityHost.Behaviours())
			{
				if (!behaviour.started && behaviour.Alive())
				{
					behaviour.started = true;
					behaviour.Send("Start");
				}
			}
			UnityHost.SendAll("FixedUpdate");
			UnityHost.SendAll("Update");
			foreach (Routine routine in UnityHost.routines.ToArray())
			{
				if (!routine.owner.Alive())
				{
					UnityHost.routines.Remove(routine);
				}
				else if (routine.frame < UnityHost.frame && Time.time >= routine.resumeAt)
				{
					UnityHost.Step(routine);
				}
			}
			UnityHost.SendAll("LateUpdate");
			foreach (KeyValuePair<Object, float> destroy in UnityHost.destroys.ToArray())
			{
				if (Time.time >= destroy.Value)
				{
					UnityHost.destroys.Remove(destroy);
					UnityHost.DestroyNow(destroy.Key);
				}
			}
			if (UnityHost.pendingLoad >= 0)
			{
				UnityHost.Load(UnityHost.pendingLoad);
			}
		}

		private static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (GameObject gameObject in UnityHost.objects.ToArray())
			{
				behaviours.AddRange(gameObject.Behaviours());
			}
			return behaviours;
		}

		private static void SendAll(string message, params object[] args)
		{
			foreach (MonoBehaviour behaviour in UnityHost.Behaviours())
			{
				if (behaviour.started && behaviour.Alive())
				{
					behaviour.Send(message, args);
				}
			}
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine routine = new Routine();
			routine.owner = owner;
			routine.body = body;
			UnityHost.Step(routine);
		}

		/// <summary>
		/// Runs a coroutine to its next yield; a WaitForSeconds holds it for that much scaled time.
		/// </summary>
		private static void Step(Routine routine)
		{
			UnityHost.routines.Remove(routine);
			if (routine.body.MoveNext())
			{
				WaitForSeconds wait = routine.body.Current as WaitForSeconds;
				routine.resumeAt = Time.time + (wait == null ? 0f : wait.seconds);
				routine.frame = UnityHost.frame;
				UnityHost.routines.Add(routine);
			}
		}

		private static void DestroyNow(Object target)
		{
			target.destroyed = true;
			if (target is GameObject)
			{
				GameObject gameObject = (GameObject)target;
				UnityHost.objects.Remove(gameObject);
				foreach (Component component in gameObject.components)
				{
					component.destroyed = true;
				}
				foreach (Transform child in gameObject.transform.children.ToArray())
				{
					UnityHost.DestroyNow(child.gameObject);
				}
			}
			else if (target is Component)
			{
				((Component)target).gameObject.components.Remove((Component)target);
			}
		}

		/// <summary>
		/// Destroys every object not kept by DontDestroyOnLoad, builds the scene and tells every
		/// behaviour, kept ones included, which scene was loaded.
		/// </summary>
		private static void Load(int index)
		{
			UnityHost.pendingLoad = -1;
			foreach (GameObject gameObject in UnityHost.objects.ToArray())
			{
				if (!gameObject.kept)
				{
					UnityHost.DestroyNow(gameObject);
				}
			}
			Application.loadedLevelName = UnityHost.scenes[index].Key;
			UnityHost.scenes[index].Value();
			foreach (MonoBehaviour behaviour in UnityHost.Behaviours())
			{
				if (behaviour.Alive())
				{
					behaviour.Send("OnLevelWasLoaded", index);
				}
			}
		}

		/// <summary>
		/// Destroys every object and forgets prefs, time, keys, coroutines and pending loads; the
		/// registered scenes stay.
		/// </summary>
		public static void Reset()
		{
			foreach (GameObject gameObject in UnityHost.objects.ToArray())
			{
				UnityHost.DestroyNow(gameObject);
			}
			UnityHost.destroys.Clear();
			UnityHost.routines.Clear();
			UnityHost.heldKeys.Clear();
			UnityHost.downKeys.Clear();
			UnityHost.pressedKeys.Clear();
			UnityHost.pendingLoad = -1;
			UnityHost.frame = 0;
			Time.deltaTime = 0f;
			Time.time = 0f;
			Time.timeScale = 1f;
			Application.loadedLevelName = null;
			PlayerPrefs.Reset();
		}
	}
}
