// Stand-in for NGUI's EventDelegate: a callback kept as a target script and a method name, so that
// it survives Object.Instantiate (the copy points at the cloned script) and two delegates to the
// same method compare equal (List<EventDelegate>.Contains finds them). Execute calls the method
// whatever its access, with the defaults of its optional parameters; one returning IEnumerator is
// started as a coroutine on its target.
// Written for this project from the game's call sites; see README.md.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;

[Serializable]
public class EventDelegate
{
	public delegate void Callback();

	const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

	[SerializeField] MonoBehaviour m_target;
	[SerializeField] string m_methodName;
	[NonSerialized] Callback m_callback;

	public EventDelegate() { }

	public EventDelegate(Callback call) { Set(call); }

	public EventDelegate(MonoBehaviour target, string methodName)
	{
		m_target = target;
		m_methodName = methodName;
	}

	/// <summary>The script whose method is called (null for a callback that has no script behind it).</summary>
	public MonoBehaviour target
	{
		get { return m_target; }
		set
		{
			m_target = value;
			m_callback = null;
		}
	}

	public string methodName
	{
		get { return m_methodName; }
		set
		{
			m_methodName = value;
			m_callback = null;
		}
	}

	void Set(Callback call)
	{
		m_callback = call;
		MonoBehaviour mb = call != null ? call.Target as MonoBehaviour : null;
		if (mb != null)
		{
			m_target = mb;
			m_methodName = call.Method.Name;
		}
		else
		{
			m_target = null;
			m_methodName = call != null ? call.Method.Name : null;
		}
	}

	/// <summary>Calls the callback; false when there was nothing to call or its script is destroyed.</summary>
	public bool Execute()
	{
		bool hasTarget = !ReferenceEquals(m_target, null);
		if (hasTarget && m_target == null) return false;
		if (m_callback != null)
		{
			m_callback();
			return true;
		}
		if (!hasTarget || string.IsNullOrEmpty(m_methodName)) return false;
		MethodInfo method = FindMethod(m_target.GetType(), m_methodName);
		if (method == null)
		{
			Debug.LogError("Could not find method '" + m_methodName + "' on " + m_target.GetType().Name);
			return false;
		}
		object result;
		try { result = method.Invoke(m_target, Array.ConvertAll(method.GetParameters(), p => p.DefaultValue)); }
		catch (TargetInvocationException e)
		{
			ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			throw;
		}
		IEnumerator routine = result as IEnumerator;
		if (routine != null && method.ReturnType == typeof(IEnumerator)) m_target.StartCoroutine(routine);
		return true;
	}

	static MethodInfo FindMethod(Type type, string name)
	{
		for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			foreach (MethodInfo m in t.GetMethods(Flags))
				if (m.Name == name && Array.TrueForAll(m.GetParameters(), p => p.IsOptional) && !m.IsGenericMethodDefinition) return m;
		return null;
	}

	/// <summary>
	/// Runs every delegate of the list in order. A null list or entry is skipped; an entry that a
	/// callback removes before its turn does not run, and one added while the list runs waits for
	/// the next time.
	/// </summary>
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null || list.Count == 0) return;
		EventDelegate[] snapshot = list.ToArray();
		foreach (EventDelegate d in snapshot)
		{
			if (d == null || !ContainsSame(list, d)) continue;
			d.Execute();
		}
	}

	static bool ContainsSame(List<EventDelegate> list, EventDelegate d)
	{
		foreach (EventDelegate e in list)
			if (ReferenceEquals(e, d)) return true;
		return false;
	}

	/// <summary>True when the delegate calls the same method on the same object as this one.</summary>
	public bool Equals(Callback call)
	{
		if (call == null) return false;
		if (m_callback != null && m_callback.Equals(call)) return true;
		MonoBehaviour mb = call.Target as MonoBehaviour;
		return mb != null && ReferenceEquals(mb, m_target) && call.Method.Name == m_methodName;
	}

	public override bool Equals(object obj)
	{
		Callback call = obj as Callback;
		if (call != null) return Equals(call);
		EventDelegate other = obj as EventDelegate;
		if (other == null) return false;
		if (ReferenceEquals(other, this)) return true;
		bool mine = !ReferenceEquals(m_target, null), theirs = !ReferenceEquals(other.m_target, null);
		if (mine || theirs) return mine && theirs && ReferenceEquals(m_target, other.m_target) && m_methodName == other.m_methodName;
		if (m_callback != null || other.m_callback != null) return Equals(m_callback, other.m_callback);
		return m_methodName == other.m_methodName;
	}

	public override int GetHashCode()
	{
		if (!ReferenceEquals(m_target, null))
			return m_target.GetHashCode() * 31 + (m_methodName != null ? m_methodName.GetHashCode() : 0);
		if (m_callback != null) return m_callback.GetHashCode();
		return m_methodName != null ? m_methodName.GetHashCode() : 0;
	}

	public override string ToString()
	{
		if (!ReferenceEquals(m_target, null)) return m_target.GetType().Name + "/" + m_methodName;
		return m_methodName ?? "[delegate]";
	}
}
