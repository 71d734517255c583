// Generated base of t_veterinary_clinics in dOOdads style: the columns that the code uses.
using System;
using MyGeneration.dOOdads;

namespace CivilProt
{
	public abstract class _t_veterinary_clinics : BusinessEntity
	{
		public _t_veterinary_clinics()
		{
			QuerySource = "t_veterinary_clinics";
			MappingName = "t_veterinary_clinics";
		}

		public class WhereClause
		{
			private DynamicQuery query;
			public WhereClause(DynamicQuery query) { this.query = query; }
			public WhereParameter Vet_cpo_id { get { return query.GetWhereParameter("vet_cpo_id"); } }
		}

		private WhereClause where;
		public WhereClause Where
		{
			get { if (where == null) where = new WhereClause(Query); return where; }
		}
	}
}
