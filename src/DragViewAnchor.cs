using UnityEngine;

/// <summary>
/// One slot of a DragViewControl. It sits at one of the control's places (its current index) and
/// shows one item (its hanger index). The slots are used again as the view moves: a slot that
/// slides past either end jumps to the other end and shows the item a slot count further on. It
/// slides with the TweenPosition on its own object.
/// </summary>
public abstract class DragViewAnchor : MonoBehaviour
{
	/// <summary>
	/// The item this slot shows now.
	/// </summary>
	protected int m_hangerIndex;

	private DragViewControl m_control;
	private int m_currentIndex;
	private Vector3 m_dragStartPos;
	private bool m_isAnimeted = false;

	/// <summary>
	/// Puts the slot at place currentIndex (from the left) showing the item hangerIndex, and stops
	/// a slide the view left unfinished.
	/// </summary>
	public void Init(DragViewControl control, int currentIndex, int hangerIndex)
	{
		m_control = control;
		m_currentIndex = currentIndex;
		m_hangerIndex = hangerIndex;
		m_isAnimeted = false;
		GetComponent<TweenPosition>().enabled = false;
		transform.localPosition = control.GetGoalPos(currentIndex);
		OnInit(currentIndex, hangerIndex);
	}

	public void OnMyDragStart()
	{
		m_dragStartPos = transform.localPosition;
	}

	public void OnMyDrag(float distance)
	{
		transform.localPosition = m_dragStartPos + new Vector3(distance, 0f);
	}

	public bool IsAnimeted()
	{
		return m_isAnimeted;
	}

	/// <summary>
	/// Slides modifyIndex places at 3000 units per second; past either end it jumps without a
	/// slide.
	/// </summary>
	public void MoveIndex(int modifyIndex)
	{
		int moveToIndex = m_currentIndex + modifyIndex;
		int slotCount = m_control.GetSlotCount();
		if (moveToIndex >= slotCount || moveToIndex < 0)
		{
			m_currentIndex = moveToIndex < 0 ? slotCount - 1 : 0;
			m_hangerIndex = m_control.Wrap(moveToIndex < 0 ? m_hangerIndex + slotCount : m_hangerIndex - slotCount);
			transform.localPosition = m_control.GetGoalPos(m_currentIndex);
			OnAnimeFinishEnd();
			return;
		}

		m_isAnimeted = true;
		m_currentIndex = moveToIndex;
		TweenPosition tweenPosition = GetComponent<TweenPosition>();
		tweenPosition.from = transform.localPosition;
		tweenPosition.to = m_control.GetGoalPos(m_currentIndex);
		tweenPosition.duration = Mathf.Abs((tweenPosition.from - tweenPosition.to).x) / 3000f;
		tweenPosition.ResetToBeginning();
		tweenPosition.PlayForward();

		EventDelegate finishCB = new EventDelegate(OnTweenFinish);
		if (!tweenPosition.onFinished.Contains(finishCB))
		{
			tweenPosition.onFinished.Add(finishCB);
		}
	}

	private void OnTweenFinish()
	{
		m_isAnimeted = false;
		OnAnimeFinishEnd();
		m_control.OnAnchorFinish();
	}

	/// <summary>
	/// Every slot of the view has ended its move.
	/// </summary>
	public void FinishAllMove()
	{
		OnAllAnimeFinish();
	}

	/// <summary>
	/// The view has placed the slot (Refresh); m_hangerIndex is set.
	/// </summary>
	protected virtual void OnInit(int currentIndex, int hangerIndex)
	{
	}

	/// <summary>
	/// The slot's own move has ended; it may show another item now.
	/// </summary>
	protected virtual void OnAnimeFinishEnd()
	{
	}

	/// <summary>
	/// Every slot has ended its move.
	/// </summary>
	protected virtual void OnAllAnimeFinish()
	{
	}
}
