// Stand-in for the Unity engine's Transform: position, rotation (about z, as a 2D game needs)
// and scale in a parent/child tree. Written for this project; see README.md.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		[NonSerialized] internal Transform m_parent;
		[NonSerialized] internal readonly List<Transform> m_children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 localEulerAngles;

		public Quaternion localRotation
		{
			get { return Quaternion.Euler(localEulerAngles); }
			set { localEulerAngles = value.eulerAngles; }
		}

		public Transform parent
		{
			get { return m_parent; }
			set { SetParent(value, true); }
		}

		public void SetParent(Transform newParent) { SetParent(newParent, true); }

		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			if (newParent == m_parent) return;
			for (Transform t = newParent; t != null; t = t.m_parent)
				if (t == this) throw new InvalidOperationException("A transform cannot be its own parent");
			Vector3 world = position;
			Vector3 scale = lossyScale;
			Vector3 euler = eulerAngles;
			if (m_parent != null) m_parent.m_children.Remove(this);
			else Engine.RemoveRoot(m_gameObject);
			m_parent = newParent;
			if (newParent != null) newParent.m_children.Add(this);
			else
			{
				m_gameObject.m_state = Engine.NewRootState();
				Engine.AddRoot(m_gameObject);
			}
			if (worldPositionStays)
			{
				position = world;
				Vector3 ps = newParent != null ? newParent.lossyScale : Vector3.one;
				localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
				localEulerAngles = euler - (newParent != null ? newParent.eulerAngles : Vector3.zero);
			}
			Engine.RefreshTree(m_gameObject);
		}

		static float Div(float a, float b) { return b == 0 ? a : a / b; }

		public Transform root
		{
			get
			{
				Transform t = this;
				while (t.m_parent != null) t = t.m_parent;
				return t;
			}
		}

		public int childCount { get { return m_children.Count; } }

		public Transform GetChild(int index) { return m_children[index]; }

		/// <summary>
		/// A root gives 0 here and SetAsLastSibling leaves a root where it is, unlike Unity, which
		/// orders root objects within their scene.
		/// </summary>
		public int GetSiblingIndex() { return m_parent != null ? m_parent.m_children.IndexOf(this) : 0; }

		public void SetAsLastSibling()
		{
			if (m_parent == null) return;
			m_parent.m_children.Remove(this);
			m_parent.m_children.Add(this);
		}

		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.m_children)
					if (c.m_gameObject.name == part) { next = c; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}

		public bool IsChildOf(Transform other)
		{
			for (Transform t = this; t != null; t = t.m_parent)
				if (t == other) return true;
			return false;
		}

		public IEnumerator GetEnumerator() { return m_children.ToArray().GetEnumerator(); }

		public Vector3 TransformPoint(Vector3 p)
		{
			// Only the z angle rotates points in this stub, so x and y angles are ignored, unlike
			// Unity, which rotates about all three axes.
			Vector3 q = localPosition + Quaternion.RotateZ(localEulerAngles.z, Vector3.Scale(localScale, p));
			return m_parent == null ? q : m_parent.TransformPoint(q);
		}

		public Vector3 InverseTransformPoint(Vector3 w)
		{
			Vector3 q = m_parent == null ? w : m_parent.InverseTransformPoint(w);
			q = Quaternion.RotateZ(-localEulerAngles.z, q - localPosition);
			return new Vector3(Div(q.x, localScale.x), Div(q.y, localScale.y), Div(q.z, localScale.z));
		}

		public Vector3 position
		{
			get { return m_parent == null ? localPosition : m_parent.TransformPoint(localPosition); }
			set { localPosition = m_parent == null ? value : m_parent.InverseTransformPoint(value); }
		}

		public Vector3 lossyScale
		{
			get
			{
				Vector3 s = localScale;
				for (Transform t = m_parent; t != null; t = t.m_parent) s = Vector3.Scale(s, t.localScale);
				return s;
			}
		}

		public Vector3 eulerAngles
		{
			get { return m_parent == null ? localEulerAngles : localEulerAngles + m_parent.eulerAngles; }
			set { localEulerAngles = m_parent == null ? value : value - m_parent.eulerAngles; }
		}

		public Quaternion rotation
		{
			get { return Quaternion.Euler(eulerAngles); }
			set { eulerAngles = value.eulerAngles; }
		}

		public void Translate(Vector3 delta) { position = position + delta; }
	}
}
