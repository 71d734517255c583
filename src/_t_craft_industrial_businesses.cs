// Generated base of t_craft_industrial_businesses in dOOdads style: the columns that the code uses.
using System;
using MyGeneration.dOOdads;

namespace CivilProt
{
	public abstract class _t_craft_industrial_businesses : BusinessEntity
	{
		public _t_craft_industrial_businesses()
		{
			QuerySource = "t_craft_industrial_businesses";
			MappingName = "t_craft_industrial_businesses";
		}

		public class WhereClause
		{
			private DynamicQuery query;
			public WhereClause(DynamicQuery query) { this.query = query; }
			/// <summary>
			/// The one filter column is the civil protection object id, so rows of this table are
			/// looked up by the object they are linked to.
			/// </summary>
			public WhereParameter Cib_cpo_id { get { return query.GetWhereParameter("cib_cpo_id"); } }
		}

		private WhereClause where;
		public WhereClause Where
		{
			// Created once per entity; later reads return the same clause over the same Query.
			get { if (where == null) where = new WhereClause(Query); return where; }
		}
	}
}
