// Generated base of t_hospitals in dOOdads style: the columns that the code uses.
using System;
using MyGeneration.dOOdads;

namespace CivilProt
{
	public abstract class _t_hospitals : BusinessEntity
	{
		public _t_hospitals()
		{
			QuerySource = "t_hospitals";
			MappingName = "t_hospitals";
		}

		public class WhereClause
		{
			private DynamicQuery query;
			public WhereClause(DynamicQuery query) { this.query = query; }
			public WhereParameter Hsp_cpo_id { get { return query.GetWhereParameter("hsp_cpo_id"); } }
		}

		private WhereClause where;
		public WhereClause Where
		{
			get { if (where == null) where = new WhereClause(Query); return where; }
		}
	}
}
