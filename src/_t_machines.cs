// Generated base of t_machines in dOOdads style: the columns that the code uses.
using System;
using MyGeneration.dOOdads;

namespace CivilProt
{
	public abstract class _t_machines : BusinessEntity
	{
		public _t_machines()
		{
			QuerySource = "t_machines";
			MappingName = "t_machines";
		}

		public class WhereClause
		{
			private DynamicQuery query;
			public WhereClause(DynamicQuery query) { this.query = query; }
			public WhereParameter Mch_cpo_id { get { return query.GetWhereParameter("mch_cpo_id"); } }
		}

		private WhereClause where;
		public WhereClause Where
		{
			get { if (where == null) where = new WhereClause(Query); return where; }
		}
	}
}
