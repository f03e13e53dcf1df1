using System;
using System.IO;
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

	// Quits, which saves PlayerPrefs, and starts again.
	protected static void Restart () {
		PlayerPrefs.Save ();
		Player.Load ();
	}

	protected static string TextAt (string path) {
		return GameObject.Find (path).GetComponent<Text> ().text;
	}

	public void Dispose () {
		Console.SetOut (console);
		Environment.SetEnvironmentVariable ("PERSISTENT_DATA_PATH", null);
		if (Directory.Exists (dataPath))
			Directory.Delete (dataPath, true);
	}
}
