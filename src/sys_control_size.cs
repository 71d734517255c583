/*
 * Looks up stored control sizes by name, lower-casing both the stored keys and the lookup so case
 * does not matter. The table is read once into a static cache, and an unknown name gives a 0 by 0
 * size.
 */
using System;
using MyGeneration.dOOdads;

namespace CivilProt
{
	public class sys_control_size : _sys_control_size
	{
		private static bool initCache = true;

		private static System.Collections.Generic.Dictionary<string, System.Drawing.Size>
      cache = new System.Collections.Generic.Dictionary<string, System.Drawing.Size>();

		public static System.Drawing.Size GetSize(string id)
		{
			LoadCache();
			System.Drawing.Size		value;
			if (!cache.TryGetValue(id.ToLower(), out value))
			{
        return new System.Drawing.Size(0, 0);
			}
			return value;
		}
		
    private static void LoadCache()
    {
      lock(cache)
      {
        if (!initCache)
        {
          return;
        }
        // The flag is cleared before loading, so an empty or failed load is never retried.
        initCache = false;
        sys_control_size	query = new sys_control_size();
        if (query.Query.Load())
        {
          do
          {
            cache.Add(query.Csz_name.ToLower(), new System.Drawing.Size(query.Csz_width, query.Csz_height));
          }
          while (query.MoveNext());
        }
      }
    }
	}
}
