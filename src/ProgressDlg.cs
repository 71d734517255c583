using System.Windows.Forms;

namespace CivilProt
{
    public partial class ProgressDlg : System.Windows.Forms.Form
    {
        /// <summary>
        /// Counters left to the caller (PDF export: x rows done of y).
        /// </summary>
        public int x = 0;
        public int y = 0;

        /// <summary>
        /// The form that owns the dialog once it is shown. Owner stays null until then, so callers
        /// can tell whether it is shown yet.
        /// </summary>
        private Form owner;
        private bool abort = false;

        public ProgressDlg(Form owner, string title)
        {
            InitializeComponent();
            Utils.InitDialog(this);
            this.owner = owner;
            this.Text = title;
        }

        /// <summary>
        /// Shows the dialog owned by the form, which takes no input until the dialog closes.
        /// </summary>
        public new void Show()
        {
            owner.Enabled = false;
            base.Show(owner);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            owner.Enabled = true;
            base.OnFormClosing(e);
        }

        public void SetProgress(int percent)
        {
            this.progressBar.Value = percent;
        }

        public void SetMessage(string message)
        {
            this.labelMessage.Text = message;
        }

        public bool IsAbort()
        {
            return abort;
        }

        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            abort = true;
        }
    }
}
