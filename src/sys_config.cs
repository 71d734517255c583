using System;
using System.Collections.Generic;
using System.Drawing;

namespace CivilProt
{
	/// <summary>
	/// Settings by name from a table loaded once into a static cache; colors are written #RRGGBB.
	/// </summary>
	public class sys_config : _sys_config
	{
		/// <summary>
		/// A separate flag, so that an empty table is still queried only once.
		/// </summary>
		private static bool initCache = true;

		private static Dictionary<string, string> cache = new Dictionary<string, string>();

		public static int GetSplashTimeMs()
		{
			return Convert.ToInt32(GetValue("SplashTimeMs"));
		}

		/// <summary>
		/// Space-separated column names shown for classes without their own list.
		/// </summary>
		public static string GetDefaultDisplayColumns()
		{
			return GetValue("DefaultDisplayColumns");
		}

		public static Color GetActiveClassColor()
		{
			return ColorTranslator.FromHtml(GetValue("ActiveClassColor"));
		}

		public static Color GetInactiveClassColor()
		{
			return ColorTranslator.FromHtml(GetValue("InactiveClassColor"));
		}

		public static Color GetMandatoryPropertyBackgroundColor()
		{
			return ColorTranslator.FromHtml(GetValue("MandatoryPropertyBackgroundColor"));
		}

		/// <summary>
		/// A missing name throws KeyNotFoundException.
		/// </summary>
		private static string GetValue(string name)
		{
			LoadCache();
			return cache[name];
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
				sys_config query = new sys_config();
				if (query.Query.Load())
				{
					do
					{
						cache.Add(query.Cfg_name, query.Cfg_value);
					}
					while (query.MoveNext());
				}
			}
		}
	}
}
