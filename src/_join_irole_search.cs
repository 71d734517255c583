// Generated base of join_irole_search in dOOdads style: the columns that the code uses.
using System;
using MyGeneration.dOOdads;

namespace CivilProt
{
	/// <summary>
	/// Entity over join_irole_search, whose rows give a jir_key and a jir_ind_id with ind_name,
	/// ind_lastname and rls_name. Where can filter on jir_ind_id and on ivs_mnc_id. ivs_mnc_id has
	/// no property, so it narrows a load without being read back.
	/// </summary>
	public abstract class _join_irole_search : BusinessEntity
	{
		public _join_irole_search()
		{
			QuerySource = "join_irole_search";
			MappingName = "join_irole_search";
		}

		public class WhereClause
		{
			private DynamicQuery query;
			public WhereClause(DynamicQuery query) { this.query = query; }
			public WhereParameter Jir_ind_id { get { return query.GetWhereParameter("jir_ind_id"); } }
			public WhereParameter Ivs_mnc_id { get { return query.GetWhereParameter("ivs_mnc_id"); } }
		}

		private WhereClause where;
		public WhereClause Where
		{
			// Lazily created and cached, so both filter columns land on the same Query and combine
			// in one load.
			get { if (where == null) where = new WhereClause(Query); return where; }
		}

		public int Jir_key
		{
			get { return (int)GetColumn("jir_key"); }
			set { SetColumn("jir_key", value); }
		}
		public int Jir_ind_id
		{
			get { return (int)GetColumn("jir_ind_id"); }
			set { SetColumn("jir_ind_id", value); }
		}
		public string Ind_name
		{
			get { return GetString("ind_name"); }
			set { SetColumn("ind_name", value); }
		}
		public string Ind_lastname
		{
			get { return GetString("ind_lastname"); }
			set { SetColumn("ind_lastname", value); }
		}
		public string Rls_name
		{
			get { return GetString("rls_name"); }
			set { SetColumn("rls_name", value); }
		}
	}
}
