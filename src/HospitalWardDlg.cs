namespace CivilProt
{
    public partial class HospitalWardDlg : System.Windows.Forms.Form
    {
        public HospitalWardDlg()
        {
            InitializeComponent();
            Utils.InitDialog(this);
        }

        /// <summary>
        /// Beds of the ward; negative means none and shows as blank text.
        /// </summary>
        public int Beds
        {
            get
            {
                if (this.textBeds.Text.Trim().Length == 0)
                {
                    return -1;
                }
                return int.Parse(this.textBeds.Text.Trim());
            }
            set
            {
                this.textBeds.Text = value < 0 ? "" : value.ToString();
            }
        }

        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            // Blank text is accepted as "none"; anything else must be a whole number.
            int beds;
            string text = this.textBeds.Text.Trim();
            if (text.Length > 0 && !int.TryParse(text, out beds))
            {
                Utils.ErrorBox(this, string.Format(sys_outputs.GetStr("IntegerExpected"), this.labelBeds.Text), null);
                this.textBeds.Focus();
                return;
            }
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }
    }
}
