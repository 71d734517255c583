/*
 * Adds only a public parameterless constructor to _t_schools.
 */
using MyGeneration.dOOdads;

namespace CivilProt
{
    public class t_schools : _t_schools
    {
        public t_schools()
        {
        }
    }
}
