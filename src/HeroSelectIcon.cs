/*
 * Fills one hero icon cell of a grid: the grid calls Initialize with a slot index, the icon
 * fetches that hero's info from its panel and fills its sprites and level label, and a click opens
 * that hero's page. In the editor it also stacks its sprites' draw depths.
 */
using Sylelia.Utils;
using UnityEngine;

[ExecuteInEditMode]
public class HeroSelectIcon : ContainerFillChild
{
    public enum Type
    {
        HeroMenu,
        PickHero,
    }

    public HeroSelectPanel heroSelectPanel;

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
    #region Unity函数
    private void Start()
    {
        CheckTool.IsParameterHasNull(this);
        // Only outside play mode, depths rise from mySelf so later widgets draw on top: with
        // mySelf at 10, mySelect gets 19, above myMask at 18.
        if (!Application.isPlaying)
        {
            myBG.depth = mySelf.depth;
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
    #endregion

    public override void Initialize(int index, ContainerFill grid)
    {
        // LoadData and OnIconClick both read m_heroInfo, so Initialize must run before either.
        m_heroInfo = heroSelectPanel.GetHeroInfoByIndex(index);
        LoadData();
    }

    public void LoadData()
    {
        // Reactivates the object, which Close may have hidden.
        Open();
        myHeadIcon_BG.spriteName = EnumDefine.GetUISpriteBG(m_heroInfo.GetElement());
        myHeadIcon_Head.spriteName = m_heroInfo.GetEvolveSpriteName();
        myHeadIcon_On.spriteName = EnumDefine.GetUISpriteOn(m_heroInfo.GetElement());
        myHeadIcon_Element.spriteName = EnumDefine.GetUISpriteElement(m_heroInfo.GetElement());
        // Star strip width grows with evolve: evolve 3 gives width 90.
        myHeadIcon_Star.width = m_heroInfo.evolve * 30;
        myLevel.text = m_heroInfo.lv.ToString();
    }

    #region Icon点击事件
    public void OnIconClick()
    {
        MenuManager.Instance.ShowHeroPage(m_heroInfo.id);
    }
    #endregion

    #region 打开、关闭
    public void Open()
    {
        this.gameObject.SetActive(true);
    }

    public void Close()
    {
        this.gameObject.SetActive(false);
    }
    #endregion
}
