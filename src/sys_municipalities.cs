/*
 * Adds helpers to the municipality table class for counting municipalities and for filling and
 * reading a ComboBox of them. Init fills the box with private Municipality items in name order;
 * each item shows its name and carries its key. Get and Set then translate between the selected
 * item and that key, with -1 standing for the optional all-municipalities entry.
 */
using System.Windows.Forms;

namespace CivilProt
{
    public class sys_municipalities : _sys_municipalities
    {
        /// <summary>
        /// A cached count in which -1 means not yet loaded, so the count query runs once per
        /// process.
        /// </summary>
        static int municipalityCount = -1;

        public static int GetMunicipalityCount()
        {
            if (municipalityCount < 0)
            {
                sys_municipalities mnc = new sys_municipalities();
                mnc.Query.CountAll = true;
                mnc.Query.CountAllAlias = "count";
                mnc.Query.Load();

                municipalityCount = (int)mnc.GetColumn("count");
            }
            return municipalityCount;
        }

        private class Municipality
        {
            public Municipality(int id, string name)
            {
                this.id = id;
                this.name = name;
            }
            public override string ToString()
            {
                return name;
            }
            public int id;
            public string name;
        }

        public static void Init(ComboBox control, bool useAll)
        {
            control.Items.Clear();
            // The box is left unsorted so that the name order from the query and the all entry at
            // index 0 are kept.
            control.Sorted = false;
            sys_municipalities query = new sys_municipalities();
            query.Query.AddOrderBy("mnc_name", MyGeneration.dOOdads.WhereParameter.Dir.ASC);
            if (query.Query.Load())
            {
                do
                {
                    control.Items.Add(new Municipality(query.Mnc_key, query.Mnc_name));
                } while (query.MoveNext());
            }
            // The all entry is added only when there are at least two municipalities.
            if (useAll && control.Items.Count >= 2)
            {
                control.Items.Insert(0, new Municipality(-1, sys_outputs.GetStr("AllMunicipalities")));
            }
        }

        public static int Get(ComboBox control)
        {
            // A selection is needed, because a null SelectedItem makes this throw.
            return (control.SelectedItem as Municipality).id;
        }

        public static void Set(ComboBox control, int id)
        {
            // Selects the first item with a matching id; with no match the selection is left
            // unchanged.
            for (int i = 0; i < control.Items.Count; i++)
            {
                if (id == (control.Items[i] as Municipality).id)
                {
                    control.SelectedIndex = i;
                    break;
                }
            }
        }
    }
}
