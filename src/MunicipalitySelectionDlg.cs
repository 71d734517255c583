/*
 * A dialog for checking one or more municipalities, listed by name, whose keys are handed to and
 * from the caller as dictionary keys. The constructor fills the checked list and a key list in the
 * same order, so index i of one matches index i of the other. The Value property maps between
 * checked rows and keys, and OK closes with DialogResult.OK only when at least one row is checked.
 */
namespace CivilProt
{
    public partial class MunicipalitySelectionDlg : System.Windows.Forms.Form
    {
        /// <summary>
        /// Holds the keys, parallel to listMunicipality.Items by index.
        /// </summary>
        System.Collections.Generic.List<object> listValues = new System.Collections.Generic.List<object>();

        public MunicipalitySelectionDlg()
        {
            InitializeComponent();
            Utils.InitDialog(this);

            sys_municipalities mnc = new sys_municipalities();
            mnc.Query.AddOrderBy("mnc_name", MyGeneration.dOOdads.WhereParameter.Dir.ASC);
            if (mnc.Query.Load())
            {
                do
                {
                    this.listMunicipality.Items.Add(mnc.Mnc_name);
                    listValues.Add(mnc.Mnc_key);
                } while (mnc.MoveNext());
            }
        }

        public System.Collections.Generic.Dictionary<object, object> Value
        {
            get
            {
                // Example: rows 0 and 2 checked with keys 5 and 9 give a dictionary with keys 5
                // and 9, each mapped to null.
                System.Collections.Generic.Dictionary<object, object> dict = new System.Collections.Generic.Dictionary<object, object>();
                for (int i = 0; i < this.listMunicipality.Items.Count; i++)
                {
                    if (this.listMunicipality.GetItemChecked(i))
                    {
                        dict.Add(listValues[i], null);
                    }
                }
                return dict;
            }
            set
            {
                for (int i = 0; i < this.listMunicipality.Items.Count; i++)
                {
                    // Rows whose key is absent from value are unchecked, so this replaces the
                    // selection rather than adding to it.
                    this.listMunicipality.SetItemChecked(i, value.ContainsKey(listValues[i]));
                }
            }
        }

        private void buttonSelectAll_Click(object sender, System.EventArgs e)
        {
            for (int i = 0; i < this.listMunicipality.Items.Count; i++)
            {
                this.listMunicipality.SetItemChecked(i, true);
            }
        }

        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            if (this.Value.Count == 0)
            {
                // With nothing checked, an error is shown and the dialog stays open.
                Utils.ErrorBox(this, sys_outputs.GetStr("NoMunicipalitySelected"), null);
                return;
            }
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        private void MunicipalitySelectionDlg_Load(object sender, System.EventArgs e)
        {
        }
    }
}
