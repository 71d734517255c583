/*
 * Shows one civil-protection object in a tabbed dialog with its main properties, its roles, the
 * objects it contains and the object it sits in, and lets the user create, edit, delete and print
 * it as PDF. The constructor only stores the mode and ids; the Shown handler resolves the class,
 * loads the record into main and details through InitMainPage, then builds the role, content and
 * location tabs, and closes the form if a step fails. Municipalities, location, wards and depts
 * are extra editorMain rows whose values are kept outside the generic property binding and passed
 * separately to Save or CommitNew. Opening another object is not done here: handlers record the
 * request in ret, exposed by GetReturnData, and close the form.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using MyGeneration.dOOdads;

namespace CivilProt {
	public class ObjectDetailsForm : Form {
		private System.ComponentModel.IContainer components = null;
		private Label labelObjectName;
		private TabControl tabber;
		private TabPage tabMain;
		private TabPage tabRoles;
		private Button buttonMainEdit;
		private Button buttonMainReport;
		private Label labelMainLastUpdate;
		private TabPage tabContent;
		private Button buttonMainCancel;
		private Button buttonMainSave;
		private Panel panelRoles;
		private Button buttonRoleNew;
		private Button buttonRoleReport;
		private WideDataGridView gridContent;
		private Button buttonContentNew;
		private TabPage tabLocation;
		private DataGridViewTextBoxColumn ObjectName;
		private DataGridViewTextBoxColumn Descr;
		private Button buttonLocationEdit;
		private Label labelWait;
		private Button buttonMainDelete;
		private Label labelContentEmpty;
		/// <summary>
		/// Result exposed by GetReturnData; handlers mark data changed, deleted, or a reopen target
		/// in it before closing, and the role details handler may replace it with the child
		/// dialog's result.
		/// </summary>
		private FormActivator.ReturnData ret = new FormActivator.ReturnData();
		PropertyEditor editorMain = new PropertyEditor();
		PropertyEditor editorLocation = new PropertyEditor();
		/// <summary>
		/// Both ward lists are filled by UpdateWardsList; the checked items of listEditWards hold
		/// the real selection and listViewWards is rebuilt from them by UpdateWardsViewControl.
		/// </summary>
		ListView listViewWards = new ListView();
		ListView listEditWards = new ListView();
		/// <summary>
		/// Set through SetReopenData before the form is shown; Load uses its Bounds, and Shown and
		/// UpdateLocationControls use its LocationId and RoleId.
		/// </summary>
		private FormActivator.ReturnData reopen = null;
		/// <summary>
		/// One row of the roles tab: a compact read-only editor, a title, a last-update label and
		/// two buttons whose Tag points back to this instance, plus the ids passed to the role
		/// dialogs.
		/// </summary>
		private class RoleInfo {
			public PropertyEditor editor = new PropertyEditor(); 
			public Button buttonDetails = new Button();
			public Button buttonEdit = new Button();
			public Label labelTitle = new Label();
			public Label labelLastUpdate = new Label();

			public int iroleId;
			public int individualId;
			public string	objectName;
			public string	roleName;
		}
		/// <summary>
		/// Rebuilt by InitRolePage in rls_order; UpdateLayout stacks the rows top to bottom in this
		/// order.
		/// </summary>
		private List<RoleInfo> roles = new List<RoleInfo>();

		/// <summary>
		/// A negative value makes a new object start with every municipality selected instead of
		/// just this one.
		/// </summary>
		int municipalityId;
		/// <summary>
		/// A negative class id is resolved in the Shown handler, from a selection dialog in new
		/// mode or from the stored object otherwise.
		/// </summary>
		int classId;
		/// <summary>
		/// In new mode this stays as passed until CommitNew returns the id of the inserted row.
		/// </summary>
		int objectId;
		bool newMode;
		/// <summary>
		/// main is the object row; details is the class-specific row and may be null, which every
		/// use of it checks.
		/// </summary>
		t_civil_protection_objects main;
		BusinessEntity details;
		/// <summary>
		/// Row the current object is located in, loaded by InitLocationPage and opened by the
		/// location tab's button.
		/// </summary>
		t_civil_protection_objects container;
		BusinessEntity container_details;

		/// <summary>
		/// Keys of the extra rows added to editorMain; Contains on these keys tells later code
		/// whether the row exists for this class.
		/// </summary>
		private string municipalityPropertyName = "MunicipalityList";
		private string locationPropertyName = "LocationId";
		private string wardsPropertyName = "Wards";
		private string deptsPropertyName = "Depts";
		/// <summary>
		/// Negative means no location chosen; Save refuses to continue while the location row
		/// exists and this is negative.
		/// </summary>
		private int selectLocationId = -1;
		/// <summary>
		/// Used as a set: only the keys (municipality ids) matter and every value is null.
		/// </summary>
		private Dictionary<object, object> selectedMunicipalities = new Dictionary<object, object>();

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Designer layout; the tab control and name label start hidden and the wait label visible,
		/// and the Shown handler swaps them once loading ends.
		/// </summary>
		private void InitializeComponent() {
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			this.labelObjectName = new System.Windows.Forms.Label();
			this.tabber = new System.Windows.Forms.TabControl();
			this.tabMain = new System.Windows.Forms.TabPage();
			this.buttonMainDelete = new System.Windows.Forms.Button();
			this.buttonMainCancel = new System.Windows.Forms.Button();
			this.buttonMainSave = new System.Windows.Forms.Button();
			this.buttonMainEdit = new System.Windows.Forms.Button();
			this.buttonMainReport = new System.Windows.Forms.Button();
			this.labelMainLastUpdate = new System.Windows.Forms.Label();
			this.tabRoles = new System.Windows.Forms.TabPage();
			this.panelRoles = new System.Windows.Forms.Panel();
			this.buttonRoleNew = new System.Windows.Forms.Button();
			this.buttonRoleReport = new System.Windows.Forms.Button();
			this.tabContent = new System.Windows.Forms.TabPage();
			this.gridContent = new WideDataGridView();
			this.ObjectName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Descr = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.buttonContentNew = new System.Windows.Forms.Button();
			this.tabLocation = new System.Windows.Forms.TabPage();
			this.buttonLocationEdit = new System.Windows.Forms.Button();
			this.labelWait = new System.Windows.Forms.Label();
			this.labelContentEmpty = new System.Windows.Forms.Label();
			this.tabber.SuspendLayout();
			this.tabMain.SuspendLayout();
			this.tabRoles.SuspendLayout();
			this.tabContent.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridContent)).BeginInit();
			this.tabLocation.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelObjectName
			// 
			this.labelObjectName.AutoSize = true;
			this.labelObjectName.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.labelObjectName.Location = new System.Drawing.Point(12, 15);
			this.labelObjectName.Name = "labelObjectName";
			this.labelObjectName.Size = new System.Drawing.Size(149, 24);
			this.labelObjectName.TabIndex = 0;
			this.labelObjectName.Text = "<object name>";
			this.labelObjectName.Visible = false;
			// 
			// tabber
			// 
			this.tabber.Controls.Add(this.tabMain);
			this.tabber.Controls.Add(this.tabRoles);
			this.tabber.Controls.Add(this.tabContent);
			this.tabber.Controls.Add(this.tabLocation);
			this.tabber.Location = new System.Drawing.Point(12, 54);
			this.tabber.Name = "tabber";
			this.tabber.SelectedIndex = 0;
			this.tabber.Size = new System.Drawing.Size(696, 452);
			this.tabber.TabIndex = 1;
			this.tabber.Visible = false;
			this.tabber.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabber_Selecting);
			// 
			// tabMain
			// 
			this.tabMain.Controls.Add(this.buttonMainDelete);
			this.tabMain.Controls.Add(this.buttonMainCancel);
			this.tabMain.Controls.Add(this.buttonMainSave);
			this.tabMain.Controls.Add(this.buttonMainEdit);
			this.tabMain.Controls.Add(this.buttonMainReport);
			this.tabMain.Controls.Add(this.labelMainLastUpdate);
			this.tabMain.Location = new System.Drawing.Point(4, 25);
			this.tabMain.Name = "tabMain";
			this.tabMain.Padding = new System.Windows.Forms.Padding(3);
			this.tabMain.Size = new System.Drawing.Size(688, 423);
			this.tabMain.TabIndex = 0;
			this.tabMain.Text = "@TabMain";
			this.tabMain.UseVisualStyleBackColor = true;
			// 
			// buttonMainDelete
			// 
			this.buttonMainDelete.AutoSize = true;
			this.buttonMainDelete.Location = new System.Drawing.Point(461, 361);
			this.buttonMainDelete.Name = "buttonMainDelete";
			this.buttonMainDelete.Size = new System.Drawing.Size(75, 27);
			this.buttonMainDelete.TabIndex = 5;
			this.buttonMainDelete.Text = "Delete";
			this.buttonMainDelete.UseVisualStyleBackColor = true;
			this.buttonMainDelete.Click += new System.EventHandler(this.buttonMainDelete_Click);
			// 
			// buttonMainCancel
			// 
			this.buttonMainCancel.AutoSize = true;
			this.buttonMainCancel.Location = new System.Drawing.Point(567, 361);
			this.buttonMainCancel.Name = "buttonMainCancel";
			this.buttonMainCancel.Size = new System.Drawing.Size(75, 27);
			this.buttonMainCancel.TabIndex = 4;
			this.buttonMainCancel.Text = "Cancel";
			this.buttonMainCancel.UseVisualStyleBackColor = true;
			this.buttonMainCancel.Visible = false;
			this.buttonMainCancel.Click += new System.EventHandler(this.buttonMainCancel_Click);
			// 
			// buttonMainSave
			// 
			this.buttonMainSave.AutoSize = true;
			this.buttonMainSave.Location = new System.Drawing.Point(510, 380);
			this.buttonMainSave.Name = "buttonMainSave";
			this.buttonMainSave.Size = new System.Drawing.Size(75, 27);
			this.buttonMainSave.TabIndex = 3;
			this.buttonMainSave.Text = "Save";
			this.buttonMainSave.UseVisualStyleBackColor = true;
			this.buttonMainSave.Visible = false;
			this.buttonMainSave.Click += new System.EventHandler(this.buttonMainSave_Click);
			// 
			// buttonMainEdit
			// 
			this.buttonMainEdit.AutoSize = true;
			this.buttonMainEdit.Location = new System.Drawing.Point(595, 380);
			this.buttonMainEdit.Name = "buttonMainEdit";
			this.buttonMainEdit.Size = new System.Drawing.Size(75, 27);
			this.buttonMainEdit.TabIndex = 2;
			this.buttonMainEdit.Text = "Edit";
			this.buttonMainEdit.UseVisualStyleBackColor = true;
			this.buttonMainEdit.Click += new System.EventHandler(this.buttonMainEdit_Click);
			// 
			// buttonMainReport
			// 
			this.buttonMainReport.AutoSize = true;
			this.buttonMainReport.Location = new System.Drawing.Point(16, 380);
			this.buttonMainReport.Name = "buttonMainReport";
			this.buttonMainReport.Size = new System.Drawing.Size(75, 27);
			this.buttonMainReport.TabIndex = 1;
			this.buttonMainReport.Text = "Report";
			this.buttonMainReport.UseVisualStyleBackColor = true;
			this.buttonMainReport.Click += new System.EventHandler(this.buttonMainReport_Click);
			// 
			// labelMainLastUpdate
			// 
			this.labelMainLastUpdate.AutoSize = true;
			this.labelMainLastUpdate.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.labelMainLastUpdate.Location = new System.Drawing.Point(566, 12);
			this.labelMainLastUpdate.Name = "labelMainLastUpdate";
			this.labelMainLastUpdate.Size = new System.Drawing.Size(74, 13);
			this.labelMainLastUpdate.TabIndex = 0;
			this.labelMainLastUpdate.Text = "<update time>";
			// 
			// tabRoles
			// 
			this.tabRoles.Controls.Add(this.panelRoles);
			this.tabRoles.Controls.Add(this.buttonRoleNew);
			this.tabRoles.Controls.Add(this.buttonRoleReport);
			this.tabRoles.Location = new System.Drawing.Point(4, 25);
			this.tabRoles.Name = "tabRoles";
			this.tabRoles.Padding = new System.Windows.Forms.Padding(3);
			this.tabRoles.Size = new System.Drawing.Size(688, 423);
			this.tabRoles.TabIndex = 1;
			this.tabRoles.Text = "@TabRoles";
			this.tabRoles.UseVisualStyleBackColor = true;
			// 
			// panelRoles
			// 
			this.panelRoles.AutoScroll = true;
			this.panelRoles.Location = new System.Drawing.Point(15, 17);
			this.panelRoles.Name = "panelRoles";
			this.panelRoles.Size = new System.Drawing.Size(658, 357);
			this.panelRoles.TabIndex = 4;
			// 
			// buttonRoleNew
			// 
			this.buttonRoleNew.AutoSize = true;
			this.buttonRoleNew.Location = new System.Drawing.Point(595, 380);
			this.buttonRoleNew.Name = "buttonRoleNew";
			this.buttonRoleNew.Size = new System.Drawing.Size(75, 27);
			this.buttonRoleNew.TabIndex = 3;
			this.buttonRoleNew.Text = "New";
			this.buttonRoleNew.UseVisualStyleBackColor = true;
			this.buttonRoleNew.Click += new System.EventHandler(this.buttonRoleNew_Click);
			// 
			// buttonRoleReport
			// 
			this.buttonRoleReport.AutoSize = true;
			this.buttonRoleReport.Location = new System.Drawing.Point(16, 380);
			this.buttonRoleReport.Name = "buttonRoleReport";
			this.buttonRoleReport.Size = new System.Drawing.Size(75, 27);
			this.buttonRoleReport.TabIndex = 2;
			this.buttonRoleReport.Text = "Report";
			this.buttonRoleReport.UseVisualStyleBackColor = true;
			this.buttonRoleReport.Click += new System.EventHandler(this.buttonRoleReport_Click);
			// 
			// tabContent
			// 
			this.tabContent.Controls.Add(this.labelContentEmpty);
			this.tabContent.Controls.Add(this.gridContent);
			this.tabContent.Controls.Add(this.buttonContentNew);
			this.tabContent.Location = new System.Drawing.Point(4, 25);
			this.tabContent.Name = "tabContent";
			this.tabContent.Size = new System.Drawing.Size(688, 423);
			this.tabContent.TabIndex = 2;
			this.tabContent.Text = "@TabContent";
			this.tabContent.UseVisualStyleBackColor = true;
			// 
			// gridContent
			// 
			this.gridContent.AllowUserToAddRows = false;
			this.gridContent.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.gridContent.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
			this.gridContent.BackgroundColor = System.Drawing.Color.White;
			this.gridContent.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.gridContent.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
			this.gridContent.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.Padding = new System.Windows.Forms.Padding(8, 12, 8, 12);
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.gridContent.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.gridContent.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.gridContent.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
				this.ObjectName,
				this.Descr});
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.Padding = new System.Windows.Forms.Padding(8);
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.gridContent.DefaultCellStyle = dataGridViewCellStyle2;
			this.gridContent.EnableHeadersVisualStyles = false;
			this.gridContent.GridColor = System.Drawing.Color.White;
			this.gridContent.Location = new System.Drawing.Point(14, 15);
			this.gridContent.MultiSelect = false;
			this.gridContent.Name = "gridContent";
			this.gridContent.ReadOnly = true;
			this.gridContent.RowHeadersVisible = false;
			this.gridContent.RowTemplate.Height = 24;
			this.gridContent.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.gridContent.Size = new System.Drawing.Size(658, 353);
			this.gridContent.TabIndex = 5;
			this.gridContent.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gridContent_CellMouseDoubleClick);
			// 
			// ObjectName
			// 
			this.ObjectName.HeaderText = "ContentName";
			this.ObjectName.Name = "ObjectName";
			this.ObjectName.ReadOnly = true;
			// 
			// Descr
			// 
			this.Descr.HeaderText = "ContentDescription";
			this.Descr.Name = "Descr";
			this.Descr.ReadOnly = true;
			// 
			// buttonContentNew
			// 
			this.buttonContentNew.AutoSize = true;
			this.buttonContentNew.Location = new System.Drawing.Point(595, 380);
			this.buttonContentNew.Name = "buttonContentNew";
			this.buttonContentNew.Size = new System.Drawing.Size(75, 27);
			this.buttonContentNew.TabIndex = 4;
			this.buttonContentNew.Text = "New";
			this.buttonContentNew.UseVisualStyleBackColor = true;
			this.buttonContentNew.Click += new System.EventHandler(this.buttonContentNew_Click);
			// 
			// tabLocation
			// 
			this.tabLocation.Controls.Add(this.buttonLocationEdit);
			this.tabLocation.Location = new System.Drawing.Point(4, 25);
			this.tabLocation.Name = "tabLocation";
			this.tabLocation.Padding = new System.Windows.Forms.Padding(3);
			this.tabLocation.Size = new System.Drawing.Size(688, 423);
			this.tabLocation.TabIndex = 3;
			this.tabLocation.Text = "@TabLocation";
			this.tabLocation.UseVisualStyleBackColor = true;
			// 
			// buttonLocationEdit
			// 
			this.buttonLocationEdit.AutoSize = true;
			this.buttonLocationEdit.Location = new System.Drawing.Point(595, 380);
			this.buttonLocationEdit.Name = "buttonLocationEdit";
			this.buttonLocationEdit.Size = new System.Drawing.Size(75, 27);
			this.buttonLocationEdit.TabIndex = 0;
			this.buttonLocationEdit.Text = "@ObjGo";
			this.buttonLocationEdit.UseVisualStyleBackColor = true;
			this.buttonLocationEdit.Click += new System.EventHandler(this.buttonLocationEdit_Click);
			// 
			// labelWait
			// 
			this.labelWait.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.labelWait.Location = new System.Drawing.Point(571, 9);
			this.labelWait.Name = "labelWait";
			this.labelWait.Size = new System.Drawing.Size(80, 20);
			this.labelWait.TabIndex = 2;
			this.labelWait.Text = "@LoadingMsg";
			this.labelWait.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelContentEmpty
			// 
			this.labelContentEmpty.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelContentEmpty.Location = new System.Drawing.Point(0, 0);
			this.labelContentEmpty.Name = "labelContentEmpty";
			this.labelContentEmpty.Size = new System.Drawing.Size(688, 423);
			this.labelContentEmpty.TabIndex = 6;
			this.labelContentEmpty.Text = "@NoContentResult";
			this.labelContentEmpty.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelContentEmpty.Visible = false;
			// 
			// ObjectDetailsForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(720, 518);
			this.Controls.Add(this.labelWait);
			this.Controls.Add(this.tabber);
			this.Controls.Add(this.labelObjectName);
			this.Name = "ObjectDetailsForm";
			this.Text = "@ObjectDetailsDlg";
			this.Resize += new System.EventHandler(this.ObjectDetailsForm_Resize);
			this.Shown += new System.EventHandler(this.ObjectDetailsForm_Shown);
			this.Load += new System.EventHandler(this.ObjectDetailsForm_Load);
			this.tabber.ResumeLayout(false);
			this.tabMain.ResumeLayout(false);
			this.tabMain.PerformLayout();
			this.tabRoles.ResumeLayout(false);
			this.tabRoles.PerformLayout();
			this.tabContent.ResumeLayout(false);
			this.tabContent.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridContent)).EndInit();
			this.tabLocation.ResumeLayout(false);
			this.tabLocation.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		/// <summary>
		/// Does no database work; it only checks that an existing object has a non-negative id (new
		/// mode accepts any id) and stores the arguments for the Shown handler.
		/// </summary>
		public ObjectDetailsForm(bool newMode, int municipalityId, int classId, int objectId) {
			InitializeComponent();
			Utils.InitDialog(this);
			if (!newMode && objectId < 0) {
				throw new ArgumentException("invalid objectId");
			}
			// The tab pages and the editors created in code get the form's colour so they do not
			// show a different background.
			tabber.BackColor = this.BackColor;
			tabMain.BackColor = this.BackColor;
			tabRoles.BackColor = this.BackColor;
			tabContent.BackColor = this.BackColor;
			tabLocation.BackColor = this.BackColor;
			editorMain.BackColor = this.BackColor;
			editorLocation.BackColor = this.BackColor;
			panelRoles.BackColor = this.BackColor;
			this.newMode = newMode;
			this.municipalityId = municipalityId;
			this.classId = classId;
			this.objectId = objectId;

			// Translations
			for (int index=0; index < gridContent.Columns.Count; ++index) {
				// The designer header texts act as lookup keys and are replaced by the string
				// sys_outputs returns for them.
				gridContent.Columns[index].HeaderText = sys_outputs.GetStr(gridContent.Columns[index].HeaderText);
			}

			// Dynamically created controls
			tabMain.Controls.Add(editorMain);
			// The editors are only added here; their position and size come from UpdateLayout.
			tabLocation.Controls.Add(editorLocation);
		}

		public FormActivator.ReturnData GetReturnData() {
			return ret;
		}

		/// <summary>
		/// After a new object is saved this returns the id from CommitNew, before that the value
		/// passed to the constructor.
		/// </summary>
		public int GetObjectId() {
			return objectId;
		}

		/// <summary>
		/// Must be called before the form is shown to take effect, since Load and Shown read the
		/// stored data.
		/// </summary>
		public void SetReopenData(FormActivator.ReturnData reopen) {
			this.reopen = reopen;
		}

		#region Dialog initialization

		/// <summary>
		/// Positions every control from the current client size, anchoring buttons to the bottom
		/// edge with an indent margin; for example with indent 8 and a tab client height of 423, a
		/// 27-high button gets Top 423 - 8 - 27 = 388.
		/// </summary>
		private void UpdateLayout() {
			SuspendLayout();
			int indent = Utils.GetCtrlIndent();

			// The tab control keeps its left offset as margin on the right and bottom too: Left 12
			// in a 720-wide client gives width 720 - 24 = 696.
			tabber.Width = this.ClientSize.Width - tabber.Left*2;
			tabber.Height = this.ClientSize.Height - tabber.Top - tabber.Left;

			// The roles, content and location pages are sized from the tab control's display area
			// rather than from their own client size.
			Size tabberSize = tabber.DisplayRectangle.Size;

			// Main
			buttonMainReport.Top = tabMain.ClientSize.Height - indent - buttonMainReport.Height;
			buttonMainEdit.Top = tabMain.ClientSize.Height - indent - buttonMainEdit.Height;
			buttonMainEdit.Left = tabMain.ClientSize.Width - indent - buttonMainEdit.Width;
			buttonMainSave.Top = tabMain.ClientSize.Height - indent - buttonMainSave.Height;
			buttonMainSave.Left = buttonMainEdit.Left - indent - buttonMainSave.Width;
			// Cancel and Delete reuse the places of Edit and Save; UpdateButtons shows only one of
			// each pair, depending on edit mode.
			buttonMainCancel.Bounds = buttonMainEdit.Bounds;
			buttonMainDelete.Bounds = buttonMainSave.Bounds;
			labelMainLastUpdate.Left = tabMain.ClientSize.Width - indent - labelMainLastUpdate.Width;

			editorMain.Left = indent;
			editorMain.Top = labelMainLastUpdate.Bottom + 4;
			editorMain.Width = tabMain.ClientSize.Width - indent*2;
			// The main editor fills the height between the last-update label and the report
			// button.
			editorMain.Height = buttonMainReport.Top - indent - editorMain.Top;

			// Roles
			int nextTop = 0;
			buttonRoleReport.Top = tabberSize.Height - indent - buttonRoleReport.Height;
			buttonRoleNew.Top = tabberSize.Height - indent - buttonRoleNew.Height;
			buttonRoleNew.Left = tabberSize.Width - indent - buttonRoleNew.Width;

			panelRoles.Left = indent;
			panelRoles.Top = indent;
			panelRoles.Width = tabberSize.Width - indent*2;
			panelRoles.Height = buttonRoleReport.Top - indent - panelRoles.Top;

			for (int i=0; i < roles.Count ; ++i) {
				RoleInfo role = roles[i];

				// Both buttons of a role row take the wider of the two widths so they line up in
				// one column.
				int maxWidth = Math.Max(role.buttonEdit.Width, role.buttonDetails.Width);

				role.labelLastUpdate.Top = nextTop;
				// The update label is right-aligned and the title takes the width to its left
				// minus one indent.
				role.labelLastUpdate.Left = panelRoles.Width - role.labelLastUpdate.Width;

				role.labelTitle.Top = nextTop;
				role.labelTitle.Left = 0;
				role.labelTitle.Width = role.labelLastUpdate.Left - indent;

				role.editor.Top = role.labelTitle.Bottom + 4;
				role.editor.Left = indent*2;
				role.editor.Width = panelRoles.Width - indent*2 - maxWidth - role.editor.Left;
				// Each role editor keeps its preferred height; the panel's AutoScroll handles rows
				// that do not fit.
				role.editor.Height = role.editor.GetPreferredSize().Height;

				role.buttonDetails.Top = role.editor.Top;
				role.buttonDetails.Left = panelRoles.Width - indent - maxWidth;
				role.buttonDetails.Width = maxWidth;
				// Details is aligned with the editor's top and Edit with its bottom, so both sit
				// beside the editor.
				role.buttonEdit.Top = role.editor.Bottom - role.buttonEdit.Height;
				role.buttonEdit.Left = panelRoles.Width - indent - maxWidth;
				role.buttonEdit.Width = maxWidth;

				// The next role row starts two indents below this editor.
				nextTop = role.editor.Bottom + indent*2;
			} // for
			// Compensate for vertical scrollbar
			if (panelRoles.VerticalScroll.Visible) {
				int shift = SystemInformation.VerticalScrollBarWidth;
				for (int i=0; i < roles.Count ; ++i) {
					RoleInfo role = roles[i];
					role.labelLastUpdate.Left -= shift;
					role.labelTitle.Width -= shift;
					role.editor.Width -= shift;
					role.buttonDetails.Left -= shift;
					role.buttonEdit.Left -= shift;
				} // for
			}

			// Content
			buttonContentNew.Top = tabberSize.Height - indent - buttonContentNew.Height;
			buttonContentNew.Left = tabberSize.Width - indent - buttonContentNew.Width;

			gridContent.Left = indent;
			gridContent.Top = indent;
			gridContent.Width = tabberSize.Width - indent*2;
			gridContent.Height = buttonContentNew.Top - indent - gridContent.Top;

			// Locations
			buttonLocationEdit.Top = tabberSize.Height - indent - buttonLocationEdit.Height;
			buttonLocationEdit.Left = tabberSize.Width - indent - buttonLocationEdit.Width;
			editorLocation.Left = indent;
			editorLocation.Top = indent;
			editorLocation.Width = tabberSize.Width - indent*2;
			editorLocation.Height = buttonLocationEdit.Top - indent - editorLocation.Top;

			ResumeLayout(false); // false = do not perform layout!
		}

		/// <summary>
		/// Grows the form, never shrinks it, so the main editor's preferred size fits: preferred
		/// height 500 against an editor height of 300 adds 200 to the form height before the screen
		/// fit.
		/// </summary>
		private void ResizeForm() {
			UpdateLayout();
			
			// This is not perfect but works
			Size prefMainSize = editorMain.GetPreferredSize();
			// Extra room for a vertical scrollbar, so the editor content is not cropped if one
			// appears.
			prefMainSize.Width += SystemInformation.VerticalScrollBarWidth;
			int formWidth = this.Width;
			int formHeight = this.Height;
			if (prefMainSize.Height > editorMain.Height) {
				formHeight += prefMainSize.Height - editorMain.Height; 
			}
			if (prefMainSize.Width > editorMain.Width) {
				formWidth += prefMainSize.Width - editorMain.Width; 
			}
			Rectangle newSize = Utils.FitToScreen(this, new Rectangle(0, 0, formWidth, formHeight));
			// Bounds change only when the fitted size is larger in some direction; the Max calls
			// keep the other direction from shrinking, and the form is re-centred.
			if (newSize.Width > this.Bounds.Width || newSize.Height > this.Bounds.Height) {
				newSize.Width = Math.Max(newSize.Width, this.Bounds.Width);
				newSize.Height = Math.Max(newSize.Height, this.Bounds.Height);
				Point newLocation = Utils.CenterToScreen(this, newSize.Size);
				this.Bounds = new Rectangle(newLocation, newSize.Size);
			}
		}

		/// <summary>
		/// Edit and Delete need write access and no edit in progress, Delete also needs a stored
		/// object; Save and Cancel show only while editing.
		/// </summary>
		private void UpdateButtons() {
			buttonMainEdit.Visible = !editorMain.IsEditMode() && AdminUtils.CanModifyDB();
			buttonMainDelete.Visible = !editorMain.IsEditMode() && !newMode && AdminUtils.CanModifyDB();
			buttonMainReport.Visible = !editorMain.IsEditMode();
			buttonMainSave.Visible = editorMain.IsEditMode();
            buttonMainCancel.Visible = editorMain.IsEditMode();

			buttonRoleReport.Visible = (roles.Count > 0);

			buttonContentNew.Visible = AdminUtils.CanModifyDB();

			bool canNewRole = AdminUtils.CanModifyDB();
			if (canNewRole) {
				// New is hidden only when every role of the class is full; a cardinality of 0
				// counts as unlimited, so cardinality 2 with 2 assigned is full while 0 is never
				// full. With no roles at all allRolesFull stays true and the button is hidden.
				Dictionary<int, sys_roles.RoleCount> roleCount = sys_roles.CalcRoleCount(classId, objectId);
				bool allRolesFull = true;
				foreach (sys_roles.RoleCount count in roleCount.Values) {
					if (count.classCardinality == 0) {
						allRolesFull = false;
						break;
					}
					if (count.classCardinality > count.roleCount) {
						allRolesFull = false;
						break;
					}
				}
				canNewRole = !allRolesFull;
			}
			buttonRoleNew.Visible = canNewRole;
		}

		#endregion

		#region Municipality 

		/// <summary>
		/// With init true the selection is rebuilt from the mode: a new object gets the given
		/// municipality or all of them, an existing object gets its visibility rows, so main must
		/// already be loaded. The names text joins the selected names in LoadAll order.
		/// </summary>
		private void UpdateMunicipalityControls(bool init) {
			if (init) {
				selectedMunicipalities.Clear();
				if (newMode) {
					if (municipalityId >= 0) {
						// All object in the collection own the specified municipality
						selectedMunicipalities.Add(municipalityId, null);
					}
					else {
						// All object in the collection own all municipalities
						sys_municipalities municipalities = new sys_municipalities();
						if (municipalities.Query.Load()) {
							do {
								// A Load without filters walks all municipality rows.
								selectedMunicipalities.Add(municipalities.Mnc_key, null);
							} while (municipalities.MoveNext());
						}
					}
				}
				else {
					// Select municipalities of the current object
					j_object_visibility visibility = new j_object_visibility();
					visibility.Where.Ovs_cpo_id.Value = main.Cpo_key;
					if (visibility.Query.Load()) {
						do {
							selectedMunicipalities.Add(visibility.Ovs_mnc_id, null);
						} while (visibility.MoveNext());
					}

				}
			} // intialization

			String names = "";
			sys_municipalities municipality = new sys_municipalities();
			if (municipality.LoadAll()) {
				do {
					if (selectedMunicipalities.ContainsKey(municipality.Mnc_key)) {
						// Names are joined with a comma and space, e.g. two selected rows give "A,
						// B".
						if (names.Length > 0) {
							names += ", ";
						}
						names += municipality.Mnc_name;
					}
				} while (municipality.MoveNext());
			}

			// With at most one municipality no row is shown, but the selection built above is
			// still passed on to save.
			if (sys_municipalities.GetMunicipalityCount() <= 1) {
				return;
			}

			// The first call adds the read-only row with a Select button, so the click handler is
			// attached only once; later calls only replace the text.
			if (!editorMain.Contains(municipalityPropertyName)) {
				editorMain.AddString(
					municipalityPropertyName,
					sys_outputs.GetStr("Municipality"),
					names,
					10,
					(int)PropertyEditor.Flags.ReadOnly);
				(editorMain.GetControl(municipalityPropertyName) as TextBox).ReadOnly = true;
				Button button = editorMain.ShowButton(
					municipalityPropertyName,
					sys_outputs.GetStr("Select"));
				button.Click += new EventHandler(buttonMunicipality_Click);
			}
			else {
				editorMain.SetPropertyValue(municipalityPropertyName, names);
			}
		}
		#endregion

		#region location
		/// <summary>
		/// Only classes whose detail row has a location column get this row. With init true the
		/// selection comes from reopen in new mode (or none) and from the detail row otherwise; the
		/// text is "class - name", empty when nothing is selected or the row fails to load.
		/// </summary>
		private void UpdateLocationControls(bool init) {
			if (null == details) {
				return;
			}
			string columnName = t_civil_protection_objects.GetLocationIdColumnName(details);
			if (null == columnName) {
				return;
			}
			if (init) {
				if (newMode) {
					if (reopen != null) {
						selectLocationId = reopen.LocationId;
					}
					else {
						selectLocationId = -1;
					}
				} else {
					selectLocationId = t_civil_protection_objects.GetLocationId(details);
				}
			}

			String locationName = "";
			if (selectLocationId >= 0) {
				t_civil_protection_objects location = new t_civil_protection_objects();
				if (location.Load(selectLocationId)) {
					locationName = sys_civil_protection_classes.GetClassName(location.Cpo_cpc_id) + " - " + location.Cpo_name;
				}
			}

			// Same once-only pattern as the municipality row: add with Select button on the first
			// call, only update the text afterwards.
			if (!editorMain.Contains(locationPropertyName)) {
				editorMain.AddString(locationPropertyName, sys_outputs.GetStr("PropertyLocation"), locationName, 10, (int)PropertyEditor.Flags.ReadOnly);
				(editorMain.GetControl(locationPropertyName) as TextBox).ReadOnly = true;
				Button button = editorMain.ShowButton(locationPropertyName, sys_outputs.GetStr("Select"));
				button.Click += new EventHandler(buttonLocation_Click);
			}
			else {
				editorMain.SetPropertyValue(locationPropertyName, locationName);
			}
		}
		#endregion

		#region wards 

		/// <summary>
		/// Only detail rows with an hsp_key column get the wards row; for an existing object the
		/// join rows give a map from ward id to bed count.
		/// </summary>
		private void UpdateWardsList() {
			if (null == details) {
				return;
			}
			if (!details.DefaultView.Table.Columns.Contains("hsp_key")) {
				return;
			}

			Dictionary<object, object> wards = new Dictionary<object, object>();
			if (!newMode) {
				j_hospital_wards wardsJoin = new j_hospital_wards();
				wardsJoin.Where.Jhw_hsp_id.Value = (int)details.GetColumn("hsp_key");
				if (wardsJoin.Query.Load()) {
					do {
						object beds = null;
						// An empty string form of the beds value leaves beds null, so the list
						// shows a blank cell instead of a number.
						if (wardsJoin.s_Jhw_beds_number != string.Empty) {
							beds = wardsJoin.Jhw_beds_number;
						}
						wards.Add(wardsJoin.Jhw_hwr_id, beds);
					} while (wardsJoin.MoveNext());
				}
			}


			// Table of checkboxes

			List<string> options = new List<string>();
			List<object> values = new List<object>();
			// options and values are parallel lists: index i holds the name and key of the same
			// ward row.
			sys_hospital_wards hwr = new sys_hospital_wards();
			if (hwr.LoadAll()) {
				do {
					options.Add(hwr.Hwr_name);
					values.Add(hwr.Hwr_key);
				} while (hwr.MoveNext());
			}

			// The "real" control, used only as a value container
			listViewWards.View = View.Details;
			listViewWards.Columns.Add(sys_outputs.GetStr("HospitalWardName"));
			listViewWards.Columns.Add(sys_outputs.GetStr("HospitalWardBeds"));
			listViewWards.GridLines = false;
			listViewWards.FullRowSelect = true;

			// The visible control used to edit the above collection of controls
			listEditWards.View = View.Details;
			listEditWards.Columns.Add(sys_outputs.GetStr("HospitalWardName"));
			listEditWards.Columns.Add(sys_outputs.GetStr("HospitalWardBeds"));
			listEditWards.CheckBoxes = true;
			listEditWards.GridLines = false;
			listEditWards.FullRowSelect = true;
			listEditWards.Width = 400;

			listEditWards.DoubleClick += new EventHandler(wardsView_DoubleClick);

			// Each ward becomes an item with a blank beds column, checked when the object owns it,
			// and tagged with its key so the selection can be rebuilt later.
			for (int i=0; i < options.Count; ++i) {
				bool ownTheWard = wards.ContainsKey(values[i]);
				object bedsNumber = null;
				if (ownTheWard) {
					bedsNumber = wards[values[i]];
				}
				ListViewItem item = listEditWards.Items.Add(options[i]);
				item.SubItems.Add("");
				item.Checked = ownTheWard;
				if (bedsNumber != null) {
					item.SubItems[1].Text = Convert.ToInt32(bedsNumber).ToString();
				}
				item.Tag = values[i];
			}
			
			// The editor gets both lists, listViewWards for display and listEditWards for editing.
			editorMain.AddCustom(wardsPropertyName, sys_outputs.GetStr("PropertyWards"), listViewWards, listEditWards);

			// Column widths are 60% and 30% of the list width, 240 and 120 for the width of 400
			// set above.
			listEditWards.Columns[0].Width = (int)(listEditWards.Width * 0.6);
			listEditWards.Columns[1].Width = (int)(listEditWards.Width * 0.3);

			UpdateWardsViewControl();
		}


		/// <summary>
		/// Returns null when the class has no wards row, otherwise checked ward keys mapped to
		/// their bed count, or null when the beds text is empty.
		/// </summary>
		private Dictionary<object, object> GetWardsControlValue() {
			if (!editorMain.Contains(wardsPropertyName)) {
				return null;
			}
			Dictionary<object, object> wards = new Dictionary<object,object>();
			for (int i=0; i < listEditWards.Items.Count; ++i) {
				if (listEditWards.Items[i].Checked)
				{
					object bedsNumber = null;
					string bedValue = listEditWards.Items[i].SubItems[1].Text;
					// The beds text is only ever written from an integer or left empty, so the
					// conversion sees digits only.
					if (bedValue.Length > 0) {
						bedsNumber = Convert.ToInt32(bedValue);
					}
					wards.Add(listEditWards.Items[i].Tag, bedsNumber);
				}
			}
			return wards;
		}

		/// <summary>
		/// Rebuilds the display list from the checked edit items, keeping the ward name and bed
		/// text; runs after loading and after a successful save.
		/// </summary>
		private void UpdateWardsViewControl() {
			if (!editorMain.Contains(wardsPropertyName)) {
				return;
			}

			Dictionary<object, object> selection = GetWardsControlValue();
			listViewWards.Items.Clear();
			for (int i=0; i < listEditWards.Items.Count; ++i) {
				if (selection.ContainsKey(listEditWards.Items[i].Tag)) {
					ListViewItem item = listViewWards.Items.Add(listEditWards.Items[i].Text);
					item.SubItems.Add("");
					item.SubItems[1].Text = listEditWards.Items[i].SubItems[1].Text;
				}
			}
			listViewWards.Columns[0].Width = (int)(listEditWards.Width * 0.6);
			listViewWards.Columns[1].Width = (int)(listEditWards.Width * 0.3);
		}

		#endregion

		#region depts

		/// <summary>
		/// Only detail rows with an opd_key column get the depts check list; existing links become
		/// keys with null values since only membership matters.
		/// </summary>
		private void UpdateDeptsList() {
			if (null == details) {
				return;
			}
			if (!details.DefaultView.Table.Columns.Contains("opd_key")) {
				return;
			}

			Dictionary<object, object> depts = new Dictionary<object, object>();
			if (!newMode) {
				j_outpatient_depts_specs deptsJoin = new j_outpatient_depts_specs();
				deptsJoin.Where.Jos_opd_id.Value = (int)details.GetColumn("opd_key");
				if (deptsJoin.Query.Load()) {
					do {
						depts.Add(deptsJoin.Jos_ssd_id, null);
					} while (deptsJoin.MoveNext());
				}
			}


			// Table of checkboxes

			List<string> options = new List<string>();
			List<object> values = new List<object>();
			sys_specialistic_outpatient_depts ssd = new sys_specialistic_outpatient_depts();
			if (ssd.LoadAll()) {
				do {
					options.Add(ssd.Ssd_speciality);
					values.Add(ssd.Ssd_key);
				} while (ssd.MoveNext());
			}

			// The editor keeps the selection as its memory value, read back in the save handler as
			// a dictionary.
			editorMain.AddCheckList(deptsPropertyName, sys_outputs.GetStr("PropertyDepts"), depts, options.ToArray(), values.ToArray());
		}

		#endregion

		/// <summary>
		/// A double click flips the item's check and then asks for the bed count; the check stays
		/// flipped even if the dialog is cancelled.
		/// </summary>
		private void wardsView_DoubleClick(object sender, EventArgs e) {
			if (listEditWards.SelectedItems.Count == 0) { 
				return;
			}

			ListViewItem item = listEditWards.SelectedItems[0];
			item.Checked = !item.Checked;

			HospitalWardDlg dlg = new HospitalWardDlg();
			if (item.SubItems[1].Text.Length > 0) {
				dlg.Beds = Convert.ToInt32(item.SubItems[1].Text);
			}
			if (dlg.ShowDialog(this) != DialogResult.OK) {
				dlg.Dispose();
				return;
			}
			int newBeds = dlg.Beds;
			dlg.Dispose();
			// A negative bed count from the dialog clears the cell, meaning no number recorded.
			if (newBeds < 0) {
				item.SubItems[1].Text = "";
			}
			else {
				item.SubItems[1].Text = newBeds.ToString();
			}
		}

		/// <summary>
		/// Window bounds saved in reopen are reused when present; otherwise the form is centred.
		/// </summary>
		private void ObjectDetailsForm_Load(object sender, EventArgs e) {
			labelWait.Dock = DockStyle.Fill; // On Load works a little bit better than on Shown
			if (reopen != null) {
				if (!reopen.Bounds.IsEmpty) {
					this.Bounds = reopen.Bounds;
					return;
				}
			}
			CenterToScreen();
		}

		/// <summary>
		/// All loading happens here, after the wait label has been painted; failures call Close
		/// here because, as the comment below says, closing from Load does not work.
		/// </summary>
		private void ObjectDetailsForm_Shown(object sender, EventArgs e) {
			labelWait.Update();
			Update(); // important
			t_civil_protection_objects obj;

			// On error we close the dialog box, but it's important that this is not done in the Load(),
			// where Close() does not work (maybe it's activated after initialization :-)

			if (classId < 0) {
				// We need to activate a selection dialog box when opening an existing object
				// (when an object is added then the UI is showed when in edit mode)

				if (newMode) {
					// Detection of the class id from a reopen. LocationId->Parent,
					// 0->full class selection
					if (reopen.LocationId < 0) {
						// The third argument depends on whether the reopen data carries a
						// location; a negative result closes the form without loading.
						classId = ClassSelectionDlg.Show(this, false, false);
					}
					else {
						classId = ClassSelectionDlg.Show(this, false, true);
					}
					if (classId < 0) {
						Close();
						return;
					}
				
				}
				else if (objectId >= 0) {
					// Detection of the class id from an existing object id
					obj = new t_civil_protection_objects();
					// For an existing object the class id comes from its stored row.
					if (!obj.Load(objectId)) {
						Utils.ErrorBox(this, "Object id=" + objectId + " not found");
						Close();
						return;
					}
					classId = obj.Cpo_cpc_id;
				}
			}
			if (newMode) {
				// New objects are refused up front when CheckCardinality returns false.
				if (!sys_civil_protection_classes.CheckCardinality(this, classId)) {
					Close();
					return;
				}
			}

			
			// InitMainPage must run first because the other pages read main, details and newMode;
			// the || stops at the first step returning false and the form closes.
			using (new WaitCursor(Owner)) {
				if (
					   !InitMainPage()
					|| !InitRolePage()
					|| !InitContentPage()
					|| !InitLocationPage()
					) {
					Close();
					return;
				}

				// Object name
				Text = sys_civil_protection_classes.GetClassName(classId);
				if (newMode) {
					labelObjectName.Text = sys_outputs.GetStr("ObjectNameNew");
					labelMainLastUpdate.Text = "";
				}
				else {
					labelObjectName.Text = main.Cpo_name;
					labelMainLastUpdate.Text = main.Cpo_last_update.ToString();
				}
				UpdateButtons();
				ResizeForm();
			} // WaitCursor

			// Ready
			labelWait.Visible = false;
			tabber.Visible = true;
			labelObjectName.Visible = true;
			if (reopen != null) {
				tabber.Update();
				labelObjectName.Update();
				Update();

				// Reopen role editing something (ugly)
				if (reopen.RoleId >= 0 && tabber.Contains(tabRoles) && AdminUtils.CanModifyDB()) {
					for (int i=0; i < roles.Count; ++i) {
						if (roles[i].iroleId == reopen.RoleId) {
							tabber.SelectedTab = tabRoles;
							roles[i].buttonEdit.PerformClick();
							return;
						}
					}
				}
			}
		}

		/// <summary>
		/// A new object gets a fresh main row and details from AddNew for the class; an existing
		/// one is loaded and a missing id fails the page. The municipality and location rows are
		/// added before the generic properties, then wards and depts.
		/// </summary>
		private bool InitMainPage() {
			// Loads the object
			main = new t_civil_protection_objects();
			if (newMode) {
				main.AddNew(classId, out details);
			} else {
				if (!main.Load(objectId, out details)) {
					Utils.ErrorBox(this, "Object id=" + objectId + " not found");
					return false;
				}
			}

			// Property editor
			editorMain.BeginInit();
			UpdateMunicipalityControls(true);
			UpdateLocationControls(true);
			editorMain.LoadProperties(main);
			editorMain.LoadProperties(details);
			UpdateWardsList();
			UpdateDeptsList();
			editorMain.EndInit();
			if (newMode) {
				editorMain.SetEditMode(true);
			}

			// Ready
			return true;
		}

		/// <summary>
		/// Rebuilt from scratch on every call, including after role dialogs report changes and
		/// after the first save of a new object.
		/// </summary>
		private bool InitRolePage() {
			if (newMode) {
				// No roles on a new object
				tabber.TabPages.Remove(tabRoles);
				return true;
			}

			// Existing object
			if (!tabber.TabPages.Contains(tabRoles)) {
				tabber.TabPages.Add(tabRoles);
			}
			// The old rows' controls are freed, not only removed
			while (panelRoles.Controls.Count > 0) {
				// Disposing a control also removes it from the panel, so the count falls and the
				// loop ends.
				panelRoles.Controls[0].Dispose();
			}
			roles.Clear();

			join_irole_extra iroles = new join_irole_extra();
			iroles.Where.Jir_cpo_id.Value = objectId;
			iroles.Query.AddOrderBy("rls_order", MyGeneration.dOOdads.WhereParameter.Dir.ASC);
			// With no role rows the tab stays only if the class defines roles, leaving an empty
			// panel with its New button; otherwise the tab is removed.
			if (!iroles.Query.Load()) {
				// Check if at least we have roles that may be added once the object is on the DB
				// Needed for an object that we have read only access only after it's creation
				// (i.e. a municipality admin)
				sys_roles role = new sys_roles();
				role.Where.Rls_cpc_id.Value = main.Cpo_cpc_id;
				if (!role.Query.Load()) {
					tabber.TabPages.Remove(tabRoles);
					return true; // no irole or role defined for this object in the DB
				}
			}

			// Creates the role info
			if (!iroles.EOF) {
				do {
					RoleInfo ri = new RoleInfo();
						ri.editor.AddString(
							"Name",
							sys_outputs.GetStr("RoleIndividualName"),
							iroles.Ind_name + " " + iroles.Ind_lastname,
							0,
							(int)PropertyEditor.Flags.ReadOnly);
					// Only the columns in roleColumns are shown under the person's full name.
					ri.editor.LoadProperties(iroles, j_individuals_roles.roleColumns);
					ri.editor.BackColor = this.BackColor;
					ri.editor.SetCompactMode();
					ri.editor.SetAutoWidthMode(true);

					ri.labelTitle.Text = iroles.Rls_name;
					ri.labelTitle.ForeColor = Utils.GetPropertyNameColor();

					ri.labelLastUpdate.AutoSize = true;
					ri.labelLastUpdate.Text = iroles.Jir_last_update.ToString();
					ri.labelLastUpdate.Font = labelMainLastUpdate.Font;

					ri.buttonDetails.Text = sys_outputs.GetStr("Details");
					ri.buttonDetails.AutoSize = true;
					ri.buttonDetails.Click += new EventHandler(buttonRoleDetails_Click);
					// The Tag lets the shared click handlers find which row was clicked.
					ri.buttonDetails.Tag = ri;
					
					ri.buttonEdit.Text = sys_outputs.GetStr("Edit");
					ri.buttonEdit.AutoSize = true;
					ri.buttonEdit.Click += new EventHandler(buttonRoleEdit_Click);
					ri.buttonEdit.Tag = ri;
					ri.buttonEdit.Visible = AdminUtils.CanModifyDB();
					
					ri.iroleId = iroles.Jir_key;
					ri.individualId = iroles.Jir_ind_id;
					ri.objectName = iroles.Cpo_name;
					ri.roleName = iroles.Rls_name;
					roles.Add(ri);

					panelRoles.Controls.Add(ri.editor);
					panelRoles.Controls.Add(ri.labelTitle);
					panelRoles.Controls.Add(ri.labelLastUpdate);
					panelRoles.Controls.Add(ri.buttonDetails);
					panelRoles.Controls.Add(ri.buttonEdit);
				} while (iroles.MoveNext());
			}


			// Ready
			return true;
		}

		/// <summary>
		/// Only stored container objects show this tab; each grid row carries its ChildObject in
		/// Tag for the double-click handler.
		/// </summary>
		private bool InitContentPage() {
			if (newMode || !sys_civil_protection_classes.IsContainer(classId)) {
				// No content on a new or a not-container object
				tabber.TabPages.Remove(tabContent);
				return true;
			}

			if (!tabber.TabPages.Contains(tabContent)) {
				tabber.TabPages.Add(tabContent);
			}

			t_civil_protection_objects.ChildObject[] content = t_civil_protection_objects.GetContainedObjects(objectId);
			gridContent.Rows.Clear();
			foreach (t_civil_protection_objects.ChildObject obj in content) {
				object[] obs = new object[2];
				obs[0] = obj.objectName;
				obs[1] = obj.description;
				int rowIndex = gridContent.Rows.Add(obs);
				gridContent.Rows[rowIndex].Tag = obj;
			}

			// The grid or the empty-result label is shown depending on whether any rows were
			// added.
			gridContent.Visible = gridContent.ContainsData();
			labelContentEmpty.Visible = !gridContent.ContainsData();
			labelContentEmpty.Font = Utils.GetEmptyStatusFont();
			labelContentEmpty.SendToBack();


			// Ready
			return true;
		}

		/// <summary>
		/// Existing objects with a detail row and a non-negative location id show the location tab;
		/// it is also called after saving so the tab follows the newly chosen location.
		/// </summary>
		private bool InitLocationPage() {
			if (newMode || (null == details)) {
				// No location on a new or a not-location object or sidestep for panels, windows etc.
				tabber.TabPages.Remove(tabLocation);
				return true;
			}
			// Existing object
			if (!tabber.TabPages.Contains(tabLocation)) {
				tabber.TabPages.Add(tabLocation);
			}

			int locationId = t_civil_protection_objects.GetLocationId(details);
			if (locationId < 0) {
				// No location
				tabber.TabPages.Remove(tabLocation);
				return true;
			}


			// Loads the container
			container = new t_civil_protection_objects();
			container.Load(locationId, out container_details);

			// Property editor
			editorLocation.Clear();
			editorLocation.SetAutoWidthMode(true);
			editorLocation.BeginInit();
			editorLocation.LoadProperties(container);
			editorLocation.LoadProperties(container_details);
			editorLocation.EndInit();

			// Ready
			return true;
		}

		#region Main

		private void ObjectDetailsForm_Resize(object sender, EventArgs e) {
			UpdateLayout();
		}

		/// <summary>
		/// CheckEdit can refuse editing, in which case the editor stays read-only.
		/// </summary>
		private void buttonMainEdit_Click(object sender, EventArgs e) {
			if (!AdminUtils.CheckEdit(this)) {
				return;
			}
			editorMain.SetEditMode(true);
			UpdateButtons();
			ResizeForm();
		}

		/// <summary>
		/// The dialog starts from the current selection and replaces it only on OK; the text is
		/// then rebuilt without reloading from the database.
		/// </summary>
		private void buttonMunicipality_Click(object sender, EventArgs e) {
			MunicipalitySelectionDlg dlg = new MunicipalitySelectionDlg();
			dlg.Value = selectedMunicipalities;
			if (dlg.ShowDialog(this) != DialogResult.OK) {
				dlg.Dispose();
				return;
			}
			selectedMunicipalities = dlg.Value;
			dlg.Dispose();
			UpdateMunicipalityControls(false);
			editorMain.UpdateLayout();
		}

		/// <summary>
		/// The selection dialog opens on the current location and takes the chosen object id only
		/// on OK.
		/// </summary>
		private void buttonLocation_Click(object sender, EventArgs e) {
			ObjectSelectionDlg dlg = new ObjectSelectionDlg(-1, -1, selectLocationId);
			dlg.ShowChilds(false);
			if (dlg.ShowDialog(this) != DialogResult.OK) {
				dlg.Dispose();
				return;
			}
			selectLocationId = dlg.ObjectId;
			dlg.Dispose();
			UpdateLocationControls(false);
			editorMain.UpdateLayout();
		}

		/// <summary>
		/// Steps run in order: editor validation, collect wards and depts, require a location when
		/// the row exists, write it into details, stamp the update time, copy the editor into the
		/// rows, then insert or update together with municipalities, wards and depts.
		/// </summary>
		private void buttonMainSave_Click(object sender, EventArgs e) {
			if (!editorMain.ApplyUI()) {
				return;
			}

			// Save fields that refers to other tables (hence we are not using a generic approach)
			Dictionary<object, object> wards = null;
			if (editorMain.Contains(wardsPropertyName)) {
				wards = GetWardsControlValue();
			}

			Dictionary<object, object> depts = null;
			if (editorMain.Contains(deptsPropertyName)) {
				depts = (Dictionary<object, object>)editorMain.GetMemoryValue(deptsPropertyName);
			}

			// This is the location of the *current* object
			bool locationSpecified = editorMain.Contains(locationPropertyName);
			if (locationSpecified && selectLocationId < 0) {
				Utils.ErrorBox(this, sys_outputs.GetStr("LocationNotSpecified"));
				return;
			}

			try {
				if (locationSpecified) {
					t_civil_protection_objects.SetLocationId(details, selectLocationId);
				}
				main.Cpo_last_update = DateTime.Now;
				editorMain.SaveProperties(main);
				if (null != details) {
					editorMain.SaveProperties(details);
				}
				if (newMode) {
					main.Cpo_cpc_id = classId;
					// The id returned by the insert becomes objectId, which the role, content and
					// location pages use afterwards.
					objectId = main.CommitNew(selectedMunicipalities, wards, depts, details);
				} else {
					main.Save(selectedMunicipalities, wards, depts, details);
				}

			} catch (Exception ex) {
				// On failure the editor data is restored; a new object gets a fresh blank row so a
				// retry starts clean, an existing one drops its pending changes.
				Utils.ErrorBox(this, ex.Message);
				editorMain.RestoreData();
				if (newMode) {
					main = new t_civil_protection_objects();
					if (newMode) {
						main.AddNew(classId, out details);
					}
				}
				else {
					main.RejectChanges();
					if (null != details) {
						details.RejectChanges();
					}
				}
				return;
			}

			// Saved
			ret.SetDataChange(true);
			editorMain.SetEditMode(false);
			UpdateWardsViewControl();
			labelObjectName.Text = main.Cpo_name;
			labelMainLastUpdate.Text = main.Cpo_last_update.ToString();

			InitLocationPage();
			UpdateButtons();
			ResizeForm();

			// Manage NEW
			if (newMode) {
				// newMode is cleared first so the pages are built as for a stored object and the
				// Delete button can show.
				newMode = false;
				InitRolePage();
				InitContentPage();
				InitLocationPage();
				UpdateButtons();
				// Avoid to click on editor by mistake
				buttonMainReport.Focus();
			}
		}

		/// <summary>
		/// Leaving edit mode reloads the municipality and location selections from the object; for
		/// a new object cancelling closes the dialog.
		/// </summary>
		private void buttonMainCancel_Click(object sender, EventArgs e) {
			editorMain.SetEditMode(false);
			UpdateMunicipalityControls(true);
			UpdateLocationControls(true);
			editorMain.UpdateLayout();
			UpdateButtons();
			ResizeForm();
			if (newMode) {
				Close();
			}
		}

		#endregion

		#region Role
		/// <summary>
		/// A reopen request from the details dialog becomes this form's result and closes it; a
		/// change or deletion rebuilds the role rows while the panel is hidden.
		/// </summary>
		private void buttonRoleDetails_Click(object sender, EventArgs ea) {
			Button button = sender as Button;
			RoleInfo roleInfo = (RoleInfo)button.Tag;
			RoleDetailsForm dlg = new RoleDetailsForm(false, municipalityId, roleInfo.individualId);
			dlg.ShowDialog(this.FindForm());
			FormActivator.ReturnData res = dlg.GetReturnData();
			dlg.Dispose();
			if (res.Reopen) {
				ret = res;
				Close();
			}
			else if (res.DataChanged || res.Deleted) {
				panelRoles.Visible = false;
				InitRolePage();
				UpdateLayout();
				UpdateButtons();
				panelRoles.Visible = true;
			}
		}

		/// <summary>
		/// Opens the editor for the clicked role and rebuilds the rows if it changed or deleted
		/// anything.
		/// </summary>
		private void buttonRoleEdit_Click(object sender, EventArgs ea) {
			if (!AdminUtils.CheckEdit(this)) {
				return;
			}

			Button button = sender as Button;
			RoleInfo roleInfo = (RoleInfo)button.Tag;
			RoleEditForm dlg = new RoleEditForm(
				false,
				municipalityId,
				main.Cpo_cpc_id,
				objectId,
				roleInfo.iroleId,
				roleInfo.objectName,
				roleInfo.roleName);
			dlg.ShowDialog(this.FindForm());
			if (dlg.IsDataChanged() || dlg.IsDeleted()) {
				panelRoles.Visible = false;
				InitRolePage();
				UpdateLayout();
				UpdateButtons();
				panelRoles.Visible = true;
			}
			dlg.Dispose();
		}

		/// <summary>
		/// A non-negative role id from the dialog means a role was created, so the rows are
		/// rebuilt.
		/// </summary>
		private void buttonRoleNew_Click(object sender, EventArgs e) {
			if (!AdminUtils.CheckEdit(this)) {
				return;
			}

			RoleEditForm dlg = new RoleEditForm(true, municipalityId, main.Cpo_cpc_id, objectId, -1, main.Cpo_name, null);
			dlg.ShowDialog(this.FindForm());
			int newRoleId = dlg.GetIRoleId();
			dlg.Dispose();
			if (newRoleId >= 0) {
				panelRoles.Visible = false;
				InitRolePage();
				UpdateLayout();
				UpdateButtons();
				panelRoles.Visible = true;
			}
		}
		#endregion

		#region Content 

		/// <summary>
		/// Asks to open a new child object with this one as parent, then closes.
		/// </summary>
		private void buttonContentNew_Click(object sender, EventArgs e) {
			if (!AdminUtils.CheckEdit(this)) {
				return;
			}

			ret.SetReopenNewChildObject(municipalityId, objectId);
			Close();
		}

		private void gridContent_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e) {
			// Negative row indexes are header clicks and are ignored; a row click asks to open the
			// child object and closes.
			if (e.RowIndex >= 0) {
				t_civil_protection_objects.ChildObject child = gridContent.Rows[e.RowIndex].Tag as t_civil_protection_objects.ChildObject;
				ret.SetReopenObject(municipalityId, child.classId, child.objectId);
				Close();
			}
		}

		#endregion

		#region Location

		/// <summary>
		/// Asks to open the container loaded by InitLocationPage, then closes.
		/// </summary>
		private void buttonLocationEdit_Click(object sender, EventArgs e) {
			ret.SetReopenObject(municipalityId, container.Cpo_cpc_id, container.Cpo_key);
			Close();
		}
		#endregion

		/// <summary>
		/// While the main editor is in edit mode switching tabs is blocked.
		/// </summary>
		private void tabber_Selecting(object sender, TabControlCancelEventArgs e) {
			if (editorMain.IsEditMode()) {
				e.Cancel = true;
			}
		}

		private void buttonMainDelete_Click(object sender, EventArgs e) {
			if (!AdminUtils.CheckEdit(this)) {
				return;
			}

			// Deletion is refused while the content grid lists child objects.
			if (gridContent.Rows.Count > 0) {
				Utils.InfoBox(this, sys_outputs.GetStr("PleaseDeleteChilds"));
				return;
			}

			// Concatenating with "" turns a null name into an empty string for the message.
			string objectName = "" + main.Cpo_name;
			DialogResult ask = MessageBoxEx.Show(
				this,
				string.Format(sys_outputs.GetStr("SureDelete"), objectName),
				sys_outputs.GetStr("DeletionTitle"),
				MessageBoxButtons.YesNoCancel,
				MessageBoxIcon.Question,
				MessageBoxDefaultButton.Button3);
				// "Cancel" is on default
			if (ask != DialogResult.Yes) {
				return;
			}
			// On failure pending changes are dropped and the form stays open; on success it is
			// marked deleted and closes.
			try {
				main.Delete(details);
			} catch (Exception ex) {
				Utils.ErrorBox(this, ex.Message);
				main.RejectChanges();
				if (null != details) {
					details.RejectChanges();
				}
				return;
			}

			// Deleted
			ret.SetDeleted(true);
			Close();
		}

		/// <summary>
		/// Writes the object, reloaded with its details and class, to a PDF named "class - name"
		/// and opens it; an export error stops before opening.
		/// </summary>
		private void buttonMainReport_Click(object sender, EventArgs e) {
			SaveFileDialog dlg = new SaveFileDialog();
			dlg.Filter = sys_outputs.GetStr("PDFDlgFilter");
			dlg.FileName = sys_civil_protection_classes.GetClassName(main.Cpo_cpc_id) + " - " + main.Cpo_name;
			if (dlg.ShowDialog(this.FindForm()) != DialogResult.OK) {
				return;
			}
			dlg.FileName = PDFUtils.ValidateExtension(dlg.FileName);
			
			t_civil_protection_objects obj = new t_civil_protection_objects();
			if (!obj.LoadWithDetailsAndClass(-1, this.classId, this.objectId)) {
				// This should never happen
				return;
			}

			try {
				using (new WaitCursor(this)) {
					PDFUtils.SaveObjects(dlg.FileName, obj);
				}
			}
			catch (Exception ex) {
				Utils.ErrorBox(this, ex.Message);
				return;
			}

			Utils.StartFile(this, dlg.FileName);
		}

		/// <summary>
		/// Writes the object's roles in rls_order to a PDF using only roleColumns; with no role
		/// rows nothing is written.
		/// </summary>
		private void buttonRoleReport_Click(object sender, EventArgs e) {
			SaveFileDialog dlg = new SaveFileDialog();
			dlg.Filter = sys_outputs.GetStr("PDFDlgFilter");
			dlg.FileName = sys_civil_protection_classes.GetClassName(main.Cpo_cpc_id) + " - " + main.Cpo_name + " - " + sys_outputs.GetStr("Role");
			if (dlg.ShowDialog(this.FindForm()) != DialogResult.OK) {
				return;
			}
			dlg.FileName = PDFUtils.ValidateExtension(dlg.FileName);
			
			// The table is shorter than the object since we don't print internal properties
			join_irole_extra iroles = new join_irole_extra();
			iroles.Where.Jir_cpo_id.Value = objectId;
			iroles.Query.AddOrderBy("rls_order", MyGeneration.dOOdads.WhereParameter.Dir.ASC);
			if (!iroles.Query.Load()) {
				return;
			}

			try {
				using (new WaitCursor(this)) {
					PDFUtils.SaveRoles(dlg.FileName, iroles, j_individuals_roles.roleColumns);
				}
			}
			catch (Exception ex) {
				Utils.ErrorBox(this, ex.Message);
				return;
			}

			Utils.StartFile(this, dlg.FileName);
		}

	} // class ObjectDetailsForm
} // namespace CivilProt
