// Generated base of t_helicopter_landing_areas in dOOdads style: the columns that the code uses.
using System;
using MyGeneration.dOOdads;

namespace CivilProt
{
	/// <summary>
	/// Detail table of helicopter landing areas, filtered only through hla_cpo_id, the id of a
	/// civil protection object.
	/// </summary>
	public abstract class _t_helicopter_landing_areas : BusinessEntity
	{
		public _t_helicopter_landing_areas()
		{
			QuerySource = "t_helicopter_landing_areas";
			MappingName = "t_helicopter_landing_areas";
		}

		public class WhereClause
		{
			private DynamicQuery query;
			public WhereClause(DynamicQuery query) { this.query = query; }
			public WhereParameter Hla_cpo_id { get { return query.GetWhereParameter("hla_cpo_id"); } }
		}

		private WhereClause where;
		public WhereClause Where
		{
			// The clause is made lazily and reused, so filters set through it stay on this
			// entity's Query.
			get { if (where == null) where = new WhereClause(Query); return where; }
		}
	}
}
