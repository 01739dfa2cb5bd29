/*
 * Shows a hero's skill description in a panel that fades in next to a tapped point on screen. The
 * panel uses an arrow above or below it, depending on which half of the screen the point falls in.
 * Show(position, heroId) sets the text, places the panel and plays the fade. Close hides the panel
 * and zeroes its alpha.
 */
using UnityEngine;

public class SkillIntroduction : MonoBehaviour
{
	public UIWidget skillIntroWidget;
	public TweenAlpha tweenAlpha;
	public UISprite topArrow;
	public UISprite botArrow;
	public UILabel skillDesc;
	// Use this for initialization
	void Awake()
	{
		
	}

	// Update is called once per frame
	void Update()
	{
	}

	public void SetHeroSkillDesc(int heroId)
	{
		var data = HeroLiteReader.Data[heroId];
		skillDesc.text = DataManager.GetTextByStringId(data._skillDescriptionID);
	}

	public void SetArrowPosition(Vector3 position)
	{
		// The arrow offsets are read before the arrows move. Only their x changes afterwards, so
		// the offsets stay valid.
		float topArrowY = topArrow.transform.localPosition.y + topArrow.height;
		float botArrowY = botArrow.transform.localPosition.y - botArrow.height;

		botArrow.gameObject.SetActive(false);
		topArrow.gameObject.SetActive(false);

		var screenPosition = UICamera.currentCamera.WorldToScreenPoint(position);
		var localPosition = ScreenTool.GetLocalPosition(screenPosition.x, screenPosition.y);
		// Unity screen y starts at the bottom, so true means the point is in the lower half.
		bool bShowInDownside = screenPosition.y < Screen.height / 2;
		float distance = 0f;
		if (bShowInDownside)
		{
			// The bottom arrow is placed at the target's x and becomes the only arrow shown.
			distance = botArrowY;
			var pos = botArrow.transform.localPosition;
			botArrow.transform.localPosition = new Vector3(localPosition.x, pos.y);
			botArrow.gameObject.SetActive(true);
		}
		else
		{
			distance = topArrowY;
			var pos = topArrow.transform.localPosition;
			topArrow.transform.localPosition = new Vector3(localPosition.x, pos.y);
			topArrow.gameObject.SetActive(true);
		}

		var introPosition = skillIntroWidget.transform.localPosition;
		// The panel's y is the target's local y minus the chosen arrow's offset, so the arrow
		// lands on the target. Its x is left unchanged.
		skillIntroWidget.transform.localPosition = new Vector3(introPosition.x, localPosition.y - distance);
	}

	public void Show()
	{
		this.gameObject.SetActive(true);
		// The tween is rewound before playing, so every Show fades in from the start.
		tweenAlpha.ResetToBeginning();
		tweenAlpha.PlayForward();
	}

	public void Show(Vector3 position, int heroId)
	{
		SetHeroSkillDesc(heroId);
		SetArrowPosition(position);
		Show();
	}

	public void Close()
	{
		this.gameObject.SetActive(false);
		// Zeroing alpha keeps the panel from flashing at full opacity before the next fade-in.
		SetWidgetAlpha(0);
	}

	public void SetWidgetAlpha(float alpha)
	{
		skillIntroWidget.alpha = alpha;
	}
}
