/*
 * Loads the dice and counter settings from PlayerPrefs into General, derives BonusMax, and shows
 * these values on the top bar.
 */
using UnityEngine;
using UnityEngine.UI;

public class main : MonoBehaviour {
	// Use this for initialization
	void Awake () {
		// Awake runs before create_status's Start in the same scene load, so its first roll sees
		// these values. The defaults give 3 dice of 6 and no extra bonus.
		General.DiceMax = PlayerPrefs.GetInt ("DiceMax", 6);
		General.DiceCount = PlayerPrefs.GetInt ("DiceCount", 3);
		General.AddBonus = PlayerPrefs.GetInt ("AddBonus", 0);
		General.Heros = PlayerPrefs.GetInt ("Heros", 0);
		General.MAX = PlayerPrefs.GetInt ("MAX", 0);

		// Highest possible dice sum before boosts: 6 × 3 + 0 = 18 with the defaults.
		General.BonusMax = General.DiceMax* General.DiceCount + General.AddBonus;

		GameObject.Find ("Canvas/bar/BonusMax").GetComponent<Text> ().text  = string.Empty + General.BonusMax;
		// The minimum label shows DiceCount, the lowest dice sum, since each die rolls at least 1.
		GameObject.Find ("Canvas/bar/BonusMin").GetComponent<Text> ().text  = string.Empty + General.DiceCount;

		GameObject.Find ("Canvas/bar/Heros").GetComponent<Text> ().text  = string.Empty + General.Heros;
		GameObject.Find ("Canvas/bar/Max").GetComponent<Text> ().text  = string.Empty + General.MAX;

	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
