/*
 * Derives from _t_institutions, adding only an empty public constructor.
 */
using MyGeneration.dOOdads;

namespace CivilProt
{
	public class t_institutions : _t_institutions
	{
		public t_institutions()
		{
		}
	}
}
