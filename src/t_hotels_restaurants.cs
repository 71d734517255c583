/*
 * Concrete class over _t_hotels_restaurants that adds only a parameterless constructor.
 */
using System.Windows.Forms;
using MyGeneration.dOOdads;

namespace CivilProt
{
	public class t_hotels_restaurants : _t_hotels_restaurants
    {
        public t_hotels_restaurants()
		{
		}
	}
}
