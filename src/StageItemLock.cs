/*
 * Shows a locked stage's number one-based, so stage id 0 reads as "1".
 */
using UnityEngine;
using Sylelia.Utils;

public class StageItemLock : MonoBehaviour 
{
    public UILabel number;

    // Use this for initialization
    void Start()
    {
        CheckTool.IsParameterHasNull<StageItemLock>(this);
    }

    public void ShowContent(int stageId)
    {
        number.text = string.Format("{0}", stageId+1);
    }
}
