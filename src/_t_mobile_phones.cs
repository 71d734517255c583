// Generated base of t_mobile_phones in dOOdads style: the columns that the code uses.
using System;
using MyGeneration.dOOdads;

namespace CivilProt
{
	public abstract class _t_mobile_phones : BusinessEntity
	{
		public _t_mobile_phones()
		{
			QuerySource = "t_mobile_phones";
			MappingName = "t_mobile_phones";
		}

		public class WhereClause
		{
			private DynamicQuery query;
			public WhereClause(DynamicQuery query) { this.query = query; }
			public WhereParameter Mph_cpo_id { get { return query.GetWhereParameter("mph_cpo_id"); } }
		}

		private WhereClause where;
		public WhereClause Where
		{
			get { if (where == null) where = new WhereClause(Query); return where; }
		}
	}
}
