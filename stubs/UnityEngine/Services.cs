// Stand-in for the Unity engine's static services: Time (simulated), Input (set by the host for a
// frame), Application, Screen, Debug, PlayerPrefs (kept in one plain file) and Resources (the
// TextAssets copied to the build output; art, audio and prefabs as blank placeholders).
// Written for this project; see README.md.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class Time
	{
		static float s_time, s_real, s_delta, s_unscaledDelta;
		static int s_frame;
		internal static float s_levelLoadTime;

		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;

		public static float time { get { return s_time; } }
		public static float deltaTime { get { return s_delta; } }
		public static float unscaledDeltaTime { get { return s_unscaledDelta; } }
		public static float unscaledTime { get { return s_real; } }
		public static float realtimeSinceStartup { get { return s_real; } }
		public static float timeSinceLevelLoad { get { return s_time - s_levelLoadTime; } }
		public static int frameCount { get { return s_frame; } }

		internal static void Advance(float step)
		{
			s_frame++;
			s_unscaledDelta = step;
			s_delta = step * timeScale;
			s_real += step;
			s_time += s_delta;
		}

		internal static void Reset()
		{
			s_time = s_real = s_delta = s_unscaledDelta = s_levelLoadTime = 0f;
			s_frame = 0;
			timeScale = 1f;
		}
	}

	/// <summary>Keys and the pointer for one frame, set by the host (Engine.Press*, Engine.Mouse*).</summary>
	public static class Input
	{
		static readonly HashSet<KeyCode> s_nextKeys = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> s_keys = new HashSet<KeyCode>();
		static bool s_nextDown, s_nextUp, s_down, s_up, s_held;
		static Vector3 s_mouse = new Vector3(320, 480, 0);

		public static Vector3 mousePosition { get { return s_mouse; } }
		public static int touchCount { get { return s_held ? 1 : 0; } }
		public static bool anyKeyDown { get { return s_keys.Count > 0 || s_down; } }

		public static bool GetKeyDown(KeyCode key) { return s_keys.Contains(key); }
		/// <summary>
		/// GetKey is true only in the frame after PressKey, like GetKeyDown, and GetKeyUp is always
		/// false in this stub, unlike Unity, where GetKey stays true while a key is held and
		/// GetKeyUp is true in the frame it is released.
		/// </summary>
		public static bool GetKey(KeyCode key) { return s_keys.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return false; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && s_down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && s_up; }
		public static bool GetMouseButton(int button) { return button == 0 && (s_held || s_down); }

		/// <summary>The key counts as pressed during the next frame.</summary>
		public static void PressKey(KeyCode key) { s_nextKeys.Add(key); }

		/// <summary>The primary button goes down at the position during the next frame.</summary>
		public static void MouseDown(Vector3 position) { s_mouse = position; s_nextDown = true; }

		public static void MouseMove(Vector3 position) { s_mouse = position; }

		public static void MouseUp() { s_nextUp = true; }

		internal static void BeginFrame()
		{
			s_keys.Clear();
			s_keys.UnionWith(s_nextKeys);
			s_nextKeys.Clear();
			s_down = s_nextDown;
			s_up = s_nextUp;
			if (s_down) s_held = true;
			if (s_up) s_held = false;
			s_nextDown = s_nextUp = false;
		}

		internal static void EndFrame()
		{
			s_keys.Clear();
			s_down = s_up = false;
		}

		internal static void Reset()
		{
			EndFrame();
			s_nextKeys.Clear();
			s_nextDown = s_nextUp = s_held = false;
			s_mouse = new Vector3(320, 480, 0);
		}
	}

	public static class Application
	{
		internal static string s_loadedLevelName = "";

		public static bool isPlaying { get { return true; } }
		public static bool isEditor { get { return false; } }
		public static string loadedLevelName { get { return s_loadedLevelName; } }
		public static SystemLanguage systemLanguage { get { return Engine.SystemLanguage; } }
		/// <summary>
		/// A folder under the current directory in this stub, where Unity gives a per-user data
		/// folder that depends on the platform.
		/// </summary>
		public static string persistentDataPath { get { return Path.Combine(Directory.GetCurrentDirectory(), "PersistentData"); } }
		public static string streamingAssetsPath { get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); } }
		public static string dataPath { get { return AppContext.BaseDirectory; } }

		/// <summary>Loads the level at the end of the current frame.</summary>
		public static void LoadLevel(string name) { Engine.RequestLoad(name); }

		public static void OpenURL(string url) { Engine.Print("[OpenURL] " + url); }

		public static void Quit()
		{
			Engine.Print("[Application.Quit]");
			Engine.QuitRequested = true;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed, assignable fields in this stub, where Unity reports the actual screen size
		/// through read-only properties.
		/// </summary>
		public static int width = 640;
		public static int height = 960;
	}

	public static class Debug
	{
		public static bool isDebugBuild { get { return Engine.IsDebugBuild; } }

		public static void Log(object message) { Engine.Print("[Log] " + message); }
		/// <summary>
		/// The context object is ignored here; Unity uses it to point at that object in the editor.
		/// </summary>
		public static void Log(object message, Object context) { Log(message); }
		public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
		public static void LogWarning(object message) { Engine.Print("[Warning] " + message); }
		public static void LogWarning(object message, Object context) { LogWarning(message); }

		public static void LogError(object message)
		{
			Engine.Errors.Add(message + "");
			Engine.Print("[Error] " + message);
		}

		public static void LogError(object message, Object context) { LogError(message); }
		public static void LogErrorFormat(string format, params object[] args) { LogError(string.Format(format, args)); }
		public static void LogException(Exception e) { LogError(e); }
	}

	/// <summary>Kept in memory and saved to one plain file (Engine: PlayerPrefs.FilePath) on Save.</summary>
	public static class PlayerPrefs
	{
		public static string FilePath = Path.Combine(Directory.GetCurrentDirectory(), "PlayerPrefs.txt");
		static Dictionary<string, object> s_values;

		static Dictionary<string, object> Values
		{
			get
			{
				if (s_values == null) Load();
				return s_values;
			}
		}

		static void Load()
		{
			s_values = new Dictionary<string, object>();
			if (!File.Exists(FilePath)) return;
			foreach (string line in File.ReadAllLines(FilePath, Encoding.UTF8))
			{
				string[] cells = line.Split('\t');
				if (cells.Length < 3) continue;
				string key = Unescape(cells[0]);
				switch (cells[1])
				{
					case "int": s_values[key] = int.Parse(cells[2], CultureInfo.InvariantCulture); break;
					case "float": s_values[key] = float.Parse(cells[2], CultureInfo.InvariantCulture); break;
					default: s_values[key] = Unescape(cells[2]); break;
				}
			}
		}

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }

		static string Unescape(string s)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] != '\\' || i + 1 == s.Length) { sb.Append(s[i]); continue; }
				char n = s[++i];
				sb.Append(n == 't' ? '\t' : n == 'n' ? '\n' : n == 'r' ? '\r' : n);
			}
			return sb.ToString();
		}

		/// <summary>Forgets what is in memory, so the next read loads the file again.</summary>
		public static void Reload() { s_values = null; }

		/// <summary>
		/// Nothing reaches the file until Save is called in this stub, whereas Unity also writes
		/// the prefs out when the application quits.
		/// </summary>
		public static void Save()
		{
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, object> pair in Values)
			{
				string type = pair.Value is int ? "int" : pair.Value is float ? "float" : "string";
				string value = pair.Value is float ? ((float)pair.Value).ToString("R", CultureInfo.InvariantCulture)
					: pair.Value is int ? ((int)pair.Value).ToString(CultureInfo.InvariantCulture) : Escape((string)pair.Value);
				sb.Append(Escape(pair.Key)).Append('\t').Append(type).Append('\t').Append(value).Append('\n');
			}
			File.WriteAllText(FilePath, sb.ToString(), new UTF8Encoding(false));
		}

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { object v; return Values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { object v; return Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void SetFloat(string key, float value) { Values[key] = value; }
		public static void SetString(string key, string value) { Values[key] = value ?? ""; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { Values.Remove(key); }
		public static void DeleteAll() { Values.Clear(); }
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> s_placeholders = new Dictionary<string, Object>();

		static string TextPath(string path) { return Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt"); }

		public static Object Load(string path) { return Load(path, null); }

		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

		/// <summary>A TextAsset from Resources/path.txt; other kinds load as blank placeholders.</summary>
		public static Object Load(string path, Type type)
		{
			string file = TextPath(path);
			if ((type == null || type == typeof(TextAsset) || type == typeof(Object)) && File.Exists(file))
			{
				byte[] bytes = File.ReadAllBytes(file);
				return new TextAsset(bytes) { name = Path.GetFileName(path) };
			}
			if (type == typeof(TextAsset)) return null;
			// A path with no text file gives a blank placeholder here, an empty template
			// GameObject, a one-pixel Texture2D or an empty AudioClip, cached per type and path,
			// where Unity gives null for an asset that is not there.
			if (type == null || type == typeof(Object))
				type = path.StartsWith("Prefabs/") ? typeof(GameObject) : path.StartsWith("Audio") ? typeof(AudioClip) : typeof(Texture2D);
			string key = type.Name + ":" + path;
			Object found;
			if (s_placeholders.TryGetValue(key, out found) && found != null) return found;
			if (type == typeof(GameObject))
			{
				GameObject go = new GameObject(Path.GetFileName(path), false);
				go.m_state = Engine.RootState.Template;
				found = go;
			}
			else if (typeof(Texture).IsAssignableFrom(type)) found = new Texture2D(1, 1) { name = Path.GetFileName(path) };
			else if (type == typeof(AudioClip)) found = new AudioClip { name = Path.GetFileName(path) };
			else return null;
			s_placeholders[key] = found;
			return found;
		}
	}
}
