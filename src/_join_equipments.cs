// Generated base of join_equipments in dOOdads style: the columns that the code uses.
using System;
using MyGeneration.dOOdads;

namespace CivilProt
{
	/// <summary>
	/// Entity over join_equipments, whose rows carry eqp_ columns next to cpo_ columns: the row's
	/// eqp_key and eqp_description together with a cpo_key, a cpo_cpc_id and a cpo_name.
	/// </summary>
	public abstract class _join_equipments : BusinessEntity
	{
		public _join_equipments()
		{
			QuerySource = "join_equipments";
			MappingName = "join_equipments";
		}

		public class WhereClause
		{
			private DynamicQuery query;
			public WhereClause(DynamicQuery query) { this.query = query; }
			/// <summary>
			/// eqp_location_id can be filtered on but has no property, so the location value itself
			/// is never read back through this class.
			/// </summary>
			public WhereParameter Eqp_location_id { get { return query.GetWhereParameter("eqp_location_id"); } }
		}

		private WhereClause where;
		public WhereClause Where
		{
			// Created once on first use, so all filters share the entity's Query.
			get { if (where == null) where = new WhereClause(Query); return where; }
		}

		public int Eqp_key
		{
			get { return (int)GetColumn("eqp_key"); }
			set { SetColumn("eqp_key", value); }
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
		public string Eqp_description
		{
			get { return GetString("eqp_description"); }
			set { SetColumn("eqp_description", value); }
		}
	}
}
