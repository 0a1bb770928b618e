/*
 * Drives one game session from the command line: it checks the arguments, steps through the start,
 * menu and selection scenes, and presses the selection screen's hook methods by reflection, as a
 * player would. It then plays the chosen mode by spraying water on each burning fire, one frame at
 * a time. LoadLevel only records a scene index for UnityHost, so every load and press is followed
 * by RunFrames. At the end it reloads the selection scene, prints the saved progress and the
 * unlocked levels, and saves PlayerPrefs. Exit code 1 means a career level never ended and 2 means
 * bad arguments.
 */
using System;
using UnityEngine;

/// <summary>
/// The start: plays one session on the Unity stand-in, doing Unity's part and the player's taps.
/// Usage: dotnet run --project example -- &lt;1-10 | free&gt; [Red|Yellow] [Steering|Arrow]
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		string choice = args.Length > 0 ? args[0] : "";
		string colour = args.Length > 1 ? args[1] : "Red";
		string control = args.Length > 2 ? args[2] : "Steering";
		int level;
		bool free = choice == "free";
		// Rejects anything but free or a whole number from 1 to GameConfigurations.TotalLevels,
		// and any colour or control other than the two named; "0", "Blue" or "Tilt" all end here
		// with code 2.
		if (!free && !(int.TryParse(choice, out level) && level >= 1 && level <= GameConfigurations.TotalLevels) || colour != "Red" && colour != "Yellow" || control != "Steering" && control != "Arrow")
		{
			Console.WriteLine("Usage: dotnet run --project example -- <1-10 | free> [Red|Yellow] [Steering|Arrow]");
			return 2;
		}

		Scenes.Register();
		Application.LoadLevel(0);
		UnityHost.RunFrames(2);
		// Scene 1's menu script is not in this code: its button stores the mode and opens scene 2.
		Application.LoadLevel(1);
		UnityHost.RunFrames(1);
		PlayerPrefs.SetString("GameMode", free ? "Free" : "Career");
		Application.LoadLevel(2);
		UnityHost.RunFrames(2);

		SelectionModeScript selection = (SelectionModeScript)UnityEngine.Object.FindObjectOfType(typeof(SelectionModeScript));
		if (free)
		{
			Program.Press(selection, "hookFreeMode" + colour + "TruckSelected");
		}
		else
		{
			Program.Press(selection, "hookLevel" + choice + "Selected");
			// The level press is expected to have stored SelectedVehicle, so the hook reads like
			// hookRedTruckSelected.
			Program.Press(selection, "hook" + colour + PlayerPrefs.GetString("SelectedVehicle") + "Selected");
		}
		Program.Press(selection, "hook" + control + "ControlSelected");
		Program.Press(selection, "hookGoNextToGamePlayScene");
		while (Application.loadedLevelName != Scenes.GamePlay)
		{
			UnityHost.RunFrames(1);
		}
		// One more frame after the load, so the gameplay scene has run a frame before the first
		// fire is looked up.
		UnityHost.RunFrames(1);

		if (free)
		{
			for (int i = 0; i < 2; i++)
			{
				ContactWithWater fire = Program.BurningFire();
				while (fire.gameObject.activeSelf)
				{
					Program.Spray();
				}
				Vector3 start = Program.BurningFire().transform.position;
				Console.WriteLine("Fire out; a new one started at ({0}, {1}, {2})", start.x, start.y, start.z);
			}
		}
		else if (Scenes.Find("animationCamera") != null)
		{
			GameObject destination = Scenes.Find("level" + choice + "TruckReaches");
			if (destination != null)
			{
				UnityHost.Touch(destination, Scenes.Find("vehicle"), Contact.OnTriggerEnter);
			}
			for (int frame = 0; !Scenes.Find("animationCamera").activeSelf; frame++)
			{
				// Gives up after 3600 sprayed frames, a minute at 60 frames a second.
				if (frame > 60 * 60)
				{
					Console.WriteLine("Level " + choice + " did not end.");
					return 1;
				}
				Program.Spray();
			}
			Console.WriteLine("Level " + choice + " complete: the completion screen shows.");
			UnityHost.RunSeconds(2f);
		}

		Application.LoadLevel(2);
		UnityHost.RunFrames(2);
		Console.WriteLine("CompletedLevels: " + PlayerPrefs.GetInt("CompletedLevels"));
		string unlocked = " 1";
		for (int i = 0; i < 9; i++)
		{
			// lockImages0 guards level 2, so an inactive lockImages i adds level i + 2; level 1 is
			// always listed.
			unlocked += Scenes.Find("lockImages" + i).activeSelf ? "" : " " + (i + 2);
		}
		Console.WriteLine("Unlocked levels:" + unlocked);
		// Unity writes the prefs when the player quits.
		PlayerPrefs.Save();
		return 0;
	}

	private static void Press(SelectionModeScript selection, string hook)
	{
		Console.WriteLine("Press " + hook);
		typeof(SelectionModeScript).GetMethod(hook).Invoke(selection, null);
		UnityHost.RunFrames(1);
	}

	private static ContactWithWater BurningFire()
	{
		return (ContactWithWater)UnityEngine.Object.FindObjectOfType(typeof(ContactWithWater));
	}

	/// <summary>
	/// One frame of the water jet on the first burning fire.
	/// </summary>
	private static void Spray()
	{
		ContactWithWater fire = Program.BurningFire();
		if (fire != null)
		{
			UnityHost.Touch(fire.gameObject, Scenes.Find("water"), Contact.OnTriggerStay);
		}
		UnityHost.RunFrames(1);
	}
}
