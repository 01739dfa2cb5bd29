// Stand-in for NGUI's NGUITools: AddChild clones a prefab (Object.Instantiate, so the copy wakes at
// once) and puts the copy under a parent with a zero local position and rotation, a unit scale and
// the parent's layer. Written for this project from the game's call sites; see README.md.
using UnityEngine;

public static class NGUITools
{
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = Object.Instantiate(prefab) as GameObject;
		if (go == null) return null;
		if (parent != null)
		{
			Transform t = go.transform;
			t.SetParent(parent.transform, false);
			t.localPosition = Vector3.zero;
			t.localEulerAngles = Vector3.zero;
			t.localScale = Vector3.one;
			go.layer = parent.layer;
		}
		return go;
	}
}
