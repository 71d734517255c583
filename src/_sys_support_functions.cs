// Generated base of sys_support_functions in dOOdads style: the columns that the code uses.
using System;
using MyGeneration.dOOdads;

namespace CivilProt
{
	public abstract class _sys_support_functions : BusinessEntity
	{
		public _sys_support_functions()
		{
			QuerySource = "sys_support_functions";
			MappingName = "sys_support_functions";
		}

		public int Spf_key
		{
			get { return (int)GetColumn("spf_key"); }
			set { SetColumn("spf_key", value); }
		}
		public string Spf_name
		{
			get { return GetString("spf_name"); }
			set { SetColumn("spf_name", value); }
		}
	}
}
