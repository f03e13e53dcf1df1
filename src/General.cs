/// <summary>
/// Values that the scripts share: the dice and bonus limits, the hero count and best bonus that
/// main loads from PlayerPrefs, the bonus of the hero shown, and the music and effect switches.
/// </summary>
public class General {
	public static int DiceMax;
	public static int DiceCount;
	public static int AddBonus;
	public static int Heros;
	public static int MAX;
	public static int BonusMax;
	public static int bonus;

	// Music and effects play only while these are 1.
	public static int bgm = 1;
	public static int se = 1;
}
