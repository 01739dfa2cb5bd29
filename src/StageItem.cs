/*
 * One stage button in a chapter's grid. It derives its stage id from its grid position and the
 * chapter. On Start and on every enable it shows either a locked or a playable view, and hides
 * itself if its stage group lies beyond the player's newest unfinished stage. It marks boss and
 * treasure stages with a border and may preview a hero that the stage grants. Clicking it starts
 * the battle or, when the stage can't be played yet, shows a message and the unlock box.
 */
using UnityEngine;
using Sylelia.Utils;

public class StageItem : ContainerFillChild 
{
    public StageItemNormal stageItemNormal;
    public StageItemLock stageItemLock;
    public StagePanel stagePanel;
    public TweenScale tweenScale;
    public UISprite borderPic; 
    public UISprite borderPic2;
    public PreviewHeroTip previewHeroTip;

    /// <summary>
    /// This stays -1 until Initialize runs, and ShowContent does nothing while it is -1.
    /// </summary>
    int stageId = -1;
    int m_index = -1;

    public int GetStageId()
    {
        return stageId;
    }

	// Use this for initialization
	void Start () 
    {
        CheckTool.IsParameterHasNull<StageItem>(this);
        ShowContent();
	}

    public TweenScale GetTween()
    {
        return tweenScale;
    }

    public void OnTweenBtnClick()
    {
         var ad = DataManager.playerInfo.FindAdventrue(stageId);

         // A stage that cannot be played shows the message and the unlock box instead of loading
         // the battle.
         if (!DataManager.playerInfo.CanAdventruePlay(ad))
         {
             SystemMessageHandler.CallMessage(DataManager.GetTextByStringId(126));
             SystemManager.Instance.ShowUnlockStageBox(stageId, null, null, null);
             return;
         }

        BattleFieldHandler.LoadLevel(stageId);
    }

    public override void Initialize(int index, ContainerFill gridFill)
    {
        m_index = index;

        var chapterId = stagePanel.chapterId;
        // Each chapter holds 25 stages, so ids are zero-based across chapters; for example, index
        // 3 in chapter 2 gives 3 + 1 * 25 = 28.
        stageId = m_index + (chapterId - 1) * 25;
    }

    void OnEnable()
    {
        ShowContent();
    }

    private void ShowContent()
    {
        if(stageId == -1)
        {
            return;
        }

        stageItemNormal.gameObject.SetActive(false);
        stageItemNormal.ClearContent();
        stageItemLock.gameObject.SetActive(false);

        var ad = DataManager.playerInfo.FindAdventrue(stageId);
        var newestUnfinishStageId = DataManager.playerInfo.GetNewestUnfinishStageId();
        bool isEqual = (newestUnfinishStageId == stageId); 

        // The item is locked when there is no record for the stage, or when the stage is
        // unfinished and is not the newest unfinished stage. The newest unfinished stage therefore
        // stays playable.
        if (ad == null || (!ad.isFinish && !isEqual) )
        {
            stageItemLock.gameObject.SetActive(true);
            stageItemLock.ShowContent(stageId);
        }
        else 
        {
            stageItemNormal.gameObject.SetActive(true);
            stageItemNormal.ShowContent(ad);
        }

        //For Limit only show to next stage
        var data = BattleFieldReader.GetBattleFieldData(stageId);

        var nf_data = BattleFieldReader.GetBattleFieldData(newestUnfinishStageId);
        if(nf_data == null)
        {
            return;
        }

        // Items in a later stage group than the newest unfinished stage are hidden, but the border
        // and hero preview steps below still run.
        if (data._groupId > nf_data._groupId)
        {
            this.gameObject.SetActive(false);
        }

        //Set border
        Setborder(borderPic, data);
        Setborder(borderPic2, data);

        //Set Hero Preview
        previewHeroTip.gameObject.SetActive(false);
        int heroId;
        if(TutorialHandler.TryGetNewHeroIdByStageId(stageId, out heroId))
        {
            var hero = DataManager.playerInfo.GetHeroInfo(heroId);
            if(hero == null)
            {
                Debug.LogError(string.Format("TutorialHandler.TryGetNewHeroIdByStageId has wrong, GetHeroInfo is null. heroId:{0}" ,heroId));
                return;
            }
            if (!hero.Owned())
            {
                // Items from index 10 onward pass true as the tip's isDownTip flag.
                bool isDownTip = m_index > 9;
                previewHeroTip.Show(heroId, isDownTip);
            }
        }
    }

    /// <summary>
    /// Hides the sprite, then shows it only for boss or treasure stages, each with its own sprite
    /// name. Other stage types get no border.
    /// </summary>
    private void Setborder(UISprite borderSprite, Data_BattleField_Define battleFileData)
    {
        borderSprite.gameObject.SetActive(false);
        if (battleFileData._stageType == EnumDefine.StageType.Boss)
        {
            borderSprite.gameObject.SetActive(true);
            borderSprite.spriteName = "Stage_Icon_boss";

        }
        else if (battleFileData._stageType == EnumDefine.StageType.Treasure)
        {
            borderSprite.gameObject.SetActive(true);
            borderSprite.spriteName = "Stage_Icon_Treasure";
        }
    }
}
