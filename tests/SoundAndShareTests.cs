/*
 * Reads the printed play and share lines back from the captured console. It checks which music and
 * effects start, and what text, link and image a share hands over.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using UnityEngine;
using Xunit;

public class SoundAndShareTests : SceneTest {

	string[] Played () {
		return Regex.Matches (Printed.ToString (), "play: (.*)\n").Select (match => match.Groups[1].Value).ToArray ();
	}

	string SharedText () {
		return Regex.Matches (Printed.ToString (), "share text: (.*)\n").Last ().Groups[1].Value;
	}

	[Fact]
	public void MusicStartsATrackAndAnotherOnceItHasEnded () {
		// bgmname is private, and each played track must be one of its entries.
		string[] tracks = (string[])typeof (char_create_buttons).GetField ("bgmname", BindingFlags.NonPublic | BindingFlags.Instance).GetValue (Script<char_create_buttons> ("buttons"));
		Player.Command ("");
		Assert.Single (Played ());

		// The test expects the first track to be over after 1.2 seconds, so the next frames start
		// another.
		Thread.Sleep (1200);
		Player.Command ("");

		Assert.Equal (2, Played ().Length);
		Assert.All (Played (), track => Assert.Contains (track, tracks));
	}

	[Fact]
	public void MusicDoesNotMoveOnWhileMuteIsSet () {
		Player.Command ("go");
		Printed.GetStringBuilder ().Clear ();
		Player.Command ("");
		Assert.Empty (Played ());
	}

	[Fact]
	public void NoMusicOrEffectsPlayWhileTheirSwitchesAreZero () {
		General.bgm = 0;
		General.se = 0;
		Printed.GetStringBuilder ().Clear ();
		// The scene is rebuilt after both switches are zeroed, so it starts with them off as well.
		Player.Load ();
		foreach (string button in new[] { "re_char", "go", "ret", "" })
			Player.Command (button);
		Assert.Empty (Played ());
	}

	[Fact]
	public void ShareZeroHandsOverTheHeroTheStoreLineAndANewScreenshot () {
		string image = Path.Combine (Application.persistentDataPath, "image.png");
		// A stale file with known contents makes the size check show that the share reads the
		// screenshot written at the frame's end.
		File.WriteAllText (image, "an earlier share's screenshot");
		Player.Command ("share 0");

		string hero = "こんな勇者ができたよ！ ボーナス【" + General.bonus + "】　職業【" + TextAt ("Canvas/Job/Job") + "】";
		Assert.Matches ("^" + Regex.Escape (hero) + " #\\S+$", SharedText ());
		Assert.Matches ("\nshare url: .*https://play.google.com/store/apps/details\\?id=", Printed.ToString ());
		Assert.Contains ("\nshare image: " + image + " (" + new FileInfo (image).Length + " bytes)\n", Printed.ToString ());
	}

	[Fact]
	public void OtherTypesShareTheHashtagLineAloneAfterTheirOwnText () {
		Player.Command ("share 2");
		string hashtag = SharedText ();
		Player.Command ("share 1");

		Assert.Matches ("^ #\\S+$", hashtag);
		Assert.Equal ("勇者の冒険！" + hashtag, SharedText ());
	}
}
