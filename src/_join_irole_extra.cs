// Generated base of join_irole_extra in dOOdads style: the columns that the code uses.
using System;
using MyGeneration.dOOdads;

namespace CivilProt
{
	/// <summary>
	/// Entity over join_irole_extra that repeats jir_ columns also mapped by _j_individuals_roles
	/// and adds columns with other prefixes: rls_cpc_id and rls_name, cpo_name, and ind_name with
	/// ind_lastname. Where filters by jir_cpo_id and jir_ind_id, so a load selects rows for one or
	/// both ids and returns names ready to show. Unlike _j_individuals_roles, it has no jir_rls_id
	/// property.
	/// </summary>
	public abstract class _join_irole_extra : BusinessEntity
	{
		public _join_irole_extra()
		{
			QuerySource = "join_irole_extra";
			MappingName = "join_irole_extra";
		}

		public class WhereClause
		{
			private DynamicQuery query;
			public WhereClause(DynamicQuery query) { this.query = query; }
			public WhereParameter Jir_cpo_id { get { return query.GetWhereParameter("jir_cpo_id"); } }
			public WhereParameter Jir_ind_id { get { return query.GetWhereParameter("jir_ind_id"); } }
		}

		private WhereClause where;
		public WhereClause Where
		{
			// Built on first use and kept, so setting both jir_cpo_id and jir_ind_id applies them
			// to one Query.
			get { if (where == null) where = new WhereClause(Query); return where; }
		}

		public int Jir_key
		{
			get { return (int)GetColumn("jir_key"); }
			set { SetColumn("jir_key", value); }
		}
		public int Jir_cpo_id
		{
			get { return (int)GetColumn("jir_cpo_id"); }
			set { SetColumn("jir_cpo_id", value); }
		}
		public int Jir_ind_id
		{
			get { return (int)GetColumn("jir_ind_id"); }
			set { SetColumn("jir_ind_id", value); }
		}
		public DateTime Jir_last_update
		{
			// Unboxing cast: only a stored DateTime converts, and any other value throws.
			get { return (DateTime)GetColumn("jir_last_update"); }
			set { SetColumn("jir_last_update", value); }
		}
		public int Rls_cpc_id
		{
			get { return (int)GetColumn("rls_cpc_id"); }
			set { SetColumn("rls_cpc_id", value); }
		}
		public string Rls_name
		{
			get { return GetString("rls_name"); }
			set { SetColumn("rls_name", value); }
		}
		public string Cpo_name
		{
			get { return GetString("cpo_name"); }
			set { SetColumn("cpo_name", value); }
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
	}
}
