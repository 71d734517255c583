// Generated base of t_service_companies in dOOdads style: the columns that the code uses.
using System;
using MyGeneration.dOOdads;

namespace CivilProt
{
	public abstract class _t_service_companies : BusinessEntity
	{
		public _t_service_companies()
		{
			QuerySource = "t_service_companies";
			MappingName = "t_service_companies";
		}

		public class WhereClause
		{
			private DynamicQuery query;
			public WhereClause(DynamicQuery query) { this.query = query; }
			public WhereParameter Svc_cpo_id { get { return query.GetWhereParameter("svc_cpo_id"); } }
		}

		private WhereClause where;
		public WhereClause Where
		{
			get { if (where == null) where = new WhereClause(Query); return where; }
		}
	}
}
