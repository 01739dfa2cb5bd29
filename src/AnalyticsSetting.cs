/*
 * Compile-time constants for analytics setup: a channel label, two analytics service IDs and the
 * product name.
 */
using UnityEngine;

public class AnalyticsSetting {

	public const string channelName	= "Console";

	public const string talkingDataId	= "YOUR_TALKINGDATA_APP_ID";

	public const string GooglaAnalyticsId = "YOUR_GOOGLE_ANALYTICS_ID";

	public const string productName = "DungeonBall";


}
