/*
 * Rolls the hero's picture and status through their scripts and checks what lands in the scene's
 * texts and images. It counts, over many rolls, how often each picture layer shows, how the equip
 * text matches the layers, and how the stats, job, name and bonus relate. Some checks read private
 * fields of the game scripts by reflection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HeroTests : SceneTest {

	static Image Layer (string part) {
		return Script<Image> ("Canvas/Job/char/" + part);
	}

	// Rolls the status and reads back the shown bonus and the listed stats.
	static int RollStatus (out string[] stats) {
		Script<create_status> ("Canvas/Status").createState ();
		// The status text holds the bonus on its first line and one stat per line after the
		// second, and the bonus is parsed after its prefix.
		string[] lines = TextAt ("Canvas/Status/Name").TrimEnd ('\n').Split ('\n');
		stats = lines.Skip (2).ToArray ();
		return int.Parse (lines[0].Substring ("ボーナス:".Length));
	}

	[Fact]
	public void PictureAlwaysWearsBaseWareAndHeadAndTheRestAboutOneRollInFiveEachWithItsOverlay () {
		string[] parts = { "eye", "ware", "add", "head", "head_acce", "acce" };
		Dictionary<string, int> shown = parts.ToDictionary (part => part, part => 0);
		for (int roll = 0; roll < 500; roll++) {
			Script<charctor_create> ("Canvas/Job/char").Charctor_Create ();
			// The gender is the second character of the base sprite's name, and the expected equip
			// text is rebuilt from it and the shown layers.
			string gender = Layer ("base").sprite.name.Substring (1, 1);
			Assert.Contains (gender, new[] { "男", "女" });
			string equip = "性別：" + gender + "\n装備：\n";
			foreach (string part in parts.Where (part => Layer (part).enabled)) {
				shown[part]++;
				equip += "E:" + Layer (part).sprite.name + "\n";
			}
			Assert.Equal (equip, TextAt ("Canvas/Equip/Text"));
			// Every placeholder part has an overlay, named after it with "$" after it.
			foreach (string part in new[] { "add", "head", "head_acce", "acce" }) {
				Assert.Equal (Layer (part).enabled, Layer (part + "/add").enabled);
				if (Layer (part).enabled)
					Assert.Equal (Layer (part).sprite.name + "$", Layer (part + "/add").sprite.name);
			}
		}
		// Ware and head show on every roll. The other four must fall between 50 and 170 of 500,
		// around the 100 that one in five gives.
		Assert.Equal (500, shown["ware"]);
		Assert.Equal (500, shown["head"]);
		foreach (string part in new[] { "eye", "add", "head_acce", "acce" })
			Assert.InRange (shown[part], 50, 170);
	}

	[Fact]
	public void StatusListsFiveToTenStatsWithAValueEachAJobAndAName () {
		General.AddBonus = 2;
		// jobname is private, so reflection fetches the job list that each shown job must belong
		// to.
		List<string> jobs = (List<string>)typeof (create_status).GetField ("jobname", BindingFlags.NonPublic | BindingFlags.Instance).GetValue (Script<create_status> ("Canvas/Status"));
		for (int roll = 0; roll < 300; roll++) {
			string[] stats;
			int shown = RollStatus (out stats);
			Assert.InRange (stats.Length, 5, 10);
			Assert.Equal (stats.Length, stats.Distinct ().Count ());
			Assert.Equal (stats.Length, TextAt ("Canvas/Status/Num").Split (new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Select (int.Parse).Count ());
			// The shown bonus is never below DiceCount plus the AddBonus of 2 set above.
			Assert.True (shown >= General.DiceCount + General.AddBonus);
			string job = TextAt ("Canvas/Job/Job");
			Assert.Contains (job, jobs);
			// These two jobs take fixed names, which TwoJobsGetTheirFixedHeroNames checks.
			if (job != "**中年騎士" && job != "*クソ研隊員")
				Assert.Contains (TextAt ("Canvas/Job/HeroName"), HeroNames.charName);
		}
	}

	[Fact]
	public void ReCharPlaysCancelThenRollsThePictureAndThenTheStatus () {
		Script<Text> ("Canvas/Equip/Text").text = "old";
		Script<Text> ("Canvas/Status/Name").text = "old";
		// With BonusMax 0, any rolled bonus exceeds it, so the limit-break line must end the equip
		// text.
		General.BonusMax = 0;

		Player.Command ("re_char");

		Assert.Contains ("play: cancel\n", Printed.ToString ());
		Assert.StartsWith ("ボーナス:", TextAt ("Canvas/Status/Name"));
		// Had the status rolled first, the picture would have overwritten its line.
		Assert.Matches ("^性別：[^限]*\nE:限界突破$", TextAt ("Canvas/Equip/Text"));
	}

	[Fact]
	public void LimitBreakIsAppendedOnlyWhenTheBonusExceedsBonusMax () {
		Script<Text> ("Canvas/Equip/Text").text = "E:布の服\n";
		General.BonusMax = 0;
		Script<create_status> ("Canvas/Status").createState ();
		Assert.Equal ("E:布の服\nE:限界突破", TextAt ("Canvas/Equip/Text"));

		// With BonusMax 10000, the text stays as it was, so nothing more is appended.
		General.BonusMax = 10000;
		Script<create_status> ("Canvas/Status").createState ();
		Assert.Equal ("E:布の服\nE:限界突破", TextAt ("Canvas/Equip/Text"));
	}

	[Fact]
	public void TwoJobsGetTheirFixedHeroNames () {
		Dictionary<string, string> fixedNames = new Dictionary<string, string> { { "**中年騎士", "ノブテル" }, { "*クソ研隊員", "クソ研タロウ" } };
		HashSet<string> seen = new HashSet<string> ();
		for (int roll = 0; roll < 20000 && seen.Count < 2; roll++) {
			string[] stats;
			RollStatus (out stats);
			string job = TextAt ("Canvas/Job/Job");
			if (fixedNames.ContainsKey (job)) {
				Assert.Equal (fixedNames[job], TextAt ("Canvas/Job/HeroName"));
				seen.Add (job);
			}
		}
		Assert.Equal (2, seen.Count);
	}

	[Fact]
	public void EachStarredStatAndAStarredJobAddOnePointToGeneralBonus () {
		int starredStats = 0, starredJobs = 0;
		for (int roll = 0; roll < 300; roll++) {
			string[] stats;
			int shown = RollStatus (out stats);
			int stars = stats.Count (stat => stat.StartsWith ("*"));
			int jobStar = TextAt ("Canvas/Job/Job").StartsWith ("*") ? 1 : 0;
			// General.bonus is the shown bonus plus one per starred stat and one for a starred
			// job. For example, shown 12 with two starred stats and a starred job gives 15.
			Assert.Equal (shown + stars + jobStar, General.bonus);
			starredStats += stars;
			starredJobs += jobStar;
		}
		// Makes sure stars actually occurred, so the sum was tested with them in play.
		Assert.True (starredStats > 0 && starredJobs > 0);
	}
}
