// Small working replacement for the two parts of the engine's script runtime that src/ calls: the
// script Array (UnityScript.Lang.Array) and the runtime's conversions (Boo.Lang.Runtime.RuntimeServices).
using System;
using System.Collections;
using System.Globalization;

namespace UnityScript.Lang
{
	public class Array : CollectionBase
	{
		public Array(params object[] items)
		{
			foreach (object item in items) List.Add(item);
		}

		/// <summary>Appends the value, then each of the items.</summary>
		public virtual void Add(object value, params object[] items)
		{
			List.Add(value);
			foreach (object item in items) List.Add(item);
		}

		public int length { get { return Count; } }

		public object this[int index] {
			get { return List[index]; }
			set { List[index] = value; }
		}
	}
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static float UnboxSingle(object value)
		{
			return Convert.ToSingle(value, CultureInfo.InvariantCulture);
		}

		public static int UnboxInt32(object value)
		{
			return Convert.ToInt32(value, CultureInfo.InvariantCulture);
		}
	}
}
