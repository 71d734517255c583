// Generated base of t_voluntary_groups in dOOdads style: the columns that the code uses.
using System;
using MyGeneration.dOOdads;

namespace CivilProt
{
	public abstract class _t_voluntary_groups : BusinessEntity
	{
		public _t_voluntary_groups()
		{
			QuerySource = "t_voluntary_groups";
			MappingName = "t_voluntary_groups";
		}

		public class WhereClause
		{
			private DynamicQuery query;
			public WhereClause(DynamicQuery query) { this.query = query; }
			public WhereParameter Vgr_cpo_id { get { return query.GetWhereParameter("vgr_cpo_id"); } }
		}

		private WhereClause where;
		public WhereClause Where
		{
			get { if (where == null) where = new WhereClause(Query); return where; }
		}
	}
}
