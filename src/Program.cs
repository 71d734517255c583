/*
 * Starts the application and sends unhandled errors to a message box. Main either runs the
 * password encryption mode or hooks CustomExceptionHandler to UI-thread exceptions, sets the
 * connection suffix and runs MainForm. Exceptions caught in Main are reported with fromMsgLoop
 * true, which offers only OK and then exits. UI-thread exceptions pass false and let the user
 * choose Abort, Retry or Ignore, where only Abort exits.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace CivilProt
{
    class CustomExceptionHandler
    {
        public static void HandleException(Exception ex, bool fromMsgLoop)
        {
            DialogResult result = DialogResult.Cancel;
            try
            {
                result = ShowThreadExceptionDialog(ex, fromMsgLoop);
            }
            catch
            {
                // If showing the report itself fails, a generic message is shown and the
                // application exits whatever happens.
                try
                {
                    MessageBox.Show("Fatal Error", "Fatal Error", MessageBoxButtons.AbortRetryIgnore, MessageBoxIcon.Hand);
                }
                finally
                {
                    Application.Exit();
                }
            }
            // Retry and Ignore both fall through here, so the application keeps running.
            if (result == DialogResult.Abort)
            {
                Application.Exit();
            }
        }

        public void OnThreadException(object sender, ThreadExceptionEventArgs t)
        {
            HandleException(t.Exception, false);
        }

        private static DialogResult ShowThreadExceptionDialog(Exception e, bool fromMsgLoop)
        {
            string errorMsg = "An error occurred ";
            if (fromMsgLoop)
                errorMsg += "in Main function, ";
            errorMsg += "please contact the adminstrator with the following information:\n\n";
            errorMsg = errorMsg + e.Message + "\n\nStack Trace:\n" + e.StackTrace;
            MessageBoxButtons buttons;
            if (fromMsgLoop)
                buttons = MessageBoxButtons.OK;
            else
                buttons = MessageBoxButtons.AbortRetryIgnore;
            DialogResult result = MessageBox.Show(errorMsg, "Application Error", buttons, MessageBoxIcon.Hand);

            // Forcing Abort makes callers that pass fromMsgLoop exit, whatever button was pressed.
            if (fromMsgLoop)
                result = DialogResult.Abort;
            return result;
        }
    }
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                // Special mode used to encrypt a password from the command line
                // and have the encrypted password be printed so it can be copied
                // into the conn file.
                string[] args = Environment.GetCommandLineArgs();
                // Exactly two arguments after the program path, the flag and the plain password,
                // select this mode, and the main form is never created.
                if (args.Length == 3 && args[1] == "/EncryptPassword")
                {
                    string val = AdminUtils.EncryptPassword(args[2]);
                    Clipboard.SetText(val);
                    MessageBox.Show("Encrypted password (also copied to clipboard):\n\n" + val);
                    return;
                }

                CustomExceptionHandler ceh = new CustomExceptionHandler();
                Application.ThreadException += new ThreadExceptionEventHandler(ceh.OnThreadException);

                // This is set before MainForm is created, ahead of any query the form may run.
                MyGeneration.dOOdads.BusinessEntity.connSuffix = ";Jet OLEDB:Database Password=<DATABASE_PASSWORD>";

                Application.Run(new MainForm());
            }
            catch (System.Exception e)
            {
                CustomExceptionHandler.HandleException(e, true);
            }
        }
    }
}
