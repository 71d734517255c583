/*
 * Keeps the current municipality id in one field, which every grid refresh, search, new object and
 * report uses. The constructor sets up the schema and runs the splash modally, then localises the
 * controls, hooks the toolbar events and shows the class the tree starts on. Picking a class goes
 * through ShowClass to the grid. A toolbar search clears the class, empties the grid and fills the
 * list in three groups. Each list item carries its search record in Tag, which activation checks
 * to pick the details form to open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CivilProt {
	/// <summary>
	/// Main window: toolbar on top, class tree on the left and, beside it, the objects of the
	/// selected class or the results of the last search.
	/// </summary>
	public class MainForm : Form {
		private MenuStrip menu;
		private ToolStripMenuItem menuFile;
		private ToolStripMenuItem menuNewObject;
		private ToolStripMenuItem menuReport;
		private ToolStripMenuItem menuExit;
		private ToolbarView toolbar;
		private ClassTreeControl classTree;
		private ObjectDataGridView grid;
		private ListView listSearch;
		/// <summary>
		/// Set at construction from the toolbar and replaced on every MunicipalityChanged event.
		/// </summary>
		private int municipalityId;

		public MainForm() {
			DBSchema.Init();

			// The splash picks the municipality: on Go, or after SplashTimeMs when there is only one
			SplashForm splash = new SplashForm();
			splash.ShowDialog();

			InitializeComponent();
			Utils.Localize(this);
			Utils.LocalizeMenu(menu);
			Text = Utils.GetAppName();
			listSearch.Columns.Add(sys_outputs.GetStr("SearchColName"), 250);
			listSearch.Columns.Add(sys_outputs.GetStr("SearchColInfo"), 250);
			listSearch.Columns.Add(sys_outputs.GetStr("SearchColNotes"), 250);
			// Hidden outright when the database cannot be modified; ShowClass and the search only
			// toggle Enabled, so it stays hidden whatever they do.
			menuNewObject.Visible = AdminUtils.CanModifyDB();

			toolbar.InitControlLayout();
			toolbar.SetMunicipality(splash.municipalityId);
			// Read back from the toolbar rather than taken from the splash, so the field holds the
			// value the toolbar actually took.
			municipalityId = toolbar.GetMunicipality();
			toolbar.MunicipalityChanged += new ToolbarView.MunicipalityChangedEventHandler(toolbar_MunicipalityChanged);
			toolbar.FunctionChanged += new ToolbarView.FunctionChangedEventHandler(toolbar_FunctionChanged);
			toolbar.ActivateSearchScreen += new ToolbarView.ActivateSearchScreenEventHandler(toolbar_ActivateSearchScreen);

			// No class id is given to preselect, so the ShowClass call below shows whatever class
			// the tree starts on.
			classTree.Init(-1);
			classTree.AfterSelect += new TreeViewEventHandler(classTree_AfterSelect);
			ShowClass();
		}

		private void InitializeComponent() {
			this.menu = new MenuStrip();
			this.menuFile = new ToolStripMenuItem();
			this.menuNewObject = new ToolStripMenuItem();
			this.menuReport = new ToolStripMenuItem();
			this.menuExit = new ToolStripMenuItem();
			this.toolbar = new ToolbarView();
			this.classTree = new ClassTreeControl();
			this.grid = new ObjectDataGridView();
			this.listSearch = new ListView();
			this.SuspendLayout();
			// 
			// menu
			// 
			this.menu.Items.Add(this.menuFile);
			this.menu.Name = "menu";
			this.menuFile.Name = "menuFile";
			this.menuFile.Text = "@MenuFile";
			this.menuFile.DropDownItems.AddRange(new ToolStripItem[] { this.menuNewObject, this.menuReport, this.menuExit });
			this.menuNewObject.Name = "menuNewObject";
			this.menuNewObject.Text = "@MenuNewObject";
			this.menuNewObject.Click += new EventHandler(this.menuNewObject_Click);
			this.menuReport.Name = "menuReport";
			this.menuReport.Text = "@MenuReport";
			this.menuReport.Click += new EventHandler(this.menuReport_Click);
			this.menuExit.Name = "menuExit";
			this.menuExit.Text = "@MenuExit";
			this.menuExit.Click += new EventHandler(this.menuExit_Click);
			// 
			// toolbar
			// 
			this.toolbar.Name = "toolbar";
			// 
			// classTree
			// 
			this.classTree.HideSelection = false;
			this.classTree.Name = "classTree";
			// 
			// grid
			// 
			this.grid.Name = "grid";
			this.grid.CellDoubleClick += new DataGridViewCellEventHandler(this.grid_CellDoubleClick);
			this.grid.KeyDown += new KeyEventHandler(this.grid_KeyDown);
			this.grid.CurrentCellChanged += new EventHandler(this.grid_CurrentCellChanged);
			// 
			// listSearch
			// 
			this.listSearch.Name = "listSearch";
			this.listSearch.View = View.Details;
			this.listSearch.FullRowSelect = true;
			this.listSearch.HideSelection = false;
			this.listSearch.MultiSelect = false;
			this.listSearch.Visible = false;
			this.listSearch.ItemActivate += new EventHandler(this.listSearch_ItemActivate);
			// 
			// MainForm
			// 
			this.BackColor = Utils.GetAppBackColor();
			this.Name = "MainForm";
			this.ClientSize = new Size(1000, 700);
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Controls.Add(this.grid);
			this.Controls.Add(this.listSearch);
			this.Controls.Add(this.classTree);
			this.Controls.Add(this.toolbar);
			this.Controls.Add(this.menu);
			this.MainMenuStrip = this.menu;
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		protected override void OnLayout(LayoutEventArgs e) {
			base.OnLayout(e);
			int indent = Utils.GetCtrlIndent();
			// Example with a 1000x700 client and an indent of 8: the tree spans x 8 to 258 and the
			// grid and list both get x 266 with width 1000-258-16 = 726, ending at 992. The
			// Math.Max calls keep sizes at zero when the window shrinks too far.
			toolbar.SetBounds(0, menu.Bottom, ClientSize.Width, toolbar.GetPreferredHeight());
			int top = toolbar.Bottom + indent;
			int height = Math.Max(ClientSize.Height - top - indent, 0);
			classTree.SetBounds(indent, top, ClientSize.Width / 4, height);
			Rectangle bounds = new Rectangle(classTree.Right + indent, top, Math.Max(ClientSize.Width - classTree.Right - indent * 2, 0), height);
			// The grid fits its height to whole rows and centres rows by it
			grid.SetTableBounds(bounds);
			listSearch.Bounds = bounds;
		}

		// Shows the objects of the selected class in place of the search results
		private void ShowClass() {
			int classId = classTree.GetClass();
			listSearch.Visible = false;
			grid.SetViewState(municipalityId, classId, -1);
			// New objects can only go into a leaf class; with no class selected the id is -1 and
			// the item is disabled.
			menuNewObject.Enabled = classId >= 0 && sys_civil_protection_classes.IsLeaf(classId);
		}

		private void classTree_AfterSelect(object sender, TreeViewEventArgs e) {
			ShowClass();
		}

		private void toolbar_MunicipalityChanged(object source, int municipalityId) {
			this.municipalityId = municipalityId;
			// While search results are shown no class is selected and the grid stays hidden
			grid.SetViewState(municipalityId, classTree.GetClass(), -1);
		}

		private void toolbar_FunctionChanged(object source, int functionId) {
			classTree.SetFunction(functionId);
		}

		private void toolbar_ActivateSearchScreen(object source, string searchText) {
			SearchEngine engine = new SearchEngine();
			engine.SearchAll(this, municipalityId, searchText);

			// No class is selected, so choosing any class returns to the grid
			classTree.SelectedNode = null;
			grid.SetViewState(municipalityId, -1, -1);
			menuNewObject.Enabled = false;

			listSearch.BeginUpdate();
			listSearch.Items.Clear();
			listSearch.Groups.Clear();
			// Each group header shows the number of hits of its kind, placed in the localised
			// format string.
			ListViewGroup group = listSearch.Groups.Add("objects", String.Format(sys_outputs.GetStr("SearchObjects"), engine.GetObjects().Count));
			foreach (SearchEngine.ObjectInfo info in engine.GetObjects())
				AddSearchItem(group, info, info.objectName, info.className, info.notes);
			group = listSearch.Groups.Add("individuals", String.Format(sys_outputs.GetStr("SearchIndividuals"), engine.GetIndividuals().Count));
			foreach (SearchEngine.IndividualInfo info in engine.GetIndividuals())
				AddSearchItem(group, info, info.lastName + " " + info.firstName, info.roles, "");
			group = listSearch.Groups.Add("roles", String.Format(sys_outputs.GetStr("SearchRoles"), engine.GetRoles().Count));
			foreach (SearchEngine.RoleInfo info in engine.GetRoles())
				AddSearchItem(group, info, info.lastName + " " + info.firstName, info.role, "");
			listSearch.EndUpdate();
			listSearch.Visible = true;
		}

		/// <summary>
		/// The search record is kept in Tag so listSearch_ItemActivate can tell the three kinds
		/// apart by type.
		/// </summary>
		private void AddSearchItem(ListViewGroup group, object info, string name, string description, string notes) {
			ListViewItem item = new ListViewItem(new string[] { name, description, notes }, group);
			item.Tag = info;
			listSearch.Items.Add(item);
		}

		// Opens the object, the individual or the role's object found by the search
		private void listSearch_ItemActivate(object sender, EventArgs e) {
			// MultiSelect is off, so the first selected item is the one activated.
			object info = listSearch.SelectedItems[0].Tag;
			if (info is SearchEngine.ObjectInfo) {
				SearchEngine.ObjectInfo obj = (SearchEngine.ObjectInfo)info;
				FormActivator.ShowObjectDetailsForm(new ObjectDetailsForm(false, municipalityId, obj.classId, obj.id), this);
			}
			else if (info is SearchEngine.IndividualInfo) {
				RoleDetailsForm dlg = new RoleDetailsForm(false, municipalityId, ((SearchEngine.IndividualInfo)info).id);
				dlg.ShowDialog(this);
				// Whatever the role dialog returns is handed on, so it may lead to reopening an
				// object form after it closes.
				FormActivator.ReopenObjectDetailsForm(dlg.GetReturnData(), this);
				dlg.Dispose();
			}
			else {
				int iroleId = ((SearchEngine.RoleInfo)info).id;
				j_individuals_roles irole = new j_individuals_roles();
				t_civil_protection_objects obj = new t_civil_protection_objects();
				// Both the role and the object it points to must load; if either fails, only an
				// error is shown.
				if (!irole.Load(iroleId) || !obj.Load(irole.Jir_cpo_id)) {
					Utils.ErrorBox(this, "Role id=" + iroleId + " not found", null);
					return;
				}
				// The object opens with that role's editing
				FormActivator.ReturnData reopen = new FormActivator.ReturnData();
				reopen.SetReopenRole(municipalityId, obj.Cpo_cpc_id, obj.Cpo_key, iroleId);
				FormActivator.ReopenObjectDetailsForm(reopen, this);
			}
		}

		private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e) {
			// A RowIndex of -1 is the column header, which opens nothing.
			if (e.RowIndex >= 0)
				grid.EditObjectRow(municipalityId, classTree.GetClass());
		}

		private void grid_KeyDown(object sender, KeyEventArgs e) {
			if (e.KeyCode == Keys.Return && grid.CurrentRow != null) {
				// Marking the key handled keeps the grid from also processing Return on its own.
				e.Handled = true;
				// Mono's grid still moves on to the next row after this event, so the row is
				// made current again and opened afterwards
				DataGridViewRow row = grid.CurrentRow;
				BeginInvoke((MethodInvoker)delegate {
					// Runs after the grid has finished handling the key, so the captured row is
					// reselected before it is opened.
					grid.CurrentCell = row.Cells[0];
					grid.EditObjectRow(municipalityId, classTree.GetClass());
				});
			}
		}

		// The grid shows the current row by its highlight
		private void grid_CurrentCellChanged(object sender, EventArgs e) {
			grid.SetHighlightRow(grid.CurrentRow);
		}

		private void menuNewObject_Click(object sender, EventArgs e) {
			if (!AdminUtils.CheckEdit(this)) {
				return;
			}
			int classId = classTree.GetClass();
			ObjectDetailsForm form = new ObjectDetailsForm(true, municipalityId, classId, -1);
			FormActivator.ShowObjectDetailsForm(form, this);
			// Refreshes the grid with the new object's id as the current row.
			grid.SetViewState(municipalityId, classId, form.GetObjectId());
		}

		// Report of every class for the municipality
		private void menuReport_Click(object sender, EventArgs e) {
			SaveFileDialog dlg = new SaveFileDialog();
			dlg.Filter = sys_outputs.GetStr("PDFDlgFilter");
			dlg.FileName = Utils.GetAppName();
			if (dlg.ShowDialog(this) != DialogResult.OK) {
				return;
			}
			// The returned path is used from here on, for saving and for opening the file.
			string pathname = PDFUtils.ValidateExtension(dlg.FileName);

			ProgressDlg progressDlg = new ProgressDlg(this, sys_outputs.GetStr("ReportDlg"));
			progressDlg.Show();
			bool saved = false;
			try {
				// An exception is shown as an error and leaves saved false, so the progress dialog
				// still closes and no file is opened.
				saved = PDFUtils.SaveAllObjects(pathname, municipalityId, classTree.GetClassList(), progressDlg);
			}
			catch (Exception ex) {
				Utils.ErrorBox(this, ex.Message, null);
			}
			progressDlg.Close();
			if (saved) {
				Utils.StartFile(this, pathname);
			}
		}

		private void menuExit_Click(object sender, EventArgs e) {
			Close();
		}
	}
}
