// Generated base of sys_roles in dOOdads style: the columns that the code uses.
using System;
using MyGeneration.dOOdads;

namespace CivilProt
{
	/// <summary>
	/// Entity over sys_roles, whose rows hold an rls_key, an rls_cpc_id, an rls_name and an
	/// rls_cardinality. Where filters on rls_cpc_id, so a load returns the roles that carry one cpc
	/// id.
	/// </summary>
	public abstract class _sys_roles : BusinessEntity
	{
		public _sys_roles()
		{
			QuerySource = "sys_roles";
			MappingName = "sys_roles";
		}

		public class WhereClause
		{
			private DynamicQuery query;
			public WhereClause(DynamicQuery query) { this.query = query; }
			public WhereParameter Rls_cpc_id { get { return query.GetWhereParameter("rls_cpc_id"); } }
		}

		private WhereClause where;
		public WhereClause Where
		{
			// Created on first access and reused, which keeps the rls_cpc_id filter on one Query.
			get { if (where == null) where = new WhereClause(Query); return where; }
		}

		public int Rls_key
		{
			get { return (int)GetColumn("rls_key"); }
			set { SetColumn("rls_key", value); }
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
		public int Rls_cardinality
		{
			// Unboxed by a cast, so only a boxed Int32 stored in the row is read without throwing.
			get { return (int)GetColumn("rls_cardinality"); }
			set { SetColumn("rls_cardinality", value); }
		}
	}
}
