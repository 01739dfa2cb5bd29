/*
 * Drives the end-of-battle result panel. GameEnd pauses the game through Open, logs analytics, has
 * Reload rewind the win or lose half, then hands off to GameWin or GameLose, which play tweens and
 * sounds on real-time waits. BattleFieldHandler._earnGold is shared state: Reload and GameWin
 * display it, SaveData banks and zeroes it, and Close discards it. LeaveStage, ReplayStage,
 * NextStage and BackToMenu each call Close before loading a scene, so time and music resume.
 */
using UnityEngine;
using System.Collections;

public class Lite_BattleResult : MonoBehaviour
{
    public TweenColor myMaskTweenColor;
    public UIWidget   myWin;
    public UIWidget   myLose;
    public Lite_StageClear myLite_StageClear;
    public StatusLabel myOriginalStatusLabel;
    public GameObject myStatusLabelStartPosition;
    public TweenAlpha myWinTweenAlpha;
    public TweenScale myWinTweenScale;
    public TweenPosition myWinTweenPosition;
    public TweenScale myThreeStarCondition;
    public TweenScale myThreeStarScale;
    /// <summary>
    /// These per-star widgets are indexed like ThreeStarSystem.isReachedList, up to
    /// GameDefine.OneBattleStarCount.
    /// </summary>
    public UISprite[] myStarSprite = new UISprite[3];
    public UILabel[] myStarLabel = new UILabel[3];
    public TweenScale[] myStarScale = new TweenScale[3];
    public TweenScale myRewardCondition;
    public TweenScale myRewardScale;
    public UILabel myGoldIncome;
    public GoldBar myGoldBar;
    public UISprite myHouse;
    public UILabel myCanBuyLabel;
    /// <summary>
    /// Holds the upgrade cost for the player's building level. Only a win's Reload sets it, and
    /// CanBuyHouse treats a cost of 0 as nothing to buy.
    /// </summary>
    private int buildingCost;
    /// <summary>
    /// Indices 0 to 2 are the win-screen buttons and 3 and 4 are the lose-screen buttons. Reload
    /// and the coroutines each touch only their own range.
    /// </summary>
    public TweenScale[] myButtonScale = new TweenScale[5];
    public TweenAlpha[] myButtonAlpha = new TweenAlpha[5];
    public TweenScale myButtonBGScale;
    public TweenRotation myBackToStage;
    public UILabel myNextStageLabel;
    public UIWidget myThreeButtonContainer;
    public UIWidget myNextStageButton;
    // Lose
    public TweenAlpha myLoseTweenAlpha;
    public TweenScale myLoseTweenScale;
    public TweenPosition myLoseTweenPosition;
    public TweenScale myLoseButtonBGScale;

    // Use this for initialization
    void Start()
    {
        
    }
	
	// Update is called once per frame
    void Update()
    {
        // Any left press while the panel runs sets the shared skip flag, so waits started without
        // the false argument can end early. Reload clears the flag.
        if (Input.GetMouseButtonDown(0))
        {
            CoroutineUtil._skip = true;
        }
    }

