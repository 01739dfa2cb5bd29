using UnityEngine;

/// <summary>
/// The game services (sign-in, achievements, leaderboards) through NPBinding.GameServices.
/// Achievements and leaderboards go by their id on this platform, from GameServiceModel. A call
/// the service refuses, e.g. while nobody is signed in, is logged and dropped: nothing is kept to
/// send again.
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
		NPBinding.GameServices.LocalUser.Authenticate(error => OnAnswer("UserAuthenticate", error));
	}

	public void ShowAchievements()
	{
		NPBinding.GameServices.ShowAchievementsUI(error => OnAnswer("ShowAchievements", error));
	}

	public void ShowLeaderboards()
	{
		NPBinding.GameServices.ShowLeaderboardUI(error => OnAnswer("ShowLeaderboards", error));
	}

	/// <summary>
	/// Reports how far an achievement is done, in percent (100 unlocks it).
	/// </summary>
	public void ReportProgress(AchievementType type, double progress)
	{
		NPBinding.GameServices.ReportProgress(GameServiceModel.Instance.GetAchievementId(type), progress,
			error => OnAnswer("ReportProgress " + type, error));
	}

	public void ReportScore(LeaderboardType type, long score)
	{
		NPBinding.GameServices.ReportScore(GameServiceModel.Instance.GetLeaderboardId(type), score,
			error => OnAnswer("ReportScore " + type, error));
	}

	/// <summary>
	/// Logs a call the service refused (error is null when it was done).
	/// </summary>
	private void OnAnswer(string call, string error)
	{
		if (error != null)
		{
			Debug.Log(string.Format("[GameService] {0}: {1}", call, error));
		}
	}
}
