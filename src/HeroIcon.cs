/*
 * Fills a small hero portrait from one hero's stored info. Show looks the hero up by id and calls
 * LoadData. LoadData sets the background, head, frame and element sprites from the hero's element
 * and sprite name, sizes the star strip and writes the level. LoadData reads m_heroInfo, so Show
 * must have run first.
 */
using UnityEngine;
using Sylelia.Utils;

// 英雄頭像小圖
public class HeroIcon : MonoBehaviour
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

    private HeroInfo m_heroInfo;

    void Start()
    {
        // 用tag檢查是否有漏掛
        CheckTool.IsParameterHasNull(this);

        // Outside Play mode, stacks the parts one depth apart above mySelf, from the background at
        // +0 up to the select overlay at +9. This puts the mask and select sprites over the level.
        if (!Application.isPlaying)
        {
            myBG.depth = mySelf.depth +0;
            myHeadIcon_BG.depth = mySelf.depth + 1;
            myHeadIcon_Head.depth = mySelf.depth + 2;
            myHeadIcon_On.depth = mySelf.depth + 3;
            myHeadIcon_Element.depth = mySelf.depth + 4;
            myHeadIcon_Star.depth = mySelf.depth + 5;
            myLevelBG.depth = mySelf.depth + 6;
            myLevel.depth = mySelf.depth + 7;
            myMask.depth = mySelf.depth + 8;
            mySelect.depth = mySelf.depth + 9;
        }
    }

	public void Show(int heroId)
    {
        m_heroInfo = DataManager.playerInfo.GetHeroInfo(heroId);
        LoadData();
    }

    public void LoadData()
    {
        myHeadIcon_BG.spriteName = EnumDefine.GetUISpriteBG(m_heroInfo.GetElement());
        myHeadIcon_Head.spriteName = m_heroInfo.GetSpriteName() + "_" + 1;
        myHeadIcon_On.spriteName = EnumDefine.GetUISpriteOn(m_heroInfo.GetElement());
        myHeadIcon_Element.spriteName = EnumDefine.GetUISpriteElement(m_heroInfo.GetElement());
        // The star strip widens by 30 per evolve step, so evolve 3 gives a width of 90.
        myHeadIcon_Star.width = m_heroInfo.evolve * 30;
        myLevel.text = m_heroInfo.lv.ToString();
    }
}
