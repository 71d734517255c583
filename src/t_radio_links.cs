/*
 * Derives from _t_radio_links, adding only an empty public constructor.
 */
using MyGeneration.dOOdads;

namespace CivilProt
{
	public class t_radio_links : _t_radio_links
	{
		public t_radio_links()
		{
		}
	}
}
