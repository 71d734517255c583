/*
 * Starts the real MainForm the way the program does, passing its splash screen with a timer, and
 * checks the class tree with its object grid, the search results list and the PDF report against
 * objects the tests create. Open empties DBSchema's static map before each start, so that every
 * test builds the window from scratch. Drive answers dialogs raised while the main window runs,
 * polling the open forms on a timer. SearchableRole picks a role whose class has cpo_name among
 * its searchable fields, so objects created by name can be found.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static CivilProt.Tests.Db;
using static CivilProt.Tests.Ui;

namespace CivilProt.Tests
{
	[Collection("db")]
	public class MainFormTests
	{
		// As Program starts it: the splash, still up after its time with several municipalities,
		// takes the first one on Go, then the window is shown with it. DBSchema.Init runs once per
		// program, so the map filled before is emptied first.
		static MainForm Open()
		{
			((Dictionary<string, DataRow>)typeof(DBSchema).GetField("map", Any).GetValue(null)).Clear();
			// The Tick runs on the UI thread while the MainForm constructor keeps the splash up.
			// waited is true only if the splash was still open after its own time plus 500 ms.
			bool waited = false;
			Timer go = new Timer();
			go.Interval = sys_config.GetSplashTimeMs() + 500;
			go.Tick += delegate
			{
				go.Stop();
				SplashForm splash = Application.OpenForms.OfType<SplashForm>().SingleOrDefault();
				waited = splash != null;
				if (waited)
				{
					// Municipality() is chosen on the splash and then checked on the toolbar of
					// the window.
					sys_municipalities.Set(Field<ComboBox>(splash, "comboMunicipality"), Municipality());
					Click(splash, "buttonGo");
				}
			};
			go.Start();
			MainForm form = new MainForm();
			go.Dispose();
			Assert.True(waited);
			Assert.Equal(Municipality(), Find<ToolbarView>(form).GetMunicipality());
			form.Show();
			// Lets the window process pending messages before the test reads its controls.
			Application.DoEvents();
			return form;
		}

		static TreeNode FindNode(TreeNodeCollection nodes, int classId)
		{
			foreach (TreeNode node in nodes)
			{
				// A depth-first search that returns the first node whose Tag equals the class id,
				// or null if there is none.
				TreeNode found = (int)node.Tag == classId ? node : FindNode(node.Nodes, classId);
				if (found != null)
					return found;
			}
			return null;
		}

		// A role whose class searches cpo_name, so that its objects are found by name.
		static sys_roles SearchableRole()
		{
			sys_roles role = new sys_roles();
			role.LoadAll();
			do
			{
				sys_searchable_fields fields = new sys_searchable_fields();
				fields.Where.Ssf_cpc_id.Value = role.Rls_cpc_id;
				if (fields.Query.Load())
					do
					{
						if (fields.Ssf_field == "cpo_name")
							return role;
					} while (fields.MoveNext());
			} while (role.MoveNext());
			// Reached only when no role's class lists cpo_name, which the search and grid tests
			// need.
			throw new Exception("no role of a class that searches cpo_name");
		}

		// Runs action until stopped on every open form other than the main window.
		static Timer Drive(MainForm main, Action<Form> action)
		{
			Timer timer = new Timer();
			timer.Interval = 200;
			timer.Tick += delegate
			{
				// Copied into a list first, because action may close forms and change OpenForms
				// during the loop.
				foreach (Form f in new List<Form>(Application.OpenForms.Cast<Form>()))
					if (f != main && f.Visible)
						action(f);
			};
			timer.Start();
			return timer;
		}

		[Fact]
		public void WindowShowsClassTreeAndObjectsOfSelectedClass()
		{
			int classId = SearchableRole().Rls_cpc_id;
			int objectId = NewObject(classId, "Grid object Alpha", Set(Municipality()));
			using (MainForm form = Open())
			{
				ClassTreeControl tree = Find<ClassTreeControl>(form);
				ObjectDataGridView grid = Find<ObjectDataGridView>(form);
				// Selecting the node fills the grid, and DoEvents lets that happen before the rows
				// are read.
				tree.SelectedNode = FindNode(tree.Nodes, classId);
				Application.DoEvents();

				Assert.True(grid.Visible);
				DataGridViewRow row = null;
				foreach (DataGridViewRow r in grid.Rows)
					if ((int)r.Tag == objectId)
						row = r;
				Assert.Contains("Grid object Alpha", row.Cells[grid.Columns["cpo_name"].Index].Value.ToString());
			}
		}

		[Fact]
		public void SearchFindsObjectIndividualAndRole()
		{
			sys_roles role = SearchableRole();
			string text = role.Rls_name;
			int objectId = NewObject(role.Rls_cpc_id, "Search " + text, Set(Municipality()));
			// The object name and the surname both contain the role name, so a single search text
			// finds the object, the individual and the role.
			int individualId = NewIndividual("Quintus", text + " Smith", Set(Municipality()));
			int iroleId = AddRole(objectId, individualId, role.Rls_key);

			using (MainForm form = Open())
			{
				ToolbarView toolbar = Find<ToolbarView>(form);
				toolbar.Controls["textSearch"].Text = text;
				((Button)toolbar.Controls["buttonSearch"]).PerformClick();
				ListView list = Find<ListView>(form);
				Assert.True(list.Visible);
				Assert.False(Find<ObjectDataGridView>(form).Visible);

				ListViewItem roleItem = null;
				bool obj = false, individual = false;
				foreach (ListViewItem item in list.Items)
				{
					obj |= item.Tag is SearchEngine.ObjectInfo && ((SearchEngine.ObjectInfo)item.Tag).id == objectId;
					individual |= item.Tag is SearchEngine.IndividualInfo && ((SearchEngine.IndividualInfo)item.Tag).id == individualId;
					if (item.Tag is SearchEngine.RoleInfo && ((SearchEngine.RoleInfo)item.Tag).id == iroleId)
						roleItem = item;
				}
				Assert.True(obj);
				Assert.True(individual);
				Assert.NotNull(roleItem);

				// The role opens its object (and its editing asks for the password)
				int opened = -1;
				Timer timer = Drive(form, f =>
				{
					if (f is ObjectDetailsForm)
						opened = ((ObjectDetailsForm)f).GetObjectId();
					f.Close();
				});
				roleItem.Selected = true;
				// OnItemActivate is protected, so it is invoked through reflection. The driver
				// records which object the opened details form shows and closes every form it
				// finds.
				typeof(ListView).GetMethod("OnItemActivate", Any).Invoke(list, new object[] { EventArgs.Empty });
				timer.Stop();
				Assert.Equal(objectId, opened);

				// A searchable field the class lacks fails the search on this thread, not the program
				sys_searchable_fields missing = new sys_searchable_fields();
				// A searchable field that names no column is added for this class only, and it is
				// deleted in finally so that later searches are not affected.
				missing.AddNew();
				missing.SetColumn("ssf_cpc_id", role.Rls_cpc_id);
				missing.SetColumn("ssf_field", "no_such_field");
				missing.Save();
				try
				{
					// SearchAll is called directly, so its exception reaches the test thread with
					// the bad field in its message.
					Exception e = Assert.Throws<Exception>(() => new SearchEngine().SearchAll(form, -1, "no match at all"));
					Assert.Contains("no_such_field", e.Message);
				}
				finally
				{
					missing.MarkAsDeleted();
					missing.Save();
				}
			}
		}

		[Fact]
		public void ReportWritesPdfWithObjectNames()
		{
			int classId = SearchableRole().Rls_cpc_id;
			NewObject(classId, "Report object Omega", Set(Municipality()));
			// No extension is given here, and the test reads path plus ".pdf" below.
			string path = Path.Combine(Path.GetTempPath(), "civilprot-report-" + Guid.NewGuid().ToString("N"));
			using (MainForm form = Open())
			{
				// The file dialog gets the path, the error box of a missing PDF viewer is closed
				Timer timer = Drive(form, f =>
				{
					// A form whose private owner field holds a SaveFileDialog gets the path typed
					// into its file name box, and save is clicked, both through reflection. Any
					// other modal form is closed.
					FieldInfo owner = f.GetType().GetField("owner", Any);
					object dlg = owner == null ? null : owner.GetValue(f);
					if (dlg is SaveFileDialog)
					{
						Control name = (Control)typeof(FileDialog).GetField("fileNameComboBox", Any).GetValue(dlg);
						name.Text = path;
						((Button)typeof(FileDialog).GetField("openSaveButton", Any).GetValue(dlg)).PerformClick();
					}
					else if (f.Modal)
						f.Close();
				});
				ToolStripMenuItem menuFile = (ToolStripMenuItem)form.MainMenuStrip.Items["menuFile"];
				menuFile.DropDownItems["menuReport"].PerformClick();
				timer.Stop();
			}
			string text = PdfText(path + ".pdf");
			Assert.Contains("Report object Omega", text);
		}
	}
}
