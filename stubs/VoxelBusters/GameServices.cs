// Stand-in for the VoxelBusters Cross Platform Native Plugins' game services (NPBinding.GameServices):
// a sign-in service that is not rebuilt. Nobody is ever signed in: each call prints what it was asked
// and answers its callback that nobody is signed in. Written for this project from SelfGameService's calls; see
// README.md.
using System;
using UnityEngine;
using VoxelBusters.NativePlugins;

public static partial class NPBinding
{
	static readonly GameServices s_gameServices = new GameServices();

	public static GameServices GameServices { get { return s_gameServices; } }
}

namespace VoxelBusters.NativePlugins
{
	/// <summary>The player on the platform's game service; never signed in.</summary>
	public class LocalUser
	{
		/// <summary>Tries to sign in; the answer (an error, null on success) goes to onCompletion.</summary>
		public void Authenticate(Action<string> onCompletion)
		{
			GameServices.Answer("Authenticate", onCompletion);
		}
	}

	/// <summary>Achievements and leaderboards, by their id on this platform.</summary>
	public class GameServices
	{
		public const string NotSignedIn = "nobody is signed in";

		readonly LocalUser m_localUser = new LocalUser();

		public LocalUser LocalUser { get { return m_localUser; } }

		public void ShowAchievementsUI(Action<string> onCompletion) { Answer("ShowAchievementsUI", onCompletion); }

		public void ShowLeaderboardUI(Action<string> onCompletion) { Answer("ShowLeaderboardUI", onCompletion); }

		public void ReportProgress(string achievementID, double percent, Action<string> onCompletion)
		{
			Answer("ReportProgress " + achievementID + " " + percent, onCompletion);
		}

		public void ReportScore(string leaderboardID, long score, Action<string> onCompletion)
		{
			Answer("ReportScore " + leaderboardID + " " + score, onCompletion);
		}

		internal static void Answer(string call, Action<string> onCompletion)
		{
			Debug.Log("[GameServices] " + call);
			if (onCompletion != null) onCompletion(NotSignedIn);
		}
	}
}
