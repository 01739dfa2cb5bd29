// Stand-in for the Unity engine's player loop: the scene's objects, their life cycle (Awake,
// OnEnable/OnDisable, Start, Update), simulated time, deferred destruction and level loading by
// the recipes that the host registers. It renders nothing. Written for this project; see README.md.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Engine
	{
		internal enum RootState { Live, Building, Template }

		/// <summary>Simulated seconds per frame.</summary>
		public static float FrameStep = 1f / 30f;

		/// <summary>What Debug.isDebugBuild reports; the host runs a release build.</summary>
		public static bool IsDebugBuild = false;

		public static SystemLanguage SystemLanguage = SystemLanguage.English;

		/// <summary>Set by Application.Quit.</summary>
		public static bool QuitRequested;

		/// <summary>Errors logged and exceptions thrown by the game's code since the last Reset.</summary>
		public static readonly List<string> Errors = new List<string>();

		/// <summary>Every line that Debug and the stand-ins printed since the last Reset.</summary>
		public static readonly List<string> Log = new List<string>();

		public static bool PrintLog = true;

		static readonly List<GameObject> s_roots = new List<GameObject>();
		static readonly Dictionary<string, Action> s_scenes = new Dictionary<string, Action>();
		static readonly List<KeyValuePair<Object, float>> s_destroy = new List<KeyValuePair<Object, float>>();
		static int s_buildDepth;
		static string s_pendingLevel;

		internal static RootState NewRootState() { return s_buildDepth > 0 ? RootState.Building : RootState.Live; }

		internal static void AddRoot(GameObject go) { if (!s_roots.Contains(go)) s_roots.Add(go); }

		internal static void RemoveRoot(GameObject go) { s_roots.Remove(go); }

		/// <summary>Takes a root object out of the scene: an asset that is not alive until cloned.</summary>
		public static void MakeTemplate(GameObject go)
		{
			go.transform.root.gameObject.m_state = RootState.Template;
			RemoveRoot(go.transform.root.gameObject);
		}

		/// <summary>Prints a line of the game's output and keeps it in Log.</summary>
		public static void Print(string line)
		{
			Log.Add(line);
			if (PrintLog) Console.WriteLine(line);
		}

		// ---------------------------------------------------------------- life cycle

		internal static void RefreshTree(GameObject go)
		{
			foreach (Component c in go.m_components.ToArray()) RefreshComponent(c);
			foreach (Transform child in go.transform.m_children.ToArray())
				if (child.m_parent == go.transform) RefreshTree(child.m_gameObject);
		}

		internal static void RefreshComponent(Component c)
		{
			Behaviour b = c as Behaviour;
			if (b == null || c.m_destroyed) return;
			bool active = c.m_gameObject.activeInHierarchy;
			if (!active) Coroutines.StopAll(b);
			if (active && !b.m_awoken)
			{
				b.m_awoken = true;
				Messages.Call(b, "Awake");
				if (b.m_destroyed) return;
				active = c.m_gameObject.activeInHierarchy;
			}
			bool live = active && b.enabled;
			if (live && !b.m_live)
			{
				b.m_live = true;
				Messages.Call(b, "OnEnable");
			}
			else if (!live && b.m_live)
			{
				b.m_live = false;
				Messages.Call(b, "OnDisable");
			}
		}

		// ---------------------------------------------------------------- finding

		internal static IEnumerable<Object> FindAll(Type type, bool activeOnly)
		{
			foreach (GameObject root in s_roots.ToArray())
				foreach (Object o in FindIn(root, type, activeOnly))
					yield return o;
		}

		static IEnumerable<Object> FindIn(GameObject go, Type type, bool activeOnly)
		{
			if (go.m_destroyed || go.m_state != RootState.Live && go.transform.m_parent == null) yield break;
			if (activeOnly && !go.m_activeSelf) yield break;
			if (type.IsInstanceOfType(go)) yield return go;
			foreach (Component c in go.m_components.ToArray())
				if (!c.m_destroyed && type.IsInstanceOfType(c)) yield return c;
			foreach (Transform child in go.transform.m_children.ToArray())
				foreach (Object o in FindIn(child.m_gameObject, type, activeOnly))
					yield return o;
		}

		/// <summary>Every live object of type T, active ones only unless asked, in scene order.</summary>
		public static List<T> Find<T>(bool activeOnly = true) where T : Object
		{
			List<T> list = new List<T>();
			foreach (Object o in FindAll(typeof(T), activeOnly)) list.Add((T)o);
			return list;
		}

		public static List<Object> Find(Type type, bool activeOnly = true)
		{
			return new List<Object>(FindAll(type, activeOnly));
		}

		public static IList<GameObject> Roots { get { return s_roots.AsReadOnly(); } }

		/// <summary>The object's path from its root, as "Root/Child/Leaf".</summary>
		public static string PathOf(GameObject go)
		{
			string path = go.name;
			for (Transform t = go.transform.m_parent; t != null; t = t.m_parent) path = t.m_gameObject.name + "/" + path;
			return path;
		}

		// ---------------------------------------------------------------- destruction

		internal static void ScheduleDestroy(Object obj, float delay)
		{
			if (ReferenceEquals(obj, null) || obj.m_destroyed) return;
			if (obj is Transform) { Debug.LogError("Destroying the transform component is not allowed"); return; }
			s_destroy.Add(new KeyValuePair<Object, float>(obj, delay <= 0 ? -1f : Time.time + delay));
		}

		internal static void DestroyNow(Object obj)
		{
			if (ReferenceEquals(obj, null) || obj.m_destroyed) return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				Disable(go);
				MarkDestroyed(go);
				if (go.transform.m_parent != null) go.transform.m_parent.m_children.Remove(go.transform);
				else RemoveRoot(go);
				return;
			}
			Component c = obj as Component;
			if (c != null)
			{
				Behaviour b = c as Behaviour;
				if (b != null)
				{
					if (b.m_live) { b.m_live = false; Messages.Call(b, "OnDisable"); }
					Coroutines.StopAll(b);
					if (b.m_awoken) Messages.Call(b, "OnDestroy");
				}
				c.m_destroyed = true;
				c.m_gameObject.m_components.Remove(c);
				return;
			}
			obj.m_destroyed = true;
		}

		static void Disable(GameObject go)
		{
			foreach (Component c in go.m_components.ToArray())
			{
				Behaviour b = c as Behaviour;
				if (b == null) continue;
				if (b.m_live) { b.m_live = false; Messages.Call(b, "OnDisable"); }
				Coroutines.StopAll(b);
			}
			foreach (Transform child in go.transform.m_children.ToArray()) Disable(child.m_gameObject);
		}

		static void MarkDestroyed(GameObject go)
		{
			foreach (Component c in go.m_components.ToArray())
			{
				Behaviour b = c as Behaviour;
				if (b != null && b.m_awoken && !b.m_destroyed) Messages.Call(b, "OnDestroy");
				c.m_destroyed = true;
			}
			go.m_destroyed = true;
			foreach (Transform child in go.transform.m_children.ToArray()) MarkDestroyed(child.m_gameObject);
		}

		static void RunDestroys(bool endOfFrame)
		{
			for (int i = 0; i < s_destroy.Count; i++)
			{
				KeyValuePair<Object, float> d = s_destroy[i];
				if (d.Value < 0 ? endOfFrame : d.Value <= Time.time)
				{
					s_destroy.RemoveAt(i--);
					DestroyNow(d.Key);
				}
			}
		}

		// ---------------------------------------------------------------- scenes

		/// <summary>Registers the recipe that builds a level; it adds root components with SceneBuilder.</summary>
		public static void RegisterScene(string name, Action build) { s_scenes[name] = build; }

		public static bool HasScene(string name) { return s_scenes.ContainsKey(name); }

		public static IEnumerable<string> SceneNames { get { return s_scenes.Keys; } }

		internal static void RequestLoad(string name)
		{
			if (!s_scenes.ContainsKey(name))
			{
				Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			s_pendingLevel = name;
		}

		/// <summary>Destroys every object not kept with DontDestroyOnLoad and builds the named level now.</summary>
		public static void LoadScene(string name)
		{
			Action build;
			if (!s_scenes.TryGetValue(name, out build)) throw new ArgumentException("No recipe for level " + name);
			s_pendingLevel = null;
			foreach (GameObject root in s_roots.ToArray())
				if (!root.m_keepOnLoad) DestroyNow(root);
			Application.s_loadedLevelName = name;
			Time.s_levelLoadTime = Time.time;
			Build(build);
		}

		/// <summary>Runs a recipe: the objects it makes stay asleep until it ends, then wake in order.</summary>
		public static void Build(Action build)
		{
			int first = s_roots.Count;
			s_buildDepth++;
			try { build(); }
			finally { s_buildDepth--; }
			if (s_buildDepth > 0) return;
			List<GameObject> made = new List<GameObject>();
			foreach (GameObject root in s_roots.ToArray())
				if (root.m_state == RootState.Building) made.Add(root);
			foreach (GameObject root in made) root.m_state = RootState.Live;
			foreach (GameObject root in made)
				if (!root.m_destroyed) RefreshTree(root);
		}

		// ---------------------------------------------------------------- the frame

		/// <summary>Runs one frame: time, Start, contacts, Update, coroutines, destruction, level load.</summary>
		public static void Step()
		{
			Time.Advance(FrameStep);
			Input.BeginFrame();
			foreach (Behaviour b in Live()) if (!b.m_started && b.isActiveAndEnabled) { b.m_started = true; Messages.Call(b, "Start"); }
			Physics2D.Contacts(s_roots);
			foreach (Behaviour b in Live()) if (b.m_started && b.isActiveAndEnabled) Messages.Call(b, "Update");
			Coroutines.Resume();
			foreach (Behaviour b in Live()) if (b.m_started && b.isActiveAndEnabled) Messages.Call(b, "LateUpdate");
			RunDestroys(true);
			Input.EndFrame();
			if (s_pendingLevel != null) LoadScene(s_pendingLevel);
		}

		/// <summary>Runs frames for the given simulated (unscaled) seconds.</summary>
		public static void Run(float seconds)
		{
			float end = Time.realtimeSinceStartup + seconds - FrameStep * 0.5f;
			while (Time.realtimeSinceStartup < end && !QuitRequested) Step();
		}

		static List<Behaviour> Live()
		{
			List<Behaviour> list = new List<Behaviour>();
			foreach (GameObject root in s_roots.ToArray()) CollectLive(root, list);
			return list;
		}

		static void CollectLive(GameObject go, List<Behaviour> list)
		{
			if (!go.m_activeSelf || go.m_destroyed || go.m_state != RootState.Live && go.transform.m_parent == null) return;
			foreach (Component c in go.m_components)
			{
				Behaviour b = c as Behaviour;
				if (b != null && b is MonoBehaviour && b.enabled) list.Add(b);
			}
			foreach (Transform child in go.transform.m_children) CollectLive(child.m_gameObject, list);
		}

		/// <summary>Clears the scene, time, input, logs and stored prefs' cache, for a fresh start (tests).</summary>
		public static void Reset()
		{
			foreach (GameObject root in s_roots.ToArray()) DestroyNow(root);
			s_roots.Clear();
			s_destroy.Clear();
			s_pendingLevel = null;
			s_buildDepth = 0;
			Coroutines.Clear();
			Physics2D.Clear();
			Time.Reset();
			Input.Reset();
			Errors.Clear();
			Log.Clear();
			QuitRequested = false;
			Application.s_loadedLevelName = "";
			Random.InitState(1);
			PlayerPrefs.Reload();
		}
	}
}
