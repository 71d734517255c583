/*
 * Derives from _t_craft_industrial_businesses, adding only an empty public constructor.
 */
using MyGeneration.dOOdads;

namespace CivilProt
{
	public class t_craft_industrial_businesses : _t_craft_industrial_businesses
	{
		public t_craft_industrial_businesses()
		{
		}
	}
}
