/*
 * Runs a three-slot carousel of hero portraits. Start takes the slot positions from the anchors'
 * starting local positions and gives the anchors the previous, current and next owned hero around
 * the page's hero. Drag events go to every anchor so the portraits follow the pointer. On release,
 * the horizontal distance picks a step of -1, 0 or 1, and DoMoveHero applies it. The box collider
 * is off while anchors tween and comes back once OnFinishAnime finds none still animating.
 */
using UnityEngine;


public class DragHeroControl : MonoBehaviour
{
    public HeroPage heroPage;
    public HeroAnchor[] heroAnchors;
    Vector3 dragStartPos;
    bool m_isDraging = false;
    /// <summary>
    /// Slot positions shared by reference with every anchor, so all anchors agree on where each
    /// index sits.
    /// </summary>
    Vector3[] goalPoses = new Vector3[3];
    void Start()
    {
        for (int i = 0; i < heroAnchors.Length; i++)
        {
            goalPoses[i] = heroAnchors[i].transform.localPosition;
        }
        for (int i = 0; i < heroAnchors.Length; i++)
        {
            // SetGoalPoses must come before SetCurrentIndex and Refresh, because both read the
            // slot array.
            heroAnchors[i].SetGoalPoses(goalPoses);
            heroAnchors[i].SetCurrentIndex(i);
            // The offset -1 + i gives anchor 0 the previous owned hero, anchor 1 the page's hero
            // and anchor 2 the next one.
            heroAnchors[i].SetHeroId(DataManager.playerInfo.GetCircleHeroId(heroPage.GetHeroId(), -1 + i));
            heroAnchors[i].Refresh();
            heroAnchors[i].OnFinishAnime = new EventDelegate(OnFinishAnime);
        }
    }

    public void OnDragStart()
    {
        m_isDraging = true;
        dragStartPos = ScreenTool.GetLocalPosition(Input.mousePosition.x, Input.mousePosition.y);
        for (int i = 0; i < heroAnchors.Length; i++)
        {
            heroAnchors[i].OnMyDragStart();
        }
    }

    public void OnDrag()
    {
        for (int i = 0; i < heroAnchors.Length; i++)
        {
            heroAnchors[i].OnMyDrag();
        }
    }

    public void OnDragEnd()
    {
        Vector3 dragEndPos = ScreenTool.GetLocalPosition(Input.mousePosition.x, Input.mousePosition.y);
        int moveIndex = 0;
        Vector3 dragDistance = dragEndPos - dragStartPos;

        // The threshold is a sixth of the screen width. With a width of 1200, a drag of +250 gives
        // 1, -250 gives -1, and 150 snaps back with 0.
        if (dragDistance.x > GetGoalDistance().x / 3)
        {
            moveIndex = 1;
        }
        else if (dragDistance.x < -GetGoalDistance().x / 3)
        {
            moveIndex = -1;
        }
        else
        {
            moveIndex = 0;
        }

        m_isDraging = false;

        DoMoveHero(moveIndex);
    }

    public void MoveHero(int modifyIndex)
    {
        // Step requests are ignored during a drag. OnDragEnd clears the flag and then calls
        // DoMoveHero itself.
        if (m_isDraging)
        {
            return;
        }

        DoMoveHero(modifyIndex);
    }

    void DoMoveHero(int modifyIndex)
    {
        if (IsAnimed())
        {
            return;
        }

        CloseDrag();

        // Shifting the anchors right by one brings the previous hero to the centre, hence the
        // negated offset.
        int heroId = DataManager.playerInfo.GetCircleHeroId(heroPage.GetHeroId(), -modifyIndex);

        // With a step of 0, or a single owned hero, the id is unchanged and each anchor just
        // tweens back to its own slot.
        if (heroId == heroPage.GetHeroId())
        {
            for (int i = 0; i < heroAnchors.Length; i++)
            {
                heroAnchors[i].MoveIndex(0);
            }

            return;
        }

        heroPage.SetCurrentHeroId(heroId);
        heroPage.Refresh();

        for (int i = 0; i < heroAnchors.Length; i++)
        {
            heroAnchors[i].MoveIndex(modifyIndex);
        }
    }

    bool IsAnimed()
    {
        for(int i = 0; i < heroAnchors.Length; i++)
        {
            if(heroAnchors[i].IsAnimeted())
            {
                return true;
            }
        }
        return false;
    }

    void CloseDrag()
    {
        GetComponent<BoxCollider>().enabled = false;
    }

    void StartUpDrag()
    {
        GetComponent<BoxCollider>().enabled = true;
    }

    Vector3 GetGoalDistance()
    {
        return new Vector3(GameDefine._screenWidth / 2, 0f);
    }

    /// <summary>
    /// Raised by each anchor whose tween ends. Input stays off while any anchor still reports
    /// animating.
    /// </summary>
    void OnFinishAnime()
    {
        if(IsAnimed())
        {
            CloseDrag();
        }
        else
        {
            StartUpDrag();
        }
    }
}
