/*
 * Serves output strings by name from a process-wide cache of the sys_outputs table, filled once on
 * first use and matched without regard to case.
 */
using System;
using System.Collections.Generic;

namespace CivilProt
{
    public class sys_outputs : _sys_outputs
    {
        /// <summary>
        /// A missing name comes back in angle brackets, so GetStr("Exporting") yields
        /// "&lt;Exporting&gt;" when absent.
        /// </summary>
        public static String GetStr(String id)
        {
            LoadCache();

            String result;
            if (! cache.TryGetValue(id.ToLower(), out result))
                return "<" + id + ">";
            return result;
        }
            
        /// <summary>
        /// Null instead marks a missing name.
        /// </summary>
        public static String GetStrOrNull(String id) 
        {
            LoadCache();

            String result;
            if (! cache.TryGetValue(id.ToLower(), out result))
                return null;
            return result;
        }

        private static void LoadCache()
        {
            lock (cache)
            {
                // A non-empty cache counts as loaded; an empty table leaves it empty, so loading
                // is retried on every call.
                if (cache.Count > 0)
                    return;

                sys_outputs col = new sys_outputs();
                if (col.Query.Load())
                {
                    do
                    {
                        // Two names differing only in case would make Add throw.
                        cache.Add(col.Sou_name.ToLower(), col.Sou_output);
                    } while (col.MoveNext());
                }
            }
        }

        #region Cache

        private static Dictionary<String, String> cache = new Dictionary<string, string>();
        
        #endregion
    }
}
