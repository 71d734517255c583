/*
 * Loads the SQLite column schema once and indexes each row by lowercased "table.column", so the
 * static getters can answer defaults, maximum lengths and nullability without querying again. Init
 * must run before any getter, because GetProperty reads both the map and the schema table that
 * Init fills.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Runtime.CompilerServices;
using System.Data;

using Mono.Data.Sqlite;

namespace CivilProt {
    /// <summary>
    /// Caches the column schema so column defaults, lengths and nullability can be looked up
    /// by "table.column", ignoring case.
    /// </summary>
    class DBSchema {

        static DataTable schema = null;
        static Dictionary<String, DataRow> map = new Dictionary<String, DataRow>();
        
        public static void Init() {
            String connStr = ConfigurationManager.AppSettings["dbConnection"] + MyGeneration.dOOdads.BusinessEntity.connSuffix;

            using (SqliteConnection conn = new SqliteConnection(connStr)) {
                conn.Open();
                schema = conn.GetSchema("Columns");
                conn.Close();
            }
            String key;
            foreach (DataRow row in schema.Rows) {
                key = row.ItemArray[schema.Columns["TABLE_NAME"].Ordinal].ToString() + "." 
                + row.ItemArray[schema.Columns["COLUMN_NAME"].Ordinal].ToString();
                key = key.ToLower();
                // Dictionary.Add throws on a duplicate key, so two columns whose names differ only
                // in case would make Init fail; a second call to Init fails the same way, since
                // map is never cleared.
                map.Add(key, row);
            }
        }

        // Returns a default value of the column or null.
        public static String GetDefault(String table, String column){
            if((bool)GetProperty(table, column, "COLUMN_HASDEFAULT"))
                return (String)GetProperty(table, column, "COLUMN_DEFAULT");
            else
                return null;
        }

        public static int GetMaxLen(String table, String column) {
            object maxLen = GetProperty(table, column, "CHARACTER_MAXIMUM_LENGTH");
            // Returns -1 when the schema row holds null or DBNull for the length, otherwise the
            // value converted to int.
            return (maxLen == null || maxLen == DBNull.Value) ? -1 : Convert.ToInt32(maxLen);
        }

        public static bool IsRequired(String table, String column){
            Object isNullable = GetProperty(table, column, "IS_NULLABLE");
            return !Convert.ToBoolean(isNullable);
        }

        private static Object GetProperty(String table, String column, String property) {
            String key = table + "." + column;
            key = key.ToLower();
            // An unknown table or column throws KeyNotFoundException rather than returning null.
            DataRow row = map[key];
            return row.ItemArray[schema.Columns[property].Ordinal];
        }

    }
}
