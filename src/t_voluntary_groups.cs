/*
 * Adds only a public parameterless constructor to _t_voluntary_groups.
 */
using MyGeneration.dOOdads;

namespace CivilProt
{
    public class t_voluntary_groups : _t_voluntary_groups
    {
        public t_voluntary_groups()
        {
        }
    }
}
