// Stands in for MyGeneration's dOOdads over SQLite (Mono.Data.Sqlite); written from its callers.
namespace MyGeneration.dOOdads
{
	/// <summary>
	/// One column filter of a DynamicQuery; it counts only once it was given a value.
	/// </summary>
	public class WhereParameter
	{
		public enum Operand { Equal }

		public enum Dir { ASC }

		private object value;

		public WhereParameter(string column)
		{
			Column = column;
			Operator = Operand.Equal;
		}

		public string Column { get; private set; }

		public bool IsSet { get; private set; }

		public Operand Operator { get; set; }

		public object Value
		{
			get { return value; }
			set
			{
				this.value = value;
				IsSet = true;
			}
		}
	}
}
