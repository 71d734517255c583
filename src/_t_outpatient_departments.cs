// Generated base of t_outpatient_departments in dOOdads style: the columns that the code uses.
using System;
using MyGeneration.dOOdads;

namespace CivilProt
{
	/// <summary>
	/// Binds the entity to the t_outpatient_departments table, both for loading and for saving.
	/// Where is built once per instance over the entity's own Query, so a value set on its
	/// opd_cpo_id parameter filters that query.
	/// </summary>
	public abstract class _t_outpatient_departments : BusinessEntity
	{
		public _t_outpatient_departments()
		{
			QuerySource = "t_outpatient_departments";
			MappingName = "t_outpatient_departments";
		}

		public class WhereClause
		{
			private DynamicQuery query;
			public WhereClause(DynamicQuery query) { this.query = query; }
			public WhereParameter Opd_cpo_id { get { return query.GetWhereParameter("opd_cpo_id"); } }
		}

		private WhereClause where;
		public WhereClause Where
		{
			get { if (where == null) where = new WhereClause(Query); return where; }
		}
	}
}
