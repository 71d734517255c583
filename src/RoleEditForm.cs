/*
 * Edits one j_individuals_roles row, which links an individual to a role on an object. The
 * constructor only stores its arguments and adds the PropertyEditor. The Shown handler then calls
 * InitEditor, which creates or loads the row and fills the editor with object, role and individual
 * rows, followed by the row's own role columns; ResizeForm then lays the dialog out around the
 * editor. OK writes the editor back into the row and saves it, and Delete removes it. Callers read
 * IsDataChanged, IsDeleted and GetIRoleId after the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using MyGeneration.dOOdads;

namespace CivilProt
{
    /// <summary>
    /// Gives a role of the object's class to an individual (new mode), or edits the contact data
    /// of one role assignment and can delete it (edit mode).
    /// </summary>
    public partial class RoleEditForm : Form
    {
        /// <summary>
        /// Holds every field row. It is positioned and sized only in ResizeForm.
        /// </summary>
        PropertyEditor editor = new PropertyEditor();
        string objectPropertyName = "ObjectName";
        /// <summary>
        /// These names key the editor rows. OK reads the role and individual selections back
        /// through them in new mode.
        /// </summary>
        string rolePropertyName = "RoleId";
        string individualPropertyName = "IndividualId";
        /// <summary>
        /// Created in InitEditor: a new row in new mode, or the loaded iroleId row in edit mode.
        /// </summary>
        j_individuals_roles db;
        bool newMode;
        int municipalityId;
        int classId;
        int objectId;
        int iroleId;
        string objectName;
        string roleName;
        string individualName;
        /// <summary>
        /// Key of the saved row; -1 until a save.
        /// </summary>
        int savedIRoleId = -1;
        /// <summary>
        /// Set only after a successful save; deleted is set only after a successful delete.
        /// </summary>
        bool dataChanged = false;
        bool deleted = false;

        /// <summary>
        /// iroleId and roleName are used only in edit mode; a negative municipalityId offers every
        /// individual.
        /// </summary>
        public RoleEditForm(bool newMode, int municipalityId, int classId, int objectId, int iroleId, string objectName, string roleName)
        {
            InitializeComponent();
            Utils.InitDialog(this);

            editor.BackColor = this.BackColor;

            this.newMode = newMode;
            this.municipalityId = municipalityId;
            this.classId = classId;
            this.objectId = objectId;
            this.iroleId = iroleId;
            this.objectName = objectName;
            this.roleName = roleName;

            this.Controls.Add(editor);
        }

        public bool IsDataChanged()
        {
            return dataChanged;
        }

        public bool IsDeleted()
        {
            return deleted;
        }

        public int GetIRoleId()
        {
            return savedIRoleId;
        }

        /// <summary>
        /// Adds a read-only text row; the editor is always in edit mode here.
        /// </summary>
        private void AddReadOnly(string name, string title, string value)
        {
            editor.AddString(name, title, value, 0, (int)PropertyEditor.Flags.ReadOnly);
            (editor.GetControl(name) as TextBox).ReadOnly = true;
        }

        /// <summary>
        /// Only the roles still below their cardinality are offered (0 = no limit); the first one
        /// is preselected.
        /// </summary>
        private void AddRoles()
        {
            // Must hold an entry for every role LoadForClass returns, because the indexer below
            // throws KeyNotFoundException otherwise.
            Dictionary<int, sys_roles.RoleCount> roleCount = sys_roles.CalcRoleCount(classId, objectId);
            List<string> titles = new List<string>();
            List<object> values = new List<object>();

            sys_roles rls = new sys_roles();
            rls.Query.AddOrderBy("rls_order", WhereParameter.Dir.ASC);
            // The loop body runs only when rows were loaded. In a do-while, continue jumps to the
            // MoveNext condition, so skipped roles still advance.
            if (rls.LoadForClass(classId)) do
            {
                sys_roles.RoleCount count = roleCount[rls.Rls_key];
                // A role with cardinality 2 and 2 assignments is skipped, while a role with
                // cardinality 0 is always offered.
                if (count.classCardinality != 0 && count.roleCount >= count.classCardinality)
                    continue;

                titles.Add(rls.Rls_name);
                values.Add(rls.Rls_key);
            }
            while (rls.MoveNext());

            // When every role is full, the selection starts with a null default and no titles.
            editor.AddSelection(rolePropertyName, sys_outputs.GetStr("Role"),
                values.Count > 0 ? values[0] : null, titles.ToArray(), values.ToArray());
            editor.SetRequired(rolePropertyName, true);
        }

        /// <summary>
        /// Lists the individuals visible in the municipality, or all of them for a negative one.
        /// Called again after a new individual was created, to select it; this replaces the row in
        /// place, so its button is added again.
        /// </summary>
        private void AddIndividuals(object selectId)
        {
            Dictionary<int, object> visible = null;
            // With a negative municipality, visible stays null and the filter below is skipped.
            if (municipalityId >= 0)
            {
                visible = new Dictionary<int, object>();
                j_individual_visibility ivs = new j_individual_visibility();
                ivs.Where.Ivs_mnc_id.Value = municipalityId;
                if (ivs.Query.Load()) do
                    visible[ivs.Ivs_ind_id] = null;
                while (ivs.MoveNext());
            }

            List<string> titles = new List<string>();
            List<object> values = new List<object>();

            t_individuals ind = new t_individuals();
            ind.Query.AddOrderBy("ind_lastname", WhereParameter.Dir.ASC);
            ind.Query.AddOrderBy("ind_name", WhereParameter.Dir.ASC);
            if (ind.Query.Load()) do
            {
                if (visible != null && !visible.ContainsKey(ind.Ind_key))
                    continue;

                // Titles are last name then first name, matching the query order.
                titles.Add(ind.Ind_lastname + " " + ind.Ind_name);
                values.Add(ind.Ind_key);
            }
            while (ind.MoveNext());

            editor.AddSelection(individualPropertyName, sys_outputs.GetStr("RoleIndividualName"),
                selectId, titles.ToArray(), values.ToArray());
            editor.SetRequired(individualPropertyName, true);

            // Each call attaches the handler to the newly shown button.
            Button btnNew = editor.ShowButton(individualPropertyName, sys_outputs.GetStr("NewIndividual"));
            btnNew.Click += new EventHandler(buttonNewIndividual_Click);
        }

        private bool InitEditor()
        {
            db = new j_individuals_roles();
            if (newMode)
                db.AddNew();
            else
            {
                // Returning false here makes the Shown handler close the dialog.
                if (!db.Load(iroleId))
                {
                    Utils.ErrorBox(this, "Role id=" + iroleId + " not found", null);
                    return false;
                }

                t_individuals ind = new t_individuals();
                ind.Load(db.Jir_ind_id);
                // Built as first name then last name, and used by the read-only row and the delete
                // confirmation.
                individualName = ind.Ind_name + " " + ind.Ind_lastname;
            }

            editor.BeginInit();

            AddReadOnly(objectPropertyName, sys_outputs.GetStr("Object"), objectName);
            if (newMode)
            {
                AddRoles();
                AddIndividuals(null);
            }
            else
            {
                AddReadOnly(rolePropertyName, sys_outputs.GetStr("Role"), roleName);
                AddReadOnly(individualPropertyName, sys_outputs.GetStr("RoleIndividualName"), individualName);
            }

            // The row's own role columns follow the three fixed rows.
            editor.LoadProperties(db, j_individuals_roles.roleColumns);

            editor.EndInit();

            editor.SetEditMode(true);

            return true;
        }

        /// <summary>
        /// Fits the dialog to the editor's preferred size (it never gets narrower) and puts the
        /// buttons below it.
        /// </summary>
        private void ResizeForm()
        {
            int margin = Utils.GetCtrlIndent();

            editor.Left = margin;
            editor.Top = margin;
            // The editor starts at the client width minus both margins, and only grows if its
            // preferred width is larger.
            editor.Width = this.ClientSize.Width - margin*2;
            editor.UpdateLayout();
            Size prefSize = editor.GetPreferredSize();
            // Room for a vertical scroll bar, so the editor does not need a horizontal one.
            prefSize.Width += SystemInformation.VerticalScrollBarWidth;
            // For example, with a 400 client width and an 8 margin the width is 384. A preferred
            // width of 300 plus a 17 scroll bar stays at 384, while 450 becomes 467.
            editor.Size = new Size(Math.Max(editor.Width, prefSize.Width), prefSize.Height);

            // Continuing the example, 8 + 467 + 8 - 400 = 83, so OK and Cancel shift right by 83
            // and keep their distance from the right edge. Delete stays on the left.
            int grow = editor.Right + margin - this.ClientSize.Width;
            buttonOK.Left += grow;
            buttonCancel.Left += grow;
            buttonDelete.Top = editor.Bottom + margin;
            buttonOK.Top = buttonDelete.Top;
            buttonCancel.Top = buttonDelete.Top;

            // The client size is set after the controls are placed, so it covers the editor and
            // the button row.
            this.ClientSize = new Size(editor.Right + margin, buttonOK.Bottom + margin);
            if (this.Owner != null)
                Utils.CenterForm(this, this.Owner);
        }

        /// <summary>
        /// The editor is filled here rather than in Load, where Close would not work.
        /// </summary>
        private void RoleEditForm_Shown(object sender, EventArgs e)
        {
            if (newMode)
                this.Text = sys_outputs.GetStr("NewRoleDlg");

            // The wait cursor is restored when InitEditor ends, whether it succeeds or fails.
            using (new WaitCursor(this.Owner))
            {
                if (!InitEditor())
                {
                    // Closing from Shown ends the dialog before the user sees an empty editor.
                    Close();
                    return;
                }

                // A new assignment has nothing to delete.
                buttonDelete.Visible = !newMode;

                ResizeForm();
            }
        }

        private void buttonNewIndividual_Click(object sender, EventArgs e)
        {
            RoleDetailsForm dlg = new RoleDetailsForm(true, municipalityId, -1);
            dlg.ShowDialog(this);
            // A negative id means no individual was created.
            int individualId = dlg.GetIndividualId();
            // ShowDialog does not dispose the form, so it is disposed here once its id has been
            // read.
            dlg.Dispose();
            if (individualId < 0)
                return;

            // Rebuilds the selection with the new individual preselected. The layout is redone
            // because the row is replaced.
            AddIndividuals(individualId);
            ResizeForm();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // If the editor rejects the input, the dialog stays open.
            if (!editor.ApplyUI())
                return;

            try
            {
                if (newMode)
                {
                    db.Jir_cpo_id = objectId;
                    // The selections were filled with int keys in AddRoles and AddIndividuals, so
                    // these casts unbox them.
                    db.Jir_ind_id = (int)editor.GetMemoryValue(individualPropertyName);
                    db.Jir_rls_id = (int)editor.GetMemoryValue(rolePropertyName);
                }
                // Stamped with local time on every save, in both modes.
                db.Jir_last_update = DateTime.Now;
                editor.SaveProperties(db);
                db.Save();
            }
            catch (Exception err)
            {
                Utils.ErrorBox(this, err.Message, null);
                // The dialog stays open so the user can correct the input and retry.
                editor.RestoreData();
                return;
            }

            // Read after Save, so in new mode this is the key of the inserted row.
            savedIRoleId = db.Jir_key;
            dataChanged = true;

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            // Confirm deletion.
            DialogResult answer = MessageBoxEx.Show(
                this,
                string.Format(sys_outputs.GetStr("SureDelete"), roleName + " - " + individualName),
                sys_outputs.GetStr("DeletionTitle"),
                MessageBoxButtons.YesNoCancel,
                MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button3
            );

            // The default button is the third one, Cancel; both No and Cancel leave the row
            // untouched.
            if (answer != DialogResult.Yes)
                return;

            try
            {
                db.MarkAsDeleted();
                db.Save();
            }
            catch (Exception err)
            {
                Utils.ErrorBox(this, err.Message, null);
                // Undoes the deletion mark so db stays usable for a later OK or delete.
                db.RejectChanges();
                return;
            }

            deleted = true;

            // Closes without setting DialogResult, so callers learn about the deletion from
            // IsDeleted rather than from an OK result.
            Close();
        }
    }
}
