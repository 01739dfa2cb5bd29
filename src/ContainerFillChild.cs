using UnityEngine;

/// <summary>
/// A cell that a ContainerFill makes from its template (a chapter, a stage, a store item, ...).
/// </summary>
public abstract class ContainerFillChild : MonoBehaviour
{
	/// <summary>
	/// Called by the container on the cell it keeps at index (0 is the first), each time it fills;
	/// a new cell gets it before it is shown.
	/// </summary>
	public virtual void Initialize(int index, ContainerFill container)
	{
	}
}
