/*
 * Shows one individual in a two-tab dialog: a property editor for the individual's fields and
 * municipality visibility, and a grid of the roles linked to that individual. The constructor only
 * builds controls. The Shown handler loads data behind a wait label by calling InitMainPage and
 * then InitRolePage, followed by UpdateButtons and ResizeForm. Edit, Save and Cancel-edit switch
 * the editor's edit mode, then rerun UpdateButtons and ResizeForm. selectedMunicipalities is
 * shared by every path: it is filled from the database or the selection dialog, shown as
 * comma-joined names, and passed to the save calls. Outcomes are recorded in ret, which
 * GetReturnData exposes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using MyGeneration.dOOdads;

namespace CivilProt
{
    public partial class RoleDetailsForm : Form
    {
        /// <summary>
        /// Collects the outcome for the caller: data changed, record deleted, or a role or object
        /// to reopen.
        /// </summary>
        FormActivator.ReturnData ret = new FormActivator.ReturnData();
        PropertyEditor editor = new PropertyEditor();
        /// <summary>
        /// Editor property key for the read-only municipality row; Contains uses it to tell whether
        /// the row was already added.
        /// </summary>
        string municipalityPropertyName = "MunicipalityList";
        /// <summary>
        /// Used as a set of municipality ids: every value added here is null and only the keys are
        /// read. The selection dialog's result replaces the whole dictionary.
        /// </summary>
        Dictionary<object, object> selectedMunicipalities = new Dictionary<object, object>();
        /// <summary>
        /// Created in InitMainPage as either a fresh AddNew record or the loaded individual; Save,
        /// Delete and the municipality lookup all work on it.
        /// </summary>
        t_individuals db;
        bool newMode;
        /// <summary>
        /// In new mode a negative value means the caller gave no municipality, so every
        /// municipality is selected. It is also passed along with reopen requests.
        /// </summary>
        int municipalityId;
        /// <summary>
        /// Overwritten with the id returned by CommitNew once a new individual is saved.
        /// </summary>
        int individualId;

        public RoleDetailsForm( bool newMode, int municipalityId, int individualId )
        {
            // InitializeComponent must run first: everything below uses the designer-created
            // controls.
            InitializeComponent();
            Utils.InitDialog( this );

            // Tab pages and the editor take the form's background so they blend with it.
            tabber.BackColor = this.BackColor;
            tabMain.BackColor = this.BackColor;
            tabRoles.BackColor = this.BackColor;
            editor.BackColor = this.BackColor;

            this.newMode = newMode;
            this.municipalityId = municipalityId;
            this.individualId = individualId;

            // Translate column headers.
            for( int i = 0; i < gridRoles.Columns.Count; ++i )
                gridRoles.Columns[i].HeaderText = sys_outputs.GetStr( gridRoles.Columns[i].HeaderText );

            // The editor is added last, so it sits on the main tab with the designer buttons.
            tabMain.Controls.Add( editor );
        }

        public FormActivator.ReturnData GetReturnData()
        {
            return ret;
        }

        public int GetIndividualId()
        {
            return this.individualId;
        }

        /// <summary>
        /// Fits the editor above the Cancel button and grows the form when the editor's preferred
        /// size does not fit. Controls are then shifted by the growth the form really got. For
        /// example, an editor 300 high that prefers 380 gives extraHeight 80. FitToScreen may cap
        /// that, so the stretch uses the real Bounds difference instead of 80. The form only grows
        /// here; it never shrinks.
        /// </summary>
        private void ResizeForm()
        {
            int margin = Utils.GetCtrlIndent();

            Rectangle rc = tabber.DisplayRectangle;
            Size mainSize = rc.Size;

            editor.Left = margin;
            editor.Top = margin;
            editor.Width = mainSize.Width - margin*2;
            editor.Height = buttonCancel.Top - margin*2;

            editor.UpdateLayout();
            Size prefSize = editor.GetPreferredSize();
            // Leaves room for the editor's vertical scrollbar so that it does not cover the
            // content.
            prefSize.Width += SystemInformation.VerticalScrollBarWidth;

            int width = this.Width, height = this.Height;

            Rectangle oldBounds = this.Bounds;

            tabber.Visible = false; // so that changing size doesn't cause flicker

            int extraHeight = 0, extraWidth = 0;

            if( prefSize.Height > editor.Height )
            {
                extraHeight = prefSize.Height - editor.Height;
                height = height + extraHeight;
            }

            if( prefSize.Width > editor.Width )
            {
                extraWidth = prefSize.Width - editor.Width;
                width = width + extraWidth;
            }

            if( extraWidth > 0 || extraHeight > 0 )
            {
                Rectangle bounds = Utils.FitToScreen( this, new Rectangle( 0, 0, width, height ) );

                Point leftTop = Utils.CenterToScreen( this, bounds.Size );
                this.Bounds = new Rectangle( leftTop, bounds.Size );
            }

            // The stretch is measured against oldBounds, so a request that FitToScreen cut back
            // moves controls only by the change that really happened.
            if( this.Bounds.Height > oldBounds.Height )
            {
                int stretchHeight = this.Bounds.Height - oldBounds.Height;

                tabber.Height += stretchHeight;
                editor.Height += stretchHeight;

                buttonCancel.Top += stretchHeight;
                buttonEdit.Top += stretchHeight;
                buttonSave.Top += stretchHeight;
                buttonCancelEdit.Top += stretchHeight;
                gridRoles.Height += stretchHeight;
            }

            if( this.Bounds.Width > oldBounds.Width )
            {
                int stretchWidth = this.Bounds.Width - oldBounds.Width;

                tabber.Width += stretchWidth;
                editor.Width += stretchWidth;

                buttonEdit.Left += stretchWidth;
                buttonSave.Left += stretchWidth;
                buttonCancelEdit.Left += stretchWidth;
                gridRoles.Width += stretchWidth;
            }

            // Each button pair shares one slot because UpdateButtons never shows both at once:
            // Edit/Cancel-edit and Delete/Save are split by edit mode. This is also why Delete and
            // Cancel2 are left out of the stretch blocks above.
            buttonCancelEdit.Bounds = buttonEdit.Bounds;
            buttonDelete.Bounds = buttonSave.Bounds;
            buttonCancel2.Bounds = buttonCancel.Bounds;

            tabber.Visible = true;
        }

        private void UpdateButtons()
        {
            // Edit and Delete need database-modify rights. Delete is also hidden for an unsaved
            // new individual.
            buttonEdit.Visible = !editor.IsEditMode() && AdminUtils.CanModifyDB();
            buttonDelete.Visible = !editor.IsEditMode() && !newMode && AdminUtils.CanModifyDB();

            buttonCancel.Visible = !editor.IsEditMode();
            buttonSave.Visible = editor.IsEditMode();
            buttonCancelEdit.Visible = editor.IsEditMode();
        }

        /// <summary>
        /// With init true, the selection is rebuilt: from the caller's municipality, from all
        /// municipalities, or from the stored visibility rows. With init false, only the displayed
        /// text is redrawn from the current selection. The stored branch reads db.Ind_key, so db
        /// must already be loaded.
        /// </summary>
        private void UpdateMunicipalityControls( bool init )
        {
            if( init )
            {
                selectedMunicipalities.Clear();

                if( newMode ) // new individual
                {
                    if( municipalityId >= 0 )
                        selectedMunicipalities.Add( municipalityId, null );
                    else // no selection from caller: new data are visible in all municipalities
                    {
                        sys_municipalities municipalities = new sys_municipalities();
                        if( municipalities.Query.Load() ) do
                            selectedMunicipalities.Add( municipalities.Mnc_key, null );
                        while( municipalities.MoveNext() );
                    }
                }
                else
                {
                    j_individual_visibility ivs = new j_individual_visibility();
                    ivs.Where.Ivs_ind_id.Value = db.Ind_key;
                    if( ivs.Query.Load() ) do
                        selectedMunicipalities.Add( ivs.Ivs_mnc_id, null );
                    while( ivs.MoveNext() );
                }
            }

            // Update municipalities box.
            string checkedMunicipalities = "";
            // Walks every municipality in load order and joins the names of the selected ones. For
            // ids {2, 5} this gives "Name2, Name5".
            sys_municipalities mnc = new sys_municipalities();
            if( mnc.LoadAll() ) do
            {
                if( !selectedMunicipalities.ContainsKey( mnc.Mnc_key ) )
                    continue;

                if( checkedMunicipalities.Length > 0 )
                    checkedMunicipalities += ", ";

                checkedMunicipalities += mnc.Mnc_name;
            }
            while( mnc.MoveNext() );

            // If not needed, hide; otherwise, show.
            if( sys_municipalities.GetMunicipalityCount() <= 1 )
                return;

            // The early return above means that with one municipality or fewer the row is never
            // added, so the selection cannot be changed. The first call with more municipalities
            // adds the row and its Select button. Later calls only replace its text.
            if( !editor.Contains( municipalityPropertyName ) )
            {
	            editor.AddString(
		            municipalityPropertyName,
		            sys_outputs.GetStr( "Municipality" ),
		            checkedMunicipalities,
		            10,
		            (int)PropertyEditor.Flags.ReadOnly );

	            // The text box is forced read-only, so the list can change only through the Select
	            // button.
	            TextBox tb = editor.GetControl( municipalityPropertyName ) as TextBox;
	            tb.ReadOnly = true;

	            Button btnMnc = editor.ShowButton( municipalityPropertyName, sys_outputs.GetStr( "Select" ) );
	            btnMnc.Click += new EventHandler( buttonMunicipality_Click );
            }
            else
                editor.SetPropertyValue( municipalityPropertyName, checkedMunicipalities );
        }

        /// <summary>
        /// Returns false when an existing id is not found. The Shown handler then closes the form.
        /// </summary>
        private bool InitMainPage()
        {
            db = new t_individuals();
            if( newMode )
                db.AddNew();
            else if( !db.Load( individualId ) ) 
            {
                Utils.ErrorBox( this, "Individual id=" + individualId + " not found" );
                return false;
            }

            // Init controls.
            editor.BeginInit();

            // Runs before LoadProperties, between BeginInit and EndInit, so the municipality row
            // is part of the same editor build.
            UpdateMunicipalityControls( true ); // will initialize municipality list too

            editor.LoadProperties( db );

            editor.EndInit();

            // A new record opens straight into edit mode.
            if( newMode )
                editor.SetEditMode( true );

            return true;
        }

        /// <summary>
        /// Refills the grid from the individual's role joins. It is also rerun after a role link is
        /// deleted. Each row's Tag holds a RoleInfo with the ids that cell clicks need.
        /// </summary>
        private bool InitRolePage()
        {
            gridRoles.Rows.Clear();

            // A new individual has no roles yet, so its tab page is removed instead of shown
            // empty.
            if( newMode )
            {
                // hide tab
                tabber.TabPages.Remove( tabRoles );
                return true;
            }

            join_irole_extra roles = new join_irole_extra();
            roles.Where.Jir_ind_id.Value = individualId;
            if( roles.Query.Load() ) do
            {
                RoleInfo ri = new RoleInfo();
                ri.classId = roles.Rls_cpc_id;
                ri.objectId = roles.Jir_cpo_id;
                ri.iroleId = roles.Jir_key;

	            int rowId = gridRoles.Rows.Add(
		            roles.Rls_name,
		            roles.Cpo_name,
		            sys_outputs.GetStr( "Delete" )
	            );

                gridRoles.Rows[rowId].Tag = ri;
            }
            while( roles.MoveNext() );

            // Column 2 is the Delete button column.
            gridRoles.Columns[2].Visible = AdminUtils.CanModifyDB(); // delete link: show only if can modify

            return true;
        }

        private void RoleDetailsForm_Load( object sender, EventArgs e )
        {
            // The wait label fills the client area while tabber stays hidden, as the designer sets
            // it.
            labelWait.Dock = DockStyle.Fill;
            CenterToScreen();
        }

        private void RoleDetailsForm_Shown( object sender, EventArgs e )
        {
            // Makes the wait label paint before the blocking database loads that follow in this
            // handler.
            labelWait.Update(); this.Update();

            using( new WaitCursor( this.Owner ) )
            {
                // The role page is loaded only if the main page loaded.
                if( !InitMainPage() || !InitRolePage() )
                {
                    Close();
                    return;
                }

                // Fill controls.
                if( newMode )
	                this.Text = sys_outputs.GetStr( "NewIndividualDlg" );
                else
                    this.Text = db.Ind_name + " " + db.Ind_lastname;

                UpdateButtons();
                ResizeForm();
            }

            labelWait.Visible = false;
            tabber.Visible = true;
        }

        private void buttonCancel_Click( object sender, EventArgs e )
        {
            Close();
        }

        private void buttonCancel2_Click( object sender, EventArgs e )
        {
            Close();
        }

        private void buttonEdit_Click( object sender, EventArgs e )
        {
            // CheckEdit can refuse, which leaves the form in view mode.
            if( !AdminUtils.CheckEdit( this ) )
                return;

            editor.SetEditMode( true );

            UpdateButtons();
            ResizeForm();
        }

        private void buttonSave_Click( object sender, EventArgs e )
        {
            // If ApplyUI fails, nothing is saved and edit mode stays on.
            if( !editor.ApplyUI() )
                return;

            try
            {
                // The timestamp is set before SaveProperties copies the editor values into db.
                db.Ind_last_update = DateTime.Now;
                editor.SaveProperties( db );

                if( newMode )
                    individualId = db.CommitNew( selectedMunicipalities );
                else
                    db.Save( selectedMunicipalities );
            }
            catch( Exception err )
            {
                Utils.ErrorBox( this, err.Message );

                // On failure, the editor's data is restored and edit mode stays on. A new-mode
                // record is replaced with a fresh AddNew one; an existing one rolls back its
                // pending changes.
                editor.RestoreData();

                if( newMode )
                {
                    // Replace the failed new record with a fresh one.
                    db = new t_individuals();
                    if( newMode )
                        db.AddNew();
                }
                else
                    db.RejectChanges();

                return;
            }

            ret.SetDataChange( true );

            editor.SetEditMode( false );

            UpdateButtons();
            ResizeForm();

            // In new mode the dialog closes after a successful save instead of staying in view
            // mode.
            if( newMode )
                Close();
        }

        private void buttonCancelEdit_Click( object sender, EventArgs e )
        {
            editor.SetEditMode( false );

            // Rebuilding from the source drops any selection made in the dialog during this edit.
            UpdateMunicipalityControls( true ); // restore original municipality information

            UpdateButtons();
            ResizeForm();

            if( newMode )
            	Close();
        }

        /// <summary>
        /// The dialog gets the current selection. Only OK replaces it, and then only the displayed
        /// text is redrawn (init false). Nothing reaches the database until Save passes the
        /// dictionary.
        /// </summary>
        private void buttonMunicipality_Click( object sender, EventArgs e )
        {
            MunicipalitySelectionDlg dlg = new MunicipalitySelectionDlg();
            dlg.Value = selectedMunicipalities;
            if( dlg.ShowDialog( this ) != DialogResult.OK )
            {
                dlg.Dispose();
                return;
            }

            selectedMunicipalities = dlg.Value;
            dlg.Dispose();
            UpdateMunicipalityControls( false );
            editor.UpdateLayout();
        }

        private void gridRoles_CellContentClick( object sender, DataGridViewCellEventArgs e )
        {
            // Header clicks come with row index -1 and have no Tag.
            if( e.RowIndex < 0 )
                return;

            RoleInfo ri = (RoleInfo)gridRoles.Rows[e.RowIndex].Tag;

            // Columns 0 and 1 only record a reopen request in ret and close; the caller acts on
            // it. Column 2 deletes the link row whose key is iroleId.
            if( e.ColumnIndex == 0 )
            {
                ret.SetReopenRole( municipalityId, ri.classId, ri.objectId, ri.iroleId );
                Close();
            }
            else if( e.ColumnIndex == 1 )
            {
                ret.SetReopenObject( municipalityId, ri.classId, ri.objectId );
                Close();
            }
            else if( e.ColumnIndex == 2 )
            {
                // delete link
                if( !AdminUtils.CheckEdit( this ) )
                    return;

                j_individuals_roles roles = new j_individuals_roles();
                roles.Where.Jir_key.Value = ri.iroleId;
                if( !roles.Query.Load() )
                {
                    Utils.ErrorBox( this, "Object not found" );
                    return;
                }

                try
                {
                    roles.MarkAsDeleted();
                    roles.Save();
                }
                catch( Exception err )
                {
                    Utils.ErrorBox( this, err.Message );
                    return;
                }

                // Reload the role list and signal the change to the caller.
                InitRolePage();
                ret.SetDataChange( true );
            }
        }

        /// <summary>
        /// Holds the ids behind one grid row; -1 marks an unset id.
        /// </summary>
        private class RoleInfo
        {
            public int classId = -1;
            public int objectId = -1;
            public int iroleId = -1;
        }

        /// <summary>
        /// Blocks tab switches while editing, so the roles tab cannot be used in the middle of an
        /// edit.
        /// </summary>
        private void tabber_Selecting( object sender, TabControlCancelEventArgs e )
        {
            if( editor.IsEditMode() )
                e.Cancel = true;
        }

        /// <summary>
        /// Deletes the individual together with all its role links and visibility rows. The default
        /// answer is the third button, Cancel.
        /// </summary>
        private void buttonDelete_Click( object sender, EventArgs e )
        {
            if( !AdminUtils.CheckEdit( this ) )
                return;

            // Confirm deletion.
            DialogResult answer = MessageBoxEx.Show(
                this,
                string.Format( sys_outputs.GetStr( "SureDelete" ), db.Ind_name + " " + db.Ind_lastname ),
                sys_outputs.GetStr( "DeletionTitle" ),
                MessageBoxButtons.YesNoCancel,
                MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button3
            );

            if( answer != DialogResult.Yes )
                return;

            // One transaction covers role links, then visibility rows, then the individual. Either
            // all three go, or the catch rolls back.
            TransactionMgr tm = TransactionMgr.ThreadTransactionMgr();

            try
            {
                tm.BeginTransaction();

	            // Delete all roles associated with this individual.
                j_individuals_roles roles = new j_individuals_roles();
                roles.Where.Jir_ind_id.Value = individualId;
                if( roles.Query.Load() )
                {
                    roles.DeleteAll();
                    roles.Save();
                }

                // Delete all visibility information.
                j_individual_visibility ivs = new j_individual_visibility();
                ivs.Where.Ivs_ind_id.Value = individualId;
                if( ivs.Query.Load() )
                {
                    ivs.DeleteAll();
                    ivs.Save();
                }

                // Delete individual.
                db.MarkAsDeleted();
                db.Save();

                tm.CommitTransaction();
            }
            catch(Exception err)
            {
                // Besides the rollback, the thread's transaction manager is reset and db rejects
                // its deletion mark, so the form still shows the record as loaded.
                tm.RollbackTransaction();
                TransactionMgr.ThreadTransactionMgrReset(); // cancel all pending transactions
                Utils.ErrorBox( this, err.Message );
                db.RejectChanges();
                return;
            }

            // Signal deletion to caller.
            ret.SetDeleted( true );

            Close();
        }
    }
}
