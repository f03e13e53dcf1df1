using UnityEngine;

/// <summary>
/// Plays the music from Resources/BGM and the effects from Resources/SE, each on its own source.
/// It is made on first use.
/// </summary>
public class AudioManager : MonoBehaviour {

	static AudioManager instance;

	// char_create_buttons starts no new track while this is set.
	public bool mute;

	AudioSource bgmSource;
	AudioSource seSource;

	public static AudioManager Instance {
		get {
			if (instance == null)
				instance = new GameObject ("AudioManager").AddComponent<AudioManager> ();
			return instance;
		}
	}

	void Awake () {
		bgmSource = gameObject.AddComponent<AudioSource> ();
		seSource = gameObject.AddComponent<AudioSource> ();
	}

	// True while no music is playing.
	public bool PlayFinish {
		get { return !bgmSource.isPlaying; }
	}

	public void PlayBGM (string name) {
		bgmSource.clip = Resources.Load<AudioClip> ("BGM/" + name);
		bgmSource.Play ();
	}

	public void PlaySE (string name) {
		seSource.clip = Resources.Load<AudioClip> ("SE/" + name);
		seSource.Play ();
	}

	public void StopBGM () {
		bgmSource.Stop ();
	}

	public void StopSE () {
		seSource.Stop ();
	}
}
