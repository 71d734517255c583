// Generated base of j_classes_functions in dOOdads style: the columns that the code uses.
using System;
using MyGeneration.dOOdads;

namespace CivilProt
{
	/// <summary>
	/// Entity over j_classes_functions that filters loaded rows by jcf_spf_id through Where and
	/// reads them back through jcf_cpc_id. A load therefore selects rows by one column and yields
	/// the values of the other.
	/// </summary>
	public abstract class _j_classes_functions : BusinessEntity
	{
		public _j_classes_functions()
		{
			QuerySource = "j_classes_functions";
			MappingName = "j_classes_functions";
		}

		public class WhereClause
		{
			private DynamicQuery query;
			public WhereClause(DynamicQuery query) { this.query = query; }
			public WhereParameter Jcf_spf_id { get { return query.GetWhereParameter("jcf_spf_id"); } }
		}

		private WhereClause where;
		public WhereClause Where
		{
			// Built on first use and then cached, so every filter set through Where lands on the
			// same Query.
			get { if (where == null) where = new WhereClause(Query); return where; }
		}

		public int Jcf_cpc_id
		{
			get { return (int)GetColumn("jcf_cpc_id"); }
			set { SetColumn("jcf_cpc_id", value); }
		}
	}
}
