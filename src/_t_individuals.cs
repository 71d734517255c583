// Generated base of t_individuals in dOOdads style: the columns that the code uses.
using System;
using MyGeneration.dOOdads;

namespace CivilProt
{
	/// <summary>
	/// Maps t_individuals; t_individuals.Load filters on Ind_key through Where before calling
	/// Query.Load.
	/// </summary>
	public abstract class _t_individuals : BusinessEntity
	{
		public _t_individuals()
		{
			QuerySource = "t_individuals";
			MappingName = "t_individuals";
		}

		public class WhereClause
		{
			private DynamicQuery query;
			public WhereClause(DynamicQuery query) { this.query = query; }
			/// <summary>
			/// Repeated reads give the same parameter object, so a value set once stays set for
			/// later loads of this entity.
			/// </summary>
			public WhereParameter Ind_key { get { return query.GetWhereParameter("ind_key"); } }
		}

		private WhereClause where;
		public WhereClause Where
		{
			get { if (where == null) where = new WhereClause(Query); return where; }
		}

		public int Ind_key
		{
			// The column is unboxed to int, so it must hold a value; CommitNew reads it after Save
			// to return the generated key.
			get { return (int)GetColumn("ind_key"); }
			set { SetColumn("ind_key", value); }
		}
		public string Ind_name
		{
			get { return GetString("ind_name"); }
			set { SetColumn("ind_name", value); }
		}
		public string Ind_lastname
		{
			get { return GetString("ind_lastname"); }
			set { SetColumn("ind_lastname", value); }
		}
		public DateTime Ind_last_update
		{
			// Unboxed to DateTime, so the column must hold a date value.
			get { return (DateTime)GetColumn("ind_last_update"); }
			set { SetColumn("ind_last_update", value); }
		}
	}
}
