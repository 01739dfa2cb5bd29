using UnityEngine;

public class PreviewHeroTip : MonoBehaviour
{
	public HeroIcon heroIcon;
	public TipFrame tipFrame;

	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
	}

	/// <summary>
	/// Places the tip above or below the hero; isShowOnTop must be set on the frame before
	/// activation, because TipFrame reads it in OnEnable.
	/// </summary>
	public void Show(int heroId, bool isShowOnTop)
	{
		if (isShowOnTop)
		{
			transform.localPosition = new Vector3(0, 110);
		}
		else
		{
			transform.localPosition = new Vector3(0, -130);
		}

		heroIcon.Show(heroId);
		tipFrame.isShowOnTop = isShowOnTop;
		gameObject.SetActive(true);
	}
}
