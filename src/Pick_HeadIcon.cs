using UnityEngine;

// Hero head icon of the battle pick screen (PickHero) and of the hero menu (HeroMenu)
public class Pick_HeadIcon : HeroIcon
{
	public enum Type
	{
		HeroMenu,
		PickHero,
	}

	public Type myType;

	public int heroID;
	// Receives "HeadIconClick" with this icon when it is tapped on the pick screen.
	public GameObject messageTarget;
	// Set before LoadData, which shows it on mySelect.
	public bool isSelected;

	// Touch hint of the pick tutorial, only on the hero the tutorial asks for.
	public GameObject myTutorial;
	public SkillIntroduction mySkillIntroduction;

	private HeroInfo m_heroInfo;

	public void LoadData(int heroId)
	{
		LoadData(heroId, 0);
	}

	/// <summary>
	/// addEvolve previews a later stage: 1 shows the sprite and stars of the next evolve.
	/// </summary>
	public void LoadData(int heroId, int addEvolve)
	{
		heroID = heroId;
		m_heroInfo = DataManager.playerInfo.GetHeroInfo(heroID);

		int tmpEvolve = m_heroInfo.evolve + addEvolve;
		myHeadIcon_BG.spriteName = EnumDefine.GetUISpriteBG(m_heroInfo.GetElement());
		myHeadIcon_Head.spriteName = m_heroInfo.GetSpriteName() + "_" + tmpEvolve;
		myHeadIcon_On.spriteName = EnumDefine.GetUISpriteOn(m_heroInfo.GetElement());
		myHeadIcon_Element.spriteName = EnumDefine.GetUISpriteElement(m_heroInfo.GetElement());
		// Star strip width grows by 30 per evolution stage, so evolve 3 gives 90.
		myHeadIcon_Star.width = tmpEvolve * 30;
		myLevel.text = m_heroInfo.lv.ToString();

		mySelect.gameObject.SetActive(isSelected);
	}

	/// <summary>
	/// Once the tutorial hero is on the team its touch hint is hidden; taken off, it shows again.
	/// </summary>
	public void ChangeSelect(bool isSelect)
	{
		isSelected = isSelect;
		mySelect.gameObject.SetActive(isSelected);
		if (myTutorial != null)
		{
			myTutorial.SetActive(!isSelected);
		}
	}

	void OnClick()
	{
		if (myType == Type.PickHero)
		{
			messageTarget.SendMessage("HeadIconClick", this);
		}
	}

	/// <summary>
	/// The skill tooltip shows while the icon is held down.
	/// </summary>
	void OnPress(bool isPress)
	{
		if (myType == Type.PickHero)
		{
			if (isPress)
			{
				mySkillIntroduction.Show(transform.position, heroID);
			}
			else
			{
				mySkillIntroduction.Close();
			}
		}
	}
}
