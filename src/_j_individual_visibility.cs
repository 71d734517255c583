// Generated base of j_individual_visibility in dOOdads style: the columns that the code uses.
using System;
using MyGeneration.dOOdads;

namespace CivilProt
{
	/// <summary>
	/// Entity over j_individual_visibility, whose rows pair an ivs_ind_id with an ivs_mnc_id. Where
	/// can filter a load on either column, and the two int properties read or write them on the
	/// current row.
	/// </summary>
	public abstract class _j_individual_visibility : BusinessEntity
	{
		public _j_individual_visibility()
		{
			QuerySource = "j_individual_visibility";
			MappingName = "j_individual_visibility";
		}

		public class WhereClause
		{
			private DynamicQuery query;
			public WhereClause(DynamicQuery query) { this.query = query; }
			public WhereParameter Ivs_ind_id { get { return query.GetWhereParameter("ivs_ind_id"); } }
			public WhereParameter Ivs_mnc_id { get { return query.GetWhereParameter("ivs_mnc_id"); } }
		}

		private WhereClause where;
		public WhereClause Where
		{
			// Created on first access and then reused, so conditions on both columns go to one
			// Query and combine in a single load.
			get { if (where == null) where = new WhereClause(Query); return where; }
		}

		public int Ivs_ind_id
		{
			get { return (int)GetColumn("ivs_ind_id"); }
			set { SetColumn("ivs_ind_id", value); }
		}
		public int Ivs_mnc_id
		{
			get { return (int)GetColumn("ivs_mnc_id"); }
			set { SetColumn("ivs_mnc_id", value); }
		}
	}
}
