/*
 * Entity class for the emergency areas table, adding nothing to its base.
 */
namespace CivilProt
{
    public class t_emergency_areas : _t_emergency_areas
    {
        public t_emergency_areas() { }
    }
}
