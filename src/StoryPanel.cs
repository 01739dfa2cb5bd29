using UnityEngine;
using Sylelia.Utils;

public class StoryPanel : MonoBehaviour 
{
    public GridFill grid;

    private void OnEnable()
    {
    }

	// Use this for initialization
	void Start () 
	{
        // One grid cell per story preview, sized once at start.
        var count = DataManager.storyPreviewLoader.GetCount();
        grid.ResetCount(count);
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
