/*
 * Derives from _t_radio_equipments, adding only an empty public constructor.
 */
using MyGeneration.dOOdads;

namespace CivilProt
{
	public class t_radio_equipments : _t_radio_equipments
	{
		public t_radio_equipments()
		{
		}
	}
}
