// Stand-ins for the outside plug-ins that the game's scripts call: iTween (tweens), SocialConnector
// (the phone's share sheet) and the ad library's AdSize and AdRequest. The ad service is not rebuilt.
using System.Collections;
using UnityEngine;

public class iTween {
	// Name/value pairs, as in iTween.Hash ("x", 0f, "islocal", true).
	public static Hashtable Hash (params object[] args) {
		Hashtable table = new Hashtable ();
		for (int i = 0; i + 1 < args.Length; i += 2)
			table[args[i]] = args[i + 1];
		return table;
	}

	// Moves the object to "x" at once: there is no animation, so "time" is not used.
	public static void MoveTo (GameObject target, Hashtable args) {
		float x = System.Convert.ToSingle (args["x"]);
		if (!true.Equals (args["islocal"]))
			for (Transform parent = target.transform.parent; parent != null; parent = parent.parent)
				x -= parent.localPosition.x;
		target.transform.localPosition.x = x;
	}
}

public static class SocialConnector {
	// Prints what the share sheet would be handed, with the size of the image it would read.
	public static void Share (string text, string url, string textureUrl) {
		System.Console.WriteLine ("share text: " + text);
		System.Console.WriteLine ("share url: " + url);
		System.Console.WriteLine ("share image: " + textureUrl + " (" + new System.IO.FileInfo (textureUrl).Length + " bytes)");
	}
}

namespace GoogleMobileAds.Api {
	// IGoogleMobileAdsBannerClient names these; nothing calls a member.
	public class AdSize {
	}

	public class AdRequest {
	}
}
