// Generated base of t_hotels_restaurants in dOOdads style: the columns that the code uses.
using System;
using MyGeneration.dOOdads;

namespace CivilProt
{
	public abstract class _t_hotels_restaurants : BusinessEntity
	{
		public _t_hotels_restaurants()
		{
			QuerySource = "t_hotels_restaurants";
			MappingName = "t_hotels_restaurants";
		}

		public class WhereClause
		{
			private DynamicQuery query;
			public WhereClause(DynamicQuery query) { this.query = query; }
			public WhereParameter Hot_cpo_id { get { return query.GetWhereParameter("hot_cpo_id"); } }
		}

		private WhereClause where;
		public WhereClause Where
		{
			get { if (where == null) where = new WhereClause(Query); return where; }
		}
	}
}
