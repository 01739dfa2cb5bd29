using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A swipe view over hangerCount items (owned heroes, comic pages), shown through the DragViewAnchor
/// slots among its children: the middle slot shows the current item and the others its neighbours.
/// The items wrap around at both ends. For now a move goes straight to the next item; dragging and
/// the slide come later.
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
	/// Run when a move has ended; the page reads GetHangerIndex then (HeroPage.OnDragFinish,
	/// StoryPage.OnDragFinish).
	/// </summary>
	public List<EventDelegate> onDragFinish = new List<EventDelegate>();

	private int m_hangerIndex;

	/// <summary>
	/// Shows startHangerIndex in the middle and its neighbours beside it.
	/// </summary>
	public void Refresh()
	{
		if (hangerCount <= 0)
		{
			return;
		}
		m_hangerIndex = Wrap(startHangerIndex);
		List<DragViewAnchor> anchors = GetChildren<DragViewAnchor>();
		for (int i = 0; i < anchors.Count; i++)
		{
			anchors[i].Init(i, GetAnchorHangerIndex(i, anchors.Count));
		}
	}

	/// <summary>
	/// Moves the view by modifyIndex slots: +1 moves it right and shows the previous item, -1 the
	/// next one (as DragHeroControl does).
	/// </summary>
	public void MoveHero(int modifyIndex)
	{
		if (hangerCount <= 0)
		{
			return;
		}
		m_hangerIndex = Wrap(m_hangerIndex - modifyIndex);
		List<DragViewAnchor> anchors = GetChildren<DragViewAnchor>();
		for (int i = 0; i < anchors.Count; i++)
		{
			anchors[i].FinishMove(GetAnchorHangerIndex(i, anchors.Count));
		}
		for (int i = 0; i < anchors.Count; i++)
		{
			anchors[i].FinishAllMove();
		}
		EventDelegate.Execute(onDragFinish);
	}

	/// <summary>
	/// The item shown in the middle.
	/// </summary>
	public int GetHangerIndex()
	{
		return m_hangerIndex;
	}

	/// <summary>
	/// The slots of type T, from the left (inactive ones too).
	/// </summary>
	public List<T> GetChildren<T>() where T : DragViewAnchor
	{
		return new List<T>(GetComponentsInChildren<T>(true));
	}

	/// <summary>
	/// The item of the slot at place index: the middle slot shows the current item.
	/// </summary>
	private int GetAnchorHangerIndex(int index, int anchorCount)
	{
		return Wrap(m_hangerIndex + index - anchorCount / 2);
	}

	private int Wrap(int hangerIndex)
	{
		int wrapped = hangerIndex % hangerCount;
		if (wrapped < 0)
		{
			wrapped += hangerCount;
		}
		return wrapped;
	}
}
