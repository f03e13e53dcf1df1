using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Starts the game afresh for each test, as the player does, on a temporary data folder, and keeps
/// what it prints.
/// </summary>
public abstract class SceneTest : IDisposable {
	readonly string dataPath = Path.Combine (Path.GetTempPath (), Path.GetRandomFileName ());
	readonly TextWriter console = Console.Out;
	protected StringWriter Printed = new StringWriter ();

	protected SceneTest () {
		Environment.SetEnvironmentVariable ("PERSISTENT_DATA_PATH", dataPath);
		Console.SetOut (Printed);
		General.bgm = 1;
		General.se = 1;
		Player.Load ();
	}

	// Keeps these values as an earlier game would have saved them, and starts again.
	protected static void StartWithSaved (int diceMax, int diceCount, int addBonus, int heros, int max) {
		PlayerPrefs.SetInt ("DiceMax", diceMax);
		PlayerPrefs.SetInt ("DiceCount", diceCount);
		PlayerPrefs.SetInt ("AddBonus", addBonus);
		PlayerPrefs.SetInt ("Heros", heros);
		PlayerPrefs.SetInt ("MAX", max);
		Restart ();
	}

	// Quits, which saves PlayerPrefs, and starts again.
	protected static void Restart () {
		PlayerPrefs.Save ();
		Player.Load ();
	}

	// The component of that type on the object at that path in the scene.
	protected static T Script<T> (string path) where T : class {
		return GameObject.Find (path).GetComponent<T> ();
	}

	protected static string TextAt (string path) {
		return Script<Text> (path).text;
	}

	// BonusMax, BonusMin, Heros and Max, as the bar shows them.
	protected static string Bar () {
		return string.Join (" ", new[] { "BonusMax", "BonusMin", "Heros", "Max" }.Select (name => TextAt ("Canvas/bar/" + name)));
	}

	public void Dispose () {
		Console.SetOut (console);
		Environment.SetEnvironmentVariable ("PERSISTENT_DATA_PATH", null);
		if (Directory.Exists (dataPath))
			Directory.Delete (dataPath, true);
	}
}
