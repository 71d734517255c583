/*
 * Derives from _t_outpatient_departments, adding only an empty public constructor.
 */
using MyGeneration.dOOdads;

namespace CivilProt
{
	public class t_outpatient_departments : _t_outpatient_departments
	{
		public t_outpatient_departments()
		{
		}
	}
}
