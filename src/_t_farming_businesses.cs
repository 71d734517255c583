// Generated base of t_farming_businesses in dOOdads style: the columns that the code uses.
using System;
using MyGeneration.dOOdads;

namespace CivilProt
{
	public abstract class _t_farming_businesses : BusinessEntity
	{
		public _t_farming_businesses()
		{
			QuerySource = "t_farming_businesses";
			MappingName = "t_farming_businesses";
		}

		public class WhereClause
		{
			private DynamicQuery query;
			public WhereClause(DynamicQuery query) { this.query = query; }
			public WhereParameter Frm_cpo_id { get { return query.GetWhereParameter("frm_cpo_id"); } }
		}

		private WhereClause where;
		public WhereClause Where
		{
			get { if (where == null) where = new WhereClause(Query); return where; }
		}
	}
}
