using UnityEngine;
using Xunit;

public class StartTests : SceneTest {

	[Fact]
	public void SavedValuesAppearOnTheBarAtStart () {
		PlayerPrefs.SetInt ("DiceMax", 8);
		PlayerPrefs.SetInt ("DiceCount", 4);
		PlayerPrefs.SetInt ("AddBonus", 2);
		PlayerPrefs.SetInt ("Heros", 7);
		PlayerPrefs.SetInt ("MAX", 41);
		Restart ();

		Assert.Equal ("34", TextAt ("Canvas/bar/BonusMax"));
		Assert.Equal ("4", TextAt ("Canvas/bar/BonusMin"));
		Assert.Equal ("7", TextAt ("Canvas/bar/Heros"));
		Assert.Equal ("41", TextAt ("Canvas/bar/Max"));
		Assert.StartsWith ("ボーナス:", TextAt ("Canvas/Status/Name"));
		Assert.StartsWith ("性別：", TextAt ("Canvas/Equip/Text"));
	}
}
