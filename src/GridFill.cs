using UnityEngine;

/// <summary>
/// A ContainerFill laid out as a grid of equal cells: rows of columnCount cells, left to right, the
/// rows going down from the container's origin.
/// </summary>
public class GridFill : ContainerFill
{
	/// <summary>
	/// Cells in a row.
	/// </summary>
	public int columnCount = 1;

	public float cellWidth = 100f;
	public float cellHeight = 100f;

	/// <summary>
	/// Puts cell i at column i % columnCount of row i / columnCount.
	/// </summary>
	public override void Reposition()
	{
		for (int i = 0; i < m_children.Count; i++)
		{
			m_children[i].transform.localPosition = new Vector3((i % columnCount) * cellWidth, -(i / columnCount) * cellHeight, 0f);
		}
	}
}
