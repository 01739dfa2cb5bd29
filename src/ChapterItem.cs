/*
 * A grid cell for one chapter that shows the player's star count against the chapter maximum, the
 * title, the thumbnail, and a lock overlay with the required star count. Initialize turns the
 * zero-based grid index into a one-based chapter id and loads the data, and OnEnable reloads it
 * for the current id. A chapter is playable only when the newest unfinished stage is not in an
 * earlier chapter and the player's total stars reach the chapter's lock value. A click opens stage
 * selection only when both checks pass.
 */
using UnityEngine;
using Sylelia.Utils;

public class ChapterItem: ContainerFillChild
{
    void Start()
    {
        CheckTool.IsParameterHasNull(this);
    }

    void OnEnable()
    {

        LoadData();
    }

    public void OnChapterClick()
    {
        bool tmpLook = false;
        // Both checks run before returning, so a click on a chapter that fails both shows both
        // messages.
        if (!IsFinishPreChapter())
        {
            SystemMessageHandler.CallMessage(DataManager.GetTextByStringId(125), false);
            tmpLook = true;
        }
        if (!IsStarEnough())
        {
            SystemMessageHandler.CallMessage(DataManager.GetTextByStringId(173), false);
            tmpLook = true;
        }
        if (tmpLook)
        {
            return;
        }
        MenuManager.Instance.ShowStageChoosePage(m_chapterId);
    }

    public LabelAdjuster titleLabel;

    #region ContainerFillChild 介面
    public UILabel showStarLabel;
    public UISprite picSprite;
    public UISprite maskSprite;
    public UIWidget lockStarWidget;
    public UILabel lockStarNumber;

    private int m_chapterId;

    public override void Initialize(int index, ContainerFill gridFill)
    {
        // Grid indices start at 0 and chapter ids at 1, so index 0 shows chapter 1.
        ResetCurrentChapterId(index + 1);
    }

    public void ResetCurrentChapterId(int chapterId)
    {
        m_chapterId = chapterId;

        LoadData();
    }

    private void LoadData()
    {
        int showStar = DataManager.playerInfo.GetTotalStarByChapterId(m_chapterId);
        int maxStar = BattleFieldReader.GetChapterMaxStar(m_chapterId);
        this.showStarLabel.text = string.Format("[b]{0} / {1}", showStar, maxStar);
        // Chapter title string ids follow one another, so chapter 3 uses ChapterTitleStartStringId
        // + 2.
        titleLabel.stringID = GameDefine.ChapterTitleStartStringId + (m_chapterId - 1);

        string spriteName = string.Format("ThumbnailCh{0}", m_chapterId);
        this.picSprite.spriteName = spriteName;

        // The mask and lock widget are switched on first and hidden only when playable, so every
        // reload resets both.
        this.maskSprite.gameObject.SetActive(true);

        this.lockStarNumber.text = string.Format("{0}", BattleFieldReader.GetChapterLockStar(m_chapterId));
        this.lockStarWidget.gameObject.SetActive(true);

        if (CanPlayChapter())
        {
            this.maskSprite.gameObject.SetActive(false);
            this.lockStarWidget.gameObject.SetActive(false);
        }
    }



    private bool CanPlayChapter()
    {
        return IsFinishPreChapter() && IsStarEnough();
    }
    private bool IsFinishPreChapter()
    {
        // With no info found the check passes. If the newest unfinished stage is in chapter 2,
        // chapters 1 and 2 pass and chapter 3 fails.
        AdventureInfo info = DataManager.playerInfo.FindAdventrue(DataManager.playerInfo.GetNewestUnfinishStageId());
        if (info != null)
        {
            if (this.m_chapterId > info.chapterId)
            {
                return false;
            }
        }
        return true;
    }

    private bool IsStarEnough()
    {
        // Compares stars summed over all chapters, not this chapter's own stars, with the lock
        // value.
        int totolStar = DataManager.playerInfo.GetTotalStar();
        return totolStar >= BattleFieldReader.GetChapterLockStar(m_chapterId);
    }
    #endregion
}
