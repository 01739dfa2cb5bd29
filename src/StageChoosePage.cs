using UnityEngine;
using Sylelia.Utils;

public class StageChoosePage : MonoBehaviour 
{
    public StagePanel stagePanel;

	// Use this for initialization
	void Start () 
    {
	    CheckTool.IsParameterHasNull(this);
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}

    /// <summary>
    /// Passes the chapter through to the stage panel, which reads it when it is next enabled.
    /// </summary>
    internal void SetCurrentChapterId(int chapterId)
    {
        stagePanel.SetCurrentChapterId(chapterId);
    }
}
