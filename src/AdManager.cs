using UnityEngine;

/// <summary>
/// Rewarded video ads through the ad network: whether an ad is ready, showing it, and OnFinish when
/// it was watched to the end.
/// </summary>
public class AdManager
{
	public delegate void ResultEvent();

	private static AdManager _instance;

	/// <summary>
	/// Raised when an ad was watched to the end. A show takes the handlers added before it, so each
	/// is answered once (StageUnlockPanel adds one on every click).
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
		return AdNetwork.IsReady(placementId);
	}

	public void ShowAd(string placementId)
	{
		ResultEvent finish = OnFinish;
		OnFinish = null;
		AdNetwork.Show(placementId, delegate
		{
			if (finish != null)
			{
				finish();
			}
		});
	}
}
