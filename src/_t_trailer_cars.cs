// Generated base of t_trailer_cars in dOOdads style: the columns that the code uses.
using System;
using MyGeneration.dOOdads;

namespace CivilProt
{
	public abstract class _t_trailer_cars : BusinessEntity
	{
		public _t_trailer_cars()
		{
			QuerySource = "t_trailer_cars";
			MappingName = "t_trailer_cars";
		}

		public class WhereClause
		{
			private DynamicQuery query;
			public WhereClause(DynamicQuery query) { this.query = query; }
			public WhereParameter Trl_cpo_id { get { return query.GetWhereParameter("trl_cpo_id"); } }
		}

		private WhereClause where;
		public WhereClause Where
		{
			get { if (where == null) where = new WhereClause(Query); return where; }
		}
	}
}
