// Generated base of sys_control_size in dOOdads style: the columns that the code uses.
using System;
using MyGeneration.dOOdads;

namespace CivilProt
{
	public abstract class _sys_control_size : BusinessEntity
	{
		public _sys_control_size()
		{
			QuerySource = "sys_control_size";
			MappingName = "sys_control_size";
		}

		public string Csz_name
		{
			get { return GetString("csz_name"); }
			set { SetColumn("csz_name", value); }
		}
		public short Csz_width
		{
			get { return (short)GetColumn("csz_width"); }
			set { SetColumn("csz_width", value); }
		}
		public short Csz_height
		{
			get { return (short)GetColumn("csz_height"); }
			set { SetColumn("csz_height", value); }
		}
	}
}
