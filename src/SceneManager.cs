/*
 * Keeps one object alive across scene loads that loads saved data and sets up sound and analytics
 * once. It also routes requests back into the menu scene. Returning from battle, or going to the
 * store from another scene, loads the menu scene and sets a flag. Update then acts on that flag
 * through the MenuManager that registers itself via SetMenuManager, and clears the flag so the
 * page switch happens once.
 */
using UnityEngine;

public class SceneManager : MonoBehaviour 
{
    public static SceneManager Instance { get; private set; }

    public MenuManager menuManager { get; private set; }

    public SoundManager myOriginalSoundManager; 

    private string MAIN_SCENE = "Lite_Menu";

    private bool m_isBackFromBattleField = false;
    private int m_backToChapterId = 0;

    private bool m_isGoToStore = false;

	void Awake () 
    {
        if (Instance != null && Instance != this)
        {
            // A second copy from a reloaded scene removes itself before it can repeat the data
            // load and setup below.
            Destroy(gameObject);
            return;
        }
       
        Instance = this;

        DontDestroyOnLoad(gameObject);

        DataManager.LoadData();

        // The sound manager prefab is added as a child only when none exists yet, so it persists
        // with this object.
        if(SoundHandler.mySoundManager == null)
        {
            NGUITools.AddChild(gameObject, myOriginalSoundManager.gameObject);
        }

        SoundHandler.SetMusicVolumeScale(DataManager.gameInfo.musicVolume);
        SoundHandler.SetSoundVolumeScale(DataManager.gameInfo.soundVolume);

        SelfAnalytics.Instance.Start();
        SelfAnalytics.Instance.SetLevel(DataManager.playerInfo.GetTotalStar());
    }

	void Start () 
	{
	}

    void Update()
    {
        if(m_isBackFromBattleField && menuManager.stageChoosePage != null)
        {
            menuManager.ShowStageChoosePage(m_backToChapterId);
            m_isBackFromBattleField = false;
        }

        if(m_isGoToStore && menuManager.mainMenuPage != null)
        {
            menuManager.ShowMainStoreSheet();
            m_isGoToStore = false;
        }
    }

    public void BackToChapterPage(int chapterId)
    {
        Application.LoadLevel(MAIN_SCENE);
        m_isBackFromBattleField = true;
        m_backToChapterId = chapterId;
    }

    public void GoToStore()
    {
        // When the menu scene is already loaded, the store opens immediately with no reload and no
        // flag.
        if (Application.loadedLevelName == MAIN_SCENE)
        {
            menuManager.ShowMainStoreSheet();
        }
        else
        {
            Application.LoadLevel(MAIN_SCENE);
            m_isGoToStore = true;
        }
    }

    public void SetMenuManager(MenuManager pmenuManager)
    {
        menuManager = pmenuManager;
    }
}
