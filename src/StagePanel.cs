/*
 * Shows one chapter's stage grid over a background picture whose fill grows with the chapter's
 * star total. On each enable it refreshes the grid and picture, then compares the previously
 * recorded star count with the current total. If they match, it sets the fill directly. Otherwise
 * it hides the game UI and plays a radial tween from the old fill to the new one. Either path ends
 * in ShowStageStartAnime, which also plays the unlock animation the first time a stage group is
 * reached.
 */
using UnityEngine;
using System.Collections;
using Sylelia.Utils;

public class StagePanel : MonoBehaviour 
{
    public ChapterItem chpaterItem;
    public UITexture backgroundTexture;
    public UITexture maskBackgroundTexture;
    public GameObject gameUI;
    public GridFill grid;
    public RSTweenRadial tweenRadial;
    public UIPanel animePanel;
    public TweenScale myTweenScale;
    public BoxCollider cancelFullScreenBox;
    public BoxCollider cancelFullScreenBoxMask;

    public int chapterId { get; private set; }

    /// <summary>
    /// Defaults to chapter 1 until SetCurrentChapterId is called.
    /// </summary>
    private StagePanel()
    {
        chapterId = 1;
    }
	
    void Awake()
    {
        CheckTool.IsParameterHasNull(this);
    }

	// Use this for initialization
	void Start () 
    {
    }
	
	// Update is called once per frame
	void Update () 
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            OnBackClick();
        }
	}

    private void Refresh()
    {
        chpaterItem.ResetCurrentChapterId(chapterId);
        Texture2D chapterTexture = ResourceManager.Instance.LoadTexture(string.Format("Textures/Chapter/Chapter{0}.jpg", chapterId), TextureFormat.RGBA4444);
        backgroundTexture.mainTexture = chapterTexture;
        maskBackgroundTexture.mainTexture = chapterTexture;
    }

    void OnEnable()
    {
        SelfAnalytics.Instance.LogScreen("StagePanel");
        gameUI.SetActive(true);
        grid.Refresh();
        Refresh();

        // start is the chapter's previously recorded star count; equal values mean there is
        // nothing to animate.
        float start = DataManager.playerInfo.UpdateStarChangedCount(chapterId);
        float target = DataManager.playerInfo.GetTotalStarByChapterId(chapterId);
        if(start == target)
        {
            ShowStageStartAnime();
            backgroundTexture.fillAmount = GetPercent(target);
            return;
        }

        OnFullScreePictureClick();


        // The boxes that close the full-screen view stay disabled while the tween runs;
        // ShowStageStartAnime enables them again.
        cancelFullScreenBox.enabled = false;
        cancelFullScreenBoxMask.enabled = false;
        tweenRadial.enabled = true;
        tweenRadial.from = GetPercent(start);
        tweenRadial.to = GetPercent(target);
        // Allows a tenth of a second per star gained, then snaps to one of two lengths. For
        // example, 4 new stars give 0.4, raised to 1 second, and 20 give 2.0; anything above 1
        // becomes 2 seconds.
        float durationTime = (target - start) * .1f;
        float delay = .5f;
        if (durationTime <= 1)
        {
            durationTime = 1;
        }
        else if(durationTime > 1)
        {
            durationTime = 2;
        }

        tweenRadial.delay = delay;
        tweenRadial.duration = durationTime;
        tweenRadial.ResetToBeginning();
        tweenRadial.PlayForward();

        EventDelegate onFinishDeg = new EventDelegate(ShowStageStartAnime);

        // The Contains check keeps the finish handler from being added again on later enables.
        if(!tweenRadial.onFinished.Contains(onFinishDeg))
        {
            tweenRadial.onFinished.Add(onFinishDeg);
        }

    }

    /// <summary>
    /// Maps stars to a fill from 0 to 1, where the first 50 stars count once and each star past 50
    /// counts twice. For example, 40 gives 0.4, 60 gives (10 * 2 + 50) / 100 = 0.7, and 75 gives
    /// 1.0.
    /// </summary>
    private float GetPercent(float starCount)
    {
        if (starCount <= 50)
        {
            return starCount / 100;
        }
        else
        {
            float tempCount = starCount - 50;
            return (tempCount * 2 + 50) / 100;
        }
    }

    public void OnBackClick()
    {
        MenuManager.Instance.ShowMainPageChapterSheet();
    }



    public void OnFullScreePictureClick()
    {
        gameUI.SetActive(false);
    }



    public void OnCloseFullScreenPitureClick()
    {
        gameUI.SetActive(true);
    }

    internal void SetCurrentChapterId(int chapterId)
    {
        this.chapterId = chapterId;
    }

    private void ShowStageStartAnime()
    {
        cancelFullScreenBox.enabled = true;
        cancelFullScreenBoxMask.enabled = true;
        PlayerInfo playerInfo = DataManager.playerInfo;
        int newStageId = playerInfo.GetNewestUnfinishStageId();
        bool isShowAnimed = playerInfo.IsLookedStageGroupId(newStageId);

        // The group is marked as viewed at the end, so this block runs only the first time the
        // newest stage's group is reached.
        if(!isShowAnimed)
        {
            var stageIdList = playerInfo.GetUnlockStageId(newStageId);
            var itemList = grid.GetChildren<StageItem>();
            float delay = 0;
            for (int i = 0; i < itemList.Count; i++)
            {
                var item = itemList[i];

                int tempStageId = -1;
                foreach (var id in stageIdList)
                {
                    if (id == item.GetStageId())
                    {
                        tempStageId = id;
                    }
                }

                if (tempStageId == -1)
                {
                    continue;
                }

                var tween = item.GetTween();
                tween.delay = delay;
                SendMessage("PlaySound", delay);
                // Each matched item starts when the previous one's tween ends, so items pop in one
                // by one, and a sound is requested at the same delay.
                delay += tween.duration;
                
                tween.ResetToBeginning();
                tween.PlayForward();

            }

            playerInfo.SetLookStageGroupId(newStageId);
        }
    }

    IEnumerator PlaySound(float Delay)
    {
        yield return new WaitForSeconds(Delay);
        SoundHandler.PlaySystemSound("1006_UIChange", 1f, 1.5f);
    }
}
