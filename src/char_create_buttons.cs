/*
 * Runs the buttons and background music of the hero screen. Start and Update play randomly chosen
 * tracks. re_char and ret roll a new hero through the charctor_create and create_status
 * components. go builds an adventure report from a pool that setHeroMove fills and getHeroMove
 * draws from, updates the counters in General, stores them with PlayerPrefs and slides the result
 * panel in, and ret slides it back out. The mute flag set by go and cleared by ret decides whether
 * Update changes tracks.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using UnityEngine.UI;

public class char_create_buttons:MonoBehaviour
{
	/// <summary>
	/// Fifteen track names for PlayBGM; Random.Range(0, bgmname.Length) gives an index from 0 to 14
	/// because the int upper bound is exclusive.
	/// </summary>
	string[] bgmname=new string[15];

  /// <summary>
  /// Event lines for one report; setHeroMove refills the pool at the start of each go and every
  /// getHeroMove removes one, so no line repeats within a report.
  /// </summary>
  private List<string> heroMove = new List<string>();

	void Start(){		
				
		bgmname[0]="BGM028-070331-demashitaittoushou-mp3";
		bgmname[1]="BGM037-070602-sentakubiyori-mp3";
		bgmname[2]="BGM073-091212-hiyokobatake-mp3";
		bgmname[3]="BGM074-100119-urarakanahirusagari-mp3";
		bgmname[4]="BGM077-100222-RIDINGBEAT-mp3";
		bgmname[5]="BGM131-110921-dennnouyakuba-mp3";
		bgmname[6]="BGM133-121031-yuushatanjou-mp3";
		bgmname[7]="BGM149-130206-kokufukunotomeya-mp3";
		bgmname[8]="BGM150-130425-HAPPYCASINOLobitver-mp3";
		bgmname[9]="BGM158-131031-nandainoitteme-mp3";
		bgmname[10]="BGM159-131031-honjitsumouchoutennnari-mp3";
		bgmname[11]="BGM167-141031-kyounoosarai-mp3";
		bgmname[12]="BGM173-151031-kyoumoyappariheiwadesu-mp3";
		bgmname[13]="BGM175-151031-quizkotaetedon-mp3";
		bgmname[14]="BGM176-151031-ojamayarougadeta-mp3";

		int num=Random.Range(0,bgmname.Length);
		if (General.bgm==1)
			AudioManager.Instance.PlayBGM(bgmname[num]);
	}

	void Update()
	{
		// Starts a new random track when AudioManager reports PlayFinish, but not while go has set
		// mute, so no music plays behind the result panel; the same track can be drawn again.
		if (AudioManager.Instance.PlayFinish&&!AudioManager.Instance.mute)
		{
			int num=Random.Range(0,bgmname.Length);
			if (General.bgm==1)
				AudioManager.Instance.PlayBGM(bgmname[num]);
		}
	}

	//やりなおし
	public void re_char()
	{
		if (General.se == 1)
			AudioManager.Instance.PlaySE("cancel");
		// Both components are found by scene path, so the objects must sit at exactly these paths.
		GameObject.Find("Canvas/Job/char").GetComponent<charctor_create>().Charctor_Create();
		GameObject.Find("Canvas/Status").GetComponent<create_status>().createState();
	}

	//冒険に行く
	public void go()
	{
		AudioManager.Instance.StopBGM();
		if (General.se == 1)
			AudioManager.Instance.PlaySE("clear");
		AudioManager.Instance.mute = true;

		// Raised before the report is built, so the panel title shows this hero's number.
		General.Heros++;

		string result_str = string.Empty;
		setHeroMove();

		result_str = "勇者は冒険をはじめた！\n";
    // Counts come from Random.Range(1, 5 + Random.Range(1, bonus)); with bonus 10 the inner draw
    // is 1–9, the outer bound 6–14, so the count runs from 1 to 13.
    result_str += "モンスターを " + Random.Range (1, 5 + Random.Range (1, General.bonus)) + "匹たおした！\n";
    // The bound is drawn again on every pass; i values 0–3 are below any draw, so 4 to 11 lines
    // are added, fewer than the 45 entries setHeroMove adds, so getHeroMove never empties the
    // pool.
    for (int i=0; i<Random.Range (4, 12); i++) {
      result_str += Random.Range (1, 5 + Random.Range (1, General.bonus)) + getHeroMove () + "\n";
    }
    // The odds below are out of 10000; a bonus at or under six tenths of BonusMax gets the low
    // pair, e.g. BonusMax 30 gives thr 3, so a bonus up to 18 uses 500 and 200.
    float thr = General.BonusMax / 10;
    int red, blue;
    if (thr * 6 >= General.bonus) { //ボーナス上限10分の6のバーで止まったら
      red = 500;
      blue = 200;
    } else {
      red = 3000;
      blue = 1000;
    }
    // Reaching the cap adds to both odds, e.g. red 3000 becomes 5000.
    if (General.bonus >= General.BonusMax) {
      red += 2000;
      blue += 500;
    }
    int flg = 0;
    // Random.Range(0, 10000) <= red accepts red + 1 of the 10000 values, so 500 means 501 in
    // 10000.
    if (Random.Range (0, 10000) <= red) {
      General.AddBonus += 1;
      flg = 1;
    }
    // Rolled separately from red, so both rewards can land in one run; flg then ends as 2 and only
    // the second message is added.
    if (Random.Range (0, 10000) <= blue) {
      General.DiceCount += 1;
      flg = 2;
    }
    if (flg == 0) {
      result_str += "ダンジョンの" + Random.Range (1, 5 + Random.Range (1, General.bonus)) + "階で力尽きた…\n";
    } else if (flg == 1) {
      result_str += "ボスを" + Random.Range (1, 5 + Random.Range (1, General.bonus)) + "体倒した！\n";
      result_str += "【ボーナス上限値がアップ！】\n";
    } else if (flg == 2) {
      result_str += "魔王を" + Random.Range (1, 5 + Random.Range (1, General.bonus)) + "体倒した！\n";
      result_str += "【ボーナスが大幅アップ！】\n";
    }

    // MAX keeps the highest bonus reached so far.
    if (General.bonus > General.MAX) {
      General.MAX = General.bonus;
    }

    PlayerPrefs.SetInt("MAX", General.MAX);
    PlayerPrefs.SetInt("DiceMax", General.DiceMax);
    PlayerPrefs.SetInt("AddBonus", General.AddBonus);
    PlayerPrefs.SetInt("DiceCount", General.DiceCount);
    PlayerPrefs.SetInt("Heros", General.Heros);
    PlayerPrefs.Save();

    // Rebuilt after the save from the new DiceCount and AddBonus, so a reward from this run raises
    // the cap; BonusMax itself is not written to PlayerPrefs here.
    General.BonusMax = General.DiceCount * General.DiceMax + General.AddBonus;
    GameObject.Find ("Canvas/bar/BonusMax").GetComponent<Text>().text = "" + General.BonusMax;
    // The BonusMin label shows DiceCount.
    GameObject.Find ("Canvas/bar/BonusMin").GetComponent<Text>().text = "" + General.DiceCount;
    GameObject.Find ("Canvas/bar/Heros").GetComponent<Text>().text = "" + General.Heros;
    GameObject.Find ("Canvas/bar/Max").GetComponent<Text>().text = "" + General.MAX;

    GameObject frame=GameObject.Find("Canvas/result").gameObject;
    frame.transform.FindChild("Text").GetComponent<Text>().text="勇者の冒険 "+General.Heros+"人目";
    frame.transform.FindChild("result").GetComponent<Text>().text=result_str;
		// Moves the result panel to local x 0 over half a second; ret moves it back to 400.
		iTween.MoveTo(frame.gameObject,iTween.Hash("x",0f,"time",0.5f,"islocal",true));
	}


	//おしごと、ホームへもどる
	public void ret()
	{
		GameObject frame=GameObject.Find("Canvas/result").gameObject;
		if (General.se == 1)
			AudioManager.Instance.PlaySE("return");
		// Restarts music only if the last track has finished, since mute is still set at this
		// point and Update has not been changing tracks.
		if (AudioManager.Instance.PlayFinish)
		{
			int num=Random.Range(0,bgmname.Length);
			if (General.bgm==1)
				AudioManager.Instance.PlayBGM(bgmname[num]);
		}
    AudioManager.Instance.StopSE ();
		AudioManager.Instance.mute = false;

    iTween.MoveTo(frame.gameObject,iTween.Hash("x",400f,"time",0.5f,"islocal",true));
    // Rolls a fresh hero for the next run.
    GameObject.Find("Canvas/Job/char").GetComponent<charctor_create>().Charctor_Create();
    GameObject.Find("Canvas/Status").GetComponent<create_status>().createState();
	}

  /// <summary>
  /// Takes a random remaining entry and removes it; on an empty pool the index 0 is out of range
  /// and throws, so setHeroMove must run first.
  /// </summary>
  private string getHeroMove() {
    string retStr = string.Empty;

    int num = Random.Range (0, heroMove.Count);
    retStr = heroMove [num];
    heroMove.RemoveAt (num);
    return retStr;
  }

  /// <summary>
  /// Each entry starts right after a number, which go places in front; clearing first drops the
  /// leftovers of the last report.
  /// </summary>
  private void setHeroMove() {
    heroMove.Clear ();
    heroMove.Add ("回　買い物をした！");
    heroMove.Add ("回　転んだ！");
    heroMove.Add ("回　壺を割った！");
    heroMove.Add ("回　宝箱を見つけた！");
    heroMove.Add ("回　告白された！");
    heroMove.Add ("Gの借金を背負った！");
    heroMove.Add ("Gを見つけた！");
    heroMove.Add ("回　転生した！");
    heroMove.Add ("kg体重が増えた！");
    heroMove.Add ("回　世界を救った！");
    heroMove.Add ("回　誘惑に負けた！");
    heroMove.Add ("個の宝物を見つけた！");
    heroMove.Add ("人の村人を救った！");
    heroMove.Add ("個の薬草をなくした！");
    heroMove.Add ("回　心の傷を負った！");
    heroMove.Add ("回　オヤジギャグを放った！");
    heroMove.Add ("回　必殺技を放てなかった！");
    heroMove.Add ("回　ツイートをした！");
    heroMove.Add ("時間ゲームをしていた！");
    heroMove.Add ("匹の猫と戯れた！");
    heroMove.Add ("回　犬にかまれた！");
    heroMove.Add ("回　おぼれた！");
    heroMove.Add ("回　感謝された！");
    heroMove.Add ("個の宝石を拾った！");
    heroMove.Add ("回　スロットで勝った！");
    heroMove.Add ("個のレアアイテムを獲得！");
    heroMove.Add ("Gぶんゲームに課金した！");
    heroMove.Add ("回王様から情けない言われた！");
    heroMove.Add ("回仲間からハブられた！");
    heroMove.Add ("回　パフパフされた！");
    heroMove.Add ("回　裁判を起こされた！");
    heroMove.Add ("回不法侵入した！");
    heroMove.Add ("回器物破損をした！");
    heroMove.Add ("回　空振りをした！");
    heroMove.Add ("回　賞状をもらった！");
    heroMove.Add ("回　勲章をもらった！");
    heroMove.Add ("体の銅像が建てられた！");
    heroMove.Add ("回伝説の武器を見つけた！");
    heroMove.Add ("回隠しダンジョンを見つけた！");
    heroMove.Add ("回　男性に告白された！");
    heroMove.Add ("回　村長からもてなされた！");
    heroMove.Add ("回　ゆうべはおたのしみでしたね！");
    heroMove.Add ("回薬草と毒消し草を間違えた！");
    heroMove.Add ("回　遊び人に苛立った！");
    heroMove.Add ("回　次元を超えた！");
  }

  /// <summary>
  /// Writes starting values to PlayerPrefs only; the General fields and the labels on screen keep
  /// their current values, and no Save call is made here.
  /// </summary>
  public void reset() {
    PlayerPrefs.SetInt("BarLv",1);
    PlayerPrefs.SetInt("DiceMax",6);
    PlayerPrefs.SetInt("DiceMin",1);
    PlayerPrefs.SetInt("DiceCount",3);
    PlayerPrefs.SetString("Exp","0");
    PlayerPrefs.SetInt("Heros",0);
    Debug.Log("delete.");
  }
}
