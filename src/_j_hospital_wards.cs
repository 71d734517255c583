// Generated base of j_hospital_wards in dOOdads style: the columns that the code uses.
using System;
using MyGeneration.dOOdads;

namespace CivilProt
{
	/// <summary>
	/// Entity over j_hospital_wards that is filtered by jhw_hsp_id through Where. Each row links a
	/// jhw_hsp_id to a jhw_hwr_id and carries a bed count, exposed both as a short and as text.
	/// </summary>
	public abstract class _j_hospital_wards : BusinessEntity
	{
		public _j_hospital_wards()
		{
			QuerySource = "j_hospital_wards";
			MappingName = "j_hospital_wards";
		}

		public class WhereClause
		{
			private DynamicQuery query;
			public WhereClause(DynamicQuery query) { this.query = query; }
			public WhereParameter Jhw_hsp_id { get { return query.GetWhereParameter("jhw_hsp_id"); } }
		}

		private WhereClause where;
		public WhereClause Where
		{
			get { if (where == null) where = new WhereClause(Query); return where; }
		}

		public int Jhw_hsp_id
		{
			get { return (int)GetColumn("jhw_hsp_id"); }
			set { SetColumn("jhw_hsp_id", value); }
		}
		public int Jhw_hwr_id
		{
			get { return (int)GetColumn("jhw_hwr_id"); }
			set { SetColumn("jhw_hwr_id", value); }
		}
		public short Jhw_beds_number
		{
			// An unboxing cast needs the stored value to be exactly a boxed Int16; an Int32 or any
			// other type in the column throws InvalidCastException.
			get { return (short)GetColumn("jhw_beds_number"); }
			set { SetColumn("jhw_beds_number", value); }
		}
		/// <summary>
		/// String view of the same column for text input: it goes through GetAsString and
		/// SetAsString rather than the short cast.
		/// </summary>
		public string s_Jhw_beds_number
		{
			get { return GetAsString("jhw_beds_number"); }
			set { SetAsString("jhw_beds_number", value); }
		}
	}
}
