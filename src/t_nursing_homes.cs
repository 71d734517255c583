/*
 * Concrete class over _t_nursing_homes that adds only a parameterless constructor.
 */
using System.Windows.Forms;
using MyGeneration.dOOdads;

namespace CivilProt
{
	public class t_nursing_homes : _t_nursing_homes
    {
        public t_nursing_homes()
		{
		}
	}
}
