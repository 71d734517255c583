/*
 * Entity class for the materials table, adding nothing to its base.
 */
namespace CivilProt
{
    public class t_materials : _t_materials
    {
        public t_materials() { }
    }
}
