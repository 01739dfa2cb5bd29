using UnityEngine;

/// <summary>
/// Rewarded video ads. No ad network is connected yet, so no ad is ever ready.
/// </summary>
public class AdManager
{
	public delegate void ResultEvent();

	private static AdManager _instance;

	/// <summary>
	/// Raised when an ad was watched to the end.
	/// </summary>
	public event ResultEvent OnFinish;

	private AdManager()
	{
	}

	public static AdManager Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new AdManager();
			}
			return _instance;
		}
	}

	/// <summary>
	/// Whether an ad can be shown for the placement (string.Empty is the default placement).
	/// </summary>
	public bool IsReady(string placementId)
	{
		return false;
	}

	public void ShowAd(string placementId)
	{
		Debug.Log(string.Format("[Ad] ShowAd '{0}': no ad is ready.", placementId));
	}
}