    public void Open()
    {
        // Freezing time stops the battle behind the panel, which is why every later wait in this
        // class counts real seconds.
        Time.timeScale = 0;
        SoundHandler.PauseBGMusic(true);
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Undoes Open's pause and drops any unsaved earned gold, but leaves the panel active.
    /// </summary>
    public void Close()
    {
        Time.timeScale = 1;
        SoundHandler.PauseBGMusic(false);
        BattleFieldHandler._earnGold = 0;
    }

    /// <summary>
    /// Every loss logs both the stage and the three-star mission as failed. A win logs the stage as
    /// a success, and logs three stars as a success only when every star was reached.
    /// </summary>
    public void GameEnd(bool isWin)
    {
        Open();
        BattleFieldHandler.myBattleField.myStageTutorialTip.gameObject.SetActive(false);

        if (isWin)
        {
            SelfAnalytics.Instance.EndStageMissionSuccess(AnalyticsLogType.CompleteStage, BattleFieldHandler._targetMapID);
            // For example, a list of {true, false, true} logs a three-star failure. An empty list
            // would count as all reached.
            bool tmpIsAllStarReached = true;
            
            foreach (bool _isReach in ThreeStarHandler.myThreeStarSystem.isReachedList)
            {
                tmpIsAllStarReached = tmpIsAllStarReached && _isReach;
            }

            if (tmpIsAllStarReached)
            {
                SelfAnalytics.Instance.EndStageMissionSuccess(AnalyticsLogType.CompleteThreeStar, BattleFieldHandler._targetMapID);
            }
            else
            {
                SelfAnalytics.Instance.EndStageMissionFail(AnalyticsLogType.CompleteThreeStar, BattleFieldHandler._targetMapID);
            }

            Reload(true);
            SendMessage("GameWin");
        }
        else
        {
            SelfAnalytics.Instance.EndStageMissionFail(AnalyticsLogType.CompleteStage, BattleFieldHandler._targetMapID);
            SelfAnalytics.Instance.EndStageMissionFail(AnalyticsLogType.CompleteThreeStar, BattleFieldHandler._targetMapID);
            Reload(false);
            SendMessage("GameLose");
        }
    }

    /// <summary>
    /// Rewinds every tween of the chosen result screen so the panel can replay from the start, and
    /// sets the starting state that the coroutine then animates.
    /// </summary>
    private void Reload(bool isWin)
    {
        CoroutineUtil._skip = false;
        myMaskTweenColor.ResetToBeginning();

        if (isWin)
        {
            myWin.gameObject.SetActive(true);
            myWinTweenAlpha.ResetToBeginning();
            myWinTweenScale.ResetToBeginning();
            myWinTweenPosition.ResetToBeginning();
            myThreeStarCondition.ResetToBeginning();
            myThreeStarScale.ResetToBeginning();
            
            for (int i = 0; i < GameDefine.OneBattleStarCount; i++)
            {
                myStarLabel[i].text          = ThreeStarHandler.myThreeStarSystem.myStarLabel[i].text;
                myStarSprite[i].spriteName   = "Middle_Star_Off";
                myStarScale[i].ResetToBeginning();
            }

            myRewardCondition.ResetToBeginning();
            myRewardScale.ResetToBeginning();

            // The label starts at the full earned amount and the bar at 0, which matches the first
            // step of GameWin's gold count.
            myGoldIncome.text   = "+" + BattleFieldHandler._earnGold.ToString();
            buildingCost        = BuildingReader.GetUpgradeCost(DataManager.playerInfo.playerBuildingLv);
            myGoldBar.Refresh(0);

            myButtonBGScale.ResetToBeginning();

            for(int i = 0; i < 3; i++)
            {
                myButtonScale[i].ResetToBeginning();
                myButtonAlpha[i].ResetToBeginning();
            }
        }
        else
        {
            myLose.gameObject.SetActive(true);
            SoundHandler.PlayShortMusic("0502_Lose");
            myLoseTweenAlpha.ResetToBeginning();
            myLoseTweenScale.ResetToBeginning();
            myLoseTweenPosition.ResetToBeginning();

            myLoseButtonBGScale.ResetToBeginning();

            for (int i = 3; i < 5; i++)
            {
                myButtonScale[i].ResetToBeginning();
                myButtonAlpha[i].ResetToBeginning();
            }
        }
    }
    /// <summary>
    /// Plays the lose sequence on real-time waits: mask, title fade and scale, then the slide after
    /// 0.7 s, the button backdrop after 0.5 s, and buttons 3 and 4 popping 0.2 s apart. That is
    /// about 1.8 s in total before the earned gold is cleared.
    /// </summary>
    IEnumerator GameLose()
    {
        myMaskTweenColor.PlayForward();
        myLoseTweenAlpha.PlayForward();
        myLoseTweenScale.PlayForward();
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.7f));
        myLoseTweenPosition.PlayForward();
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.5f));

        myLoseButtonBGScale.PlayForward();
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.2f));

        for (int i = 3; i < 5; i++)
        {
            myButtonScale[i].PlayForward();
            myButtonAlpha[i].PlayForward();
            SoundHandler.PlaySystemSound("1031_Pop");
            yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.2f));
        }

        BattleFieldHandler._earnGold = 0;
    }

    /// <summary>
    /// Plays the win sequence: title, star panel, stars lit one by one, any first-time star bonus,
    /// reward panel, gold count and a possible house hint. It then saves, and finally shows either
    /// the next-stage button or buttons 0 to 2.
    /// </summary>
    IEnumerator GameWin()
    {
        myMaskTweenColor.PlayForward();
        myLite_StageClear.Close();
        myWinTweenAlpha.PlayForward();
        myWinTweenScale.PlayForward();
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.7f));
        myWinTweenPosition.PlayForward();
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.5f));

        SoundHandler.PlaySystemSound("1034_UIStretch");
        myThreeStarCondition.PlayForward();
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.2f));
        myThreeStarScale.PlayForward();
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.2f));

        // tmpCount counts the stars reached in this run; unreached stars are skipped with no wait.
        int tmpCount = 0;

        for (int i = 0; i < GameDefine.OneBattleStarCount; i++)
        {
            if(ThreeStarHandler.myThreeStarSystem.isReachedList[i])
            {
                tmpCount++;
                myStarScale[i].PlayForward();
                myStarSprite[i].spriteName = "Middle_Star_On";
                myStarLabel[i].gradientTop = new Color(0.85f, 0.85f, 0.0f);
                myStarLabel[i].gradientBottom = new Color(0.73f, 0.48f, 0.0f);
                SoundHandler.PlaySystemSound("1032_Star");
                yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.2f));
            }
        }

        // GetTotalStarByStageID still returns the stored result, because SaveData runs later. For
        // example, with 3 stars now and 1 stored, starUpCount is 2 and the bonus labels appear.
        int starUpCount = tmpCount - DataManager.playerInfo.GetTotalStarByStageID(BattleFieldHandler.myBattleField.battleFieldId);

        if (starUpCount > 0)
        {
            float tmpValue = DataManager.playerInfo.GetStarLevelUpEffect(starUpCount);

            // The floor keeps the shown bonus at 0.001 or more, which the {0:0.0%} format prints
            // as 0.1%.
            if (tmpValue < 0.001f)
            {
                tmpValue = 0.001f;
            }

            // The ATK, HP and DEF labels each show the same percentage, and each is a copy of the
            // StatusLabel prefab placed under myStatusLabelStartPosition.
            StatusLabel myStatusLabel0 = NGUITools.AddChild(myStatusLabelStartPosition, myOriginalStatusLabel.gameObject).GetComponent<StatusLabel>();
            myStatusLabel0.myUILabel.text = "ATK + " + string.Format("{0:0.0%}", tmpValue);
            // The false argument keeps a tap from cutting these short waits: they always run their
            // full time.
            yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.1f, false));
            StatusLabel myStatusLabel1 = NGUITools.AddChild(myStatusLabelStartPosition, myOriginalStatusLabel.gameObject).GetComponent<StatusLabel>();
            myStatusLabel1.myUILabel.text = "HP + " + string.Format("{0:0.0%}", tmpValue);
            yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.1f, false));
            StatusLabel myStatusLabel2 = NGUITools.AddChild(myStatusLabelStartPosition, myOriginalStatusLabel.gameObject).GetComponent<StatusLabel>();
            myStatusLabel2.myUILabel.text = "DEF + " + string.Format("{0:0.0%}", tmpValue);
            yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.3f));
        }
        else
            yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.5f));

        SoundHandler.PlaySystemSound("1034_UIStretch");
        myRewardCondition.PlayForward();
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.2f));
        myRewardScale.PlayForward();
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(1f));

        SoundHandler.PlaySystemSound("1033_CountGold");
        // Thirty steps of 0.033 s move the gold from the label to the bar over about one second.
        // With integer division and 100 earned, step 1 shows +96 and fills the bar to 3.
        for (int i = 0; i < 30; i++)
        {
            myGoldIncome.text = "+" + (BattleFieldHandler._earnGold*(30-i)/30).ToString();
            myGoldBar.Refresh((BattleFieldHandler._earnGold*i/30));
            yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.033f));
        }

        // The loop stops at step 29, which would leave +3 and 96, so the end state is set
        // explicitly here.
        myGoldIncome.text = "+0";
        myGoldBar.Refresh(BattleFieldHandler._earnGold);
        yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.5f));

        // This check runs before SaveData, so _earnGold still holds this battle's earnings and is
        // counted alongside the stored gold.
        if (CanBuyHouse())
        {
            SoundHandler.PlaySystemSound("1026_NewHero");
            // The sprite is the building entry for the current level, the same level that
            // buildingCost was read for.
            myHouse.spriteName = BuildingReader.Data[DataManager.playerInfo.playerBuildingLv ]._buildingName;
            myHouse.gameObject.SetActive(true);
            myCanBuyLabel.gameObject.SetActive(true);
            yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(1f));
            myBackToStage.PlayForward();
        }

        // Saving comes before the buttons show, so a tap on one cannot leave unsaved. SaveData also
        // zeroes the earned gold, so Close afterwards loses nothing.
        SaveData();

        myThreeButtonContainer.gameObject.SetActive(true);
        myNextStageButton.gameObject.SetActive(false);
        myButtonBGScale.PlayForward();

        // A new stage group replaces the three buttons with a single next-stage button. For
        // example, after stage 9, stage 10 qualifies if it exists and its group has not been
        // looked at yet.
        int nextStageId = BattleFieldHandler._targetMapID + 1;

        if (nextStageId < BattleFieldReader._totalBattleField && !DataManager.playerInfo.IsLookedStageGroupId(nextStageId))
        {
            myThreeButtonContainer.gameObject.SetActive(false);
            myNextStageButton.gameObject.SetActive(true);
            SoundHandler.PlaySystemSound("1034_UIStretch");
        }
        else
        {
            yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.2f));
            for (int i = 0; i < 3; i++)
            {
                myButtonScale[i].PlayForward();
                myButtonAlpha[i].PlayForward();
                SoundHandler.PlaySystemSound("1031_Pop");
                yield return StartCoroutine(CoroutineUtil.WaitForRealSeconds(0.2f));
            }
        }

        // Ask for review
        if (BattleFieldHandler.myBattleField.battleFieldId == 14 || BattleFieldHandler.myBattleField.battleFieldId == 24)
        {
           NPBinding.Utility.RateMyApp.AskForReviewWithCheck();
        }
        
    }

    /// <summary>
    /// Leaving before the battle has ended logs both missions as failed. The player then goes to
    /// the village if stored gold strictly exceeds a nonzero upgrade cost, and otherwise to the
    /// stage's chapter page.
    /// </summary>
    public void LeaveStage()
    {
        if (!BattleFieldHandler.myBattleField.isEnd)
        {
            SelfAnalytics.Instance.EndStageMissionFail(AnalyticsLogType.CompleteStage, BattleFieldHandler._targetMapID);
            SelfAnalytics.Instance.EndStageMissionFail(AnalyticsLogType.CompleteThreeStar, BattleFieldHandler._targetMapID);
        }

        Close();

        if (DataManager.playerInfo.playerGold > BuildingReader.GetUpgradeCost(DataManager.playerInfo.playerBuildingLv ) && BuildingReader.GetUpgradeCost(DataManager.playerInfo.playerBuildingLv ) != 0)
            GoToVillage();
        else
            SceneManager.Instance.BackToChapterPage(BattleFieldReader.GetChapterIdByStageId(BattleFieldHandler.myBattleField.battleFieldId));
    }

    /// <summary>
    /// Logs the same failures as LeaveStage, then reloads the current stage's scene from
    /// BattleFieldReader.
    /// </summary>
    public void ReplayStage()
    {   
        if (!BattleFieldHandler.myBattleField.isEnd)
        {
            SelfAnalytics.Instance.EndStageMissionFail(AnalyticsLogType.CompleteStage, BattleFieldHandler._targetMapID);
            SelfAnalytics.Instance.EndStageMissionFail(AnalyticsLogType.CompleteThreeStar, BattleFieldHandler._targetMapID);
        }

        Close();
        Application.LoadLevel(BattleFieldReader.GetData(BattleFieldHandler._targetMapID));
    }

    /// <summary>
    /// Going past the last stage shows text 157. From stage 25 on, the adventure must be playable;
    /// if it is not, text 126 and the unlock box appear and the player stays. _targetMapID advances
    /// only after Close, just before the load.
    /// </summary>
    public void NextStage()
    {
        int tmpTargetMapID = BattleFieldHandler._targetMapID + 1;

        if (tmpTargetMapID >= BattleFieldReader._totalBattleField)
            SystemMessageHandler.CallMessage(DataManager.GetTextByStringId(157), false);
        else
        {
            if (tmpTargetMapID >= 25)
            {
                AdventureInfo tmpAdvuentrueInfo = DataManager.playerInfo.FindAdventrue(tmpTargetMapID);

                if (!DataManager.playerInfo.CanAdventruePlay(tmpAdvuentrueInfo))
                {
                    SystemMessageHandler.CallMessage(DataManager.GetTextByStringId(126), false);
                    SystemManager.Instance.ShowUnlockStageBox(tmpTargetMapID, null, GoToStore, WatchMovie);
                }
                else
                {

                    Close();
                    BattleFieldHandler._targetMapID++;
                    Application.LoadLevel(BattleFieldReader.GetData(BattleFieldHandler._targetMapID));
                }
            }
            else
            {
                Close();
                BattleFieldHandler._targetMapID++;
                Application.LoadLevel(BattleFieldReader.GetData(BattleFieldHandler._targetMapID));
            }
        }
        
    }

    /// <summary>
    /// Both unlock-box callbacks do nothing but call Close, which undoes the pause.
    /// </summary>
    private void GoToStore()
    {
        Close();
    }
    private void WatchMovie()
    {
        Close();
    }

    /// <summary>
    /// Gold is added before _earnGold is zeroed, so a second call adds nothing. The stage's reached
    /// stars are recorded before the save, and the analytics level is set from the star total
    /// afterwards.
    /// </summary>
    public void SaveData()
    {
        DataManager.playerInfo.AddGold(BattleFieldHandler._earnGold);
        BattleFieldHandler._earnGold = 0;

        int tmpId = BattleFieldHandler.myBattleField.battleFieldId;

        DataManager.playerInfo.FinishStage(tmpId, ThreeStarHandler.myThreeStarSystem.isReachedList);

        DataManager.playerInfo.SaveData();
        // Analytics
        SelfAnalytics.Instance.SetLevel(DataManager.playerInfo.GetTotalStar());
    }

    /// <summary>
    /// Close zeroes _earnGold first, so CanBuyHouse here compares stored gold alone against
    /// buildingCost. A loss leaves buildingCost at whatever value it already had.
    /// </summary>
    public void BackToMenu()
    {
        Close();
        if (CanBuyHouse())
        {
            GoToVillage();
        }
        else
        {
            SceneManager.Instance.BackToChapterPage(BattleFieldReader.GetChapterIdByStageId(BattleFieldHandler.myBattleField.battleFieldId));
        }
    }

    private void GoToVillage()
    {
        Application.LoadLevel("Lite_Menu");
    }

    /// <summary>
    /// True when stored plus unsaved gold strictly exceeds the cost. For example, 80 stored plus 30
    /// earned against a cost of 100 gives true, while a cost of 0 always gives false.
    /// </summary>
    private bool CanBuyHouse()
    {
        return DataManager.playerInfo.playerGold + BattleFieldHandler._earnGold > buildingCost && buildingCost != 0;
    }
}
