// Generated base of t_institutions in dOOdads style: the columns that the code uses.
using System;
using MyGeneration.dOOdads;

namespace CivilProt
{
	public abstract class _t_institutions : BusinessEntity
	{
		public _t_institutions()
		{
			QuerySource = "t_institutions";
			MappingName = "t_institutions";
		}

		public class WhereClause
		{
			private DynamicQuery query;
			public WhereClause(DynamicQuery query) { this.query = query; }
			public WhereParameter Ins_cpo_id { get { return query.GetWhereParameter("ins_cpo_id"); } }
		}

		private WhereClause where;
		public WhereClause Where
		{
			get { if (where == null) where = new WhereClause(Query); return where; }
		}
	}
}
