/*
 * Moves one hero portrait between the slot positions shared by its controller. During a drag it
 * follows the pointer's x; afterwards it tweens to a neighbouring slot. An anchor that steps past
 * either end jumps straight to the opposite slot and takes the hero a full slot-count away in the
 * owned list, so the anchors keep showing consecutive owned heroes. When a tween ends, the anchor
 * snaps to its slot, redraws its hero and invokes OnFinishAnime.
 */
using System.Collections.Generic;
using UnityEngine;

public class HeroAnchor : MonoBehaviour {
    public HeroPic heroPic;
    int m_currentIndex;
    int m_heroId;
    Vector3 dragStartPos;
    Vector3 picStartPos;
    Vector3[] m_goalPoses;
    bool m_isAnimeted = false;
    public EventDelegate OnFinishAnime;

	public void SetCurrentIndex(int index)
    {
        // An out-of-range index is only logged and is still stored. SetGoalPoses has to run first,
        // or the length check reads a null array.
        if(index >= m_goalPoses.Length || index < 0)
        {
            Debug.Log(string.Format("SetcurrentIndex Fail. index:{0}", index));
        }
        m_currentIndex = index;
    }

    public void SetGoalPoses(Vector3[] pGoalPoses)
    {
        m_goalPoses = pGoalPoses;
    }

    public void Refresh()
    {
        // Snaps exactly onto the slot, undoing any drift left by a drag or a tween.
        gameObject.transform.localPosition = m_goalPoses[m_currentIndex];

        heroPic.SetCurrentHeroId(m_heroId);
        heroPic.Refresh();
    }

    public void OnMyDragStart()
    {
        dragStartPos = ScreenTool.GetLocalPosition(Input.mousePosition.x, Input.mousePosition.y);
        picStartPos = gameObject.transform.localPosition;
    }

    public void OnMyDrag()
    {
        Vector3 dragProcessPos = ScreenTool.GetLocalPosition(Input.mousePosition.x, Input.mousePosition.y);
        Vector3 distance = dragProcessPos - dragStartPos;

        // Only x follows the pointer; y stays where the drag began.
        gameObject.transform.localPosition = picStartPos + new Vector3(distance.x, 0f);
    }

    public bool IsAnimeted()
    {
        return m_isAnimeted;
    }

    public void SetHeroId(int heroId)
    {
        m_heroId = heroId;
    }

    public void MoveIndex(int modfiyIndex)
    {
        // The flag is cleared by OnTweenFinish or OnEdgeFinish.
        m_isAnimeted = true;
        var moveTo = new Vector3();
        int moveToIndex = m_currentIndex + modfiyIndex;

        // Example with three slots: an anchor at index 2 stepping +1 wraps to 0 without a tween.
        // Its hero goes back three, from h+1 to h-2, which sits beside the anchor that now shows
        // h-1.
        if(moveToIndex > GetMaxIndex())
        {
            //move to end point
            moveTo = m_goalPoses[0];

            m_currentIndex = 0;
            gameObject.transform.localPosition = moveTo;
            m_heroId = DataManager.playerInfo.GetCircleHeroId(m_heroId, -m_goalPoses.Length);

            OnEdgeFinish();
            return;
        }
        else if(moveToIndex < 0)
        {
            //move to start point
            moveTo = m_goalPoses[GetMaxIndex()];

            m_currentIndex = GetMaxIndex();
            gameObject.transform.localPosition = moveTo;
            m_heroId = DataManager.playerInfo.GetCircleHeroId(m_heroId, m_goalPoses.Length);

            OnEdgeFinish();
            return;
        }
        else
        {
            //move normadlly
            moveTo = m_goalPoses[moveToIndex];
            m_currentIndex = moveToIndex;
        }

        var tweenPosition = GetComponent<TweenPosition>();
        // The tween starts from the current position, which after a drag can lie between slots.
        // For example, a 600-unit gap gives 0.2 s.
        tweenPosition.from = this.gameObject.transform.localPosition;
        tweenPosition.to = moveTo;
        // Duration is the x distance at 3000 units per second, either way.
        tweenPosition.duration = Mathf.Abs((tweenPosition.from - tweenPosition.to).x) / 3000f;
        tweenPosition.ResetToBeginning();
        tweenPosition.PlayForward();

        EventDelegate finishCB = new EventDelegate(OnTweenFinish);
        // The finish callback is added only when an equal delegate is not already in the list, so
        // it does not pile up over repeated moves.
        if (!tweenPosition.onFinished.Contains(finishCB))
        {
            tweenPosition.onFinished.Add(finishCB);
        }
    }

    void OnTweenFinish()
    {
        m_isAnimeted = false;
        Refresh();

        List<EventDelegate> listCallbacks = new List<EventDelegate>();
        listCallbacks.Add(OnFinishAnime);
        // The single callback is wrapped in a list for EventDelegate.Execute, so the controller
        // hears about every finished tween but not about edge jumps.
        EventDelegate.Execute(listCallbacks);
    }

    void OnEdgeFinish()
    {
        m_isAnimeted = false;
        Refresh();
    }

    int GetMaxIndex()
    {
        // An empty slot array yields 0 rather than -1.
        if(m_goalPoses.Length == 0)
        {
            return 0;
        }
        return m_goalPoses.Length - 1;
    }
}
