/*
 * Adds nothing but a public constructor that calls the base one.
 */
namespace CivilProt {
    public class t_motorcycles : _t_motorcycles {
        public t_motorcycles()
            : base() {
        }
    }
}
