// Stand-in for UnityScript's runtime (namespaces Boo.Lang.Runtime and UnityScript.Lang), which no
// registry serves: the dynamic Array and the unboxing helper that the converted scripts call.
using System;
using System.Collections.Generic;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static int UnboxInt32(object value) { return Convert.ToInt32(value); }
	}
}

namespace UnityScript.Lang
{
	/// <summary>A list of any values: setting an index past the end grows it; sort() puts it in ascending order.</summary>
	public class Array
	{
		readonly List<object> items = new List<object>();

		public object this[int index]
		{
			get { return items[index]; }
			set
			{
				while (items.Count <= index) items.Add(null);
				items[index] = value;
			}
		}

		public void sort() { items.Sort(Comparer<object>.Default); }
	}
}
