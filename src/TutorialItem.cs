/*
 * Collapsible tutorial entry. Initialize fills the title, description and animation frames from
 * the tutorial data at its index. Clicking the bar toggles between collapsed and expanded,
 * swapping sprite names, showing or hiding the content and repositioning the table.
 */
using UnityEngine;
using Sylelia.Utils;

public class TutorialItem : ContainerFillChild
{
    public UISprite downButtonIcon;
    public UISprite titleSprite; 
    public UIWidget contentWidget;
    public TableFill table;
    public LabelAdjuster titleLabel;
    public LabelAdjuster descLabel;
    public UISpriteAnimation schematicAnimation;

    private bool m_isDownButton;
    private int m_index;

    public override void Initialize(int index,ContainerFill gridFill)
    {
        m_index = index;

        TutorialDetailData data = DataManager.tutorialDetailLoader.GetDataByIndex(m_index);

        titleLabel.stringID = data.titleId;
        descLabel.stringID = data.descriptionId;
        schematicAnimation.GetComponent<UISprite>().spriteName = data.firstPicName;
        schematicAnimation.namePrefix = data.picPrefixName;
    }

	// Use this for initialization
	void Start () 
    {
        CheckTool.IsParameterHasNull(this);

        // Every entry starts collapsed.
        m_isDownButton = false;
        Refresh();
	}
	
	// Update is called once per frame
	void Update () 
    {
	}

    public void Refresh()
    {
        if(!m_isDownButton)
        {
            // The names are edited in place: collapsing swaps "_Down" for "_Right" and every "1"
            // for "2", and expanding reverses this. A name without those parts is left unchanged.
            downButtonIcon.spriteName = downButtonIcon.spriteName.Replace("_Down", "_Right");
            titleSprite.spriteName = titleSprite.spriteName.Replace("1", "2");
        }
        else 
        {
            downButtonIcon.spriteName = downButtonIcon.spriteName.Replace("_Right", "_Down");
            titleSprite.spriteName = titleSprite.spriteName.Replace("2", "1");
        }
        contentWidget.gameObject.SetActive(m_isDownButton);
        // The table is laid out again after the content is shown or hidden.
        table.Reposition();
    }

    public void OnBarClick()
    {
        m_isDownButton = !m_isDownButton;
        Refresh();
    }

    
}
