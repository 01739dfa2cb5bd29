// Stand-in for the Unity engine's coroutines: StartCoroutine runs to the first yield, then the
// player loop resumes it after `yield return null` (next frame), WaitForSeconds (scaled time), a
// nested IEnumerator or another Coroutine. Written for this project; see README.md.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_Seconds;

		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_owner;
		internal readonly Stack<IEnumerator> m_stack = new Stack<IEnumerator>();
		internal bool m_done;
		internal Coroutine m_waitFor;
		internal float m_resumeAt = -1f;
		internal int m_resumeFrame;
	}

	internal static class Coroutines
	{
		static readonly List<Coroutine> s_running = new List<Coroutine>();

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine == null) return null;
			if (owner.m_destroyed || !owner.gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			Coroutine c = new Coroutine { m_owner = owner };
			c.m_stack.Push(routine);
			s_running.Add(c);
			Advance(c);
			return c;
		}

		internal static void Stop(Coroutine c)
		{
			if (c == null) return;
			c.m_done = true;
			s_running.Remove(c);
		}

		internal static void StopAll(Behaviour owner)
		{
			for (int i = s_running.Count - 1; i >= 0; i--)
				if (s_running[i].m_owner == (object)owner) { s_running[i].m_done = true; s_running.RemoveAt(i); }
		}

		internal static void Clear() { s_running.Clear(); }

		/// <summary>Runs the routine until it waits or ends.</summary>
		static void Advance(Coroutine c)
		{
			c.m_waitFor = null;
			c.m_resumeAt = -1f;
			while (!c.m_done)
			{
				IEnumerator top = c.m_stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception e)
				{
					Messages.Report(c.m_owner, "coroutine", e);
					Stop(c);
					return;
				}
				if (c.m_done) return;
				if (!moved)
				{
					c.m_stack.Pop();
					if (c.m_stack.Count == 0) { Stop(c); return; }
					continue;
				}
				object y = top.Current;
				IEnumerator nested = y as IEnumerator;
				if (nested != null) { c.m_stack.Push(nested); continue; }
				Coroutine other = y as Coroutine;
				if (other != null)
				{
					if (other.m_done) continue;
					c.m_waitFor = other;
					return;
				}
				WaitForSeconds w = y as WaitForSeconds;
				if (w != null)
				{
					c.m_resumeAt = Time.time + w.m_Seconds;
					return;
				}
				// Any other yield, WaitForEndOfFrame included, resumes on the next frame in this
				// stub, unlike Unity, which resumes a coroutine that yields WaitForEndOfFrame at
				// the end of the current frame.
				c.m_resumeFrame = Time.frameCount + 1;
				return;
			}
		}

		static bool Ready(Coroutine c)
		{
			if (c.m_waitFor != null) return c.m_waitFor.m_done;
			if (c.m_resumeAt >= 0f) return Time.time >= c.m_resumeAt;
			return Time.frameCount >= c.m_resumeFrame;
		}

		/// <summary>Resumes every coroutine whose wait is over; one that ends frees those waiting on it.</summary>
		internal static void Resume()
		{
			List<Coroutine> pending = new List<Coroutine>(s_running);
			bool progressed = true;
			while (progressed)
			{
				progressed = false;
				for (int i = 0; i < pending.Count; i++)
				{
					Coroutine c = pending[i];
					if (c.m_done) { pending.RemoveAt(i--); continue; }
					if (c.m_owner.m_destroyed) { Stop(c); pending.RemoveAt(i--); continue; }
					if (!Ready(c)) continue;
					pending.RemoveAt(i--);
					Advance(c);
					if (c.m_done) progressed = true;
				}
			}
		}
	}
}
