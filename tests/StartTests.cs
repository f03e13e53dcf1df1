/*
 * Checks that saved values reach the bar at start and that a hero is rolled.
 */
using Xunit;

public class StartTests : SceneTest {

	[Fact]
	public void SavedValuesAppearOnTheBarAtStart () {
		StartWithSaved (8, 4, 2, 7, 41);

		Assert.Equal ("34 4 7 41", Bar ());
		Assert.StartsWith ("ボーナス:", TextAt ("Canvas/Status/Name"));
		Assert.StartsWith ("性別：", TextAt ("Canvas/Equip/Text"));
	}
}
