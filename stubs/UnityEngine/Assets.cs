// Stand-in for the Unity engine's assets and media components: TextAsset, blank textures and
// audio clips, an AudioSource that keeps its clip and volume and plays nothing, particle systems
// and renderers that hold their values, a Camera mapping UI units to screen pixels, and the
// attributes and enums the scripts name. Written for this project; see README.md.
using System;
using System.Collections;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		readonly byte[] m_bytes;

		public TextAsset() : this(new byte[0]) { }

		internal TextAsset(byte[] bytes) { m_bytes = bytes; }

		public string text { get { return new UTF8Encoding(false).GetString(m_bytes).TrimStart('\uFEFF'); } }

		public byte[] bytes { get { return m_bytes; } }
	}

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public enum TextureFormat { Alpha8, ARGB4444, RGB24, RGBA32, ARGB32, RGB565, RGBA4444 }

	/// <summary>A blank texture: it keeps its size and accepts any image bytes.</summary>
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }

		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }

		public bool LoadImage(byte[] data) { return data != null; }

		public void Apply() { }
	}

	public class AudioClip : Object
	{
		public float length { get { return 0f; } }
	}

	/// <summary>Plays nothing: keeps its clip, volume and playing state.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public bool loop;
		public bool mute;
		public float time;
		[NonSerialized] bool m_playing;

		public bool isPlaying { get { return m_playing; } }

		public void Play() { m_playing = clip != null; time = 0f; }
		public void Stop() { m_playing = false; }
		public void Pause() { m_playing = false; }
		public void PlayOneShot(AudioClip clip) { }
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public int sortingOrder;
	}

	public class ParticleSystemRenderer : Renderer
	{
		public float lengthScale = 2f;
		public float velocityScale;
	}

	/// <summary>Emits nothing: keeps its settings and playing state.</summary>
	public class ParticleSystem : Component
	{
		public float startSize = 1f;
		public float startSpeed = 5f;
		public float startLifetime = 5f;
		public Color startColor = Color.white;
		public float duration = 5f;
		public bool loop = true;
		public bool playOnAwake = true;
		[NonSerialized] bool m_playing;

		public bool isPlaying { get { return m_playing; } }

		public void Play() { m_playing = true; }
		public void Play(bool withChildren) { Play(); }
		public void Stop() { m_playing = false; }
		public void Stop(bool withChildren) { Stop(); }
		public void Pause() { m_playing = false; }
		public void Clear() { }
		public void Simulate(float t, bool withChildren, bool restart) { }
	}

	/// <summary>Maps the UI's world units (one unit a pixel, origin at the centre) to screen pixels.</summary>
	public class Camera : Behaviour
	{
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			return new Vector3(position.x + Screen.width / 2f, position.y + Screen.height / 2f, position.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return new Vector3(position.x - Screen.width / 2f, position.y - Screen.height / 2f, position.z);
		}
	}

	[Serializable]
	public struct Keyframe
	{
		public float time, value;

		public Keyframe(float time, float value) { this.time = time; this.value = value; }
	}

	/// <summary>A curve through its keys, linear between them (the identity when it has none).</summary>
	[Serializable]
	public class AnimationCurve
	{
		public Keyframe[] keys = new Keyframe[0];

		public AnimationCurve() { }

		public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }

		public float Evaluate(float t)
		{
			if (keys == null || keys.Length == 0) return t;
			if (t <= keys[0].time) return keys[0].value;
			for (int i = 1; i < keys.Length; i++)
				if (t <= keys[i].time)
				{
					float span = keys[i].time - keys[i - 1].time;
					float f = span > 0 ? (t - keys[i - 1].time) / span : 1f;
					return keys[i - 1].value + (keys[i].value - keys[i - 1].value) * f;
				}
			return keys[keys.Length - 1].value;
		}
	}

	public class AssetBundle : Object
	{
		public Object[] LoadAll() { return new Object[0]; }

		public void Unload(bool unloadAllLoadedObjects) { }
	}

	/// <summary>Reads file:// addresses from disk; any other address fails with an error.</summary>
	public sealed class WWW : IEnumerator, IDisposable
	{
		readonly byte[] m_bytes;
		public readonly string url;

		public WWW(string url)
		{
			this.url = url;
			const string scheme = "file://";
			string path = url.StartsWith(scheme) ? url.Substring(scheme.Length) : null;
			if (path != null && File.Exists(path)) m_bytes = File.ReadAllBytes(path);
			else error = "Couldn't open " + url;
		}

		public string error { get; private set; }
		public bool isDone { get { return true; } }
		public byte[] bytes { get { return m_bytes; } }
		public string text { get { return m_bytes == null ? "" : Encoding.UTF8.GetString(m_bytes); } }
		public Texture2D texture { get { return new Texture2D(1, 1); } }
		public AssetBundle assetBundle { get { return m_bytes == null ? null : new AssetBundle(); } }

		public void Dispose() { }

		object IEnumerator.Current { get { return null; } }
		bool IEnumerator.MoveNext() { return false; }
		void IEnumerator.Reset() { }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public Type m_Type0;

		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public enum SystemLanguage { Chinese, English, Japanese, Korean, ChineseSimplified, ChineseTraditional, Unknown }

	public enum KeyCode
	{
		None, Backspace, Tab, Return, Escape, Space,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow, DownArrow, RightArrow, LeftArrow,
		F1, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
		Mouse0, Mouse1
	}
}
