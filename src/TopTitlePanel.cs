using UnityEngine;
using Sylelia.Utils;

public class TopTitlePanel : MonoBehaviour 
{
    public MainMenuPage m_mainMenuPage;
    public UILabel titleLabel;

	// Use this for initialization
	void Start () 
    {
        CheckTool.IsParameterHasNull(this);
	}
	
	// Update is called once per frame
	void Update () 
    {
	    // The Escape key, which is the back button on Android, acts like the back button and
	    // returns to the village sheet.
	    if(Input.GetKeyDown(KeyCode.Escape))
        {
            m_mainMenuPage.ChangeToSheet(Sheet_Type.Village);
        }
	}

    public void OnBackClick()
    {
        m_mainMenuPage.ChangeToSheet(Sheet_Type.Village);
    }
}
