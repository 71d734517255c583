/*
 * Entity class for the service companies table, adding nothing to its base.
 */
namespace CivilProt
{
    public class t_service_companies : _t_service_companies
    {
        public t_service_companies() { }
    }
}
