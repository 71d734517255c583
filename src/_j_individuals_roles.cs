// Generated base of j_individuals_roles in dOOdads style: the columns that the code uses.
using System;
using MyGeneration.dOOdads;

namespace CivilProt
{
	/// <summary>
	/// Entity over j_individuals_roles, where each row holds a jir_key, a jir_cpo_id, a jir_ind_id,
	/// a jir_rls_id and a jir_last_update time. Where filters loads by the key, by jir_cpo_id or by
	/// jir_ind_id. jir_rls_id and the timestamp can be read and set but cannot be filtered on here.
	/// </summary>
	public abstract class _j_individuals_roles : BusinessEntity
	{
		public _j_individuals_roles()
		{
			QuerySource = "j_individuals_roles";
			MappingName = "j_individuals_roles";
		}

		public class WhereClause
		{
			private DynamicQuery query;
			public WhereClause(DynamicQuery query) { this.query = query; }
			public WhereParameter Jir_key { get { return query.GetWhereParameter("jir_key"); } }
			public WhereParameter Jir_cpo_id { get { return query.GetWhereParameter("jir_cpo_id"); } }
			public WhereParameter Jir_ind_id { get { return query.GetWhereParameter("jir_ind_id"); } }
		}

		private WhereClause where;
		public WhereClause Where
		{
			// Cached after first access, so every filter set through Where targets the entity's
			// one Query.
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
		public int Jir_rls_id
		{
			get { return (int)GetColumn("jir_rls_id"); }
			set { SetColumn("jir_rls_id", value); }
		}
		public DateTime Jir_last_update
		{
			// The cast to DateTime succeeds only for a boxed DateTime; any other stored value
			// throws.
			get { return (DateTime)GetColumn("jir_last_update"); }
			set { SetColumn("jir_last_update", value); }
		}
	}
}
