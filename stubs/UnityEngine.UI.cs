// Stand-in for Unity's UI module and scene manager: only what the game's scripts and the player
// stand-in use. Nothing here renders; the player prints the texts and sprites instead.
namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text = string.Empty;
	}

	public class Image : Behaviour {
		public Sprite sprite;
	}
}

// char_create_buttons.cs imports it and calls nothing in it.
namespace UnityEngine.SceneManagement {
}
