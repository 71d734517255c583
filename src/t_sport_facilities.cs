/*
 * Empty subclass of _t_sport_facilities, adding only a parameterless constructor.
 */
namespace CivilProt
{
	public class t_sport_facilities: _t_sport_facilities
	{
		public t_sport_facilities()
		{}
	}
}
