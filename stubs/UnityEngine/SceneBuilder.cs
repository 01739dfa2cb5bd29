// Stand-in for the Unity engine's scene files: a recipe adds root components and each of their
// unassigned public object fields is filled as a scene would have done: with an object of a game
// class that the recipe itself added (so panels that point at one another share it), else with a
// new child named after the field (a collider goes on the
// object itself, a tween waits to be played, each slot of an array gets its own child); a prefab
// field gets a template outside the scene that lives only when cloned.
// Written for this project; see README.md.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class SceneBuilder
	{
		/// <summary>More prefab fields than the naming rule finds, as "Type.field".</summary>
		public static readonly HashSet<string> PrefabFields = new HashSet<string>();

		/// <summary>Fields that the scene leaves empty because the code fills them, as "Type.field".</summary>
		public static readonly HashSet<string> LeaveEmpty = new HashSet<string>();

		static readonly Assembly s_stubs = typeof(Object).Assembly;
		static readonly List<Component> s_listed = new List<Component>();

		public static bool IsPrefabField(FieldInfo f)
		{
			return f.Name.StartsWith("original") || f.Name.StartsWith("myOriginal")
				|| PrefabFields.Contains(f.DeclaringType.Name + "." + f.Name) || PrefabFields.Contains(f.ReflectedType.Name + "." + f.Name);
		}

		/// <summary>Adds a component on a new object (under parent, or as a root) and wires its fields.</summary>
		public static T Add<T>(Transform parent = null) where T : Component { return (T)Add(typeof(T), parent); }

		public static Component Add(Type type, Transform parent = null)
		{
			Component made = null;
			Engine.Build(() =>
			{
				GameObject go = new GameObject(type.Name);
				made = go.AddComponent(type);
				s_listed.Add(made);
				Wire(made, null, 0);
				if (parent != null) go.transform.SetParent(parent, false);
			});
			return made;
		}

		/// <summary>Adds a component to an object of a scene being built, or of a template, and wires its fields.</summary>
		public static T AddTo<T>(GameObject go) where T : Component
		{
			T made = null;
			Engine.Build(() =>
			{
				made = (T)(go.GetComponent(typeof(T)) ?? go.AddComponent(typeof(T)));
				GameObject root = go.transform.root.gameObject;
				bool template = root.m_state == Engine.RootState.Template;
				if (!template) s_listed.Add(made);
				Wire(made, template ? root : null, 0);
			});
			return made;
		}

		/// <summary>Lets other objects' fields share a component that the wiring made.</summary>
		public static T Share<T>(T component) where T : Component
		{
			s_listed.Add(component);
			return component;
		}

		/// <summary>A template object (a prefab) with the component, its fields wired inside it.</summary>
		public static T Template<T>(string name) where T : Component { return (T)MakeTemplate(typeof(T), name, 0); }

		static Component MakeTemplate(Type type, string name, int depth)
		{
			Component made = null;
			Engine.Build(() =>
			{
				GameObject go = new GameObject(name);
				Engine.MakeTemplate(go);
				made = go.AddComponent(type);
				Wire(made, go, depth);
			});
			return made;
		}

		static void Wire(Component owner, GameObject template, int depth)
		{
			if (depth > 12 || owner.GetType().Assembly == s_stubs) return;
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public;
			foreach (FieldInfo f in owner.GetType().GetFields(flags))
			{
				if (f.IsInitOnly || f.IsNotSerialized || f.IsDefined(typeof(HideInInspector), false)) continue;
				if (f.DeclaringType.Assembly == s_stubs || LeaveEmpty.Contains(f.DeclaringType.Name + "." + f.Name)) continue;
				Type ft = f.FieldType;
				if (ft.IsArray)
				{
					Type et = ft.GetElementType();
					Array array = f.GetValue(owner) as Array;
					if (array == null || !Fillable(et)) continue;
					for (int i = 0; i < array.Length; i++)
					{
						Object current = array.GetValue(i) as Object;
						if (current == null) array.SetValue(Fill(owner, f, et, f.Name + i, template, depth, false), i);
					}
					continue;
				}
				if (!Fillable(ft)) continue;
				Object value = f.GetValue(owner) as Object;
				if (value == null) f.SetValue(owner, Fill(owner, f, ft, f.Name, template, depth, true));
			}
		}

		static bool Fillable(Type t)
		{
			return t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t) && !t.IsAbstract;
		}

		static Object Fill(Component owner, FieldInfo f, Type type, string name, GameObject template, int depth, bool shared)
		{
			bool prefab = IsPrefabField(f);
			if (prefab)
			{
				if (type == typeof(GameObject))
				{
					GameObject blank = new GameObject(name);
					Engine.MakeTemplate(blank);
					return blank;
				}
				if (type == typeof(Transform))
				{
					GameObject blank = new GameObject(name);
					Engine.MakeTemplate(blank);
					return blank.transform;
				}
				return MakeTemplate(type, name, depth + 1);
			}
			if (typeof(Collider2D).IsAssignableFrom(type) || typeof(Collider).IsAssignableFrom(type) || type == typeof(Rigidbody2D))
				return owner.GetComponent(type) ?? owner.gameObject.AddComponent(type);
			if (shared && type.Assembly != s_stubs && type != typeof(GameObject))
			{
				Component existing = FindExisting(type, template);
				if (existing != null) return existing;
			}
			GameObject child = new GameObject(name);
			child.transform.SetParent(owner.transform, false);
			if (type == typeof(GameObject)) return child;
			if (type == typeof(Transform)) return child.transform;
			Component c = child.AddComponent(type);
			// A scene's tweens wait for the game to play them.
			if (c is global::UITweener) ((Behaviour)c).enabled = false;
			Wire(c, template, depth + 1);
			return c;
		}

		/// <summary>In a template, its own root object; in the scene, what the recipe added.</summary>
		static Component FindExisting(Type type, GameObject template)
		{
			if (template != null) return template.GetComponent(type);
			s_listed.RemoveAll(c => c == null);
			return s_listed.Find(c => type.IsInstanceOfType(c));
		}
	}
}
