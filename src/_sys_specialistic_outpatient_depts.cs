// Generated base of sys_specialistic_outpatient_depts in dOOdads style: the columns that the code uses.
using System;
using MyGeneration.dOOdads;

namespace CivilProt
{
	public abstract class _sys_specialistic_outpatient_depts : BusinessEntity
	{
		public _sys_specialistic_outpatient_depts()
		{
			QuerySource = "sys_specialistic_outpatient_depts";
			MappingName = "sys_specialistic_outpatient_depts";
		}

		public int Ssd_key
		{
			get { return (int)GetColumn("ssd_key"); }
			set { SetColumn("ssd_key", value); }
		}
		public string Ssd_speciality
		{
			get { return GetString("ssd_speciality"); }
			set { SetColumn("ssd_speciality", value); }
		}
	}
}
