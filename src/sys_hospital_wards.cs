/*
 * Adds only a public parameterless constructor to _sys_hospital_wards.
 */
using MyGeneration.dOOdads;

namespace CivilProt
{
    public class sys_hospital_wards : _sys_hospital_wards
    {
        public sys_hospital_wards()
        {
        }
    }
}
