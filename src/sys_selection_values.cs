using System;
using System.Collections.Generic;

namespace CivilProt
{
	/// <summary>
	/// Titles and Int32 values of the selection columns, by case-insensitive column name, from a
	/// table loaded once into a static cache in ssv_key order.
	/// </summary>
	public class sys_selection_values : _sys_selection_values
	{
		private class Selection
		{
			public List<string> titles = new List<string>();
			public List<object> values = new List<object>();
		}

		/// <summary>
		/// A separate flag, so that an empty table is still queried only once.
		/// </summary>
		private static bool initCache = true;

		private static Dictionary<string, Selection> cache = new Dictionary<string, Selection>();

		/// <summary>
		/// True when the column has selection values, so it is edited with a drop-down.
		/// </summary>
		public static bool IsSelectionIdValid(string column)
		{
			LoadCache();
			return cache.ContainsKey(column.ToLower());
		}

		public static string[] GetSelectionTitles(string column)
		{
			LoadCache();
			return cache[column.ToLower()].titles.ToArray();
		}

		public static object[] GetSelectionValues(string column)
		{
			LoadCache();
			return cache[column.ToLower()].values.ToArray();
		}

		private static void LoadCache()
		{
			lock (cache)
			{
				if (!initCache)
				{
					return;
				}
				initCache = false;
				sys_selection_values query = new sys_selection_values();
				query.Query.AddOrderBy("ssv_key", MyGeneration.dOOdads.WhereParameter.Dir.ASC);
				if (query.Query.Load())
				{
					do
					{
						Selection selection;
						if (!cache.TryGetValue(query.Ssv_column.ToLower(), out selection))
						{
							selection = new Selection();
							cache.Add(query.Ssv_column.ToLower(), selection);
						}
						selection.titles.Add(query.Ssv_title);
						selection.values.Add(query.Ssv_value);
					}
					while (query.MoveNext());
				}
			}
		}
	}
}
