/// <summary>
/// The languages of the texts. Traditional to Japan are the text columns of GameData/TextAsset, in
/// that order, and the value is saved in PlayerPrefs "language".
/// </summary>
public enum LanguageType
{
	/// <summary>
	/// No language chosen yet: the PlayerPrefs default, which makes DataManager pick one from the
	/// device language.
	/// </summary>
	None = -1,
	Traditional = 0,
	Simplified = 1,
	English = 2,
	Japan = 3,
	/// <summary>
	/// Traditional Chinese under its region name (MainPanel shows the Baha forum button for it).
	/// </summary>
	ZH_TW = Traditional,
}
