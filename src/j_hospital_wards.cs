/*
 * Empty subclass of _j_hospital_wards, adding only a parameterless constructor.
 */
namespace CivilProt
{
	public class j_hospital_wards: _j_hospital_wards
	{
		public j_hospital_wards()
		{}
	}
}
