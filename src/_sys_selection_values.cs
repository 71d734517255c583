// Generated base of sys_selection_values in dOOdads style: the columns that the code uses.
using System;
using MyGeneration.dOOdads;

namespace CivilProt
{
	public abstract class _sys_selection_values : BusinessEntity
	{
		public _sys_selection_values()
		{
			QuerySource = "sys_selection_values";
			MappingName = "sys_selection_values";
		}

		public string Ssv_column
		{
			get { return GetString("ssv_column"); }
			set { SetColumn("ssv_column", value); }
		}
		public int Ssv_value
		{
			get { return (int)GetColumn("ssv_value"); }
			set { SetColumn("ssv_value", value); }
		}
		public string Ssv_title
		{
			get { return GetString("ssv_title"); }
			set { SetColumn("ssv_title", value); }
		}
	}
}
