// Generated base of t_motorcycles in dOOdads style: the columns that the code uses.
using System;
using MyGeneration.dOOdads;

namespace CivilProt
{
	public abstract class _t_motorcycles : BusinessEntity
	{
		public _t_motorcycles()
		{
			QuerySource = "t_motorcycles";
			MappingName = "t_motorcycles";
		}

		public class WhereClause
		{
			private DynamicQuery query;
			public WhereClause(DynamicQuery query) { this.query = query; }
			public WhereParameter Mcy_cpo_id { get { return query.GetWhereParameter("mcy_cpo_id"); } }
		}

		private WhereClause where;
		public WhereClause Where
		{
			get { if (where == null) where = new WhereClause(Query); return where; }
		}
	}
}
