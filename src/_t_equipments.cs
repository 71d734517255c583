// Generated base of t_equipments in dOOdads style: the columns that the code uses.
using System;
using MyGeneration.dOOdads;

namespace CivilProt
{
	public abstract class _t_equipments : BusinessEntity
	{
		public _t_equipments()
		{
			QuerySource = "t_equipments";
			MappingName = "t_equipments";
		}

		public class WhereClause
		{
			private DynamicQuery query;
			public WhereClause(DynamicQuery query) { this.query = query; }
			public WhereParameter Eqp_cpo_id { get { return query.GetWhereParameter("eqp_cpo_id"); } }
		}

		private WhereClause where;
		public WhereClause Where
		{
			get { if (where == null) where = new WhereClause(Query); return where; }
		}
	}
}
