/*
 * Entity class for the specialistic outpatient departments table, adding nothing to its base.
 */
namespace CivilProt
{
    public class sys_specialistic_outpatient_depts : _sys_specialistic_outpatient_depts
    {
        public sys_specialistic_outpatient_depts() { }
    }
}
