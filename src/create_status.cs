/*
 * Rolls a random character sheet and writes it into the scene's UI text objects. Start fills the
 * job list once, then createState rolls a bonus from the dice settings in General. It draws 5 to
 * 10 distinct status names from a pool that setStatusName refills on each call and getStatusName
 * empties as it draws, and gives each name a random number whose range grows with the bonus. Names
 * and jobs that begin with "*" add one to the bonus. The final bonus is stored in General.bonus
 * and compared with General.BonusMax.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class create_status : MonoBehaviour {

	/// <summary>
	/// Running bonus for the current roll; createState resets it to 0 at the start of each call and
	/// keeps raising it while it builds the sheet.
	/// </summary>
	private int bonus;
	private string[] status;

	private string[] status_add;

	/// <summary>
	/// Pool of status names for one roll; setStatusName refills it and getStatusName shrinks it, so
	/// draws within one roll never repeat.
	/// </summary>
	private List<string> statusName = new List<string>();

	/// <summary>
	/// Job names; a leading "*" marks a job that adds one to the bonus. It is filled once from
	/// Start and never cleared.
	/// </summary>
	private List<string> jobname = new List<string>();
	// Use this for initialization
	void Start () {
		// The job list must be filled before createState picks from it with Random.Range(0,
		// jobname.Count).
		setjobname ();
		createState ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void createState() {

		string status_out = string.Empty;
		string num_out = string.Empty;

		// ボーナス初速を作成する。

		bonus = 0;

		int dice = 0;

		// Integer Random.Range excludes its max, hence DiceMax + 1; with the defaults of 3 dice of
		// 6 the sum runs from 3 to 18.
		for (int i = 1; i <= General.DiceCount; i++) {

			dice = Random.Range (1, General.DiceMax + 1);
			bonus = bonus + dice;
		}

		bonus += General.AddBonus;

		// Range(0, 10000) gives 0..9999, so <= 2000 hits 2001 times in 10000. The three boosts
		// below are rolled independently and can stack.
		if (Random.Range (0, 10000) <= 2000) {
			// Integer math for bonus × 1.2, truncated: 11 gives 1320 / 100 = 13.
			bonus = bonus * 100 + bonus * 20;
			bonus = bonus / 100;
			Debug.Log ("petit");
		}

		if (Random.Range (0, 10000) <= 1000) {
			// Same for × 1.4: 11 gives 1540 / 100 = 15.
			bonus = bonus * 100 + bonus * 40;
			bonus = bonus / 100;
			Debug.Log ("rare");
		}

		if (Random.Range (0, 10000) <= 500) {
			bonus = bonus * 2;
			Debug.Log ("super");
		}

		status_out = "ボーナス:" +  bonus + "\n";
		status_out += "\n";

		// Two line breaks match the bonus line and the empty line in status_out, so each number
		// sits beside its name.
		num_out += "\n\n";

		int jobnumber = Random.Range (0, jobname.Count);

		// Between 5 and 10 status rows, since the upper bound is exclusive.
		int statusnum = Random.Range(5,11);


		// The pool must be refilled first, because the previous call's draws removed names from
		// it.
		setStatusName ();
		List<string> stateout = new List<string>();

		for (int i = 0; i < statusnum; i++) {

			stateout.Add( getStatusName ());
			status_out += stateout[i]  + "\n";

			// A starred name raises bonus before this row's number is rolled, so it widens the
			// range for this row and every later row.
			if (stateout [i].Substring (0, 1) == "*") {
				bonus++;
			}

			// The inner roll is 0 to bonus-1 and the outer roll is 0 to 4 plus the inner roll, so
			// with bonus 13 a value is at most 16.
			num_out += string.Empty + Random.Range (0,5 + Random.Range(0,bonus)) + "\n";

		}

		// Substring(0,1) only checks the first character, so a "**" job adds one, the same as a
		// "*" job. This runs after the rows, so it only affects General.bonus and the BonusMax
		// check.
		if (jobname [jobnumber].Substring (0, 1) == "*") {
			bonus++;
		}
		General.bonus = bonus;

		GameObject.Find ("Canvas/Status/Num").GetComponent<Text> ().text = num_out;
		GameObject.Find ("Canvas/Status/Name").GetComponent<Text> ().text = status_out;
		GameObject.Find ("Canvas/Job/Job").GetComponent<Text> ().text = jobname[jobnumber];

	

		// Two jobs get a fixed hero name; any other job draws one from HeroNames.charName.
		if (jobname[jobnumber] == "**中年騎士") {
			GameObject.Find ("Canvas/Job/HeroName").GetComponent<Text> ().text = "ノブテル";
		} else if (jobname[jobnumber] == "*クソ研隊員") {
			GameObject.Find ("Canvas/Job/HeroName").GetComponent<Text> ().text = "クソ研タロウ";
		} else {
			int t = Random.Range (0, HeroNames.charName.Length);
			GameObject.Find ("Canvas/Job/HeroName").GetComponent<Text> ().text = HeroNames.charName[t];
		}

		// BonusMax is the top plain dice sum set in main, so only the boosts or starred picks can
		// push bonus past it. The label is appended to the existing equip text.
		if (General.BonusMax < bonus) {
			GameObject.Find ("Canvas/Equip/Text").GetComponent<Text> ().text = GameObject.Find ("Canvas/Equip/Text").GetComponent<Text> ().text + "E:限界突破";
		}
	}

	private void setStatusName() {

		// Cleared first so that refilling on each call does not add a second copy of every entry.
		statusName.Clear ();
		statusName.Add("力");
		statusName.Add("賢さ");
		statusName.Add("素早さ");
		statusName.Add("体力");
		statusName.Add("器用さ");

		statusName.Add("男らしさ");
		statusName.Add("女らしさ");
		statusName.Add("顔の良さ");
		statusName.Add("ひょうきんさ");
		statusName.Add("武器レベル");

		statusName.Add("魔法レベル");
		statusName.Add("仲の良さ");
		// Starred entries keep the "*" in the displayed text as well.
		statusName.Add("*人気度");
		statusName.Add("いじわる度");
		statusName.Add("懐かしさ");

		statusName.Add("料理上手");
		statusName.Add("聞き上手");
		statusName.Add("地獄耳");
		statusName.Add("持久力");
		statusName.Add("早食い");

		statusName.Add("閃き");
		statusName.Add("わんぱく");
		statusName.Add("おてんば");
		statusName.Add("足の臭さ");
		statusName.Add("体脂肪率");

		statusName.Add("オタク度");
		statusName.Add("リア充度");
		statusName.Add("心の強さ");
		statusName.Add("寿命");
		statusName.Add("汚染度");

		statusName.Add("水中補正");
		statusName.Add("性欲");
		statusName.Add("遅刻の数");
		statusName.Add("有給残り");
		statusName.Add("注意散漫");

		statusName.Add("引き籠り年数");
		statusName.Add("睡眠不足");
		statusName.Add("失恋の数");
		statusName.Add("意識の高さ");
		statusName.Add("おばあちゃん子度");

		statusName.Add("眼力");
		statusName.Add("*イクメン度");
		statusName.Add("子守唄レベル");
		statusName.Add("女子力");
		statusName.Add("コミュ力");

		statusName.Add("毛深さ");
		statusName.Add("カルマ");
		statusName.Add("存在感");
		statusName.Add("包容力");
		statusName.Add("責任感");

		statusName.Add("握力");
		statusName.Add("悪名");
		statusName.Add("家事スキル");
		statusName.Add("ストレス");
		statusName.Add("犬飼いたさ");

		statusName.Add("*猫飼いたさ");
		statusName.Add("正義感");
		statusName.Add("毛根の数");
		statusName.Add("不安");
		statusName.Add("*オーラ力");

		statusName.Add("*超能力");
		statusName.Add("思いやり");
		statusName.Add("優しさ");
		statusName.Add("空腹度");
		statusName.Add("将来の展望");

		statusName.Add("肩こり");
		statusName.Add("諦めのよさ");
		statusName.Add("ゲス度");
		statusName.Add("体臭");
		statusName.Add("メタボ度");


		statusName.Add("むっつり度");
		statusName.Add("*まじめさ");
		statusName.Add("幸薄さ");
		statusName.Add("ワキ汗");
		statusName.Add("騙されやすさ");

		statusName.Add("スマホ依存度");
		statusName.Add("愛され度");
		statusName.Add("ゆるふわ度");
		statusName.Add("透け感");
		statusName.Add("自己満足度");

		statusName.Add("過呼吸度");
		statusName.Add("空を見上げた回数");
		statusName.Add("*福耳さ");
		// This name, and another one a few lines below, also appear earlier in the list.
		// getStatusName removes both copies at once, so the duplicates only double their chance of
		// being drawn.
		statusName.Add("意識の高さ");
		statusName.Add("*のびしろ");

		statusName.Add("*背中の大きさ");
		statusName.Add("情弱度");
		statusName.Add("傷心度");
		statusName.Add("女子力");
		statusName.Add("鼻づまり度");

		statusName.Add("涙もろさ");
		statusName.Add("目立ちたがり");
		statusName.Add("腹黒さ");
		statusName.Add("軽率さ");
		statusName.Add("目力");

		statusName.Add("体の柔らかさ");
		statusName.Add("*故郷を思う気持ち");
		statusName.Add("しらじらしさ");
		statusName.Add("手の長さ");
		statusName.Add("要領の良さ");

		statusName.Add("お茶くみ度");
		statusName.Add("きれい好き度");
		statusName.Add("*ココア好き度");


	}

	/// <summary>
	/// Every entry of the picked name is removed, so one run never draws the same name twice.
	/// </summary>
	private string getStatusName() {

		string status = string.Empty;

		// Uniform index over the names still left in the pool.
		int t = Random.Range(0,statusName.Count);

		status = statusName [t];

		statusName.RemoveAll (name => name == status);

		return status;

	}

	private void setjobname() {
		// Called only from Start, so each entry is added once per component.
		jobname.Add("*クソ研隊員");
		jobname.Add("**ひまつぶ勇者");
		jobname.Add("**パンスト勇者");
		jobname.Add("戦士");
		jobname.Add("闘士");
		jobname.Add("拳闘士");
		jobname.Add("格闘家");
		jobname.Add("グラップラー");
		jobname.Add("剣闘士");
		jobname.Add("グラディエーター");
		jobname.Add("フェンサー");
		jobname.Add("*ソードファイター");
		jobname.Add("*ソードマスター");
		jobname.Add("侍");
		jobname.Add("**中年騎士");
		jobname.Add("浪人");
		jobname.Add("兵士");
		jobname.Add("騎士");
		jobname.Add("暗黒騎士");
		jobname.Add("*パラディン");
		jobname.Add("狂戦士");
		jobname.Add("ベルセルク");
		jobname.Add("魔法戦士");
		jobname.Add("魔法剣士");
		jobname.Add("魔剣士");
		jobname.Add("傭兵");
		jobname.Add("ランサー");
		jobname.Add("アーチャー");
		jobname.Add("ガンナー");
		jobname.Add("狙撃手");
		jobname.Add("*竜騎兵");

		jobname.Add("暗殺者");
		jobname.Add("シーフ");
		jobname.Add("海賊");
		jobname.Add("山賊");
		jobname.Add("怪盗");
		jobname.Add("スカウト");
		jobname.Add("スパイ");
		jobname.Add("ニンジャ");

		jobname.Add("クレリック");
		jobname.Add("教皇");
		jobname.Add("枢機卿");
		jobname.Add("ビショップ");
		jobname.Add("アークビショップ");
		jobname.Add("司祭");
		jobname.Add("プリースト");
		jobname.Add("大司祭");
		jobname.Add("ハイプリースト");
		jobname.Add("*闇神官");
		jobname.Add("牧師");
		jobname.Add("僧兵");

		jobname.Add("神官戦士");
		jobname.Add("テンプルナイト");
		jobname.Add("聖騎士");
		jobname.Add("ホーリーナイト");
		jobname.Add("ホワイトナイト");
		jobname.Add("ディバインナイト");
		jobname.Add("異端審問官");

		jobname.Add("シャーマン");
		jobname.Add("精霊使い");
		jobname.Add("ドルイド");
		jobname.Add("ウァテス");
		jobname.Add("モンク");
		jobname.Add("預言者");

		jobname.Add("ウォーロック");
		jobname.Add("魔法使い");
		jobname.Add("マジシャン");
		jobname.Add("メイジ");
		jobname.Add("大魔法使い");
		jobname.Add("ハイウィザード");
		jobname.Add("アークメイジ");
		jobname.Add("魔道士");
		jobname.Add("魔術士");
		jobname.Add("ソーサラー");
		jobname.Add("黒魔導師");
		jobname.Add("白魔導師");
		jobname.Add("付与魔術師");
		jobname.Add("ネクロマンサー");
		jobname.Add("人形師");
		jobname.Add("占い師");
		jobname.Add("祓魔師");
		jobname.Add("陰陽師");
		jobname.Add("召喚師");

		jobname.Add("貴族");
		jobname.Add("バロン");
		jobname.Add("バイカウント");
		jobname.Add("カウント");
		jobname.Add("ドゥエリスト");
		jobname.Add("デューク");
		jobname.Add("*ロード");
		jobname.Add("*キング");
		jobname.Add("**エンペラー");
		jobname.Add("大名");
		jobname.Add("将軍");

		jobname.Add("錬金術師");

		jobname.Add("獣使い");
		jobname.Add("竜使い");
		jobname.Add("魔獣使い");

		jobname.Add("賢者");

		jobname.Add("野伏");
		jobname.Add("薬師");
		jobname.Add("レンジャー");

		jobname.Add("商人");

		jobname.Add("鍛冶屋");

		jobname.Add("踊り子");
		jobname.Add("吟遊詩人");
		jobname.Add("トルバドール");
		jobname.Add("道化師");
		jobname.Add("大道芸人");

		jobname.Add("農民");
		jobname.Add("炭鉱夫");
		jobname.Add("木こり");
		jobname.Add("村人");
		jobname.Add("**勇者");

		jobname.Add("野盗");
		jobname.Add("冒険者");

	}
}
