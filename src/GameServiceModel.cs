using VoxelBusters.NativePlugins;

/// <summary>
/// Keeps the leaderboard and achievement ids that DataManager loads (GameData/Leaderboard and
/// GameData/Achievement), for the game services.
/// </summary>
public class GameServiceModel
{
	private static GameServiceModel _instance;

	private IDContainer[] m_leaderboards = new IDContainer[0];
	private IDContainer[] m_achievements = new IDContainer[0];

	private GameServiceModel()
	{
	}

	public static GameServiceModel Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new GameServiceModel();
			}
			return _instance;
		}
	}

	/// <summary>
	/// Keeps the id containers, in table order: the index of each is its enum value.
	/// </summary>
	public void SetByLoader(IDContainer[] leaderboards, IDContainer[] achievements)
	{
		m_leaderboards = leaderboards;
		m_achievements = achievements;
	}

	/// <summary>
	/// The leaderboard's id on this platform.
	/// </summary>
	public string GetLeaderboardId(LeaderboardType type)
	{
		return m_leaderboards[(int)type].GetCurrentPlatformID();
	}

	/// <summary>
	/// The achievement's id on this platform.
	/// </summary>
	public string GetAchievementId(AchievementType type)
	{
		return m_achievements[(int)type].GetCurrentPlatformID();
	}
}
