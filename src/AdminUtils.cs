/*
 * Guards database edits with a password whose SHA-256 digest, as lowercase hex, is stored in the
 * editPassword app setting. CanModifyDB only reports whether that setting is non-empty. CheckEdit
 * prompts through a dialog that AskPassword builds in code, hashes the entry with EncryptPassword
 * and compares the result to the setting. One match sets a static flag, so every later CheckEdit
 * call in the process returns true without prompting.
 */
using System;
using System.Configuration;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace CivilProt
{
    /// <summary>
    /// Edit permission: the config's editPassword holds the encoding of the password that allows
    /// changes to the database.
    /// </summary>
    public class AdminUtils
    {
        // Set once the right password was given; it holds for the rest of the run.
        private static bool editAllowed = false;

        // One-way encoding: SHA-256 of the UTF-8 text, as lowercase hex.
        public static string EncryptPassword(string text)
        {
            using (SHA256 sha = SHA256.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(text));
                StringBuilder sb = new StringBuilder();
                foreach (byte b in hash)
                {
                    // x2 gives two lowercase hex digits per byte, zero-padded (byte 10 becomes
                    // 0a), so the 32-byte digest always yields 64 characters.
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString();
            }
        }

        public static bool CanModifyDB()
        {
            // CheckEdit does not consult this. When the setting is missing, its comparison is
            // against null and no password can match.
            return !String.IsNullOrEmpty(ConfigurationManager.AppSettings["editPassword"]);
        }

        // Asks for the password the first time; false when cancelled or wrong.
        public static bool CheckEdit(Form owner)
        {
            if (editAllowed)
            {
                return true;
            }
            string password = AskPassword(owner);
            // Only cancel gives null. An empty box returns an empty string, which is hashed and
            // compared like any other entry.
            if (password == null)
            {
                return false;
            }
            // Plain string comparison is case-sensitive, so the stored digest must use the same
            // lowercase hex form.
            if (EncryptPassword(password) != ConfigurationManager.AppSettings["editPassword"])
            {
                Utils.ErrorBox(owner, sys_outputs.GetStr("WrongPassword"), null);
                return false;
            }
            editAllowed = true;
            return true;
        }

        // Small modal prompt; null on cancel.
        private static string AskPassword(Form owner)
        {
            using (Form dlg = new Form())
            {
                Label label = new Label();
                label.Text = "@EnterEditPassword";
                label.AutoSize = true;
                label.Location = new System.Drawing.Point(12, 12);
                TextBox textPassword = new TextBox();
                textPassword.Name = "textPassword";
                textPassword.PasswordChar = '*';
                textPassword.Location = new System.Drawing.Point(12, 36);
                textPassword.Size = new System.Drawing.Size(270, 22);
                Button buttonOK = new Button();
                buttonOK.Name = "buttonOK";
                buttonOK.Text = "OK";
                // Giving the buttons a DialogResult lets ShowDialog close with that result on
                // click, so no click handlers are needed.
                buttonOK.DialogResult = DialogResult.OK;
                buttonOK.Location = new System.Drawing.Point(126, 70);
                Button buttonCancel = new Button();
                buttonCancel.Name = "buttonCancel";
                buttonCancel.Text = "Cancel";
                buttonCancel.DialogResult = DialogResult.Cancel;
                buttonCancel.Location = new System.Drawing.Point(207, 70);
                dlg.Controls.AddRange(new Control[] { label, textPassword, buttonOK, buttonCancel });
                dlg.ClientSize = new System.Drawing.Size(294, 106);
                dlg.Text = "@EditPasswordDlg";
                Utils.InitDialog(dlg);
                if (dlg.ShowDialog(owner) != DialogResult.OK)
                {
                    return null;
                }
                // The text is read before the using block disposes the dialog.
                return textPassword.Text;
            }
        }
    }
}
