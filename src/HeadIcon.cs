using UnityEngine;

// Hero head icon: a battle team slot, and the hero icon of the new-hero and detail panels
public class HeadIcon : MonoBehaviour
{
	public UIWidget mySelf;
	public UISprite myBG;
	public UISprite myHeadIcon_BG;
	public UISprite myHeadIcon_Head;
	public UISprite myHeadIcon_On;
	public UISprite myHeadIcon_Element;
	public UISprite myHeadIcon_Star;
	public UISprite myMask;
	public UISprite mySelect;

	public UISprite myLevelBG;
	public UILabel myLevel;

	public int heroID = -1;
	// Slot index, 0 to 3, set in the scene.
	public int myID;

	// Suggest-hero tip put on this slot by BattleFieldChooseHero.
	public Tutorial_Tip myTutorial_Tip;

	private HeroInfo m_heroInfo;

	/// <summary>
	/// -1 marks an empty slot, which hides the icon; PickUp reads that to know whether slot 0 is
	/// filled.
	/// </summary>
	public void LoadData(int heroId)
	{
		heroID = heroId;
		if (heroID == -1)
		{
			gameObject.SetActive(false);
			return;
		}
		gameObject.SetActive(true);

		m_heroInfo = DataManager.playerInfo.GetHeroInfo(heroID);
		myHeadIcon_BG.spriteName = EnumDefine.GetUISpriteBG(m_heroInfo.GetElement());
		myHeadIcon_Head.spriteName = m_heroInfo.GetEvolveSpriteName();
		myHeadIcon_On.spriteName = EnumDefine.GetUISpriteOn(m_heroInfo.GetElement());
		myHeadIcon_Element.spriteName = EnumDefine.GetUISpriteElement(m_heroInfo.GetElement());
		// Each star is 30 wide, so evolve 3 gives a width of 90.
		myHeadIcon_Star.width = m_heroInfo.evolve * 30;
		myLevel.text = m_heroInfo.lv.ToString();
	}

	/// <summary>
	/// Shows the highlight of the slot whose hero shoots next.
	/// </summary>
	public void Select(bool isSelect)
	{
		mySelect.gameObject.SetActive(isSelect);
	}

	void OnClick()
	{
		BattleFieldHandler.myBattleFieldChooseHero.HeadIconClick(this);
	}
}
