/// <summary>
/// The names that create_status gives a hero whose job has no fixed name.
/// </summary>
public class HeroNames {
	public static string[] charName = {
		"タロウ",
		"ハナコ",
		"ゴンベエ",
		"ポチ",
		"ああああ",
		"ヨシオ",
		"サチコ",
		"マサル",
	};
}
