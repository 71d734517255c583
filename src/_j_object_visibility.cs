// Generated base of j_object_visibility in dOOdads style: the columns that the code uses.
using System;
using MyGeneration.dOOdads;

namespace CivilProt
{
	/// <summary>
	/// Entity over j_object_visibility, where a row pairs an ovs_cpo_id with an ovs_mnc_id. Only
	/// ovs_cpo_id is offered as a filter, so loads select by it and read the ovs_mnc_id values that
	/// come with it.
	/// </summary>
	public abstract class _j_object_visibility : BusinessEntity
	{
		public _j_object_visibility()
		{
			QuerySource = "j_object_visibility";
			MappingName = "j_object_visibility";
		}

		public class WhereClause
		{
			private DynamicQuery query;
			public WhereClause(DynamicQuery query) { this.query = query; }
			public WhereParameter Ovs_cpo_id { get { return query.GetWhereParameter("ovs_cpo_id"); } }
		}

		private WhereClause where;
		public WhereClause Where
		{
			// Made once and then reused, so the filter stays on the entity's Query.
			get { if (where == null) where = new WhereClause(Query); return where; }
		}

		public int Ovs_cpo_id
		{
			get { return (int)GetColumn("ovs_cpo_id"); }
			set { SetColumn("ovs_cpo_id", value); }
		}
		public int Ovs_mnc_id
		{
			get { return (int)GetColumn("ovs_mnc_id"); }
			set { SetColumn("ovs_mnc_id", value); }
		}
	}
}
