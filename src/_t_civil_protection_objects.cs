// Generated base of t_civil_protection_objects in dOOdads style: the columns that the code uses.
using System;
using MyGeneration.dOOdads;

namespace CivilProt
{
	/// <summary>
	/// Maps the table t_civil_protection_objects: QuerySource names the table that
	/// DynamicQuery.Load selects from, and each property reads or writes one column of the current
	/// row by name.
	/// </summary>
	public abstract class _t_civil_protection_objects : BusinessEntity
	{
		public _t_civil_protection_objects()
		{
			QuerySource = "t_civil_protection_objects";
			MappingName = "t_civil_protection_objects";
		}

		public class WhereClause
		{
			private DynamicQuery query;
			public WhereClause(DynamicQuery query) { this.query = query; }
			/// <summary>
			/// Each property returns the query's single parameter for that column, so a Value set
			/// through Where.Cpo_key becomes a filter on the next Load.
			/// </summary>
			public WhereParameter Cpo_key { get { return query.GetWhereParameter("cpo_key"); } }
			public WhereParameter Cpo_cpc_id { get { return query.GetWhereParameter("cpo_cpc_id"); } }
		}

		private WhereClause where;
		public WhereClause Where
		{
			// Built on first use and then kept, so repeated Where accesses share one clause and
			// their filters gather on the same Query.
			get { if (where == null) where = new WhereClause(Query); return where; }
		}

		public int Cpo_key
		{
			get { return (int)GetColumn("cpo_key"); }
			set { SetColumn("cpo_key", value); }
		}
		public int Cpo_cpc_id
		{
			get { return (int)GetColumn("cpo_cpc_id"); }
			set { SetColumn("cpo_cpc_id", value); }
		}
		public string Cpo_name
		{
			get { return GetString("cpo_name"); }
			set { SetColumn("cpo_name", value); }
		}
		public string Cpo_notes
		{
			get { return GetString("cpo_notes"); }
			set { SetColumn("cpo_notes", value); }
		}
		public DateTime Cpo_last_update
		{
			get { return (DateTime)GetColumn("cpo_last_update"); }
			set { SetColumn("cpo_last_update", value); }
		}
	}
}
