// Stands in for MyGeneration's dOOdads over SQLite (Mono.Data.Sqlite); written from its callers.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace MyGeneration.dOOdads
{
	/// <summary>
	/// Rows of one table or view in a DataTable, walked row by row through DefaultView; Save writes
	/// the changed rows back to MappingName by its primary key.
	/// </summary>
	public abstract class BusinessEntity
	{
		public static string connSuffix = "";

		// table name => primary key column and the table's own columns
		private static Dictionary<string, KeyValuePair<string, List<string>>> tableInfo =
			new Dictionary<string, KeyValuePair<string, List<string>>>();

		private DynamicQuery query;
		private DataTable table;
		private DataView view;
		private DataRow row;
		private int rowIndex;
		private bool eof = true;

		public string QuerySource { get; set; }

		public string MappingName { get; set; }

		public DynamicQuery Query
		{
			get
			{
				if (query == null) query = new DynamicQuery(this);
				return query;
			}
		}

		public DataView DefaultView
		{
			get
			{
				// The columns come from the table even before any load.
				if (view == null) Load("SELECT * FROM " + QuerySource + " LIMIT 0", null);
				return view;
			}
		}

		public string Sort
		{
			get { return DefaultView.Sort; }
			set
			{
				DefaultView.Sort = value;
				Rewind();
			}
		}

		public bool EOF
		{
			get { return eof; }
		}

		public bool MoveNext()
		{
			if (eof) return false;
			rowIndex++;
			eof = rowIndex >= view.Count;
			row = eof ? null : view[rowIndex].Row;
			return !eof;
		}

		public object GetColumn(string column)
		{
			return row[column];
		}

		public void SetColumn(string column, object value)
		{
			row[column] = value ?? DBNull.Value;
		}

		protected string GetString(string column)
		{
			object value = row[column];
			return value == DBNull.Value ? null : (string)value;
		}

		protected string GetAsString(string column)
		{
			return Convert.ToString(row[column]);
		}

		protected void SetAsString(string column, string value)
		{
			if (string.IsNullOrEmpty(value))
				row[column] = DBNull.Value;
			else
				row[column] = Convert.ChangeType(value, table.Columns[column].DataType);
		}

		public bool LoadAll()
		{
			return Load("SELECT * FROM " + QuerySource, null);
		}

		/// <summary>
		/// Jet SQL runs as written but for what SQLite lacks: "SELECT TOP n" becomes "LIMIT n" and a
		/// #date# literal a quoted one.
		/// </summary>
		public bool LoadFromRawSql(string sql)
		{
			Match top = Regex.Match(sql, @"^\s*SELECT\s+TOP\s+(\d+)\s", RegexOptions.IgnoreCase);
			if (top.Success)
			{
				sql = "SELECT " + sql.Substring(top.Length).TrimEnd().TrimEnd(';') + " LIMIT " + top.Groups[1].Value + ";";
			}
			sql = Regex.Replace(sql, @"#(\d{4}-\d\d-\d\d[ \d:]*)#", "'$1'");
			return Load(sql, null);
		}

		internal bool Load(string sql, List<SqliteParameter> parameters)
		{
			DataTable loaded = new DataTable(MappingName);
			Execute(delegate(SqliteCommand cmd)
			{
				cmd.CommandText = sql;
				if (parameters != null) cmd.Parameters.AddRange(parameters.ToArray());
				using (SqliteDataReader reader = cmd.ExecuteReader())
				{
					for (int i = 0; i < reader.FieldCount; i++)
					{
						// Unlike dOOdads, which fills the table with the provider's own column
						// types, this stub turns every Int64 column into Int32, so a stored value
						// outside the Int32 range fails to load.
						Type type = reader.GetFieldType(i);
						// Jet's Long Integer: keys and counts are Int32
						if (type == typeof(Int64)) type = typeof(Int32);
						loaded.Columns.Add(reader.GetName(i), type);
					}
					loaded.BeginLoadData();
					while (reader.Read())
					{
						object[] rowValues = new object[reader.FieldCount];
						reader.GetValues(rowValues);
						loaded.LoadDataRow(rowValues, true);
					}
					loaded.EndLoadData();
				}
			});
			table = loaded;
			view = table.DefaultView;
			Rewind();
			return !eof;
		}

		public void AddNew()
		{
			DataTable current = DefaultView.Table;
			row = current.NewRow();
			current.Rows.Add(row);
		}

		public void MarkAsDeleted()
		{
			row.Delete();
		}

		public void DeleteAll()
		{
			List<DataRow> rows = new List<DataRow>();
			foreach (DataRowView rowView in DefaultView)
				rows.Add(rowView.Row);
			foreach (DataRow deleted in rows)
				deleted.Delete();
		}

		public void RejectChanges()
		{
			DefaultView.Table.RejectChanges();
		}

		/// <summary>
		/// Inserts, updates and deletes the changed rows by the primary key of MappingName, sets the
		/// new key into an inserted row, then accepts the changes.
		/// </summary>
		public void Save()
		{
			DataTable current = DefaultView.Table;
			KeyValuePair<string, List<string>> info = GetTableInfo(MappingName);
			string key = info.Key;
			Execute(delegate(SqliteCommand cmd)
			{
				foreach (DataRow changed in current.Rows)
				{
					cmd.Parameters.Clear();
					StringBuilder sql = new StringBuilder();
					if (changed.RowState == DataRowState.Deleted)
					{
						sql.Append("DELETE FROM " + MappingName + " WHERE " + key + "=@key");
						cmd.Parameters.Add(new SqliteParameter("@key", changed[key, DataRowVersion.Original]));
					}
					else if (changed.RowState == DataRowState.Added)
					{
						StringBuilder values = new StringBuilder();
						foreach (string column in info.Value)
						{
							// NULL columns are left out, so their schema defaults apply
							if (!current.Columns.Contains(column) || changed[column] == DBNull.Value) continue;
							sql.Append(sql.Length == 0 ? "" : ", ").Append(column);
							values.Append(values.Length == 0 ? "" : ", ").Append("@p" + cmd.Parameters.Count);
							cmd.Parameters.Add(new SqliteParameter("@p" + cmd.Parameters.Count, changed[column]));
						}
						sql.Insert(0, "INSERT INTO " + MappingName + " (").Append(") VALUES (").Append(values).Append(")");
					}
					else if (changed.RowState == DataRowState.Modified)
					{
						foreach (string column in info.Value)
						{
							if (column == key || !current.Columns.Contains(column)) continue;
							sql.Append(sql.Length == 0 ? "UPDATE " + MappingName + " SET " : ", ");
							sql.Append(column + "=@p" + cmd.Parameters.Count);
							cmd.Parameters.Add(new SqliteParameter("@p" + cmd.Parameters.Count, changed[column]));
						}
						sql.Append(" WHERE " + key + "=@key");
						cmd.Parameters.Add(new SqliteParameter("@key", changed[key]));
					}
					else continue;
					cmd.CommandText = sql.ToString();
					cmd.ExecuteNonQuery();
					if (changed.RowState == DataRowState.Added)
					{
						cmd.Parameters.Clear();
						cmd.CommandText = "SELECT last_insert_rowid()";
						changed[key] = Convert.ToInt32(cmd.ExecuteScalar());
					}
				}
			});
			current.AcceptChanges();
		}

		private void Rewind()
		{
			rowIndex = 0;
			eof = view.Count == 0;
			row = eof ? null : view[0].Row;
		}

		private static KeyValuePair<string, List<string>> GetTableInfo(string tableName)
		{
			lock (tableInfo)
			{
				KeyValuePair<string, List<string>> info;
				if (tableInfo.TryGetValue(tableName, out info)) return info;
				string key = null;
				List<string> columns = new List<string>();
				Execute(delegate(SqliteCommand cmd)
				{
					cmd.CommandText = "PRAGMA table_info(" + tableName + ")";
					using (SqliteDataReader reader = cmd.ExecuteReader())
					{
						while (reader.Read())
						{
							columns.Add(reader.GetString(1));
							if (Convert.ToInt32(reader.GetValue(5)) == 1) key = reader.GetString(1);
						}
					}
				});
				info = new KeyValuePair<string, List<string>>(key, columns);
				tableInfo.Add(tableName, info);
				return info;
			}
		}

		/// <summary>
		/// Runs the work on the thread's open transaction, else on a connection and transaction of
		/// its own.
		/// </summary>
		internal static void Execute(Action<SqliteCommand> work)
		{
			TransactionMgr mgr = TransactionMgr.ThreadTransactionMgr();
			if (mgr.Connection != null)
			{
				using (SqliteCommand cmd = mgr.Connection.CreateCommand())
				{
					cmd.Transaction = mgr.Transaction;
					work(cmd);
				}
				return;
			}
			using (SqliteConnection conn = Connect())
			using (SqliteTransaction tx = conn.BeginTransaction())
			using (SqliteCommand cmd = conn.CreateCommand())
			{
				cmd.Transaction = tx;
				work(cmd);
				tx.Commit();
			}
		}

		internal static SqliteConnection Connect()
		{
			SqliteConnection conn = new SqliteConnection(ConfigurationManager.AppSettings["dbConnection"] + connSuffix);
			conn.Open();
			return conn;
		}
	}
}
