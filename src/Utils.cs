/*
 * Static helpers shared by the forms: spacing and fonts derived from a hidden Button's default
 * metrics, fixed colours, paths under the application folder, message boxes, cell text formatting,
 * dialog setup, form positioning and localization of control and menu text. Localization walks a
 * tree recursively: a text starting with "@" is always replaced by the string looked up for the
 * rest of the text, while other texts change only when a translation exists. InitDialog finishes
 * by localizing the whole form it sets up.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data;
using System.Linq;

namespace CivilProt {
    class Utils {
        public static String GetAppName() {
			return sys_outputs.GetStr("AppTitle");
        }

        // Returns preferred (uniform) horizontal/vertical distance between controls
        public static int GetCtrlIndent() {
            // Half the preferred height of a default Button, so spacing scales with the default
            // control font.
            return button.PreferredSize.Height / 2;
        }

        // Returns preferred (uniform) indent for parent or children in the tree
        public static int GetTitleIndent() {
            return button.PreferredSize.Height;
        }

        // Returns font used to display bold titles between areas
        private static Font fontTitle = null;

        public static Font GetTitleFont() {
            // Built on first call and then reused: 10 points in the default button font's family
            // and style.
            if (fontTitle == null)
                fontTitle = new Font(button.Font.FontFamily, 10, button.Font.Style);
            return fontTitle;
        }

        // Returns font used to display a huge text when no object is displayed
        private static Font fontEmpty = null;

        public static Font GetEmptyStatusFont() {
            // Built the same way as the title font, but cached as a separate instance.
            if (fontEmpty == null)
                fontEmpty = new Font(button.Font.FontFamily, 10, button.Font.Style);
            return fontEmpty;
        }

        public static Color GetTitleColor() {
            return Color.FromArgb(58, 150, 220);
        }

        public static Color GetPropertyNameColor() {
            return GetTitleColor();
        }

        public static Color GetAppBackColor() {
            return Color.White;
        }

        public static Color GetBorderColor() {
            return Color.FromArgb(49, 106, 196);
        }

        public static string GetWithAppDir(string filename) {  
			// BaseDirectory normally ends with a separator, so filename is appended directly.
			return AppDomain.CurrentDomain.BaseDirectory + filename;
        }

        public static string GetResourceDir() {
            return AppDomain.CurrentDomain.BaseDirectory + "resources\\";
        }        

        public static void InfoBox(Control owner, String text, String caption = null) {
            if (caption == null) {
                caption = GetAppName();
            }
            // FindForm makes the owner's containing form the parent of the box; a null caption
            // falls back to the application title.
            MessageBoxEx.Show(owner.FindForm(), text, caption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
        }

        public static void ErrorBox(Control owner, String text, String caption = null) {
            if (caption == null)
                caption = sys_outputs.GetStr("ErrorTitle");
            MessageBoxEx.Show(owner.FindForm(), text, caption, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        }

        // Converts database value into text
        public static string GetCellText(string columnName, object value) {
            // Null and DBNull both show as empty text.
            if (value == null || value == DBNull.Value)
                return "";
            // check selection
            if (sys_selection_values.IsSelectionIdValid(columnName)) {
                string[] titles = sys_selection_values.GetSelectionTitles(columnName);
                object[] values = sys_selection_values.GetSelectionValues(columnName);
                for (int idx = 0; idx < values.Length; idx++) {
                    // For columns with a selection list, the stored value maps to the title at the
                    // same index, and a value missing from the list shows as empty text. Equals
                    // also compares type, so e.g. a boxed Int64 1 doesn't match an Int32 1.
                    if (values[idx].Equals(value))
                        return titles[idx];
                }
                return "";
            }
            // Booleans show as "X" for true and as empty text for false.
            if (value is Boolean)
                return (bool)value ? "X" : "";

            // default as in string format "G"
            return value.ToString();
        }

        // Initializes dialog
        public static void InitDialog(Form form) {
            form.ControlBox = true;
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.MaximizeBox = false;
            form.MinimizeBox = false;
            form.ShowInTaskbar = false;
            form.StartPosition = FormStartPosition.CenterParent;
            form.BackColor = Utils.GetAppBackColor();
            // designate OK & Canel buttons
            Control[] ctrls = form.Controls.Find("buttonOK", true);
            // Find also searches nested controls. The first control named buttonOK handles Enter
            // and the first named buttonCancel handles Esc; a match that isn't a Button yields
            // null through "as".
            if (ctrls.Length > 0) {
                form.AcceptButton = ctrls[0] as Button;
            }
            ctrls = form.Controls.Find("buttonCancel", true);
            if (ctrls.Length > 0) {
                form.CancelButton = ctrls[0] as Button;
            }

            // localization
            Localize(form);
        }

        public static void CenterForm(Form form, Form owner) {
            // Centres on the owner's bounds rather than on the screen; e.g. an owner at (100,100)
            // sized 800x600 and a 400x300 form give (300,250).
            form.Location = new System.Drawing.Point(
                owner.Location.X + ((owner.Width - form.Width) / 2),
                owner.Location.Y + ((owner.Height - form.Height) / 2));
        }

        public static void CenterToScreen(Form form) {
            form.Location = CenterToScreen(form, form.Size);
        }

        public static Point CenterToScreen(Form form, Size src) {
            // Uses the working area of the screen that holds most of the form, so taskbars are
            // excluded.
            Screen screen = Screen.FromControl(form);
            return new Point(
                screen.WorkingArea.Left + ((screen.WorkingArea.Width - src.Width) / 2),
                screen.WorkingArea.Top + ((screen.WorkingArea.Height - src.Height) / 2));
        }

        public static Rectangle FitToScreen(Form form, Rectangle src) {
            Screen screen = Screen.FromControl(form);
            Rectangle dst = src;
            // Only a dimension larger than the working area changes: it is clamped to that area
            // and moved to its start. A smaller rectangle passes through unchanged even if it lies
            // partly off-screen.
            if (dst.Height > screen.WorkingArea.Height) {
                dst.Y = screen.WorkingArea.Top;
                dst.Height = screen.WorkingArea.Height;
            }
            if (dst.Width > screen.WorkingArea.Width) {
                dst.X = screen.WorkingArea.Left;
                dst.Width = screen.WorkingArea.Width;
            }
            return dst;
        }

        // Calculates optimal width for drop-down
        public static int CalcWidthForDropDown(ComboBox control) {
            // A bound combo displays its DisplayMember column, so the cast below expects each item
            // to be a DataRowView; an unbound combo is measured by each item's ToString.
            bool isDataSource = control.DataSource != null && control.DisplayMember != null && control.DisplayMember != "";
            int maxWidth = 0;
            String text;
            int w;
            using (Graphics g = control.CreateGraphics()) {
                for (int i = 0; i < control.Items.Count; i++) {
                    if (isDataSource)
                        text = ((DataRowView)control.Items[i])[control.DisplayMember].ToString();
                    else
                        text = control.Items[i].ToString();
                    w = (int)g.MeasureString(text, control.Font).Width;
                    if (w > maxWidth)
                        maxWidth = w;
                }
            }
            return maxWidth + control.PreferredHeight; // control.PreferredHeight is width of arrow ;-)
        }

        // Localizes control subtree
        public static void Localize(Control control) {
			// Texts of length 0 or 1 are left alone, so a lone "@" is never looked up.
			if ( control.Text.Length > 1 ) {
				if ( control.Text.StartsWith( "@" ) ) {
					// The key is the text after "@", and GetStr always replaces a marked text;
					// unmarked texts change only when GetStrOrNull finds a translation.
					control.Text = sys_outputs.GetStr( control.Text.Substring( 1 ) );
				} else {
					string str = sys_outputs.GetStrOrNull( control.Text );
					if ( str != null ) control.Text = str;
				}
			}
            foreach (Control child in control.Controls)
                Utils.Localize(child);
        }

        public static void LocalizeMenu(MenuStrip menu) {
			// Separators and other item types have nothing to translate and are skipped.
			foreach ( ToolStripMenuItem item in menu.Items.OfType<ToolStripMenuItem>() ) {
				LocalizeMenu( item );
			}
		}

		/// <summary>
		/// Same rules as Localize, applied to the item and then recursively to its
		/// ToolStripMenuItem descendants.
		/// </summary>
		public static void LocalizeMenu( ToolStripMenuItem item ) {
			if (item.Text.Length > 1) {
				if (item.Text.StartsWith("@")) {
					item.Text = sys_outputs.GetStr(item.Text.Substring(1));
				} else {
					string str = sys_outputs.GetStrOrNull(item.Text);
					if (str != null) item.Text = str;
				}
			}
			// The same applies to drop-down items.
			foreach (ToolStripMenuItem child in item.DropDownItems.OfType<ToolStripMenuItem>())
				Utils.LocalizeMenu( child );
		}

	    public static bool StartFile(Control owner, string pathname ) {
            try {
                // Process.Start opens the path with its associated program; any exception is shown
                // in an error box and reported as false.
                System.Diagnostics.Process.Start(pathname);
                return true;
            }
            catch (Exception e) {
                ErrorBox(owner, e.Message, null);
            }
            return false;
        }

        /// <summary>
        /// Never shown; it only supplies the default font and preferred size read by the helpers
        /// above.
        /// </summary>
        static Button button = new Button(); // dummy button for constants

    }
}
