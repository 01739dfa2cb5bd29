/*
 * A detail page for one owned hero. Refresh fills in the large picture, element icon, title, name,
 * five ability sliders, profile texts, skill description and skill animation from HeroLiteReader
 * and DataManager. SetCurrentHeroId sets the hero and tells DragViewControl where the hero sits in
 * the owned list and how many heroes there are. OnEnable then resets the drag control and
 * refreshes the page. Next, previous and drag moves go through the drag control, and OnDragFinish
 * turns the resulting index back into a hero id and refreshes. The magnifier buttons swap between
 * the hero panel and the background panel, and the tabs switch between the detail and skill
 * contents.
 */
using UnityEngine;
using Sylelia.Utils;

public class HeroPage : MonoBehaviour
{

    private enum Content_Type
    {
        Detail,
        Skill,
    }

    public DragViewControl dragHeroControel;

    public UISprite heroElement;
    public UILabel heroTitle;
    public UILabel heroName;

    public UISlider hp;
    public UISlider atk;
    public UISlider hit;
    public UISlider cri;
    public UISlider def;

    public UILabel age;
    public UILabel personality;
    public UILabel interestDetail;
    public UILabel biography;
    public UILabel skillDesc;

    public UITexture backgroundHeroPic;

    public GameObject detailContent;
    public GameObject skillContent;

    public UISpriteAnimation anime;

    public UIPanel heroPanel;
    public UIPanel backgroundPanel;

    /// <summary>
    /// Starts as an empty HeroInfo, so GetHeroId and Refresh can run before any hero is picked.
    /// Refresh stops early when the player has no hero with that id.
    /// </summary>
    private HeroInfo m_heroInfo = new HeroInfo();

    private void Awake()
    {
    }


    void Start()
    {
        CheckTool.IsParameterHasNull(this);

    }

    // Update is called once per frame
    void Update()
    {
        // Escape works like the back button.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnBackBtnClick();
        }
    }

    void OnEnable()
    {
        dragHeroControel.Refresh();
        Refresh();
    }

    public void SetCurrentHeroId(int heroId)
    {

        m_heroInfo = DataManager.playerInfo.GetHeroInfo(heroId);
        // The drag view opens on the hero's position in the owned list, out of a count equal to
        // the number of owned heroes.
        dragHeroControel.startHangerIndex = DataManager.playerInfo.GetOwnedHeroIndexById(heroId);
        dragHeroControel.hangerCount = DataManager.playerInfo.GetOwnedHeroIds().Count;
    }

    public int GetHeroId()
    {
        return m_heroInfo.id;
    }

    public void Refresh()
    {


        if (DataManager.playerInfo.GetHeroInfo(m_heroInfo.id) == null)
        {
            return;
        }
        int heroId = m_heroInfo.id;

        string picSpriteName = m_heroInfo.GetSpriteName();

        // Loads Textures/Character/<sprite name> from Resources. The as cast gives null if the
        // asset is not a Texture2D.
        backgroundHeroPic.mainTexture = Resources.Load(string.Format("Textures/Character/{0}", picSpriteName)) as Texture2D;

        heroElement.spriteName = EnumDefine.GetUISpriteElement(m_heroInfo.GetElement());
        heroTitle.text = HeroLiteReader.GetHeroTitle(heroId);
        heroName.text = HeroLiteReader.GetHeroName(heroId);

        Data_HeroLite_Define HeroLite = HeroLiteReader.Data[heroId];

        // Ability entries 0 to 4 go, in that order, to the hp, atk, hit, cri and def sliders, as
        // raw values.
        hp.value = HeroLiteReader.Data[heroId]._heroAbility[0];
        atk.value = HeroLiteReader.Data[heroId]._heroAbility[1];
        hit.value = HeroLiteReader.Data[heroId]._heroAbility[2];
        cri.value = HeroLiteReader.Data[heroId]._heroAbility[3];
        def.value = HeroLiteReader.Data[heroId]._heroAbility[4];

        age.text = HeroLite._age.ToString();
        personality.text = DataManager.GetTextByStringId(HeroLite._personalityID);
        interestDetail.text = DataManager.GetTextByStringId(HeroLite._interestID);
        biography.text = DataManager.GetTextByStringId(HeroLite._introduceID);

        skillDesc.text = DataManager.GetTextByStringId(HeroLite._skillDescriptionID);

        // Shows frame "1" straight away, then gives the animation the same prefix so it plays that
        // skill's frames.
        anime.GetComponent<UISprite>().spriteName = m_heroInfo.GetSkillAnimePrefixName() + "1";
        anime.namePrefix = m_heroInfo.GetSkillAnimePrefixName();
    }



    public void OnBackBtnClick()
    {
        MenuManager.Instance.ShowMainPageHeroSheet();
    }
    public void OnHeroMagnifierClick()
    {
        heroPanel.gameObject.SetActive(false);
        backgroundPanel.gameObject.SetActive(true);
    }

    public void OnCloseHeroMagnifierClick()
    {
        heroPanel.gameObject.SetActive(true);
        backgroundPanel.gameObject.SetActive(false);
    }

    public void OnNextHeroClick()
    {
        dragHeroControel.MoveHero(1);
    }

    public void OnPreHeroClick()
    { 
        dragHeroControel.MoveHero(-1);
    }

    public void OnDragFinish()
    {
        int index = dragHeroControel.GetHangerIndex();
        // The drag control's index is a position in the owned-hero list, so it is turned back into
        // a hero id here.
        int heroId = DataManager.playerInfo.GetOwnedHeroIdByIndex(index);

        m_heroInfo = DataManager.playerInfo.GetHeroInfo(heroId);
        Refresh();
    }

    public void OnDetailTabClick()
    {
        ChangeToContent(Content_Type.Detail);
    }

    public void OnSkillTabClick()
    {
        ChangeToContent(Content_Type.Skill);
    }

    void ChangeToContent(Content_Type type)
    {
        // Both contents are hidden first, then one is shown, so at most one is visible. An
        // unlisted type leaves both hidden.
        this.detailContent.SetActive(false);
        this.skillContent.SetActive(false);

        switch (type)
        {
            case Content_Type.Detail:
                this.detailContent.SetActive(true);
                break;
            case Content_Type.Skill:
                this.skillContent.SetActive(true);
                break;
            default:
                break;
        }
    }
}
