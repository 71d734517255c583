/*
 * Concrete class over _t_machines that adds only a parameterless constructor.
 */
using System.Windows.Forms;
using MyGeneration.dOOdads;

namespace CivilProt
{
	public class t_machines : _t_machines
    {
        public t_machines()
		{
		}
	}
}
