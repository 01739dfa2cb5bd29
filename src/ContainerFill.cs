using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A list that fills itself with childCount copies of a cell template, gives each its index through
/// Initialize and lays them out (GridFill, TableFill). Cells are kept and used again: a refresh only
/// adds the missing ones or removes the extra ones from the end.
/// </summary>
public abstract class ContainerFill : MonoBehaviour
{
	/// <summary>
	/// The cell that is copied: a prefab, or a cell left inactive in the scene (a cell that points
	/// at objects of the scene, as StageItem.stagePanel does, has to be one). An inactive template
	/// gives inactive copies, which get their index before their OnEnable runs.
	/// </summary>
	public ContainerFillChild originalChild;

	/// <summary>
	/// How many cells the next Refresh makes.
	/// </summary>
	public int childCount;

	/// <summary>
	/// The cells made, in index order.
	/// </summary>
	protected List<ContainerFillChild> m_children = new List<ContainerFillChild>();

	/// <summary>
	/// Sets childCount and refreshes.
	/// </summary>
	public void ResetCount(int count)
	{
		childCount = count;
		Refresh();
	}

	/// <summary>
	/// Makes or removes cells until there are childCount, initializes each with its index, shows
	/// it and lays them all out.
	/// </summary>
	public void Refresh()
	{
		while (m_children.Count > childCount)
		{
			ContainerFillChild last = m_children[m_children.Count - 1];
			m_children.RemoveAt(m_children.Count - 1);
			Destroy(last.gameObject);
		}
		while (m_children.Count < childCount)
		{
			GameObject child = NGUITools.AddChild(gameObject, originalChild.gameObject);
			m_children.Add(child.GetComponent<ContainerFillChild>());
		}
		for (int i = 0; i < m_children.Count; i++)
		{
			m_children[i].Initialize(i, this);
			// A cell that hid itself (a StageItem past the newest group) is shown again to be
			// checked anew.
			m_children[i].gameObject.SetActive(true);
		}
		Reposition();
	}

	/// <summary>
	/// The T of each cell, in index order (cells without one are left out).
	/// </summary>
	public List<T> GetChildren<T>() where T : Component
	{
		List<T> children = new List<T>();
		for (int i = 0; i < m_children.Count; i++)
		{
			T child = m_children[i].GetComponent<T>();
			if (child != null)
			{
				children.Add(child);
			}
		}
		return children;
	}

	/// <summary>
	/// Lays the cells out again, e.g. after one changed its size.
	/// </summary>
	public abstract void Reposition();
}
