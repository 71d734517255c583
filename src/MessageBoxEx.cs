using System.Windows.Forms;

namespace CivilProt
{
    /// <summary>
    /// Message box owned by a form; a plain MessageBox underneath.
    /// </summary>
    public class MessageBoxEx
    {
        public static DialogResult Show(IWin32Window owner, string text, string caption,
            MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return MessageBox.Show(owner, text, caption, buttons, icon, defaultButton);
        }
    }
}
