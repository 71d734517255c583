// Generated base of sys_outputs in dOOdads style: the columns that the code uses.
using System;
using MyGeneration.dOOdads;

namespace CivilProt
{
	public abstract class _sys_outputs : BusinessEntity
	{
		public _sys_outputs()
		{
			QuerySource = "sys_outputs";
			MappingName = "sys_outputs";
		}

		public string Sou_name
		{
			get { return GetString("sou_name"); }
			set { SetColumn("sou_name", value); }
		}
		public string Sou_output
		{
			get { return GetString("sou_output"); }
			set { SetColumn("sou_output", value); }
		}
	}
}
