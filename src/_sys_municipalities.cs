// Generated base of sys_municipalities in dOOdads style: the columns that the code uses.
using System;
using MyGeneration.dOOdads;

namespace CivilProt
{
	public abstract class _sys_municipalities : BusinessEntity
	{
		public _sys_municipalities()
		{
			QuerySource = "sys_municipalities";
			MappingName = "sys_municipalities";
		}

		public int Mnc_key
		{
			get { return (int)GetColumn("mnc_key"); }
			set { SetColumn("mnc_key", value); }
		}
		public string Mnc_name
		{
			get { return GetString("mnc_name"); }
			set { SetColumn("mnc_name", value); }
		}
	}
}
