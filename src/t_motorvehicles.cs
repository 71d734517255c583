/*
 * Concrete class over _t_motorvehicles that adds only a parameterless constructor.
 */
using System.Windows.Forms;
using MyGeneration.dOOdads;

namespace CivilProt
{
	public class t_motorvehicles : _t_motorvehicles
    {
        public t_motorvehicles()
        {
        }
	}
}
