/*
 * Role tests that open the program's real forms, answer the modal boxes they raise through Modals
 * step queues, and then read the database back through the entity classes. Each test makes its own
 * objects and individuals with the Db helpers and shows a form. It waits until the form has
 * loaded, then clicks buttons inside a Modals block. Left being 0 afterwards shows that every
 * queued step ran. The form is closed in finally, so a failed assertion does not leave it open.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using MyGeneration.dOOdads;
using Xunit;
using static CivilProt.Tests.Db;
using static CivilProt.Tests.Ui;

namespace CivilProt.Tests
{
	/// <summary>
	/// Role jobs through the real forms: the roles tab of ObjectDetailsForm with RoleEditForm, and
	/// the individual's RoleDetailsForm.
	/// </summary>
	[Collection("db")]
	public class RoleTests
	{
		// Answers the deletion question.
		static bool Yes(Form box)
		{
			// The edit box can still be the top modal before the confirmation appears; returning
			// false keeps this step queued until a different box is on top.
			if (box is RoleEditForm)
				return false;
			// Setting DialogResult on a modal form closes it with that answer.
			box.DialogResult = DialogResult.Yes;
			return true;
		}

		// True once the form's editor is editing (the form has loaded).
		static bool Ready(Form form)
		{
			// Fill and the delete step depend on this check, because the editor's rows exist only
			// once it is in edit mode.
			return form.Visible && Field<PropertyEditor>(form, "editor").IsEditMode();
		}

		// Sets a text row of the form's editor once it is ready; false until then.
		static bool Fill(Form form, string field, string text)
		{
			if (!Ready(form))
				return false;
			Field<PropertyEditor>(form, "editor").GetControl(field).Text = text;
			return true;
		}

		static List<DataRowView> Roles()
		{
			sys_roles rls = new sys_roles();
			rls.LoadAll();
			return rls.DefaultView.Cast<DataRowView>().ToList();
		}

		/// <summary>
		/// Loads only the assignments whose jir_cpo_id is the given object.
		/// </summary>
		static j_individuals_roles RolesOf(int objectId)
		{
			j_individuals_roles jir = new j_individuals_roles();
			jir.Where.Jir_cpo_id.Value = objectId;
			jir.Query.Load();
			return jir;
		}

		static int RoleCount(int objectId)
		{
			return RolesOf(objectId).DefaultView.Count;
		}

		[Fact]
		public void RolesTabAddsEditsAndDeletesARoleHolder()
		{
			// A class whose only role may be held once.
			List<DataRowView> all = Roles();
			// Picks a role with cardinality 1 whose class has no other role, so one holder fills
			// the class; First throws if no such role exists.
			int classId = (int)all.First(r => (int)r["rls_cardinality"] == 1
				&& all.Count(o => o["rls_cpc_id"].Equals(r["rls_cpc_id"])) == 1)["rls_cpc_id"];
			int mnc = Municipality();
			// Set(mnc) maps the municipality key to null, the shape CommitNew takes.
			int objectId = NewObject(classId, "Town hall", Set(mnc));

			ObjectDetailsForm form = new ObjectDetailsForm(false, mnc, classId, objectId);
			form.Show();
			try
			{
				TabControl tabber = Field<TabControl>(form, "tabber");
				WaitFor(() => tabber.Visible);
				tabber.SelectedTab = Field<TabPage>(form, "tabRoles");
				Button buttonNew = Field<Button>(form, "buttonRoleNew");
				Assert.True(buttonNew.Visible);

				// New: create the individual from RoleEditForm, give the phone, OK.
				using (Modals m = new Modals(
					f => f is RoleEditForm && Fill(f, "jir_phone", "0471 000") && Click(f, Field<PropertyEditor>(f, "editor").ShowButton("IndividualId", null)),
					f => f is RoleDetailsForm && Fill(f, "ind_name", "Anna") && Fill(f, "ind_lastname", "Rossi") && Click(f, "buttonSave"),
					// Once the new individual is chosen, not while the details box is still closing.
					f => f is RoleEditForm && Field<PropertyEditor>(f, "editor").GetMemoryValue("IndividualId") != null && Click(f, "buttonOK")))
				{
					// The steps run in order: the edit box opens the individual's details, those
					// are saved, and OK is clicked only once IndividualId holds a value.
					buttonNew.PerformClick();
					Assert.Equal(0, m.Left);
				}
				j_individuals_roles jir = RolesOf(objectId);
				Assert.Single(jir.DefaultView);
				Assert.Equal("0471 000", jir.GetColumn("jir_phone"));
				t_individuals ind = new t_individuals();
				Assert.True(ind.Load(jir.Jir_ind_id));
				Assert.Equal("Rossi", ind.Ind_lastname);
				Panel panel = Field<Panel>(form, "panelRoles");
				// The holder is shown by first name and then last name.
				Assert.Contains(panel.Controls.OfType<PropertyEditor>(), e => e.GetMemoryValue("Name").Equals("Anna Rossi"));
				// The only role is full now.
				Assert.False(buttonNew.Visible);

				// Edit the contact data.
				Button edit = panel.Controls.OfType<Button>().Single(b => b.Text == sys_outputs.GetStr("Edit"));
				using (Modals m = new Modals(
					f => f is RoleEditForm && Fill(f, "jir_email", "anna@example.org") && Click(f, "buttonOK")))
				{
					edit.PerformClick();
					Assert.Equal(0, m.Left);
				}
				Assert.Equal("anna@example.org", RolesOf(objectId).GetColumn("jir_email"));

				// Delete the assignment after the confirmation.
				edit = panel.Controls.OfType<Button>().Single(b => b.Text == sys_outputs.GetStr("Edit"));
				// Ready keeps Delete from being clicked before the box has loaded; Yes then
				// answers the confirmation.
				using (Modals m = new Modals(
					f => f is RoleEditForm && Ready(f) && Click(f, "buttonDelete"),
					Yes))
				{
					edit.PerformClick();
					Assert.Equal(0, m.Left);
				}
				Assert.Equal(0, RoleCount(objectId));
				Assert.Empty(panel.Controls.OfType<PropertyEditor>());
				// Removing the only holder frees the role again, so New shows once more.
				Assert.True(buttonNew.Visible);
			}
			finally
			{
				form.Close();
			}
		}

		[Fact]
		public void IndividualDetailsEditsListsAndDeletes()
		{
			sys_roles rls = new sys_roles();
			// After Load the current row is the role with the smallest cardinality; its class and
			// key are used below.
			rls.Query.AddOrderBy("rls_cardinality", WhereParameter.Dir.ASC);
			rls.Query.Load();
			int mnc = Municipality();
			int objectId = NewObject(rls.Rls_cpc_id, "Town hall", Set(mnc));
			int objectId2 = NewObject(rls.Rls_cpc_id, "Town hall", Set(mnc));

			int individualId = NewIndividual("Marco", "Bianchi", Set(mnc));
			AddRole(objectId, individualId, rls.Rls_key);
			AddRole(objectId2, individualId, rls.Rls_key);

			RoleDetailsForm form = new RoleDetailsForm(false, mnc, individualId);
			form.Show();
			try
			{
				WaitFor(() => Field<TabControl>(form, "tabber").Visible);

				// Edit and save.
				using (Modals m = new Modals())
				{
					// No steps are queued: only the password prompt is answered, and any other box
					// is cancelled after the time limit.
					Field<Button>(form, "buttonEdit").PerformClick();
				}
				// Fill returns false unless the click put the editor into edit mode, so this also
				// checks the mode.
				Assert.True(Fill(form, "ind_cellphone", "333 1234567"));
				Field<Button>(form, "buttonSave").PerformClick();
				t_individuals ind = new t_individuals();
				ind.Load(individualId);
				Assert.Equal("333 1234567", ind.GetColumn("ind_cellphone"));

				// Both roles are listed; the delete link removes one.
				DataGridView grid = Field<DataGridView>(form, "gridRoles");
				Assert.Equal(2, grid.Rows.Count);
				// The protected handler is called through reflection to act as a click on the cell
				// in column 2 of row 0, the delete link.
				typeof(DataGridView).GetMethod("OnCellContentClick", Any)
					.Invoke(grid, new object[] { new DataGridViewCellEventArgs(2, 0) });
				Assert.Equal(1, grid.Rows.Count);
				// The two counts are summed because the test does not depend on which object's row
				// was listed first.
				Assert.Equal(1, RoleCount(objectId) + RoleCount(objectId2));

				// Delete the individual after the confirmation.
				using (Modals m = new Modals(Yes))
				{
					Field<Button>(form, "buttonDelete").PerformClick();
					Assert.Equal(0, m.Left);
				}
				Assert.True(form.GetReturnData().Deleted);
				Assert.False(new t_individuals().Load(individualId));
				// Deleting the individual also removes the remaining assignment.
				Assert.Equal(0, RoleCount(objectId) + RoleCount(objectId2));
			}
			finally
			{
				form.Close();
			}
		}

		[Fact]
		public void NewRoleOffersFreeRolesAndVisibleIndividuals()
		{
			// A class with a role held at most once beside an unlimited one.
			List<DataRowView> all = Roles();
			// Needs a class that has a once-only role alongside one with cardinality 0, so roles
			// are still offered after the once-only role is filled.
			DataRowView once = all.First(r => (int)r["rls_cardinality"] == 1
				&& all.Any(o => o["rls_cpc_id"].Equals(r["rls_cpc_id"]) && (int)o["rls_cardinality"] == 0));
			int classId = (int)once["rls_cpc_id"];
			int mnc = Municipality();
			int objectId = NewObject(classId, "Town hall", Set(mnc));
			AddRole(objectId, NewIndividual("Luca", "Verdi", Set(mnc)), (int)once["rls_key"]);
			// This individual belongs to the second municipality, so the form should not offer it.
			NewIndividual("Sara", "Neri", Set(Municipality(1)));

			RoleEditForm form = new RoleEditForm(true, mnc, classId, objectId, -1, "Town hall", null);
			form.Show();
			try
			{
				WaitFor(() => Ready(form));
				PropertyEditor editor = Field<PropertyEditor>(form, "editor");
				ComboBox roles = (ComboBox)editor.GetControl("RoleId");
				Assert.DoesNotContain((string)once["rls_name"], roles.Items.Cast<string>());
				Assert.NotEmpty(roles.Items);
				ComboBox individuals = (ComboBox)editor.GetControl("IndividualId");
				// Individuals are listed by last name and then first name.
				Assert.Contains("Verdi Luca", individuals.Items.Cast<string>());
				Assert.DoesNotContain("Neri Sara", individuals.Items.Cast<string>());
			}
			finally
			{
				form.Close();
			}
		}
	}
}
