// Generated base of sys_civil_protection_classes in dOOdads style: the columns that the code uses.
using System;
using MyGeneration.dOOdads;

namespace CivilProt
{
	/// <summary>
	/// Entity over sys_civil_protection_classes with one row per class: a cpc_key, a cpc_parent_id,
	/// a name, a details table with its column prefix, flags, a cardinality, a menu order and
	/// display columns. Where filters by the key and by three flags: cpc_contains_objects,
	/// cpc_child_object and cpc_enabled. cpc_is_leaf can be read but not filtered, and cpc_enabled
	/// can be filtered but has no property. Several text columns are exposed twice, as a GetString
	/// property and as an s_ property that goes through GetAsString and SetAsString.
	/// </summary>
	public abstract class _sys_civil_protection_classes : BusinessEntity
	{
		public _sys_civil_protection_classes()
		{
			QuerySource = "sys_civil_protection_classes";
			MappingName = "sys_civil_protection_classes";
		}

		public class WhereClause
		{
			private DynamicQuery query;
			public WhereClause(DynamicQuery query) { this.query = query; }
			public WhereParameter Cpc_key { get { return query.GetWhereParameter("cpc_key"); } }
			public WhereParameter Cpc_contains_objects { get { return query.GetWhereParameter("cpc_contains_objects"); } }
			public WhereParameter Cpc_child_object { get { return query.GetWhereParameter("cpc_child_object"); } }
			public WhereParameter Cpc_enabled { get { return query.GetWhereParameter("cpc_enabled"); } }
		}

		private WhereClause where;
		public WhereClause Where
		{
			// Lazily built once, so the key and flag filters all go to the same Query.
			get { if (where == null) where = new WhereClause(Query); return where; }
		}

		public int Cpc_key
		{
			get { return (int)GetColumn("cpc_key"); }
			set { SetColumn("cpc_key", value); }
		}
		/// <summary>
		/// Cast to int: a row whose stored cpc_parent_id is not a boxed Int32 throws here.
		/// </summary>
		public int Cpc_parent_id
		{
			get { return (int)GetColumn("cpc_parent_id"); }
			set { SetColumn("cpc_parent_id", value); }
		}
		public string Cpc_name
		{
			get { return GetString("cpc_name"); }
			set { SetColumn("cpc_name", value); }
		}
		public string s_Cpc_name
		{
			get { return GetAsString("cpc_name"); }
			set { SetAsString("cpc_name", value); }
		}
		public string Cpc_details_table
		{
			get { return GetString("cpc_details_table"); }
			set { SetColumn("cpc_details_table", value); }
		}
		public string s_Cpc_details_table
		{
			get { return GetAsString("cpc_details_table"); }
			set { SetAsString("cpc_details_table", value); }
		}
		/// <summary>
		/// Unlike the name, details table and display columns, the prefix has no s_ companion.
		/// </summary>
		public string Cpc_details_prefix
		{
			get { return GetString("cpc_details_prefix"); }
			set { SetColumn("cpc_details_prefix", value); }
		}
		public bool Cpc_contains_objects
		{
			// Unboxing to bool needs a boxed Boolean; a stored value of any other type throws.
			get { return (bool)GetColumn("cpc_contains_objects"); }
			set { SetColumn("cpc_contains_objects", value); }
		}
		public bool Cpc_child_object
		{
			get { return (bool)GetColumn("cpc_child_object"); }
			set { SetColumn("cpc_child_object", value); }
		}
		public bool Cpc_is_leaf
		{
			get { return (bool)GetColumn("cpc_is_leaf"); }
			set { SetColumn("cpc_is_leaf", value); }
		}
		public int Cpc_cardinality
		{
			get { return (int)GetColumn("cpc_cardinality"); }
			set { SetColumn("cpc_cardinality", value); }
		}
		public int Cpc_menu_order
		{
			get { return (int)GetColumn("cpc_menu_order"); }
			set { SetColumn("cpc_menu_order", value); }
		}
		public string Cpc_display_columns
		{
			get { return GetString("cpc_display_columns"); }
			set { SetColumn("cpc_display_columns", value); }
		}
		public string s_Cpc_display_columns
		{
			get { return GetAsString("cpc_display_columns"); }
			set { SetAsString("cpc_display_columns", value); }
		}
	}
}
