// Stand-in for the VoxelBusters Cross Platform Native Plugins' NPBinding.Utility and its RateMyApp:
// SetStrings keeps the prompt's texts and AskForReviewWithCheck prints the prompt it would show.
// NPBinding is in the global namespace as the game uses it; the namespace
// VoxelBusters.NativePlugins.Utility (which the game imports) holds the prompt's texts.
// Written for this project from the game's call sites; see README.md.
using UnityEngine;
using VoxelBusters.NativePlugins;

/// <summary>The plugin's entry point: its features.</summary>
public static partial class NPBinding
{
	static readonly UtilityFeature s_utility = new UtilityFeature();

	public static UtilityFeature Utility { get { return s_utility; } }
}

namespace VoxelBusters.NativePlugins
{
	/// <summary>The plugin's utility feature (NPBinding.Utility).</summary>
	public class UtilityFeature
	{
		readonly RateMyApp m_rateMyApp = new RateMyApp();

		public RateMyApp RateMyApp { get { return m_rateMyApp; } }
	}

	/// <summary>The "rate this app" prompt; it prints what it would show.</summary>
	public class RateMyApp
	{
		readonly VoxelBusters.NativePlugins.Utility.RateMyAppTexts m_texts = new VoxelBusters.NativePlugins.Utility.RateMyAppTexts();

		/// <summary>Times the prompt was shown.</summary>
		public int ShownCount { get; private set; }

		public VoxelBusters.NativePlugins.Utility.RateMyAppTexts Texts { get { return m_texts; } }

		public void SetStrings(string title, string message, string rateButton, string laterButton, string neverButton)
		{
			m_texts.Title = title;
			m_texts.Message = message;
			m_texts.RateButton = rateButton;
			m_texts.LaterButton = laterButton;
			m_texts.NeverButton = neverButton;
		}

		/// <summary>Shows the prompt (printed) with the texts set.</summary>
		public void AskForReviewWithCheck()
		{
			ShownCount++;
			Debug.Log("[RateMyApp] " + m_texts);
		}
	}
}

namespace VoxelBusters.NativePlugins.Utility
{
	/// <summary>The texts of the rate-my-app prompt.</summary>
	public class RateMyAppTexts
	{
		public string Title = "";
		public string Message = "";
		public string RateButton = "";
		public string LaterButton = "";
		public string NeverButton = "";

		public override string ToString()
		{
			return Title + ": " + Message + " [" + RateButton + "] [" + LaterButton + "] [" + NeverButton + "]";
		}
	}
}
