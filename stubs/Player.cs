// Stand-in for the Unity player, which is not rebuilt: it builds the one scene that the game's
// scripts look up, runs its frames, takes one typed command a button and prints the screen as text.
using System;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Player {

	const string Commands = "commands: re_char, go, ret, reset, share N, quit";

	static void Main () {
		Load ();
		Console.Write (Screen ());
		string line;
		while ((line = Console.ReadLine ()) != null && line.Trim () != "quit")
			Console.Write (Command (line));
		PlayerPrefs.Save ();
	}

	// Starts the game afresh: a new scene, PlayerPrefs read from disk, and the first frames run.
	// As Unity's player does at launch, it makes the data folder.
	public static void Load () {
		PlayerLoop.Reset ();
		System.IO.Directory.CreateDirectory (Application.persistentDataPath);
		GameObject canvas = new GameObject ("Canvas");
		AddTexts (Child (canvas, "bar"), "BonusMax", "BonusMin", "Heros", "Max");
		GameObject status = Child (canvas, "Status");
		AddTexts (status, "Num", "Name");
		GameObject job = Child (canvas, "Job");
		AddTexts (job, "Job", "HeroName");
		GameObject picture = Child (job, "char");
		foreach (string part in new[] { "base", "eye", "ware", "add", "head", "head_acce", "acce" }) {
			GameObject layer = Child (picture, part);
			layer.AddComponent<Image> ();
			// The overlays start hidden, until a part with one is rolled.
			if (part == "add" || part == "head" || part == "head_acce" || part == "acce")
				Child (layer, "add").AddComponent<Image> ().enabled = false;
		}
		AddTexts (Child (canvas, "Equip"), "Text");
		GameObject result = Child (canvas, "result");
		result.transform.localPosition.x = 400;
		AddTexts (result, "Text", "result");

		// main's Awake loads the bar before any Start; the picture starts before the status.
		new GameObject ("main").AddComponent<main> ();
		picture.AddComponent<charctor_create> ();
		status.AddComponent<create_status> ();
		new GameObject ("buttons").AddComponent<char_create_buttons> ();
		new GameObject ("tweet").AddComponent<tweet> ();
		Run ();
	}

	// Presses the button that a line names, runs the frames it needs and returns the screen.
	public static string Command (string line) {
		string command = line.Trim ();
		char_create_buttons buttons = GameObject.Find ("buttons").GetComponent<char_create_buttons> ();
		int type;
		if (command == "re_char")
			buttons.re_char ();
		else if (command == "go")
			buttons.go ();
		else if (command == "ret")
			buttons.ret ();
		else if (command == "reset")
			buttons.reset ();
		else if (command.StartsWith ("share ") && int.TryParse (command.Substring (6), out type))
			GameObject.Find ("tweet").GetComponent<tweet> ().share (type);
		else if (command != "")
			return Commands + "\n";
		Run ();
		return Screen ();
	}

	// One frame, then frames until no coroutine is waiting.
	static void Run () {
		do
			PlayerLoop.Frame ();
		while (PlayerLoop.Waiting);
	}

	// Each text's path and text, each shown image's sprite, and the result panel's x.
	public static string Screen () {
		StringBuilder screen = new StringBuilder ();
		foreach (GameObject root in GameObject.roots)
			Print (root.transform, root.name, screen);
		return screen.ToString ();
	}

	static void Print (Transform transform, string path, StringBuilder screen) {
		Text text = transform.GetComponent<Text> ();
		Image image = transform.GetComponent<Image> ();
		if (text != null)
			screen.Append (path + ": " + text.text.Trim ('\n').Replace ("\n", "\n\t") + "\n");
		if (image != null && image.enabled)
			screen.Append (path + ": [" + (image.sprite == null ? "" : image.sprite.name) + "]\n");
		if (path == "Canvas/result")
			screen.Append (path + " x: " + transform.localPosition.x + "\n");
		foreach (Transform child in transform.children)
			Print (child, path + "/" + child.name, screen);
	}

	static GameObject Child (GameObject parent, string name) {
		GameObject child = new GameObject (name);
		child.transform.parent = parent.transform;
		return child;
	}

	static void AddTexts (GameObject parent, params string[] names) {
		foreach (string name in names)
			Child (parent, name).AddComponent<Text> ();
	}
}
