// Stand-in for the Unity engine's message dispatch: engine messages (Awake, Update, ...) and
// SendMessage reach a script's method by name, whatever its access, and a method that returns
// IEnumerator is started as a coroutine. Written for this project; see README.md.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Finds a script's methods of a given name by reflection, walking from its own type up toward
	/// MonoBehaviour, and caches them per type and name. Invoke prefers a one-argument overload
	/// that fits the value, else a parameterless one, reports exceptions thrown by the called
	/// method into Engine.Errors, and starts an IEnumerator result as a coroutine.
	/// </summary>
	internal static class Messages
	{
		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo[]> s_cache = new Dictionary<KeyValuePair<Type, string>, MethodInfo[]>();

		static MethodInfo[] Find(Type type, string name)
		{
			KeyValuePair<Type, string> key = new KeyValuePair<Type, string>(type, name);
			MethodInfo[] found;
			if (s_cache.TryGetValue(key, out found)) return found;
			found = new MethodInfo[0];
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
			{
				List<MethodInfo> list = new List<MethodInfo>();
				foreach (MethodInfo m in t.GetMethods(Flags))
					if (m.Name == name && !m.IsGenericMethodDefinition) list.Add(m);
				if (list.Count > 0) { found = list.ToArray(); break; }
			}
			s_cache[key] = found;
			return found;
		}

		/// <summary>An engine message with no argument: nothing happens when the script has none.</summary>
		internal static void Call(Behaviour b, string name)
		{
			if (!(b is MonoBehaviour)) return;
			MethodInfo[] methods = Find(b.GetType(), name);
			if (methods.Length == 0) return;
			Invoke((MonoBehaviour)b, methods, null, false);
		}

		internal static bool Has(Component c, string name) { return c is MonoBehaviour && Find(c.GetType(), name).Length > 0; }

		/// <summary>Calls the method on every script of the object; true when one had it.</summary>
		internal static bool Deliver(GameObject go, string name, object value, bool hasValue)
		{
			bool any = false;
			foreach (Component c in go.m_components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || mb.m_destroyed) continue;
				MethodInfo[] methods = Find(mb.GetType(), name);
				if (methods.Length == 0) continue;
				any = true;
				Invoke(mb, methods, value, hasValue);
			}
			return any;
		}

		internal static void Send(GameObject go, string name, object value, bool hasValue, SendMessageOptions options)
		{
			if (go.m_destroyed || !go.activeInHierarchy) return;
			if (!Deliver(go, name, value, hasValue) && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + name + " has no receiver! (" + Engine.PathOf(go) + ")");
		}

		static void Invoke(MonoBehaviour target, MethodInfo[] methods, object value, bool hasValue)
		{
			MethodInfo method = null;
			object[] args = null;
			foreach (MethodInfo m in methods)
			{
				ParameterInfo[] ps = m.GetParameters();
				if (hasValue && ps.Length == 1 && (value == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(value)))
				{ method = m; args = new[] { value }; break; }
				if (ps.Length == 0 && method == null) { method = m; args = new object[0]; }
			}
			if (method == null)
			{
				ParameterInfo[] ps = methods[0].GetParameters();
				if (ps.Length == 1)
				{
					method = methods[0];
					Type pt = ps[0].ParameterType;
					object arg = hasValue ? Convert(value, pt) : (pt.IsValueType ? Activator.CreateInstance(pt) : null);
					args = new[] { arg };
				}
				else
				{
					Debug.LogError("Failed to call function " + methods[0].Name + " of class " + target.GetType().Name);
					return;
				}
			}
			object result;
			try { result = method.Invoke(target, args); }
			catch (TargetInvocationException e) { Report(target, method.Name, e.InnerException); return; }
			IEnumerator routine = result as IEnumerator;
			if (routine != null && method.ReturnType == typeof(IEnumerator)) target.StartCoroutine(routine);
		}

		static object Convert(object value, Type type)
		{
			try { return System.Convert.ChangeType(value, type); }
			catch (Exception) { return type.IsValueType ? Activator.CreateInstance(type) : null; }
		}

		internal static void Report(object target, string where, Exception e)
		{
			string line = "Exception in " + target.GetType().Name + "." + where + ": " + e;
			Engine.Errors.Add(line);
			Engine.Print("[Exception] " + line);
		}
	}
}
