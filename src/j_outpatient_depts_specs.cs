/*
 * Entity class for the j_outpatient_depts_specs table, adding nothing to its base.
 */
namespace CivilProt
{
    public class j_outpatient_depts_specs : _j_outpatient_depts_specs
    {
        public j_outpatient_depts_specs() { }
    }
}
