// Stands in for MyGeneration's dOOdads over SQLite (Mono.Data.Sqlite); written from its callers.
using System;
using System.Collections.Generic;
using System.Text;
using Mono.Data.Sqlite;

namespace MyGeneration.dOOdads
{
	/// <summary>
	/// Builds one SELECT over the entity's QuerySource from the Where parameters that were given a
	/// value (ANDed), the result columns, grouping and order.
	/// </summary>
	public class DynamicQuery
	{
		private BusinessEntity entity;
		private Dictionary<string, WhereParameter> parameters = new Dictionary<string, WhereParameter>();
		private List<string> resultColumns = new List<string>();
		private List<string> groupBy = new List<string>();
		private List<string> orderBy = new List<string>();

		public bool CountAll;
		public string CountAllAlias;
		public bool Distinct;

		public DynamicQuery(BusinessEntity entity)
		{
			this.entity = entity;
		}

		public WhereParameter GetWhereParameter(string column)
		{
			WhereParameter parameter;
			if (!parameters.TryGetValue(column, out parameter))
			{
				parameter = new WhereParameter(column);
				parameters.Add(column, parameter);
			}
			return parameter;
		}

		public void AddResultColumn(string column)
		{
			resultColumns.Add(column);
		}

		public void AddGroupBy(string column)
		{
			groupBy.Add(column);
		}

		public void AddOrderBy(string column, WhereParameter.Dir dir)
		{
			orderBy.Add(column + " " + dir);
		}

		public bool Load()
		{
			List<string> select = new List<string>(resultColumns);
			if (CountAll)
				select.Add("COUNT(*) AS [" + CountAllAlias + "]");
			if (select.Count == 0)
				select.Add("*");

			StringBuilder sql = new StringBuilder("SELECT ");
			if (Distinct) sql.Append("DISTINCT ");
			sql.Append(string.Join(", ", select)).Append(" FROM ").Append(entity.QuerySource);

			List<SqliteParameter> values = new List<SqliteParameter>();
			foreach (WhereParameter parameter in parameters.Values)
			{
				if (!parameter.IsSet) continue;
				sql.Append(values.Count == 0 ? " WHERE " : " AND ");
				// Every filter is written as equality, whatever its Operator is; MyGeneration's
				// dOOdads honours the operator set on each parameter, such as Like or GreaterThan.
				sql.Append(parameter.Column).Append("=@w").Append(values.Count);
				values.Add(new SqliteParameter("@w" + values.Count, parameter.Value));
			}
			if (groupBy.Count > 0)
				sql.Append(" GROUP BY ").Append(string.Join(", ", groupBy));
			if (orderBy.Count > 0)
				sql.Append(" ORDER BY ").Append(string.Join(", ", orderBy));
			return entity.Load(sql.ToString(), values);
		}
	}
}
