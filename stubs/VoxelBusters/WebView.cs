// Stand-in for the VoxelBusters Cross Platform Native Plugins' WebView: a component that keeps its
// frame, the address it was asked to load and whether it is showing, and prints what it would show.
// Written for this project from the game's call sites; see README.md.
using UnityEngine;

namespace VoxelBusters.NativePlugins
{
	public class WebView : MonoBehaviour
	{
		[SerializeField] Rect m_frame;
		[SerializeField] string m_url = "";
		[System.NonSerialized] bool m_showing;
		[System.NonSerialized] bool m_loading;

		/// <summary>Where on the screen the page would show, in pixels.</summary>
		public Rect Frame
		{
			get { return m_frame; }
			set { m_frame = value; }
		}

		/// <summary>The page it was last asked to load.</summary>
		public string URL { get { return m_url; } }

		public bool IsShowing { get { return m_showing; } }

		public void LoadRequest(string url)
		{
			m_url = url ?? "";
			m_loading = true;
			Debug.Log("[WebView] load " + m_url);
		}

		public void StopLoading()
		{
			if (!m_loading) return;
			m_loading = false;
			Debug.Log("[WebView] stop loading " + m_url);
		}

		public void Show()
		{
			m_showing = true;
			Debug.Log("[WebView] show " + m_url + " in " + m_frame);
		}

		public void Hide()
		{
			if (!m_showing) return;
			m_showing = false;
			Debug.Log("[WebView] hide " + m_url);
		}
	}
}
