// Stand-in for NGUI's controls (UIProgressBar, UISlider, UIToggle, UIInput), UISpriteAnimation and
// UICamera: they hold the value the game sets; a progress bar or toggle whose value changes runs
// its onChange delegates with `current` pointing at it, as NGUI does; a press or drag moves a slider
// along its widget; a tap flips a toggle (one of a group turns the others off). Nothing is drawn.
// Written for this project from the game's call sites; see README.md.
using System.Collections.Generic;
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
	/// <summary>The bar whose onChange delegates are running.</summary>
	public static UIProgressBar current;

	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] float m_value = 1f;

	/// <summary>0 to 1; a different value runs onChange.</summary>
	public float value
	{
		get { return m_value; }
		set
		{
			float v = Mathf.Clamp01(value);
			if (v == m_value) return;
			m_value = v;
			UIProgressBar before = current;
			current = this;
			try { EventDelegate.Execute(onChange); }
			finally { current = before; }
		}
	}
}

/// <summary>A progress bar that a touch moves: a press or a drag sets its value to the touch point along its widget.</summary>
public class UISlider : UIProgressBar
{
	void OnPress(bool pressed)
	{
		if (pressed) Follow();
	}

	void OnDrag(Vector2 delta) { Follow(); }

	/// <summary>The left end of the slider's widget is 0, the right end 1; one without a widget stays put.</summary>
	void Follow()
	{
		UIWidget bar = GetComponent<UIWidget>();
		if (!enabled || bar == null) return;
		Vector3[] corners = bar.localCorners;
		float left = transform.TransformPoint(corners[0]).x + Screen.width / 2f;
		float right = transform.TransformPoint(corners[3]).x + Screen.width / 2f;
		value = (Input.mousePosition.x - left) / (right - left);
	}
}

public class UIToggle : MonoBehaviour
{
	/// <summary>The toggle whose onChange delegates are running.</summary>
	public static UIToggle current;

	public List<EventDelegate> onChange = new List<EventDelegate>();

	/// <summary>Toggles of one group (not 0) are radio buttons: one turned on turns the others off.</summary>
	public int group;

	[SerializeField] bool m_value;

	/// <summary>Checked or not; a different value runs onChange.</summary>
	public bool value
	{
		get { return m_value; }
		set
		{
			if (value == m_value) return;
			m_value = value;
			if (value && group != 0)
				foreach (UIToggle other in Engine.Find<UIToggle>())
					if (other != this && other.group == group) other.value = false;
			UIToggle before = current;
			current = this;
			try { EventDelegate.Execute(onChange); }
			finally { current = before; }
		}
	}

	/// <summary>A tap flips it; the one that is on in a group stays on.</summary>
	void OnClick()
	{
		if (enabled && !(m_value && group != 0)) value = !value;
	}
}

public class UIInput : MonoBehaviour
{
	[SerializeField] string m_value = "";

	/// <summary>The text typed in (set by a test or the host; nobody types here).</summary>
	public string value
	{
		get { return m_value; }
		set { m_value = value ?? ""; }
	}
}

/// <summary>Flips a sprite through the frames named namePrefix...; here it only keeps its state.</summary>
[RequireComponent(typeof(UISprite))]
public class UISpriteAnimation : MonoBehaviour
{
	public int framesPerSecond = 30;
	public bool loop = true;

	[SerializeField] string m_namePrefix = "";
	[System.NonSerialized] bool m_playing = true;

	public string namePrefix
	{
		get { return m_namePrefix; }
		set
		{
			if (m_namePrefix == value) return;
			m_namePrefix = value ?? "";
			ResetToBeginning();
		}
	}

	/// <summary>Playing while enabled in an active object, unless paused.</summary>
	public bool isPlaying { get { return m_playing && isActiveAndEnabled; } }

	public void Play() { m_playing = true; }

	public void Pause() { m_playing = false; }

	public void ResetToBeginning() { m_playing = true; }
}

/// <summary>The UI's camera; the host sends the touch messages (OnClick, OnPress, ...) itself.</summary>
public class UICamera : MonoBehaviour
{
	/// <summary>The camera that draws the UI: one that lives outside the scene.</summary>
	public static Camera currentCamera = MakeCamera();

	static Camera MakeCamera()
	{
		GameObject go = new GameObject("UI Camera", false);
		return go.AddComponent<Camera>();
	}
}
