// Stand-in for the UnityScript.Lang runtime's Array, which the scripts compiled from UnityScript use (see
// shared/ENGINE.md): not its code.
using System.Collections.Generic;

namespace UnityScript.Lang
{
	// A growable list: setting the item at length appends it.
	public class Array
	{
		readonly List<object> items = new List<object>();

		public int length => items.Count;

		public object this[int index]
		{
			get => items[index];
			set
			{
				if (index == items.Count) items.Add(value);
				else items[index] = value;
			}
		}
	}
}
