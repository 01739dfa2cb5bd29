/*
 * Dialog for a stage that can't be played yet. It offers the store and, for first-chapter stages,
 * an ad. Show stores the caller's callbacks and the stage id, and each button hides the dialog,
 * runs its callback and then performs its own action. When the ad finishes, the stage's adventure
 * record is enabled and saved, and its battle is loaded.
 */
using System.Collections.Generic;
using UnityEngine;

public class StageUnlockPanel : MonoBehaviour
{
    public UISprite maskSprite;
    public UIWidget goStoreSprite;
    public UIWidget watchMovieView;


    public EventDelegate OnCloseDialogClicked;
    private System.Action m_actClose;
    private System.Action m_actGoStore;
    private System.Action m_actWatchMovie;
    private int m_stageId;

    void Start()
    {
    }

    void Update()
    {
    }

    public void Show(int stageId, System.Action actClose, System.Action actGoStore, System.Action actWatchMovie)
    {
        DoShow(stageId, actClose, actGoStore, actWatchMovie);
    }

    public void Show(int stageId)
    {
        DoShow(stageId);
    }

    private void DoShow(int stageId, System.Action actClose = null, System.Action actGoStore = null, System.Action actWatchMovie = null)
    {
        // Stage ids below 25 belong to chapter 1, which gets both the store and ad options. Later
        // chapters get only the store button, moved to x 6.
        bool isChapter1 = stageId < 25;
        if(isChapter1)
        {
            ShowTwoItme();
        }
        else
        {
        ShowSingle();
        }

        m_actClose = actClose;
        m_actGoStore = actGoStore;
        m_actWatchMovie = actWatchMovie;
        // The mask is shown whenever the ad manager reports that it is not ready.
        maskSprite.gameObject.SetActive(!AdManager.Instance.IsReady(string.Empty));
        m_stageId = stageId;

        gameObject.SetActive(true);
    }

    public void OnClickCloseDialog()
    {
        gameObject.SetActive(false);
        TryCallAction(m_actClose);
        if(OnCloseDialogClicked !=  null)
        {
            // OnCloseDialogClicked runs after the stored close callback and is wrapped in a
            // one-item list because EventDelegate.Execute takes a list.
            var list = new List<EventDelegate>();
            list.Add(OnCloseDialogClicked);
            EventDelegate.Execute(list);
        }
    }

    public void OnClickGoStore()
    {
        TryCallAction(m_actGoStore);
        SceneManager.Instance.GoToStore();
        gameObject.SetActive(false);
    }

    public void OnClickShowAd()
    {
        gameObject.SetActive(false);
        TryCallAction(m_actWatchMovie);
        // When the ad manager raises OnFinish, Instance_OnFinish unlocks the stage stored by the
        // latest Show.
        AdManager.Instance.OnFinish += new AdManager.ResultEvent(Instance_OnFinish);
        AdManager.Instance.ShowAd(string.Empty);
    }

    void Instance_OnFinish()
    {
        AdventureInfo ad =  DataManager.playerInfo.FindAdventrue(m_stageId);
        ad.isEnable = true;
        DataManager.playerInfo.SaveData();

        BattleFieldHandler.LoadLevel(m_stageId, true);
    }

    void TryCallAction(System.Action act)
    {
        if(act != null)
        {
            act();
        }
    }

    void ShowSingle()
    {
        goStoreSprite.transform.localPosition = new Vector3(6, goStoreSprite.transform.localPosition.y);
        watchMovieView.gameObject.SetActive(false);
    }

    void ShowTwoItme()
    {
        goStoreSprite.transform.localPosition = new Vector3(156, goStoreSprite.transform.localPosition.y);
        watchMovieView.gameObject.SetActive(true);
    }
}
