using System.Collections;
using UnityEngine;

/// <summary>
/// Waits for coroutines that run on real time, so they go on while Time.timeScale is 0.
/// </summary>
public static class CoroutineUtil
{
	/// <summary>
	/// Set by a tap to hurry the skippable waits along. The waits never clear it; the callers do.
	/// </summary>
	public static bool _skip;

	/// <summary>
	/// Waits the given seconds of Time.realtimeSinceStartup, a frame at a time. With canSkip it ends
	/// at once while _skip is set.
	/// </summary>
	public static IEnumerator WaitForRealSeconds(float time, bool canSkip = true)
	{
		float start = Time.realtimeSinceStartup;
		while (Time.realtimeSinceStartup < start + time && !(canSkip && _skip))
		{
			yield return null;
		}
	}
}
