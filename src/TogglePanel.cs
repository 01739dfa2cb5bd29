/*
 * Button bar for the main menu page. Each click handler switches that page to one sheet (village,
 * hero, story, store, tutorial or setting) without changing which menu page is active, and Awake
 * checks the assigned references.
 */
using UnityEngine;
using Sylelia.Utils;

public class TogglePanel : MonoBehaviour 
{
    public CommonPanel commonPanel;
    public MainMenuPage mainMenuPage;

	// Use this for initialization
    void Awake()
    {
        CheckTool.IsParameterHasNull(this);    
    }

	void Start () 
    {
	}
	
	// Update is called once per frame
	void Update () 
    {
	}

    public void OnVillageClick()
    {
        mainMenuPage.ChangeToSheet(Sheet_Type.Village);
    }

    public void OnHeroClick()
    {
        mainMenuPage.ChangeToSheet(Sheet_Type.Hero);
    }

    public void OnStoryClick()
    {
        mainMenuPage.ChangeToSheet(Sheet_Type.Story);
    }

    public void OnStoreClick()
    {
        mainMenuPage.ChangeToSheet(Sheet_Type.Store);
    }

    public void OnTutorialClick()
    {
        mainMenuPage.ChangeToSheet(Sheet_Type.Tutorial);
    }

    public void OnSettingClick()
    {
        mainMenuPage.ChangeToSheet(Sheet_Type.Setting);
    }
}
