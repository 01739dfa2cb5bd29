/*
 * Switches the menu scene between four pages (main menu, stage choice, hero and story), with only
 * the requested one left active. Awake hands this instance to SceneManager so that scene-level
 * requests, such as returning from battle or opening the store, can reach the pages. Awake also
 * exposes the instance through the static Instance. Each Show method first pushes its id into the
 * target page and then calls ChangeToPage. The main menu variants also pick a sheet inside that
 * page.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour 
{
    public MainMenuPage mainMenuPage;

    public StageChoosePage stageChoosePage;

    public HeroPage heroPage;

    public StoryPage storyPage;

    public static MenuManager Instance { get; private set; }

    void Awake()
    {
        // This runs before the singleton check, so SceneManager holds the MenuManager of the most
        // recently loaded menu scene.
        SceneManager.Instance.SetMenuManager(this);

        if (Instance != null && Instance != this)
            Destroy(Instance);

        Instance = this;


    }

    // Use this for initialization
	void Start () 
	{
        Sylelia.Utils.CheckTool.IsParameterHasNull<MenuManager>(this);
        SoundHandler.PlayBGMusic("Village", 0.2f);
    }

    public void ShowMainPageHeroSheet()
    {
        ChangeToPage(Page_Type.MainMenu);
        mainMenuPage.ChangeToSheet(Sheet_Type.Hero);
    }

    public void ShowMainPageChapterSheet()
    {
        ChangeToPage(Page_Type.MainMenu);
        mainMenuPage.ChangeToSheet(Sheet_Type.Chapter);
    }

    public void ShowMainStorySheet()
    {
        ChangeToPage(Page_Type.MainMenu);
        mainMenuPage.ChangeToSheet(Sheet_Type.Story);
    }

    public void ShowMainStoreSheet()
    {
        ChangeToPage(Page_Type.MainMenu);
        mainMenuPage.ChangeToSheet(Sheet_Type.Store);
    }

    public void ShowHeroPage(int heroId)
    {
        // The id is set before the page is activated, so anything the page does on becoming active
        // already sees the new hero.
        heroPage.SetCurrentHeroId(heroId);
        ChangeToPage(Page_Type.Hero);
    }

    public void ShowStoryPage(int chapterId)
    {
        storyPage.SetCurrentChapter(chapterId);
        ChangeToPage(Page_Type.Story);
    }

    public void ShowStageChoosePage(int chapterId)
    {
        // The chapter id reaches StagePanel through StageChoosePage before activation; StagePanel
        // reads it when it refreshes on enable.
        SetCurrentChapterId(chapterId);
        ChangeToPage(Page_Type.StageChoose);
    }

    void SetCurrentChapterId(int chapterId)
    {
        stageChoosePage.SetCurrentChapterId(chapterId);
    }

    void ChangeToPage(Page_Type type)
    {
        // All four pages are hidden first, so a type with no matching case leaves no page visible.
        mainMenuPage.gameObject.SetActive(false);
        stageChoosePage.gameObject.SetActive(false);
        heroPage.gameObject.SetActive(false);
        storyPage.gameObject.SetActive(false);

        switch (type)
        {
            case Page_Type.MainMenu:
                mainMenuPage.gameObject.SetActive(true);
                break;
            case Page_Type.StageChoose:
                stageChoosePage.gameObject.SetActive(true);
                break;
            case Page_Type.Hero:
                heroPage.gameObject.SetActive(true);
                break;
            case Page_Type.Story:
                storyPage.gameObject.SetActive(true);
                break;
        }
    }

    void Update() 
    {
        if(Input.GetMouseButtonDown(0))
        {
            SystemManager.Instance.PlayClickParticle();
        }
    }
}
