using UnityEngine;

/// <summary>
/// A ContainerFill laid out as a table: the cells stack downwards from the container's origin, each
/// row as tall as the widgets it shows, so rows may differ in height (a collapsed tutorial row, a
/// credit title above its names).
/// </summary>
public class TableFill : ContainerFill
{
	/// <summary>
	/// Stacks the rows again; call it after a row has changed its height. A hidden row, or a hidden
	/// part of a row, takes no room.
	/// </summary>
	public override void Reposition()
	{
		float y = 0f;
		for (int i = 0; i < m_children.Count; i++)
		{
			Transform row = m_children[i].transform;
			float top;
			float bottom;
			GetBounds(row, out top, out bottom);
			row.localPosition = new Vector3(row.localPosition.x, y - top, row.localPosition.z);
			y -= top - bottom;
		}
	}

	/// <summary>
	/// The top and bottom of the row's active widgets, in the row's own space (0 and 0 when it
	/// shows none).
	/// </summary>
	private static void GetBounds(Transform row, out float top, out float bottom)
	{
		top = 0f;
		bottom = 0f;
		bool isFirst = true;
		foreach (UIWidget widget in row.GetComponentsInChildren<UIWidget>())
		{
			foreach (Vector3 corner in widget.localCorners)
			{
				float cornerY = row.InverseTransformPoint(widget.transform.TransformPoint(corner)).y;
				if (isFirst || cornerY > top)
				{
					top = cornerY;
				}
				if (isFirst || cornerY < bottom)
				{
					bottom = cornerY;
				}
				isFirst = false;
			}
		}
	}
}
