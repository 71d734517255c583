// Generated base of t_motorvehicles in dOOdads style: the columns that the code uses.
using System;
using MyGeneration.dOOdads;

namespace CivilProt
{
	public abstract class _t_motorvehicles : BusinessEntity
	{
		public _t_motorvehicles()
		{
			QuerySource = "t_motorvehicles";
			MappingName = "t_motorvehicles";
		}

		public class WhereClause
		{
			private DynamicQuery query;
			public WhereClause(DynamicQuery query) { this.query = query; }
			public WhereParameter Mvh_cpo_id { get { return query.GetWhereParameter("mvh_cpo_id"); } }
		}

		private WhereClause where;
		public WhereClause Where
		{
			get { if (where == null) where = new WhereClause(Query); return where; }
		}
	}
}
