/*
 * One story chapter card that loads the preview text ids and picture for its grid index whenever
 * it is enabled. Opening it shows the story page for chapter index + 1, so index 0 opens chapter
 * 1.
 */
using UnityEngine;

public class StoryItem : ContainerFillChild
{
    public UITexture preview;
    public LabelAdjuster chapterLabel;
    public LabelAdjuster titleLabel;
    public LabelAdjuster descriptionLabel;

    int m_index;

    public override void Initialize(int index,ContainerFill gridFill)
    {
        m_index = index;
    }

    void OnEnable()
    {
        // LoadData reads m_index, so Initialize must run before the item is enabled for the right
        // entry to show.
        LoadData();
    }

    public void OnEnterClick()
    {
        MenuManager.Instance.ShowStoryPage(m_index + 1);
    }

    private void LoadData()
    {
        var storyPreviewData = DataManager.storyPreviewLoader.GetData(m_index);
        chapterLabel.stringID = storyPreviewData.chapterStringId;
        titleLabel.stringID = storyPreviewData.titleStringId;
        descriptionLabel.stringID = storyPreviewData.descriptionStringId;
        preview.mainTexture = ResourceManager.Instance.LoadTexture(storyPreviewData.picName, TextureFormat.RGBA4444);
    }
}
