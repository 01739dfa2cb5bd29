using UnityEngine;

/// <summary>
/// One slot of a DragViewControl. The slots are used again as the view moves, so a slot stands for
/// one item (its hanger index) at a time; the subclasses load that item in the hooks.
/// </summary>
public abstract class DragViewAnchor : MonoBehaviour
{
	/// <summary>
	/// The item this slot shows now.
	/// </summary>
	protected int m_hangerIndex;

	/// <summary>
	/// Places the slot (DragViewControl.Refresh): currentIndex is its place among the slots, from
	/// the left, and hangerIndex the item it shows.
	/// </summary>
	public void Init(int currentIndex, int hangerIndex)
	{
		m_hangerIndex = hangerIndex;
		OnInit(currentIndex, hangerIndex);
	}

	/// <summary>
	/// The slot's move has ended and it now shows the item hangerIndex.
	/// </summary>
	public void FinishMove(int hangerIndex)
	{
		m_hangerIndex = hangerIndex;
		OnAnimeFinishEnd();
	}

	/// <summary>
	/// Every slot of the view has ended its move.
	/// </summary>
	public void FinishAllMove()
	{
		OnAllAnimeFinish();
	}

	protected virtual void OnInit(int currentIndex, int hangerIndex)
	{
	}

	protected virtual void OnAnimeFinishEnd()
	{
	}

	protected virtual void OnAllAnimeFinish()
	{
	}
}
