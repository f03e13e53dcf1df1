/*
 * Assembles a random hero look from sprite layers. Start loads every sprite in each Resources
 * folder into an array, then Charctor_Create picks sprites, sets them on child Images of the same
 * names and writes the picks to an equipment text. base, ware and head are drawn on every call,
 * while eye, add, head_acce and acce each show on about one roll in five. add, head, head_acce and
 * acce can also show an overlay from a paired folder on their "add" child. Charctor_Create is
 * public so other scripts can reroll the look, but only after Start has filled the arrays.
 */
using UnityEngine;
using UnityEngine.UI;

public class charctor_create : MonoBehaviour {

	//表示するパーツ
	Sprite[] fs_base;	//0
	Sprite[] fs_eye;	//1
	Sprite[] fs_ware;	//2
	Sprite[] fs_add;	//3
	Sprite[] fs_head;	//4
	Sprite[] fs_head_acce;	//5
	Sprite[] fs_acce;	//6
	/// <summary>
	/// Overlay arrays, each paired with the part array of the same prefix; they are searched by
	/// name, never by index.
	/// </summary>
	Sprite[] fs_add_add;	//アドオンのさらにアドオン
	Sprite[] fs_head_add;	//アドオンのさらにアドオン
	Sprite[] fs_head_acce_add;	//アドオンのさらにアドオン
	Sprite[] fs_acce_add;	//アドオンのさらにアドオン

	//パス
	string base_path="sprite/base/";
	/// <summary>
	/// Paths are relative to a Resources folder, as Resources.LoadAll needs.
	/// </summary>
	string eye_path="sprite/eye/";
	string ware_path="sprite/ware/";
	string add_path="sprite/add/";
	string head_path="sprite/head/";
	string head_acce_path="sprite/head_acce/";
	string acce_path="sprite/acce/";
	string add_add_path="sprite/add_add/";
	string head_add_path="sprite/head_add/";
	string head_acce_add_path="sprite/head_acce_add/";
	string acce_add_path="sprite/acce_add/";

