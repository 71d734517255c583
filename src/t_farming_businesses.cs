/*
 * Derives from _t_farming_businesses, adding only an empty public constructor.
 */
using MyGeneration.dOOdads;

namespace CivilProt
{
	public class t_farming_businesses : _t_farming_businesses
	{
		public t_farming_businesses()
		{
		}
	}
}
