// Generated base of sys_config in dOOdads style: the columns that the code uses.
using System;
using MyGeneration.dOOdads;

namespace CivilProt
{
	public abstract class _sys_config : BusinessEntity
	{
		public _sys_config()
		{
			QuerySource = "sys_config";
			MappingName = "sys_config";
		}

		public string Cfg_name
		{
			get { return GetString("cfg_name"); }
			set { SetColumn("cfg_name", value); }
		}
		public string Cfg_value
		{
			get { return GetString("cfg_value"); }
			set { SetColumn("cfg_value", value); }
		}
	}
}
