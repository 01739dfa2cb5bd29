/*
 * Fills in a reachable stage's button with its one-based number, three star slots and a clear or
 * normal background. StageItem calls ClearContent before ShowContent on each refresh, so stars lit
 * earlier are reset before the new count is drawn. An adventure the player cannot play yet hides
 * the stars and shows the lock sprite instead.
 */
using UnityEngine;
using System.Collections.Generic;
using Sylelia.Utils;

public class StageItemNormal : MonoBehaviour 
{
    public UILabel number;
    public StageItemStar stageStar1;
    public StageItemStar stageStar2;
    public StageItemStar stageStar3;
    public UISprite normalStage;
    public UISprite clearStage;
    public UISprite lockSprite;

    // Use this for initialization
    void Start()
    {
        CheckTool.IsParameterHasNull<StageItemNormal>(this);
    }

    public void ClearContent()
    {
        ClearStar();
        ShowClearSprite(false);
    }

    public void ShowContent(AdventureInfo adventure)
    {
        int stageId = adventure.stageId;
        number.text = string.Format("{0}", stageId+1);

        lockSprite.gameObject.SetActive(false);
        List<StageItemStar> stageItemList = new List<StageItemStar>();
        stageItemList.Add(stageStar1);
        stageItemList.Add(stageStar2);
        stageItemList.Add(stageStar3);

        // This branch returns before stars or the clear sprite are set, so a blocked stage keeps
        // what ClearContent left.
        if (!DataManager.playerInfo.CanAdventruePlay(adventure))
        {
            for (int i = 0; i < stageItemList.Count; i++)
            {
                stageItemList[i].gameObject.SetActive(false);
            }

            lockSprite.gameObject.SetActive(true);
            return;
        }
        else 
        {
            for (int i = 0; i < stageItemList.Count; i++)
            {
                stageItemList[i].gameObject.SetActive(true);
            }
        }

        int starAmount = adventure.starAmount;

        // Stars light from the first slot, so starAmount must be 0 to 3 because it indexes the
        // three-entry list. For example, 2 lights stars one and two and leaves the third gray from
        // ClearContent.
        for (int i = 0; i < starAmount; i++)
        {
            stageItemList[i].ShowLightStar(true);
        }

        bool isClear = adventure.IsClear();
        ShowClearSprite(isClear);
    }

    private void ShowClearSprite(bool isClear)
    {
        clearStage.gameObject.SetActive(isClear);
        normalStage.gameObject.SetActive(!isClear);
    }

    private void ClearStar()
    {
        List<StageItemStar> stageItemList = new List<StageItemStar>();
        stageItemList.Add(stageStar1);
        stageItemList.Add(stageStar2);
        stageItemList.Add(stageStar3);

        for (int i = 0; i < stageItemList.Count; i++)
        {
            stageItemList[i].ShowLightStar(false);
        }
    }
}
