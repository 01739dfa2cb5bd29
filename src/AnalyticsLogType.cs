/// <summary>
/// The missions that analytics logs for each stage.
/// </summary>
public enum AnalyticsLogType
{
	/// <summary>
	/// Clearing the stage.
	/// </summary>
	CompleteStage,
	/// <summary>
	/// Clearing the stage with all three stars.
	/// </summary>
	CompleteThreeStar,
}
