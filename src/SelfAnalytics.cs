using UnityEngine;

/// <summary>
/// The game's analytics: session, player level, screens and the per-stage missions. No analytics
/// service is connected yet, so each event is printed.
/// </summary>
public class SelfAnalytics
{
	private static SelfAnalytics _instance;

	private SelfAnalytics()
	{
	}

	public static SelfAnalytics Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new SelfAnalytics();
			}
			return _instance;
		}
	}

	/// <summary>
	/// Starts the session (SceneManager calls it once).
	/// </summary>
	public void Start()
	{
		Log(string.Format("Start {0} channel:{1}", AnalyticsSetting.productName, AnalyticsSetting.channelName));
	}

	/// <summary>
	/// The player's level, which is the total of stars.
	/// </summary>
	public void SetLevel(int level)
	{
		Log(string.Format("SetLevel {0}", level));
	}

	public void LogScreen(string screenName)
	{
		Log(string.Format("LogScreen {0}", screenName));
	}

	public void EndStageMissionSuccess(AnalyticsLogType type, int stageId)
	{
		Log(string.Format("EndStageMissionSuccess {0} stage:{1}", type, stageId));
	}

	public void EndStageMissionFail(AnalyticsLogType type, int stageId)
	{
		Log(string.Format("EndStageMissionFail {0} stage:{1}", type, stageId));
	}

	private void Log(string message)
	{
		Debug.Log(string.Format("[Analytics] {0}", message));
	}
}
