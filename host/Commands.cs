/*
 * Turns each input line into simulated player input against the running scene. Run splits the line
 * into words and dispatches on the first one. A target is a component type name, resolved through
 * a cached lookup to the n-th active instance. Click does a whole press and release at the
 * object's screen point. Press, drag and release share the pressed object, a drag flag and the
 * last pointer position, so a drag or a release needs an earlier press. Each action then advances
 * the engine by Step, and problems are printed with a [host] prefix instead of ending the loop.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// One command a line, as a player's input: click, press, drag, release, key, wait, show, quit.
/// </summary>
public static class Commands
{
	/// <summary>
	/// Maps a type name to its resolved Component type. FindType fills it, so each name is searched
	/// in the assemblies only once.
	/// </summary>
	static readonly Dictionary<string, Type> s_types = new Dictionary<string, Type>();
	/// <summary>
	/// These hold the press in progress: Press sets them, Drag reads them and Release clears them.
	/// A null s_pressed means there is no press.
	/// </summary>
	static GameObject s_pressed;
	static bool s_dragged;
	static Vector3 s_pointer;

	/// <summary>Runs one line; false when the input asks to quit.</summary>
	public static bool Run(string line)
	{
		string[] words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		// Blank lines and lines starting with # are skipped and keep the loop going.
		if (words.Length == 0 || words[0].StartsWith("#")) return true;
		try
		{
			// A missing word makes words[n] throw IndexOutOfRangeException. It is caught below and
			// reported as a missing argument rather than ending input.
			switch (words[0])
			{
				case "click": Click(words[1]); break;
				case "press": Press(words[1], Number(words[2]), Number(words[3])); break;
				// Drag reads its coordinates from the third and fourth words, as press does; the
				// second word is not read.
				case "drag": Drag(Number(words[2]), Number(words[3])); break;
				case "release": Release(); break;
				case "key":
					Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
					Engine.Step();
					break;
				case "wait": Engine.Run(Number(words[1])); break;
				case "show": Show(); break;
				case "quit": return false;
				default: Say("unknown command: " + line); break;
			}
		}
		catch (IndexOutOfRangeException) { Say("missing argument: " + line); }
		catch (HostException e) { Say(e.Message); }
		return true;
	}

	class HostException : Exception
	{
		public HostException(string message) : base(message) { }
	}

	static void Say(string text) { Engine.Print("[host] " + text); }

	static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

	static Type FindType(string name)
	{
		Type type;
		if (s_types.TryGetValue(name, out type)) return type;
		foreach (Assembly assembly in new[] { typeof(DataCenter).Assembly, typeof(Engine).Assembly })
		{
			type = assembly.GetType(name);
			// Only Component subtypes count. A non-component type of that name is cleared, so the
			// next assembly is searched.
			if (type != null && typeof(Component).IsAssignableFrom(type)) break;
			type = null;
		}
		if (type == null) throw new HostException("no such type: " + name);
		s_types[name] = type;
		return type;
	}

	/// <summary>The active object named "Type" or "Type[n]" (the n-th active one, from 0).</summary>
	public static Component Find(string target)
	{
		int index = 0;
		int open = target.IndexOf('[');
		if (open >= 0)
		{
			// For example, "Lamp[2]" gives index 2 and type name "Lamp". Without brackets the
			// index stays 0.
			index = int.Parse(target.Substring(open + 1, target.IndexOf(']') - open - 1));
			target = target.Substring(0, open);
		}
		List<Component> active = new List<Component>();
		foreach (UnityEngine.Object o in Engine.Find(FindType(target)))
			if (((Component)o).gameObject.activeInHierarchy) active.Add((Component)o);
		if (index >= active.Count) throw new HostException("no active " + target + (index > 0 ? "[" + index + "]" : ""));
		return active[index];
	}

	static Vector3 ScreenPoint(Component c)
	{
		Vector3 p = c.transform.position;
		// Shifts the position by half the screen, so (0,0) on a 640x960 screen maps to (320,480).
		return new Vector3(p.x + Screen.width / 2f, p.y + Screen.height / 2f, 0);
	}

	/// <summary>A button (Type.Method, a public method) gets its call on release; a tap (Type) gets OnPress and OnClick.</summary>
	static void Click(string target)
	{
		int dot = target.IndexOf('.');
		string method = dot >= 0 ? target.Substring(dot + 1) : null;
		Component c = Find(dot >= 0 ? target.Substring(0, dot) : target);
		MethodInfo m = null;
		if (method != null)
		{
			// Walks up the base types because DeclaredOnly sees only methods declared on t itself.
			// Only public parameterless instance methods match.
			for (Type t = c.GetType(); t != null && m == null; t = t.BaseType)
				m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
			if (m == null) throw new HostException("no method " + target);
		}
		Input.MouseDown(ScreenPoint(c));
		if (m == null) c.gameObject.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
		Engine.Step();
		Input.MouseUp();
		if (m == null)
		{
			c.gameObject.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
			c.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
		}
		else if (c)
		{
			// Runs only if the component survived the step after mouse up. A returned IEnumerator
			// is started as a coroutine, and an exception thrown inside the method goes to
			// Engine.Errors instead of reaching Run.
			try
			{
				IEnumerator routine = m.Invoke(c, null) as IEnumerator;
				if (routine != null && c is MonoBehaviour) ((MonoBehaviour)c).StartCoroutine(routine);
			}
			catch (TargetInvocationException e)
			{
				Engine.Errors.Add(target + ": " + e.InnerException);
				Engine.Print("[Exception] " + target + ": " + e.InnerException);
			}
		}
		Engine.Step();
	}

	static void Press(string target, float x, float y)
	{
		Component c = Find(target);
		s_pressed = c.gameObject;
		s_dragged = false;
		s_pointer = new Vector3(x, y, 0);
		Input.MouseDown(s_pointer);
		s_pressed.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
		Engine.Step();
	}

	static void Drag(float x, float y)
	{
		if (s_pressed == null) throw new HostException("drag without a press");
		Vector3 next = new Vector3(x, y, 0);
		// The delta is taken from the previous pointer: pressed at (100,200), a drag to (130,180)
		// sends (30,-20).
		Vector2 delta = next - s_pointer;
		s_pointer = next;
		Input.MouseMove(next);
		// OnDragStart is sent only on the first drag after a press.
		if (!s_dragged) s_pressed.SendMessage("OnDragStart", SendMessageOptions.DontRequireReceiver);
		s_dragged = true;
		s_pressed.SendMessage("OnDrag", delta, SendMessageOptions.DontRequireReceiver);
		Engine.Step();
	}

	static void Release()
	{
		if (s_pressed == null) throw new HostException("release without a press");
		GameObject go = s_pressed;
		// Cleared before the messages, so a later drag or release needs a new press.
		s_pressed = null;
		Input.MouseUp();
		go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
		// A press with any drag ends as OnDragEnd, and one without a drag ends as OnClick.
		go.SendMessage(s_dragged ? "OnDragEnd" : "OnClick", SendMessageOptions.DontRequireReceiver);
		Engine.Step();
	}

	/// <summary>The screen: each active label's text by object path.</summary>
	public static List<string> Screenshot()
	{
		List<string> lines = new List<string>();
		foreach (UILabel label in Engine.Find<UILabel>())
			if (label.isActiveAndEnabled && !string.IsNullOrEmpty(label.text))
				lines.Add(Engine.PathOf(label.gameObject) + ": " + label.text.Replace("\n", "\\n"));
		return lines;
	}

	static void Show()
	{
		Engine.Print("[show] " + Application.loadedLevelName);
		foreach (string line in Screenshot()) Engine.Print("  " + line);
	}
}
