using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Ralnelix.Structural.ModelData.Helpers
{
	/// <summary>
	/// Several enums carry other parts' names as aliases (same value, declared after the members).
	/// ToString gives any one of a value's names; OwnName gives the member's own name, the first
	/// declared with that value (values with no single member, e.g. combined flags, as ToString).
	/// </summary>
	public static class EnumNames
	{
		private static readonly ConcurrentDictionary<Type, Dictionary<object, string>> Names = new ConcurrentDictionary<Type, Dictionary<object, string>>();

		public static string OwnName(this Enum value)
		{
			var names = Names.GetOrAdd(value.GetType(), type =>
			{
				var byValue = new Dictionary<object, string>();
				foreach (var field in type.GetFields(BindingFlags.Public | BindingFlags.Static).OrderBy(f => f.MetadataToken))
				{
					var fieldValue = field.GetValue(null);
					if (!byValue.ContainsKey(fieldValue))
						byValue.Add(fieldValue, field.Name);
				}

				return byValue;
			});
			return names.TryGetValue(value, out var name) ? name : value.ToString();
		}
	}
}
