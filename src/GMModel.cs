using UnityEngine;

/// <summary>
/// The game master's debug keys (F1 replay the intro, F5 skip a story, F6 rebuild for free, ...).
/// </summary>
public static class GMModel
{
	/// <summary>
	/// Input.GetKeyDown, but only in a debug build; a release build never sees the keys.
	/// </summary>
	public static bool GetKeyDown(KeyCode key)
	{
		if (!Debug.isDebugBuild)
		{
			return false;
		}
		return Input.GetKeyDown(key);
	}
}
