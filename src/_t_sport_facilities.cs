// Generated base of t_sport_facilities in dOOdads style: the columns that the code uses.
using System;
using MyGeneration.dOOdads;

namespace CivilProt
{
	public abstract class _t_sport_facilities : BusinessEntity
	{
		public _t_sport_facilities()
		{
			QuerySource = "t_sport_facilities";
			MappingName = "t_sport_facilities";
		}

		public class WhereClause
		{
			private DynamicQuery query;
			public WhereClause(DynamicQuery query) { this.query = query; }
			public WhereParameter Spo_cpo_id { get { return query.GetWhereParameter("spo_cpo_id"); } }
		}

		private WhereClause where;
		public WhereClause Where
		{
			get { if (where == null) where = new WhereClause(Query); return where; }
		}
	}
}
