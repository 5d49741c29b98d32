/*
 * Wraps a struct value so subclasses can expose named instances as public static fields;
 * reflection over those fields maps a name to a value in Parse and a value back to its field name
 * in ToString.
 */
using System;

namespace TorvoZo.Oss.Common
{
	/// <summary>
	/// Base class for strongly typed enumerations.
	/// </summary>
	public abstract class EnumEx<T> where T : struct
	{
		protected T _t;

		protected EnumEx()
		{
			_t = default(T);
		}

		protected EnumEx(T t)
		{
			_t = t;
		}

		protected EnumEx(T t, string value)
		{
			_t = t;
		}

		public static implicit operator T(EnumEx<T> obj)
		{
			return obj._t;
		}

		/// <summary>
		/// The name match is exact and case-sensitive; null is returned when no public static field
		/// of that type has the name.
		/// </summary>
		public static object Parse(string s, Type type)
		{
			foreach (System.Reflection.FieldInfo fi in type.GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public))
			{
				if (s.Equals(fi.Name))
				{
					return fi.GetValue(null);
				}
			}
			return null;
		}

		public override int GetHashCode()
		{
			return _t.GetHashCode();
		}

		public override string ToString()
		{
			string result = string.Empty;
			foreach (System.Reflection.FieldInfo fi in GetType().GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public))
			{
				T value = ((EnumEx<T>)fi.GetValue(this))._t;
				if (_t.Equals(value))
				{
					result = fi.Name;
					break;
				}
			}

			return result;
		}
	}
}
