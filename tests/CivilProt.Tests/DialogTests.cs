/*
 * Drives ObjectDetailsForm and the dialogs it opens the way a user would, against the shared
 * database of the db collection, and checks both what the forms show and what gets stored. Each
 * test creates its own objects with NewObject, then either opens a details form with Open or
 * steers modal dialogs through Modals. Modals takes a sequence of predicates over forms, and each
 * predicate returns false when the form is not the one it expects and true once it has acted on
 * it. Ok is one such predicate: it records message-box text in the static messages list, which
 * each test clears before reading. Forms are closed in finally blocks, so a failed assertion does
 * not leave a window open for the next test.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MyGeneration.dOOdads;
using Xunit;
using static CivilProt.Tests.Db;
using static CivilProt.Tests.Ui;

namespace CivilProt.Tests
{
	/// <summary>
	/// Object details jobs through the real ObjectDetailsForm and the dialogs it opens.
	/// </summary>
	[Collection("db")]
	public class DialogTests
	{
		/// <summary>
		/// Static and shared by every test, because Ok is passed around as a method group. Ok only
		/// appends, so a test must clear the list before the action it checks.
		/// </summary>
		static List<string> messages = new List<string>();

		// Closes a message box with OK and keeps its text.
		static bool Ok(Form box)
		{
			// The field is looked up by reflection and is used as the mark of a message box. Any
			// other form returns false untouched.
			FieldInfo text = box.GetType().GetField("msgbox_text", Any);
			if (text == null)
				return false;
			messages.Add((string)text.GetValue(box));
			// Setting DialogResult on a modal form closes it, so this both answers the box and
			// ends it.
			box.DialogResult = DialogResult.OK;
			return true;
		}

		static PropertyEditor Editor(Form form)
		{
			return Field<PropertyEditor>(form, "editorMain");
		}

		// True once the details form has loaded.
		static bool Ready(Form form)
		{
			// Requires the tabber to be visible as well as the form, because the form can be
			// visible before its content is built.
			return form is ObjectDetailsForm && form.Visible && Field<TabControl>(form, "tabber").Visible;
		}

		static bool Select(Form form, string tab)
		{
			// Always returns true so that it can sit inside an && chain of a Modals predicate.
			Field<TabControl>(form, "tabber").SelectedTab = Field<TabPage>(form, tab);
			return true;
		}

		// A row of the editor shows this text.
		static bool Shows(PropertyEditor editor, string text)
		{
			// Only visible controls count, so a hidden edit control that holds the same text
			// cannot make the check pass.
			return editor.Controls.Cast<Control>().Any(c => c.Visible && c.Text == text);
		}

		static BusinessEntity Details(int objectId)
		{
			BusinessEntity details;
			// The out entity carries the class-specific columns such as mvh_model, which is what
			// the assertions read through GetColumn.
			new t_civil_protection_objects().Load(objectId, out details);
			return details;
		}

		static ObjectDetailsForm Open(int classId, int objectId)
		{
			// Shown non-modally, so the test keeps running, and it then blocks in WaitFor until
			// Ready holds.
			ObjectDetailsForm form = new ObjectDetailsForm(false, -1, classId, objectId);
			form.Show();
			WaitFor(() => Ready(form));
			return form;
		}

		static void Edit(Form form)
		{
			using (Modals m = new Modals())
			{
				Field<Button>(form, "buttonMainEdit").PerformClick();
			}
			// Every caller fails here if the Edit click did not put the editor into edit mode.
			Assert.True(Editor(form).IsEditMode());
		}

		[Fact]
		public void ObjectDetailsShowEditSaveCancelAndRefuseAnEmptyRequiredField()
		{
			int classId = ClassOf("t_motorvehicles");
			// A fixed date so that its ToString can be compared with the displayed text.
			DateTime date = new DateTime(2020, 3, 4);
			// Titles and values are read as parallel arrays. fuelValues[1] is stored below, and
			// fuels[1] is expected on screen.
			string[] fuels = sys_selection_values.GetSelectionTitles("mvh_fuel");
			object[] fuelValues = sys_selection_values.GetSelectionValues("mvh_fuel");
			int id = NewObject(classId, "Van", Set(Municipality(), Municipality(1)), (o, d) =>
			{
				o.Cpo_notes = "Two lines\r\nof notes";
				d.SetColumn("mvh_plate", "AB123CD");
				d.SetColumn("mvh_model", "Daily");
				d.SetColumn("mvh_fuel", fuelValues[1]);
				d.SetColumn("mvh_seats", (short)9);
				d.SetColumn("mvh_payload", 1.5);
				d.SetColumn("mvh_four_wheel_drive", true);
				d.SetColumn("mvh_registration_date", date);
			});
			sys_municipalities mnc = new sys_municipalities();
			mnc.LoadAll();
			// The expected text joins the names of the first two rows in load order with ", ".
			// This relies on Municipality() and Municipality(1) being those same two rows.
			string municipalities = mnc.Mnc_name + ", ";
			mnc.MoveNext();
			municipalities += mnc.Mnc_name;

			ObjectDetailsForm form = Open(classId, id);
			try
			{
				PropertyEditor ed = Editor(form);
				// (1.5).ToString() follows the current culture, like the displayed payload does.
				foreach (string text in new string[] { "Van", "AB123CD", "9", (1.5).ToString(), fuels[1], date.ToString(), municipalities })
					Assert.True(Shows(ed, text), text);
				Assert.Contains(ed.Controls.OfType<RichTextBox>(), r => r.Visible && r.Text.Contains("of notes"));
				// Height > 0 keeps only a check box that is actually laid out, which here stands
				// for mvh_four_wheel_drive set to true.
				Assert.Contains(ed.Controls.OfType<CheckBox>(), c => c.Visible && c.Height > 0 && c.Checked);

				// Edit, change, Save stores it.
				Edit(form);
				ed.GetControl("mvh_model").Text = "Ducato";
				ed.GetControl("mvh_seats").Text = "7";
				((ComboBox)ed.GetControl("mvh_fuel")).SelectedIndex = 0;
				((CheckBox)ed.GetControl("mvh_four_wheel_drive")).Checked = false;
				Field<Button>(form, "buttonMainSave").PerformClick();
				Assert.False(ed.IsEditMode());
				BusinessEntity details = Details(id);
				Assert.Equal("Ducato", details.GetColumn("mvh_model"));
				// Seats are stored as a short, so the typed text "7" must come back as (short)7
				// and not as an int.
				Assert.Equal((short)7, details.GetColumn("mvh_seats"));
				Assert.Equal(fuelValues[0], details.GetColumn("mvh_fuel"));
				Assert.Equal(false, details.GetColumn("mvh_four_wheel_drive"));
				Assert.True(Shows(ed, "Ducato") && Shows(ed, fuels[0]));
				Assert.Contains(ed.Controls.OfType<CheckBox>(), c => c.Visible && c.Height > 0 && !c.Checked);

				// Cancel restores.
				Edit(form);
				ed.GetControl("mvh_model").Text = "Iveco";
				// Cancel has to discard the unsaved "Iveco": the view still shows "Ducato", and so
				// does the edit control once edit mode is entered again.
				Field<Button>(form, "buttonMainCancel").PerformClick();
				Assert.True(Shows(ed, "Ducato"));
				Edit(form);
				Assert.Equal("Ducato", ed.GetControl("mvh_model").Text);

				// A required field left empty is refused.
				ed.GetControl("mvh_plate").Text = "";
				// Cleared here so that Single() below sees only the refusal.
				messages.Clear();
				using (Modals m = new Modals(Ok))
				{
					Field<Button>(form, "buttonMainSave").PerformClick();
					Assert.Equal(0, m.Left);
				}
				// A refused save keeps the form in edit mode. The message uses the ValueExpected
				// format with the field's label.
				Assert.True(ed.IsEditMode());
				Assert.Equal(string.Format(sys_outputs.GetStr("ValueExpected"), sys_outputs.GetStr("mvh_plate")), messages.Single());
				// The database still holds the old plate, so nothing was written.
				Assert.Equal("AB123CD", Details(id).GetColumn("mvh_plate"));
				// Leaves edit mode, discarding the empty plate, before the form is closed.
				Field<Button>(form, "buttonMainCancel").PerformClick();
			}
			finally
			{
				form.Close();
			}

			// A row added again, and then Clear, free the controls they drop.
			PropertyEditor rows = new PropertyEditor();
			// Adding the same key a second time replaces the row. The first control must be
			// disposed, not just dropped, and Clear must dispose what remains.
			rows.AddString("name", "Name", "Van", 10, 0);
			Control first = rows.GetControl("name");
			rows.AddString("name", "Name", "Truck", 10, 0);
			Control second = rows.GetControl("name");
			Assert.True(first.IsDisposed && !second.IsDisposed);
			rows.Clear();
			Assert.True(second.IsDisposed);
			rows.Dispose();
		}

		[Fact]
		public void NewChildFromTheContentTabThenBackToTheContainer()
		{
			int depotClass = ClassOf("");
			int materialClass = ClassOf("t_materials");
			int depotId = NewObject(depotClass, "Depot", Set(Municipality(), Municipality(1)));
			ObjectDetailsForm depot = new ObjectDetailsForm(false, -1, depotClass, depotId);
			List<int> offered = new List<int>();
			int pickerClass = -1, childId = -1;
			object pickerRow = null, location = null, backLocation = null;
			List<object> content = new List<object>();

			// The predicates follow the flow step by step: click New on the depot's content tab,
			// pick the class, fill the child, pick its location, save, go back to the container,
			// and then open the child from it.
			using (Modals m = new Modals(
				f => f == depot && Ready(f) && Select(f, "tabContent") && Click(f, "buttonContentNew"),
				// The class is chosen from the child classes.
				f =>
				{
					if (!(f is ClassSelectionDlg))
						return false;
					ComboBox combo = Field<ComboBox>(f, "comboClass");
					// Every class offered is recorded so that the test can check afterwards that
					// all of them are child classes.
					offered.AddRange(combo.Items.Cast<DataRowView>().Select(r => (int)r["cpc_key"]));
					combo.SelectedValue = materialClass;
					return Click(f, "buttonOK");
				},
				// The new child is located in the container, which the picker preselects.
				f =>
				{
					if (!Ready(f))
						return false;
					Editor(f).GetControl("cpo_name").Text = "Sandbags";
					Editor(f).GetControl("mat_description").Text = "25 kg";
					// ShowButton returns the button that opens the picker for LocationId, and that
					// button is clicked.
					return Click(f, Editor(f).ShowButton("LocationId", null));
				},
				f =>
				{
					// Waits until the grid has a current row, which is the picker's preselection.
					if (!(f is ObjectSelectionDlg) || Field<ObjectDataGridView>(f, "gridObjects").CurrentRow == null)
						return false;
					// The picker's class and the Tag of the current row are recorded; the test
					// asserts later that they are the depot's class and id.
					pickerClass = Field<ClassTreeControl>(f, "treeClasses").GetClass();
					pickerRow = Field<ObjectDataGridView>(f, "gridObjects").CurrentRow.Tag;
					return Click(f, "buttonOK");
				},
				f => Ready(f) && Click(f, "buttonMainSave"),
				// Saved: back to the container from the location tab.
				f =>
				{
					// A negative id means the child is not saved yet, so the step waits.
					if (!Ready(f) || ((ObjectDetailsForm)f).GetObjectId() < 0)
						return false;
					childId = ((ObjectDetailsForm)f).GetObjectId();
					// The displayed location, asserted later as the class name followed by " -
					// Depot".
					location = Editor(f).GetMemoryValue("LocationId");
					return Select(f, "tabLocation") && Click(f, "buttonLocationEdit");
				},
				// The container lists the child; a double click opens it.
				f =>
				{
					if (!Ready(f) || ((ObjectDetailsForm)f).GetObjectId() != depotId)
						return false;
					DataGridView grid = Field<DataGridView>(f, "gridContent");
					content.AddRange(grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
					// OnCellMouseDoubleClick is protected, so it is invoked through reflection on
					// row 0, column 0, with a two-click left mouse event.
					typeof(DataGridView).GetMethod("OnCellMouseDoubleClick", Any).Invoke(grid, new object[] {
						new DataGridViewCellMouseEventArgs(0, 0, 0, 0, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)) });
					return true;
				},
				f =>
				{
					if (!Ready(f) || ((ObjectDetailsForm)f).GetObjectId() != childId)
						return false;
					// editorLocation of the child shows its container's name.
					backLocation = Field<PropertyEditor>(f, "editorLocation").GetMemoryValue("cpo_name");
					f.Close();
					return true;
				}))
			{
				// The whole flow above runs inside this call.
				FormActivator.ShowObjectDetailsForm(depot, null);
				Assert.Equal(0, m.Left);
			}

			Assert.Contains(materialClass, offered);
			Assert.All(offered, c => Assert.True(sys_civil_protection_classes.IsChild(c)));
			Assert.Equal(depotClass, pickerClass);
			Assert.Equal(depotId, pickerRow);
			Assert.Equal(sys_civil_protection_classes.GetClassName(depotClass) + " - Depot", location);
			t_civil_protection_objects child = new t_civil_protection_objects();
			BusinessEntity details;
			Assert.True(child.Load(childId, out details));
			Assert.Equal(materialClass, child.Cpo_cpc_id);
			Assert.Equal(depotId, t_civil_protection_objects.GetLocationId(details));
			// The container's grid listed exactly one row, the new child.
			Assert.Equal(new object[] { "Sandbags" }, content.ToArray());
			Assert.Equal("Depot", backLocation);
		}

		[Fact]
		public void LocationPickerRefusesAnObjectThatHoldsNothingAndTakesAContainer()
		{
			int depotClass = ClassOf("");
			NewObject(depotClass, "Depot", Set(Municipality()));
			int hospitalId = NewObject(ClassOf("t_hospitals"), "Hospital", Set(Municipality()));
			// The picker is built with the hospital's id, and the first OK is clicked on whatever
			// row it starts on. The test expects that OK to be refused with NoContainerSelected,
			// which Ok records.
			ObjectSelectionDlg dlg = new ObjectSelectionDlg(-1, -1, hospitalId);
			messages.Clear();
			using (Modals m = new Modals(
				f => f == dlg && Field<ObjectDataGridView>(f, "gridObjects").CurrentRow != null && Click(f, "buttonOK"),
				Ok,
				// Still open: the depot's class is chosen and taken.
				f =>
				{
					if (f != dlg)
						return false;
					ClassTreeControl tree = Field<ClassTreeControl>(f, "treeClasses");
					// Only second-level nodes are searched for the depot class. First throws if
					// the class is not there.
					tree.SelectedNode = tree.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).First(n => (int)n.Tag == depotClass);
					return Click(f, "buttonOK");
				}))
			{
				// The dialog returns OK only after the second OK, because the refused first click
				// leaves it open.
				Assert.Equal(DialogResult.OK, dlg.ShowDialog());
				Assert.Equal(0, m.Left);
			}
			Assert.Equal(new[] { sys_outputs.GetStr("NoContainerSelected") }, messages.ToArray());
			t_civil_protection_objects location = new t_civil_protection_objects();
			Assert.True(location.Load(dlg.ObjectId));
			Assert.Equal(depotClass, location.Cpo_cpc_id);
		}

		[Fact]
		public void HospitalWardsAndOutpatientSpecialitiesAreSavedAndShownAgain()
		{
			// Check the first ward and give its beds, refused first as not a number.
			int hospitalClass = ClassOf("t_hospitals");
			int hospitalId = NewObject(hospitalClass, "Hospital", Set(Municipality(), Municipality(1)));
			ObjectDetailsForm form = Open(hospitalClass, hospitalId);
			// Taken before editing. Its Tag is compared below with the stored ward key.
			ListViewItem ward = Field<ListView>(form, "listEditWards").Items[0];
			try
			{
				Edit(form);
				ward.Selected = true;
				messages.Clear();
				// The beds dialog gets "many" first, which must be refused with a box that Ok
				// closes, and then "12".
				using (Modals m = new Modals(
					f => f is HospitalWardDlg && Type(f, "textBeds", "many", "buttonOK"),
					Ok,
					f => f is HospitalWardDlg && Type(f, "textBeds", "12", "buttonOK")))
				{
					// OnDoubleClick is protected, so it is invoked through reflection on the list
					// that holds the selected ward.
					typeof(Control).GetMethod("OnDoubleClick", Any).Invoke(ward.ListView, new object[] { EventArgs.Empty });
					Assert.Equal(0, m.Left);
				}
				Assert.Equal(string.Format(sys_outputs.GetStr("IntegerExpected"), sys_outputs.GetStr("HospitalWardBeds")), messages.Single());
				Field<Button>(form, "buttonMainSave").PerformClick();
			}
			finally
			{
				form.Close();
			}
			j_hospital_wards jhw = new j_hospital_wards();
			// Wards are keyed by hsp_key from the class row, not by the object id.
			jhw.Where.Jhw_hsp_id.Value = Details(hospitalId).GetColumn("hsp_key");
			Assert.True(jhw.Query.Load());
			// Exactly one ward row is stored: the one checked.
			Assert.Equal(1, jhw.DefaultView.Count);
			Assert.Equal(ward.Tag, jhw.Jhw_hwr_id);
			Assert.Equal(12, jhw.Jhw_beds_number);
			form = Open(hospitalClass, hospitalId);
			try
			{
				// The read-only list must show the ward's name, with the beds in its second
				// column.
				ListViewItem shown = Field<ListView>(form, "listViewWards").Items.Cast<ListViewItem>().Single();
				Assert.Equal(ward.Text, shown.Text);
				Assert.Equal("12", shown.SubItems[1].Text);
			}
			finally
			{
				form.Close();
			}

			// Check the second speciality of an outpatient department.
			int deptClass = ClassOf("t_outpatient_departments");
			int deptId = NewObject(deptClass, "Outpatients", Set(Municipality(), Municipality(1)));
			form = Open(deptClass, deptId);
			string speciality;
			try
			{
				Edit(form);
				CheckedListBox list = (CheckedListBox)Editor(form).GetControl("Depts");
				// Item 1 is checked and its text is kept, because the read-only view must list
				// exactly that speciality.
				list.SetItemChecked(1, true);
				speciality = list.Items[1].ToString();
				Field<Button>(form, "buttonMainSave").PerformClick();
			}
			finally
			{
				form.Close();
			}
			j_outpatient_depts_specs jos = new j_outpatient_depts_specs();
			jos.Where.Jos_opd_id.Value = Details(deptId).GetColumn("opd_key");
			Assert.True(jos.Query.Load());
			Assert.Equal(1, jos.DefaultView.Count);
			form = Open(deptClass, deptId);
			try
			{
				// In view mode the read-only ListBox is the only plain ListBox in the editor;
				// CheckedListBox derives from ListBox and is excluded.
				ListBox shown = Editor(form).Controls.OfType<ListBox>().Single(l => !(l is CheckedListBox));
				Assert.Equal(new object[] { speciality }, shown.Items.Cast<object>().ToArray());
			}
			finally
			{
				form.Close();
			}
		}

		[Fact]
		public void EditingIsRefusedWithoutThePasswordAndAllowedAfterIt()
		{
			// Resets the static flag so that this test sees the password prompt even if another
			// test already passed it.
			typeof(AdminUtils).GetField("editAllowed", Any).SetValue(null, false);
			int classId = ClassOf("t_institutions");
			ObjectDetailsForm form = Open(classId, NewObject(classId, "Town hall", Set(Municipality(), Municipality(1))));
			try
			{
				Button edit = Field<Button>(form, "buttonMainEdit");
				messages.Clear();
				using (Modals m = new Modals(f => Type(f, "textPassword", "wrong", "buttonOK"), Ok) { Password = false })
				{
					edit.PerformClick();
					Assert.Equal(0, m.Left);
				}
				Assert.False(Editor(form).IsEditMode());
				// A wrong password leaves the form out of edit mode and shows WrongPassword.
				Assert.Equal(sys_outputs.GetStr("WrongPassword"), messages.Single());

				using (Modals m = new Modals(f => Type(f, "textPassword", "civilprot", "buttonOK")) { Password = false })
				{
					edit.PerformClick();
					Assert.Equal(0, m.Left);
				}
				Assert.True(Editor(form).IsEditMode());

				// Asked once per run: no prompt the next time.
				Field<Button>(form, "buttonMainCancel").PerformClick();
				// This handler would cancel any prompt. Edit mode still being reached shows that
				// no prompt came.
				using (Modals m = new Modals(f => { f.DialogResult = DialogResult.Cancel; return true; }) { Password = false })
				{
					edit.PerformClick();
					Assert.Equal(1, m.Left);
				}
				Assert.True(Editor(form).IsEditMode());
			}
			finally
			{
				form.Close();
			}
		}
	}
}
