/*
 * Entity class for the farm machines table, adding nothing to its base.
 */
namespace CivilProt
{
    public class t_farm_machines : _t_farm_machines
    {
        public t_farm_machines() { }
    }
}
