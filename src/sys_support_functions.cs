/*
 * Fills a combo box with support functions as items that carry an id and a name, and reads or sets
 * the selection by id. Init can put an "all" entry with id -1 first. Get and Set cast every item
 * to Function, so the combo should be filled only through Init.
 */
using System.Windows.Forms;

namespace CivilProt {
    public class sys_support_functions : _sys_support_functions {
        public sys_support_functions() {
        }

        private class Function {
            public int id;
            public string name;
            public Function(int id, string name) {
                this.id = id;
                this.name = name;
            }
            public override string ToString() {
                // A negative id shows only the name; e.g. id 3 named "Fire" displays "3 Fire".
                return id < 0 ? name : id + " " + name;
            }
        }

        public static void Init(ComboBox control, bool useAll) { 
            control.Items.Clear();
            control.Sorted = false;
            sys_support_functions all = new sys_support_functions();
            if (all.Query.Load()) {
                // sort by id
                all.Sort = "spf_key ASC";
                do {
                    control.Items.Add(new Function(all.Spf_key, all.Spf_name));
                } while (all.MoveNext());
            }
            // if has at least 2 items, then add option All
            if ( useAll && control.Items.Count >= 2 )
                control.Items.Insert(0, new Function(-1, sys_outputs.GetStr("AllFunctions")));
        }

        public static int Get(ComboBox control) {
            // Throws NullReferenceException when nothing is selected.
            return (control.SelectedItem as Function).id;
        }

        public static void Set(ComboBox control, int id) {
            for (int i = 0; i < control.Items.Count; i++) {
                // An id that no item has leaves the selection unchanged.
                if (id == (control.Items[i] as Function).id) {
                    control.SelectedIndex = i;
                    return;
                }
            }
        }
    }
}
