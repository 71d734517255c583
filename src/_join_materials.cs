// Generated base of join_materials in dOOdads style: the columns that the code uses.
using System;
using MyGeneration.dOOdads;

namespace CivilProt
{
	/// <summary>
	/// Entity over join_materials, whose rows carry mat_key and mat_description beside cpo_key,
	/// cpo_cpc_id and cpo_name.
	/// </summary>
	public abstract class _join_materials : BusinessEntity
	{
		public _join_materials()
		{
			QuerySource = "join_materials";
			MappingName = "join_materials";
		}

		public class WhereClause
		{
			private DynamicQuery query;
			public WhereClause(DynamicQuery query) { this.query = query; }
			/// <summary>
			/// mat_location_id can be filtered on here but has no property, so a load can be
			/// selected by it while the value is not read back.
			/// </summary>
			public WhereParameter Mat_location_id { get { return query.GetWhereParameter("mat_location_id"); } }
		}

		private WhereClause where;
		public WhereClause Where
		{
			// Created once on first access; all filters set through Where go to the entity's one
			// Query.
			get { if (where == null) where = new WhereClause(Query); return where; }
		}

		public int Mat_key
		{
			get { return (int)GetColumn("mat_key"); }
			set { SetColumn("mat_key", value); }
		}
		public int Cpo_key
		{
			get { return (int)GetColumn("cpo_key"); }
			set { SetColumn("cpo_key", value); }
		}
		/// <summary>
		/// The cast to int needs a boxed Int32 stored in the row; any other type throws.
		/// </summary>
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
		public string Mat_description
		{
			get { return GetString("mat_description"); }
			set { SetColumn("mat_description", value); }
		}
	}
}
