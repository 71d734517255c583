// Generated base of t_materials in dOOdads style: the columns that the code uses.
using System;
using MyGeneration.dOOdads;

namespace CivilProt
{
	public abstract class _t_materials : BusinessEntity
	{
		public _t_materials()
		{
			QuerySource = "t_materials";
			MappingName = "t_materials";
		}

		public class WhereClause
		{
			private DynamicQuery query;
			public WhereClause(DynamicQuery query) { this.query = query; }
			public WhereParameter Mat_cpo_id { get { return query.GetWhereParameter("mat_cpo_id"); } }
		}

		private WhereClause where;
		public WhereClause Where
		{
			get { if (where == null) where = new WhereClause(Query); return where; }
		}
	}
}
