using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A swipe view over hangerCount items (owned heroes, comic pages), shown through the DragViewAnchor
/// slots among its children, where the scene places them: the middle slot shows the current item
/// and the others its neighbours. The items wrap around at both ends. It is dragged through the
/// box collider on its own object, and the collider is off while the slots slide.
/// </summary>
public class DragViewControl : MonoBehaviour
{
	/// <summary>
	/// The item that the next Refresh shows in the middle.
	/// </summary>
	public int startHangerIndex;

	/// <summary>
	/// How many items there are.
	/// </summary>
	public int hangerCount;

	/// <summary>
	/// Run when the slots have settled after a move or a drag; the page reads GetHangerIndex then
	/// (HeroPage.OnDragFinish, StoryPage.OnDragFinish).
	/// </summary>
	public List<EventDelegate> onDragFinish = new List<EventDelegate>();

	private int m_hangerIndex;
	private Vector3[] m_goalPoses;
	private Vector3 m_dragStartPos;
	private bool m_isDraging = false;
	private bool m_isRefreshing = false;

	/// <summary>
	/// Shows startHangerIndex in the middle and its neighbours beside it, each slot back at its
	/// place. The slots are placed on the view's next frame, when those of a page just shown are
	/// awake.
	/// </summary>
	public void Refresh()
	{
		m_hangerIndex = Wrap(startHangerIndex);
		m_isDraging = false;
		m_isRefreshing = true;
	}

	void Update()
	{
		if (!m_isRefreshing)
		{
			return;
		}
		m_isRefreshing = false;
		List<DragViewAnchor> anchors = GetChildren<DragViewAnchor>();
		// The places are where the scene puts the slots, read before the first move.
		if (m_goalPoses == null)
		{
			m_goalPoses = new Vector3[anchors.Count];
			for (int i = 0; i < anchors.Count; i++)
			{
				m_goalPoses[i] = anchors[i].transform.localPosition;
			}
		}
		for (int i = 0; i < anchors.Count; i++)
		{
			anchors[i].Init(this, i, Wrap(m_hangerIndex + i - anchors.Count / 2));
		}
		GetComponent<BoxCollider>().enabled = true;
	}

	/// <summary>
	/// Slides the view by modifyIndex slots: +1 moves it right and shows the previous item, -1 the
	/// next one. Ignored while dragging.
	/// </summary>
	public void MoveHero(int modifyIndex)
	{
		if (m_isDraging)
		{
			return;
		}
		DoMoveHero(modifyIndex);
	}

	/// <summary>
	/// The item shown in the middle (after a move, the one it slides to).
	/// </summary>
	public int GetHangerIndex()
	{
		return m_hangerIndex;
	}

	/// <summary>
	/// The slots of type T (inactive ones too).
	/// </summary>
	public List<T> GetChildren<T>() where T : DragViewAnchor
	{
		return new List<T>(GetComponentsInChildren<T>(true));
	}

	public void OnDragStart()
	{
		m_isDraging = true;
		m_dragStartPos = GetPointer();
		foreach (DragViewAnchor anchor in GetChildren<DragViewAnchor>())
		{
			anchor.OnMyDragStart();
		}
	}

	public void OnDrag()
	{
		float distance = (GetPointer() - m_dragStartPos).x;
		foreach (DragViewAnchor anchor in GetChildren<DragViewAnchor>())
		{
			anchor.OnMyDrag(distance);
		}
	}

	/// <summary>
	/// A swipe longer than a third of half the screen width moves one item; a shorter one slides
	/// the slots back.
	/// </summary>
	public void OnDragEnd()
	{
		float distance = (GetPointer() - m_dragStartPos).x;
		float goalDistance = (float)(GameDefine._screenWidth / 2);
		int moveIndex = 0;
		if (distance > goalDistance / 3)
		{
			moveIndex = 1;
		}
		else if (distance < -goalDistance / 3)
		{
			moveIndex = -1;
		}
		m_isDraging = false;
		DoMoveHero(moveIndex);
	}

	/// <summary>
	/// A move is ignored while a slot still slides. When the item stays the same (one item, or a
	/// short swipe) the slots just slide back to their places.
	/// </summary>
	private void DoMoveHero(int modifyIndex)
	{
		List<DragViewAnchor> anchors = GetChildren<DragViewAnchor>();
		if (anchors.Exists(x => x.IsAnimeted()))
		{
			return;
		}
		GetComponent<BoxCollider>().enabled = false;

		int hangerIndex = Wrap(m_hangerIndex - modifyIndex);
		if (hangerIndex == m_hangerIndex)
		{
			modifyIndex = 0;
		}
		m_hangerIndex = hangerIndex;
		for (int i = 0; i < anchors.Count; i++)
		{
			anchors[i].MoveIndex(modifyIndex);
		}
	}

	/// <summary>
	/// A slot has ended its slide; once none slides, the slots and the page are told and dragging
	/// is on again.
	/// </summary>
	public void OnAnchorFinish()
	{
		List<DragViewAnchor> anchors = GetChildren<DragViewAnchor>();
		if (anchors.Exists(x => x.IsAnimeted()))
		{
			return;
		}
		for (int i = 0; i < anchors.Count; i++)
		{
			anchors[i].FinishAllMove();
		}
		GetComponent<BoxCollider>().enabled = true;
		EventDelegate.Execute(onDragFinish);
	}

	public Vector3 GetGoalPos(int currentIndex)
	{
		return m_goalPoses[currentIndex];
	}

	public int GetSlotCount()
	{
		return m_goalPoses.Length;
	}

	/// <summary>
	/// The item hangerIndex brought back into 0..hangerCount-1, counting round from either end.
	/// </summary>
	public int Wrap(int hangerIndex)
	{
		int wrapped = hangerIndex % hangerCount;
		if (wrapped < 0)
		{
			wrapped += hangerCount;
		}
		return wrapped;
	}

	private Vector3 GetPointer()
	{
		return ScreenTool.GetLocalPosition(Input.mousePosition.x, Input.mousePosition.y);
	}
}
