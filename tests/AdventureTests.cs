/*
 * Presses the adventure buttons through Player.Command on the fresh scene that SceneTest builds.
 * It then checks the result log, the bar, the saved PlayerPrefs, the audio state and the result
 * panel's x. Most tests first set General fields, so the outcome each one checks is forced or can
 * be counted.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AdventureTests : SceneTest {

	static float PanelX () {
		return GameObject.Find ("Canvas/result").transform.localPosition.x;
	}

	// The action lines of the log, without their numbers.
	static string[] Actions () {
		string[] log = TextAt ("Canvas/result/result").TrimEnd ('\n').Split ('\n');
		// The log opens with two header lines. It closes with one ending line when the last line
		// starts with the dungeon phrase, otherwise with two. For example, a 9-line boss log gives
		// 9 - 2 - 2 = 5 actions, each with its leading digits stripped.
		int endingLines = log.Last ().StartsWith ("ダンジョンの") ? 1 : 2;
		return log.Skip (2).Take (log.Length - 2 - endingLines).Select (line => Regex.Replace (line, "^[0-9]+", "")).ToArray ();
	}

	[Fact]
	public void GoWritesTheLogCountsTheHeroAndShowsTheResultPanel () {
		General.MAX = 0;
		Player.Command ("go");

		Assert.Contains ("play: clear\n", Printed.ToString ());
		Assert.True (AudioManager.Instance.mute);
		// PlayFinish reads only the music source, so it is true even though the clear effect has
		// just played.
		Assert.True (AudioManager.Instance.PlayFinish);
		string log = TextAt ("Canvas/result/result");
		Assert.Matches ("^勇者は冒険をはじめた！\nモンスターを [0-9]+匹たおした！\n", log);
		Assert.Matches ("\n(ダンジョンの[0-9]+階で力尽きた…|ボスを[0-9]+体倒した！\n【ボーナス上限値がアップ！】|魔王を[0-9]+体倒した！\n【ボーナスが大幅アップ！】)\n$", log);
		Assert.InRange (Actions ().Length, 4, 11);
		Assert.Equal (General.bonus, General.MAX);
		// The bar's first field is DiceCount times 6 plus AddBonus, the hero count is 1 after this
		// first go, and Max is the bonus just set.
		Assert.Equal ((General.DiceCount * 6 + General.AddBonus) + " " + General.DiceCount + " 1 " + General.bonus, Bar ());
		Assert.Equal ("勇者の冒険 1人目", TextAt ("Canvas/result/Text"));
		Assert.Equal (0, PanelX ());
	}

	[Fact]
	public void EachAdventureEndsByWhatItRaised () {
		HashSet<string> endings = new HashSet<string> ();
		for (int adventure = 0; adventure < 300; adventure++) {
			General.DiceCount = 3;
			General.AddBonus = 0;
			General.BonusMax = 18;
			Player.Command ("go");
			// Each run resets the three values go can raise, so the one that changed names the
			// ending: DiceCount 4, AddBonus 1, or neither.
			string ending = General.DiceCount == 4 ? "魔王を" : General.AddBonus == 1 ? "ボスを" : "ダンジョンの";
			Assert.Contains ("\n" + ending, TextAt ("Canvas/result/result"));
			endings.Add (ending);
		}
		Assert.Equal (3, endings.Count);
	}

	[Fact]
	public void AdventuresInARowNeverListAnActionTwice () {
		for (int adventure = 0; adventure < 20; adventure++) {
			Player.Command ("go");
			Assert.Equal (Actions ().Length, Actions ().Distinct ().Count ());
		}
	}

	[Fact]
	public void WhatGoSavedIsOnTheBarAfterARestart () {
		General.MAX = 10000;
		Player.Command ("go");
		string bar = Bar ();
		// Unsaved PlayerPrefs are lost: only go's own save brings the bar back.
		Player.Load ();
		Assert.Equal (bar, Bar ());
		Assert.EndsWith (" 10000", bar);
	}

	[Fact]
	public void RetPlaysReturnStartsATrackUnmutesHidesThePanelAndRollsANewHero () {
		Player.Command ("go");
		Script<Text> ("Canvas/Status/Name").text = "old";
		Printed.GetStringBuilder ().Clear ();

		Player.Command ("ret");

		Assert.StartsWith ("play: return\nplay: BGM", Printed.ToString ());
		Assert.False (AudioManager.Instance.mute);
		Assert.Equal (400, PanelX ());
		Assert.StartsWith ("ボーナス:", TextAt ("Canvas/Status/Name"));
	}

	[Fact]
	public void ResetWritesTheDefaultsForTheNextStartAndKeepsMaxAndAddBonus () {
		StartWithSaved (9, 5, 2, 4, 30);

		Player.Command ("reset");
		// 47 is 5 dice times the saved DiceMax of 9, plus the AddBonus of 2.
		Assert.Equal ("47 5 4 30", Bar ());
		Assert.Equal (5, General.DiceCount);

		Restart ();
		Assert.Equal ("20 3 0 30", Bar ());
		Assert.Equal (1, PlayerPrefs.GetInt ("BarLv", 0));
		Assert.Equal (1, PlayerPrefs.GetInt ("DiceMin", 0));
	}
}
