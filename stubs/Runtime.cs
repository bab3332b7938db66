// Stand-in for the Boo.Lang and UnityScript.Lang runtimes that compiled UnityScript calls (see shared/ENGINE.md):
// not their code; it does by reflection and conversion what the members' names say, for the forms src/ calls.
using System.Collections;
using System.Collections.Generic;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static object Coerce(object value, System.Type toType) =>
			value == null || toType.IsInstanceOfType(value) ? value : System.Convert.ChangeType(value, toType);

		// A property, or else a field, by name.
		public static object GetProperty(object target, string name)
		{
			System.Type type = target.GetType();
			System.Reflection.PropertyInfo property = type.GetProperty(name);
			return property != null ? property.GetValue(target) : type.GetField(name).GetValue(target);
		}

		public static float UnboxSingle(object value) => System.Convert.ToSingle(value);

		public static string op_Addition(string lhs, string rhs) => lhs + rhs;

		public static string op_Addition(string lhs, object rhs) => lhs + rhs;

		public static string op_Addition(object lhs, string rhs) => lhs + rhs;

		public static object InvokeBinaryOperator(string operatorName, object lhs, object rhs)
		{
			if (operatorName == "op_Addition" && (lhs is string || rhs is string))
				return string.Concat(lhs, rhs);
			throw new System.NotSupportedException(operatorName + " on " + lhs?.GetType() + " and " + rhs?.GetType());
		}
	}
}

namespace UnityScript.Lang
{
	// A growable list: setting the item at length appends it.
	public class Array : IEnumerable
	{
		readonly List<object> items = new List<object>();

		public static explicit operator Array(System.Array source)
		{
			Array result = new Array();
			foreach (object item in source)
				result.items.Add(item);
			return result;
		}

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

		public IEnumerator GetEnumerator() => new Cursor { array = this };

		internal class Cursor : IEnumerator
		{
			internal Array array;
			internal int index = -1;

			public object Current => array[index];

			public bool MoveNext() => ++index < array.length;

			public void Reset() => index = -1;
		}
	}

	public static class UnityRuntimeServices
	{
		public static IEnumerator GetEnumerator(object collection) => ((IEnumerable)collection).GetEnumerator();

		// Writes the loop variable back into the array being walked.
		public static void Update(IEnumerator enumerator, object newValue)
		{
			if (enumerator is Array.Cursor cursor)
				cursor.array[cursor.index] = newValue;
		}

		public static object Invoke(object target, string name, object[] args, System.Type scriptBaseType) =>
			target.GetType().GetMethod(name, System.Type.GetTypeArray(args)).Invoke(target, args);
	}
}
