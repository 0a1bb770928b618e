using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a reset stand-in with the example's scenes registered.
/// </summary>
public abstract class GameTest
{
	protected readonly List<GameObject> fires = new List<GameObject>();

	protected GameTest()
	{
		UnityHost.Reset();
		MoPubAds.Requests.Clear();
		GoogleAnalyticsV4.Hits.Clear();
		Scenes.Register();
	}

	protected static GameObject O(string name)
	{
		return Scenes.Find(name);
	}

	protected static void Open(params int[] scenes)
	{
		foreach (int scene in scenes)
		{
			Application.LoadLevel(scene);
			UnityHost.RunFrames(2);
		}
	}

	/// <summary>
	/// Opens the gameplay scene as the selection screen leaves the prefs.
	/// </summary>
	protected static void Play(string mode, int level, string vehicle, string colour = "Red", string control = "Steering")
	{
		PlayerPrefs.SetString("GameMode", mode);
		PlayerPrefs.SetInt("SelectedLevel", level);
		PlayerPrefs.SetString("SelectedVehicle", vehicle);
		PlayerPrefs.SetString("Selected" + vehicle, colour);
		PlayerPrefs.SetString("SelectedControl", control);
		Open(3);
	}

	protected static string Paint(string renderers)
	{
		Texture texture = O(renderers + "1").GetComponent<MeshRenderer>().material.mainTexture;
		return texture == null ? null : texture.name;
	}

	protected static GameObject Burning()
	{
		Component fire = (Component)Object.FindObjectOfType(typeof(ContactWithWater));
		return fire == null ? null : fire.gameObject;
	}

	/// <summary>
	/// Sprays the first burning fire with the scene's water, frame by frame, until it is hidden.
	/// </summary>
	protected GameObject PutOut()
	{
		GameObject fire = Burning();
		for (int frame = 0; fire.activeSelf; frame++)
		{
			Assert.True(frame < 600, "the fire never went out");
			UnityHost.Touch(fire, O("water"), Contact.OnTriggerStay);
			UnityHost.RunFrames(1);
		}
		this.fires.Add(fire);
		return fire;
	}

	/// <summary>
	/// The end of a career level: progress and the ad at once, the completion screen after 2 s
	/// with the named objects off, the fires destroyed 2 s later.
	/// </summary>
	protected void AssertLevelEnds(int completedLevels, params string[] off)
	{
		Assert.Equal(completedLevels, PlayerPrefs.GetInt("CompletedLevels"));
		Assert.Equal(new KeyValuePair<string, string>(MoPubAds._interstitialOnGpEndId, MoPubAds._locGameOver), MoPubAds.Requests[MoPubAds.Requests.Count - 1]);
		Assert.False(O("animationCamera").activeSelf);
		UnityHost.RunSeconds(2.1f);
		foreach (string name in new string[] { "animationCamera", "objectiveImage", "objectiveText" })
		{
			Assert.True(O(name).activeSelf, name);
		}
		foreach (string name in off)
		{
			Assert.False(O(name).activeSelf, name);
		}
		Assert.All(this.fires, fire => Assert.True(fire != null));
		UnityHost.RunSeconds(2.1f);
		Assert.All(this.fires, fire => Assert.True(fire == null));
	}

	/// <summary>
	/// A component on a new inactive object, each named field set to a new inactive object.
	/// </summary>
	protected static T Make<T>(params string[] fields) where T : Component, new()
	{
		GameObject holder = new GameObject(typeof(T).Name);
		holder.SetActive(false);
		T component = holder.AddComponent<T>();
		foreach (string field in fields)
		{
			GameObject part = new GameObject(field);
			part.SetActive(false);
			typeof(T).GetField(field).SetValue(component, part);
		}
		return component;
	}
}
