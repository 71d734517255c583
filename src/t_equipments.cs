/*
 * Adds nothing but a public constructor that calls the base one.
 */
namespace CivilProt {
    public class t_equipments : _t_equipments {
        public t_equipments()
            : base() {
        }
    }
}
