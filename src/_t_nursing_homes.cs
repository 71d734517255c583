// Generated base of t_nursing_homes in dOOdads style: the columns that the code uses.
using System;
using MyGeneration.dOOdads;

namespace CivilProt
{
	public abstract class _t_nursing_homes : BusinessEntity
	{
		public _t_nursing_homes()
		{
			QuerySource = "t_nursing_homes";
			MappingName = "t_nursing_homes";
		}

		public class WhereClause
		{
			private DynamicQuery query;
			public WhereClause(DynamicQuery query) { this.query = query; }
			public WhereParameter Nrh_cpo_id { get { return query.GetWhereParameter("nrh_cpo_id"); } }
		}

		private WhereClause where;
		public WhereClause Where
		{
			get { if (where == null) where = new WhereClause(Query); return where; }
		}
	}
}
