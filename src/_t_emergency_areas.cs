// Generated base of t_emergency_areas in dOOdads style: the columns that the code uses.
using System;
using MyGeneration.dOOdads;

namespace CivilProt
{
	public abstract class _t_emergency_areas : BusinessEntity
	{
		public _t_emergency_areas()
		{
			QuerySource = "t_emergency_areas";
			MappingName = "t_emergency_areas";
		}

		public class WhereClause
		{
			private DynamicQuery query;
			public WhereClause(DynamicQuery query) { this.query = query; }
			public WhereParameter Ema_cpo_id { get { return query.GetWhereParameter("ema_cpo_id"); } }
		}

		private WhereClause where;
		public WhereClause Where
		{
			get { if (where == null) where = new WhereClause(Query); return where; }
		}
	}
}
