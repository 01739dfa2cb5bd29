using System.Reflection;
using UnityEngine;

namespace Sylelia.Utils
{
	/// <summary>
	/// Checks that a script's inspector references were assigned, so a missing link shows up as an
	/// error at start instead of a null reference later.
	/// </summary>
	public static class CheckTool
	{
		/// <summary>
		/// Logs an error for each public or [SerializeField] field of T that holds a Unity object and
		/// was left unassigned. True when one was.
		/// </summary>
		public static bool IsParameterHasNull<T>(T obj)
		{
			bool hasNull = false;
			FieldInfo[] fields = typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			foreach (FieldInfo field in fields)
			{
				if (!field.IsPublic && !field.IsDefined(typeof(SerializeField), false))
				{
					continue;
				}
				if (!typeof(Object).IsAssignableFrom(field.FieldType))
				{
					continue;
				}
				// Unity objects compare equal to null once destroyed, so the cast keeps that rule.
				Object value = field.GetValue(obj) as Object;
				if (value == null)
				{
					Debug.LogError(string.Format("{0}.{1} is not assigned. ({2})", typeof(T).Name, field.Name, obj));
					hasNull = true;
				}
			}
			return hasNull;
		}

		/// <summary>
		/// Logs an error when the reference is null (or a destroyed Unity object). True when it is.
		/// </summary>
		public static bool IsNull(object obj)
		{
			bool isNull = obj == null || (obj is Object && (Object)obj == null);
			if (isNull)
			{
				Debug.LogError("CheckTool.IsNull: the reference is null.");
			}
			return isNull;
		}
	}
}
