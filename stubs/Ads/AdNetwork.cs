// Stand-in for the ad network SDK that the game's AdManager shows rewarded video ads through.
// No ad network is reached, so no ad is ever loaded: only a test's own call (LoadTestAd) makes one
// ready. Showing a ready ad uses it up, prints that it plays, and reports it watched to the end.
// Written for this project from AdManager's calls; see README.md.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>The ad network: the ads loaded per placement (string.Empty is the default one).</summary>
public static class AdNetwork
{
	static readonly HashSet<string> s_loaded = new HashSet<string>();

	public static bool IsReady(string placementId) { return s_loaded.Contains(placementId); }

	/// <summary>Plays the placement's ad; onFinished runs once it was watched to the end.</summary>
	public static void Show(string placementId, Action onFinished)
	{
		if (!s_loaded.Remove(placementId))
		{
			Debug.Log(string.Format("[Ad] no ad loaded for '{0}'.", placementId));
			return;
		}
		Debug.Log(string.Format("[Ad] playing the rewarded ad of '{0}' to the end.", placementId));
		onFinished();
	}

	/// <summary>For a test only: one ad of the placement is ready.</summary>
	public static void LoadTestAd(string placementId) { s_loaded.Add(placementId); }
}
