/*
 * Derives from _t_trailer_cars, adding only an empty public constructor.
 */
using MyGeneration.dOOdads;

namespace CivilProt
{
	public class t_trailer_cars : _t_trailer_cars
	{
		public t_trailer_cars()
		{
		}
	}
}
