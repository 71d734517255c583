// Generated base of join_radio_links in dOOdads style: the columns that the code uses.
using System;
using MyGeneration.dOOdads;

namespace CivilProt
{
	/// <summary>
	/// Entity over join_radio_links, whose rows hold an rlk_key beside cpo_key, cpo_cpc_id and
	/// cpo_name, filtered by rlk_location_id through Where.
	/// </summary>
	public abstract class _join_radio_links : BusinessEntity
	{
		public _join_radio_links()
		{
			QuerySource = "join_radio_links";
			MappingName = "join_radio_links";
		}

		public class WhereClause
		{
			private DynamicQuery query;
			public WhereClause(DynamicQuery query) { this.query = query; }
			/// <summary>
			/// Filter only: no property exposes the rlk_location_id value.
			/// </summary>
			public WhereParameter Rlk_location_id { get { return query.GetWhereParameter("rlk_location_id"); } }
		}

		private WhereClause where;
		public WhereClause Where
		{
			// Created on first access and kept, so the location filter stays on one Query.
			get { if (where == null) where = new WhereClause(Query); return where; }
		}

		/// <summary>
		/// Each int property unboxes with a cast, so the stored value must be a boxed Int32 or the
		/// getter throws.
		/// </summary>
		public int Rlk_key
		{
			get { return (int)GetColumn("rlk_key"); }
			set { SetColumn("rlk_key", value); }
		}
		public int Cpo_key
		{
			get { return (int)GetColumn("cpo_key"); }
			set { SetColumn("cpo_key", value); }
		}
		public int Cpo_cpc_id
		{
			get { return (int)GetColumn("cpo_cpc_id"); }
			set { SetColumn("cpo_cpc_id", value); }
		}
		public string Cpo_name
		{
			get { return GetString("cpo_name"); }
			set { SetColumn("cpo_name", value); }
		}
	}
}
