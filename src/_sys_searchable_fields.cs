// Generated base of sys_searchable_fields in dOOdads style: the columns that the code uses.
using System;
using MyGeneration.dOOdads;

namespace CivilProt
{
	/// <summary>
	/// Entity over sys_searchable_fields, whose rows pair an ssf_cpc_id with an ssf_field string.
	/// Where filters on ssf_cpc_id, so a load lists the ssf_field values stored for one id.
	/// </summary>
	public abstract class _sys_searchable_fields : BusinessEntity
	{
		public _sys_searchable_fields()
		{
			QuerySource = "sys_searchable_fields";
			MappingName = "sys_searchable_fields";
		}

		public class WhereClause
		{
			private DynamicQuery query;
			public WhereClause(DynamicQuery query) { this.query = query; }
			public WhereParameter Ssf_cpc_id { get { return query.GetWhereParameter("ssf_cpc_id"); } }
		}

		private WhereClause where;
		public WhereClause Where
		{
			// Built once and cached, so the filter sits on the entity's one Query.
			get { if (where == null) where = new WhereClause(Query); return where; }
		}

		public int Ssf_cpc_id
		{
			get { return (int)GetColumn("ssf_cpc_id"); }
			set { SetColumn("ssf_cpc_id", value); }
		}
		public string Ssf_field
		{
			get { return GetString("ssf_field"); }
			set { SetColumn("ssf_field", value); }
		}
	}
}
