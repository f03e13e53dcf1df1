// Stand-in for the Unity engine, which is not on this machine and is not rebuilt: only the members
// that the game's scripts and the player stand-in (Player.cs) call. Nothing here renders.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		// As in Unity, an object destroyed with its scene compares equal to null.
		public static bool operator == (Object a, Object b) {
			bool aGone = (object)a == null || a.destroyed;
			bool bGone = (object)b == null || b.destroyed;
			return aGone || bGone ? aGone && bGone : ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		public override bool Equals (object other) {
			return base.Equals (other);
		}

		public override int GetHashCode () {
			return base.GetHashCode ();
		}
	}

	public class GameObject : Object {
		// The scene's top-level objects, in the order they were made.
		internal static List<GameObject> roots = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		public Transform transform;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
			roots.Add (this);
		}

		public GameObject gameObject {
			get { return this; }
		}

		// Awake runs at once, as Unity does when a component is added.
		public T AddComponent<T> () where T : Component, new() {
			T component = new T ();
			component.name = name;
			component.gameObject = this;
			components.Add (component);
			if (component is MonoBehaviour behaviour)
				PlayerLoop.Add (behaviour);
			return component;
		}

		public T GetComponent<T> () where T : class {
			return components.OfType<T> ().FirstOrDefault ();
		}

		// Finds an object by its path from the top of the scene, such as "Canvas/bar/Max".
		public static GameObject Find (string path) {
			string[] parts = path.Split (new[] { '/' }, 2);
			foreach (GameObject root in roots) {
				if (root.name != parts[0])
					continue;
				Transform found = parts.Length == 1 ? root.transform : root.transform.FindChild (parts[1]);
				if (found != null)
					return found.gameObject;
			}
			return null;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T> () where T : class {
			return gameObject.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		// Runs the named method's IEnumerator up to its first yield now, then one step a frame.
		public void StartCoroutine (string methodName, object value) {
			IEnumerator routine = (IEnumerator)Send (methodName, value);
			if (routine.MoveNext ())
				PlayerLoop.coroutines.Add (routine);
		}

		// Calls a message such as Start or Update when the script has it, public or not.
		internal object Send (string method, params object[] args) {
			MethodInfo found = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (found == null)
				return null;
			try {
				return found.Invoke (this, args);
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
				throw;
			}
		}
	}

	public class Transform : Component {
		internal List<Transform> children = new List<Transform> ();
		Transform parentTransform;
		public Vector3 localPosition;

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform == null)
					GameObject.roots.Remove (gameObject);
				else
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value == null)
					GameObject.roots.Add (gameObject);
				else
					value.children.Add (this);
			}
		}

		// Finds a descendant by a path of child names such as "head/add"; null when absent.
		public Transform FindChild (string path) {
			Transform found = this;
			foreach (string part in path.Split ('/')) {
				found = found.children.Find (child => child.name == part);
				if (found == null)
					return null;
			}
			return found;
		}
	}

	public struct Vector3 {
		public float x, y, z;
	}

	public class Sprite : Object {
	}

	public class AudioClip : Object {
		public float length { get; }

		// Reads a PCM WAV file's length from its header: data bytes over bytes a second.
		internal AudioClip (string file) {
			byte[] wav = File.ReadAllBytes (file);
			int byteRate = 0;
			for (int at = 12; at + 8 <= wav.Length; at += 8 + BitConverter.ToInt32 (wav, at + 4)) {
				string chunk = System.Text.Encoding.ASCII.GetString (wav, at, 4);
				if (chunk == "fmt ")
					byteRate = BitConverter.ToInt32 (wav, at + 16);
				else if (chunk == "data") {
					length = (float)BitConverter.ToInt32 (wav, at + 4) / byteRate;
					break;
				}
			}
		}
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		DateTime playingUntil = DateTime.MinValue;

		public bool isPlaying {
			get { return DateTime.UtcNow < playingUntil; }
		}

		// Stands in for the speaker: prints the clip's name.
		public void Play () {
			if (clip == null)
				return;
			Console.WriteLine ("play: " + clip.name);
			playingUntil = DateTime.UtcNow.AddSeconds (clip.length);
		}

		public void Stop () {
			playingUntil = DateTime.MinValue;
		}
	}

	// Reads the files under src/Resources, which the build copies beside the program.
	public static class Resources {
		static string Folder (string path) {
			return Path.Combine (AppContext.BaseDirectory, "Resources", path);
		}

		public static T[] LoadAll<T> (string path) where T : Object {
			if (!Directory.Exists (Folder (path)))
				return new T[0];
			return Directory.GetFiles (Folder (path)).OrderBy (file => Path.GetFileNameWithoutExtension (file), StringComparer.Ordinal).Select (Make<T>).ToArray ();
		}

		public static T Load<T> (string path) where T : Object {
			string folder = Folder (Path.GetDirectoryName (path));
			if (!Directory.Exists (folder))
				return null;
			return Directory.GetFiles (folder, Path.GetFileName (path) + ".*").Select (Make<T>).FirstOrDefault ();
		}

		static T Make<T> (string file) where T : Object {
			Object made = typeof (T) == typeof (AudioClip) ? new AudioClip (file) : new Sprite ();
			made.name = Path.GetFileNameWithoutExtension (file);
			return (T)made;
		}
	}

	public static class Random {
		static System.Random random = new System.Random ();

		// min inclusive, max exclusive; min where max <= min.
		public static int Range (int min, int max) {
			return max <= min ? min : random.Next (min, max);
		}
	}

	// Kept in a file under persistentDataPath, read at start and written by Save.
	public static class PlayerPrefs {
		static Dictionary<string, string> prefs;

		static string FilePath {
			get { return Path.Combine (Application.persistentDataPath, "PlayerPrefs.txt"); }
		}

		static Dictionary<string, string> Prefs {
			get {
				if (prefs == null) {
					prefs = new Dictionary<string, string> ();
					if (File.Exists (FilePath))
						foreach (string line in File.ReadAllLines (FilePath))
							prefs[line.Substring (0, line.IndexOf ('\t'))] = line.Substring (line.IndexOf ('\t') + 1);
				}
				return prefs;
			}
		}

		public static int GetInt (string key, int defaultValue) {
			string value;
			int number;
			return Prefs.TryGetValue (key, out value) && int.TryParse (value, out number) ? number : defaultValue;
		}

		public static void SetInt (string key, int value) {
			Prefs[key] = value.ToString ();
		}

		public static void SetString (string key, string value) {
			Prefs[key] = value;
		}

		public static void Save () {
			File.WriteAllLines (FilePath, Prefs.Select (pref => pref.Key + "\t" + pref.Value));
		}

		// Forgets what is unsaved, as quitting does; the next read loads the file again.
		internal static void Reload () {
			prefs = null;
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.Error.WriteLine (message);
		}
	}

	public static class Application {
		static string screenshot;

		// PERSISTENT_DATA_PATH moves it, so that tests and tries can use a temporary folder.
		public static string persistentDataPath {
			get {
				return Environment.GetEnvironmentVariable ("PERSISTENT_DATA_PATH")
					?? Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.LocalApplicationData), "hero-roller");
			}
		}

		public static string streamingAssetsPath {
			get { return Path.Combine (AppContext.BaseDirectory, "StreamingAssets"); }
		}

		// As in Unity, the file is written at the end of the frame. The renderer is not rebuilt, so
		// the screenshot is a blank 1x1 PNG.
		public static void CaptureScreenshot (string filename) {
			screenshot = Path.Combine (persistentDataPath, filename);
		}

		internal static void WriteScreenshot () {
			if (screenshot != null)
				File.WriteAllBytes (screenshot, Convert.FromBase64String ("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAAC0lEQVR4nGNgAAIAAAUAAXpeqz8AAAAASUVORK5CYII="));
			screenshot = null;
		}
	}

	// The frame loop as Unity runs it: Start once before a script's first Update, then Update, the
	// coroutine steps and the end of the frame once a frame.
	public static class PlayerLoop {
		static List<MonoBehaviour> behaviours = new List<MonoBehaviour> ();
		internal static List<IEnumerator> coroutines = new List<IEnumerator> ();

		public static bool Waiting {
			get { return coroutines.Count > 0; }
		}

		internal static void Add (MonoBehaviour behaviour) {
			behaviours.Add (behaviour);
			behaviour.Send ("Awake");
		}

		public static void Frame () {
			foreach (MonoBehaviour behaviour in behaviours.ToArray ())
				if (behaviour.enabled && !behaviour.started) {
					behaviour.started = true;
					behaviour.Send ("Start");
				}
			foreach (MonoBehaviour behaviour in behaviours.ToArray ())
				if (behaviour.enabled && behaviour.started)
					behaviour.Send ("Update");
			foreach (IEnumerator routine in coroutines.ToArray ())
				if (!routine.MoveNext ())
					coroutines.Remove (routine);
			Application.WriteScreenshot ();
		}

		// Destroys the scene and forgets unsaved PlayerPrefs, as quitting and starting again does.
		public static void Reset () {
			foreach (GameObject root in GameObject.roots)
				Destroy (root.transform);
			GameObject.roots.Clear ();
			behaviours.Clear ();
			coroutines.Clear ();
			PlayerPrefs.Reload ();
		}

		static void Destroy (Transform transform) {
			transform.gameObject.destroyed = true;
			transform.gameObject.components.ForEach (component => component.destroyed = true);
			transform.children.ForEach (Destroy);
		}
	}
}
