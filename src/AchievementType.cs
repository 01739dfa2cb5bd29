/// <summary>
/// The achievements; the value is the row id in GameData/Achievement. Chapter1..Chapter4 and
/// ChapterAll1..ChapterAll4 must stay consecutive, because PlayerInfo adds the chapter index to the
/// first of each.
/// </summary>
public enum AchievementType
{
	/// <summary>
	/// The village building reached level 1.
	/// </summary>
	HasHome = 0,
	/// <summary>
	/// The village building reached level 6.
	/// </summary>
	HasCastle = 1,
	/// <summary>
	/// The village hero was slashed 10000 times.
	/// </summary>
	GodSword = 2,
	/// <summary>
	/// The last stage of a chapter cleared.
	/// </summary>
	Chapter1 = 3,
	Chapter2 = 4,
	Chapter3 = 5,
	Chapter4 = 6,
	/// <summary>
	/// Every star of a chapter won.
	/// </summary>
	ChapterAll1 = 7,
	ChapterAll2 = 8,
	ChapterAll3 = 9,
	ChapterAll4 = 10,
}