	// Use this for initialization
	void Start () {
		//パスの指定部品の画像(スプライト)をすべて取得し、Spriteの配列に格納する
		fs_base=Resources.LoadAll<Sprite>(base_path);
		// LoadAll returns every Sprite in the folder; the code uses indices only for random picks
		// and finds overlays by name, so it does not depend on load order.
		fs_eye=Resources.LoadAll<Sprite>(eye_path);
		fs_ware=Resources.LoadAll<Sprite>(ware_path);
		fs_add=Resources.LoadAll<Sprite>(add_path);
		fs_head=Resources.LoadAll<Sprite>(head_path);
		fs_head_acce=Resources.LoadAll<Sprite>(head_acce_path);
		fs_acce=Resources.LoadAll<Sprite>(acce_path);
		fs_add_add=Resources.LoadAll<Sprite>(add_add_path);
		fs_head_add=Resources.LoadAll<Sprite>(head_add_path);
		fs_head_acce_add=Resources.LoadAll<Sprite>(head_acce_add_path);
		fs_acce_add=Resources.LoadAll<Sprite>(acce_add_path);

		// Runs after all arrays are loaded; before this they are null and any call would throw.
		Charctor_Create();
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	//==============================================================
	//パスにあるスプライトをすべて取得して格納、ランダムフィッティング
	//==============================================================

	public	void Charctor_Create(){
		int rand_num;
		int add_num;

		string item_name = string.Empty;

		//===============base===============
		rand_num = Random.Range(0,fs_base.Length);
		gameObject.transform.FindChild("base").GetComponent<Image>().sprite=fs_base[rand_num];
		// Gender is the single character at index 1 of the chosen base name, so each base name
		// needs at least two characters or Substring throws.
		item_name = "性別："+fs_base[rand_num].name.Substring(1, 1)+"\n";
		item_name += "装備：\n";

		//===============eye===============
		//20%の確率で目を装備
		if(Random.Range(0,100)<=20){
			// The roll above accepts 0 through 20, 21 of the 100 values, so the part shows on 21%
			// of calls.
			rand_num = Random.Range(0,fs_eye.Length);
			gameObject.transform.FindChild("eye").GetComponent<Image>().enabled = true;
			gameObject.transform.FindChild("eye").GetComponent<Image>().sprite=fs_eye[rand_num];
			item_name += "E:"+fs_eye[rand_num].name + "\n";
		}else{
			gameObject.transform.FindChild("eye").GetComponent<Image>().enabled = false;
		}

		//===============ware===============
		rand_num = Random.Range(0,fs_ware.Length);
		// base, ware and head always index their arrays, so those folders must hold at least one
		// sprite; an empty array makes index 0 throw.
		gameObject.transform.FindChild("ware").GetComponent<Image>().sprite=fs_ware[rand_num];
		item_name += "E:"+fs_ware[rand_num].name + "\n";

		//===============add===============
		//20%の確率でアドオンを装備
		if(Random.Range(0,100)<=20){
			rand_num = Random.Range(0,fs_add.Length);
			gameObject.transform.FindChild("add").GetComponent<Image>().sprite=fs_add[rand_num];
			gameObject.transform.FindChild("add").GetComponent<Image>().enabled = true;
			item_name += "E:"+fs_add[rand_num].name + "\n";
			// The overlay is the sprite named after the part with a "$" after it.
			add_num = System.Array.FindIndex( fs_add_add, s => s.name == fs_add[rand_num].name+"$" );
			if(add_num >= 0){
				gameObject.transform.FindChild("add/add").GetComponent<Image>().sprite=fs_add_add[add_num];
				gameObject.transform.FindChild("add/add").GetComponent<Image>().enabled = true;
			}else{
				// Hiding the overlay when no match exists keeps an overlay from an earlier roll
				// off the new part.
				if(gameObject.transform.FindChild("add/add").GetComponent<Image>().enabled)
					gameObject.transform.FindChild("add/add").GetComponent<Image>().enabled = false;
			}
		}else{
			// The overlay is an Image of its own, so it is hidden with its part.
			gameObject.transform.FindChild("add").GetComponent<Image>().enabled = false;
			gameObject.transform.FindChild("add/add").GetComponent<Image>().enabled = false;
		}
		
		//===============head===============
		rand_num = Random.Range(0,fs_head.Length);
		gameObject.transform.FindChild("head").GetComponent<Image>().sprite=fs_head[rand_num];
		item_name += "E:"+fs_head[rand_num].name + "\n";
		// head has no chance roll, so its overlay lookup runs on every call.
		add_num = System.Array.FindIndex( fs_head_add, s => s.name == fs_head[rand_num].name+"$" );
		if(add_num >= 0){
			gameObject.transform.FindChild("head/add").GetComponent<Image>().sprite=fs_head_add[add_num];
			gameObject.transform.FindChild("head/add").GetComponent<Image>().enabled = true;
		}else{
			if(gameObject.transform.FindChild("head/add").GetComponent<Image>().enabled)
				gameObject.transform.FindChild("head/add").GetComponent<Image>().enabled = false;
		}
		
		//===============head_acce===============
		//20%の確率でヘッドアクセサリーを装備
		if(Random.Range(0,100)<=20){
			rand_num = Random.Range(0,fs_head_acce.Length);
			gameObject.transform.FindChild("head_acce").GetComponent<Image>().enabled = true;
			gameObject.transform.FindChild("head_acce").GetComponent<Image>().sprite=fs_head_acce[rand_num];
			item_name += "E:"+fs_head_acce[rand_num].name + "\n";
			add_num = System.Array.FindIndex( fs_head_acce_add, s => s.name == fs_head_acce[rand_num].name+"$" );
			if(add_num >= 0){
				gameObject.transform.FindChild("head_acce/add").GetComponent<Image>().sprite=fs_head_acce_add[add_num];
				gameObject.transform.FindChild("head_acce/add").GetComponent<Image>().enabled = true;
			}else{
				if(gameObject.transform.FindChild("head_acce/add").GetComponent<Image>().enabled)
					gameObject.transform.FindChild("head_acce/add").GetComponent<Image>().enabled = false;
			}
		}else{
			gameObject.transform.FindChild("head_acce").GetComponent<Image>().enabled = false;
			gameObject.transform.FindChild("head_acce/add").GetComponent<Image>().enabled = false;
		}
		
		//===============acce===============
		//20%の確率でアクセサリーを装備
		if(Random.Range(0,100)<=20){
			rand_num = Random.Range(0,fs_acce.Length);
			gameObject.transform.FindChild("acce").GetComponent<Image>().sprite=fs_acce[rand_num];
			gameObject.transform.FindChild("acce").GetComponent<Image>().enabled = true;
			item_name += "E:"+fs_acce[rand_num].name + "\n";
			add_num = System.Array.FindIndex( fs_acce_add, s => s.name == fs_acce[rand_num].name+"$" );
			if(add_num >= 0){
				gameObject.transform.FindChild("acce/add").GetComponent<Image>().sprite=fs_acce_add[add_num];
				gameObject.transform.FindChild("acce/add").GetComponent<Image>().enabled = true;
			}else{
				if(gameObject.transform.FindChild("acce/add").GetComponent<Image>().enabled)
					gameObject.transform.FindChild("acce/add").GetComponent<Image>().enabled = false;
			}
		}else{
			gameObject.transform.FindChild("acce").GetComponent<Image>().enabled = false;
			gameObject.transform.FindChild("acce/add").GetComponent<Image>().enabled = false;
		}

		// Skipped parts add no line, so the text lists only what is shown; the Text is found by
		// scene path outside this object.
		GameObject.Find("Canvas/Equip/Text").GetComponent<Text>().text = item_name;
	}

}
