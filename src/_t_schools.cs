// Generated base of t_schools in dOOdads style: the columns that the code uses.
using System;
using MyGeneration.dOOdads;

namespace CivilProt
{
	public abstract class _t_schools : BusinessEntity
	{
		public _t_schools()
		{
			QuerySource = "t_schools";
			MappingName = "t_schools";
		}

		public class WhereClause
		{
			private DynamicQuery query;
			public WhereClause(DynamicQuery query) { this.query = query; }
			public WhereParameter Sch_cpo_id { get { return query.GetWhereParameter("sch_cpo_id"); } }
		}

		private WhereClause where;
		public WhereClause Where
		{
			get { if (where == null) where = new WhereClause(Query); return where; }
		}
	}
}
