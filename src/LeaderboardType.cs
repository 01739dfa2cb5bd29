/// <summary>
/// The leaderboards; the value is the row id in GameData/Leaderboard.
/// </summary>
public enum LeaderboardType
{
	/// <summary>
	/// Total stars.
	/// </summary>
	Star = 0,
	/// <summary>
	/// Gold earned over all time.
	/// </summary>
	AccumulationGold = 1,
}
