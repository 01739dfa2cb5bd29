using UnityEngine;

/// <summary>
/// The game services (sign-in, achievements, leaderboards). No game service is connected yet:
/// nobody is ever signed in, and each call prints that.
/// </summary>
public class SelfGameService
{
	private static SelfGameService _instance;

	private SelfGameService()
	{
	}

	public static SelfGameService Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new SelfGameService();
			}
			return _instance;
		}
	}

	public void UserAuthenticate()
	{
		Debug.Log("[GameService] UserAuthenticate: no game service, nobody is signed in.");
	}

	public void ShowAchievements()
	{
		Debug.Log("[GameService] ShowAchievements: nobody is signed in.");
	}

	public void ShowLeaderboards()
	{
		Debug.Log("[GameService] ShowLeaderboards: nobody is signed in.");
	}

	/// <summary>
	/// Reports how far an achievement is done, in percent (100 unlocks it).
	/// </summary>
	public void ReportProgress(AchievementType type, double progress)
	{
		Debug.Log(string.Format("[GameService] ReportProgress {0} {1}%: nobody is signed in.", type, progress));
	}

	public void ReportScore(LeaderboardType type, long score)
	{
		Debug.Log(string.Format("[GameService] ReportScore {0} {1}: nobody is signed in.", type, score));
	}
}
