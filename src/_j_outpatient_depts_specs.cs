// Generated base of j_outpatient_depts_specs in dOOdads style: the columns that the code uses.
using System;
using MyGeneration.dOOdads;

namespace CivilProt
{
	/// <summary>
	/// Entity over j_outpatient_depts_specs that pairs a jos_opd_id with a jos_ssd_id. Where
	/// filters on jos_opd_id, so a load returns the jos_ssd_id rows linked to one jos_opd_id.
	/// </summary>
	public abstract class _j_outpatient_depts_specs : BusinessEntity
	{
		public _j_outpatient_depts_specs()
		{
			QuerySource = "j_outpatient_depts_specs";
			MappingName = "j_outpatient_depts_specs";
		}

		public class WhereClause
		{
			private DynamicQuery query;
			public WhereClause(DynamicQuery query) { this.query = query; }
			public WhereParameter Jos_opd_id { get { return query.GetWhereParameter("jos_opd_id"); } }
		}

		private WhereClause where;
		public WhereClause Where
		{
			// Lazily created and cached on the entity, which ties every filter to the same Query.
			get { if (where == null) where = new WhereClause(Query); return where; }
		}

		public int Jos_opd_id
		{
			get { return (int)GetColumn("jos_opd_id"); }
			set { SetColumn("jos_opd_id", value); }
		}
		public int Jos_ssd_id
		{
			get { return (int)GetColumn("jos_ssd_id"); }
			set { SetColumn("jos_ssd_id", value); }
		}
	}
}
