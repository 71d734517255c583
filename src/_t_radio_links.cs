// Generated base of t_radio_links in dOOdads style: the columns that the code uses.
using System;
using MyGeneration.dOOdads;

namespace CivilProt
{
	public abstract class _t_radio_links : BusinessEntity
	{
		public _t_radio_links()
		{
			QuerySource = "t_radio_links";
			MappingName = "t_radio_links";
		}

		public class WhereClause
		{
			private DynamicQuery query;
			public WhereClause(DynamicQuery query) { this.query = query; }
			public WhereParameter Rlk_cpo_id { get { return query.GetWhereParameter("rlk_cpo_id"); } }
		}

		private WhereClause where;
		public WhereClause Where
		{
			get { if (where == null) where = new WhereClause(Query); return where; }
		}
	}
}
