// Generated base of join_mobile_phones in dOOdads style: the columns that the code uses.
using System;
using MyGeneration.dOOdads;

namespace CivilProt
{
	/// <summary>
	/// Entity over join_mobile_phones, whose rows hold an mph_key beside cpo_key, cpo_cpc_id and
	/// cpo_name. Unlike the equipment and material entities, it has no description column.
	/// </summary>
	public abstract class _join_mobile_phones : BusinessEntity
	{
		public _join_mobile_phones()
		{
			QuerySource = "join_mobile_phones";
			MappingName = "join_mobile_phones";
		}

		public class WhereClause
		{
			private DynamicQuery query;
			public WhereClause(DynamicQuery query) { this.query = query; }
			/// <summary>
			/// mph_location_id only filters; no property reads it back.
			/// </summary>
			public WhereParameter Mph_location_id { get { return query.GetWhereParameter("mph_location_id"); } }
		}

		private WhereClause where;
		public WhereClause Where
		{
			// Built on first use and reused, so the filter stays on one Query.
			get { if (where == null) where = new WhereClause(Query); return where; }
		}

		public int Mph_key
		{
			get { return (int)GetColumn("mph_key"); }
			set { SetColumn("mph_key", value); }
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
