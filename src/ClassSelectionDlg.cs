using System.Windows.Forms;

namespace CivilProt
{
    public partial class ClassSelectionDlg : System.Windows.Forms.Form
    {
        public ClassSelectionDlg()
        {
            InitializeComponent();
            Utils.InitDialog(this);
        }

        /// <summary>
        /// Asks for a class among the enabled ones (containers and/or child classes only when
        /// asked); returns its id, or -1 on cancel.
        /// </summary>
        public static int Show(Form owner, bool onlyContainers, bool onlyChilds)
        {
            using (ClassSelectionDlg dlg = new ClassSelectionDlg())
            {
                sys_civil_protection_classes.Init(dlg.comboClass, onlyContainers, onlyChilds);
                if (dlg.ShowDialog(owner) != DialogResult.OK)
                {
                    return -1;
                }
                return sys_civil_protection_classes.Get(dlg.comboClass);
            }
        }
    }
}
