/*
 * Sizes the tutorial table to the number of tutorial entries each time the panel is enabled.
 */
using UnityEngine;
using Sylelia.Utils;

public class TutorialPanel : MonoBehaviour 
{
    public TableFill table;

    void OnEnable()
    {
        var count = DataManager.tutorialDetailLoader.GetCount();
        table.ResetCount(count);
    }
    
    void Update()
    {
    }
}
