/*
 * Empty subclass of _t_veterinary_clinics, adding only a parameterless constructor.
 */
namespace CivilProt
{
	public class t_veterinary_clinics: _t_veterinary_clinics
	{
		public t_veterinary_clinics()
		{}
	}
}
