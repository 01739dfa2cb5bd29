using UnityEngine;
using Sylelia.Utils;

public class StageItemStar : MonoBehaviour 
{
    public UISprite lightStar;
    public UISprite grayStar;

    // Use this for initialization
    void Start()
    {

        CheckTool.IsNull(this.grayStar);
        CheckTool.IsNull(this.lightStar);
    }
	
	// Update is called once per frame
	void Update () {
	}

    /// <summary>
    /// Exactly one of the lit and gray sprites is visible.
    /// </summary>
    public void ShowLightStar(bool isShow)
    {
        this.lightStar.gameObject.SetActive(isShow);
        this.grayStar.gameObject.SetActive(!isShow);
    }
}
