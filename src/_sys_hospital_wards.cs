// Generated base of sys_hospital_wards in dOOdads style: the columns that the code uses.
using System;
using MyGeneration.dOOdads;

namespace CivilProt
{
	public abstract class _sys_hospital_wards : BusinessEntity
	{
		public _sys_hospital_wards()
		{
			QuerySource = "sys_hospital_wards";
			MappingName = "sys_hospital_wards";
		}

		public int Hwr_key
		{
			get { return (int)GetColumn("hwr_key"); }
			set { SetColumn("hwr_key", value); }
		}
		public string Hwr_name
		{
			get { return GetString("hwr_name"); }
			set { SetColumn("hwr_name", value); }
		}
	}
}
