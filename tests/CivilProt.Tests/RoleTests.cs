using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MyGeneration.dOOdads;
using Xunit;

namespace CivilProt.Tests
{
	/// <summary>
	/// Role jobs through the real forms: the roles tab of ObjectDetailsForm with RoleEditForm, and
	/// the individual's RoleDetailsForm.
	/// </summary>
	[Collection("db")]
	public class RoleTests
	{
		/// <summary>
		/// Drives the modal boxes the code opens: each step gets the top modal form and returns
		/// true once it handled it. The password prompt is answered whenever it shows; anything
		/// still open after the time limit is cancelled, so no box stays open.
		/// </summary>
		sealed class Modals : IDisposable
		{
			readonly Queue<Func<Form, bool>> steps;
			readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			readonly DateTime until = DateTime.Now.AddSeconds(30);

			public Modals(params Func<Form, bool>[] steps)
			{
				this.steps = new Queue<Func<Form, bool>>(steps);
				timer.Interval = 100;
				timer.Tick += Tick;
				timer.Start();
			}

			void Tick(object sender, EventArgs e)
			{
				Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal);
				if (top == null)
					return;
				if (DateTime.Now > until)
					top.DialogResult = DialogResult.Cancel;
				else if (top.Controls.ContainsKey("textPassword"))
				{
					top.Controls["textPassword"].Text = "civilprot";
					Click(top, "buttonOK");
				}
				else if (steps.Count > 0 && steps.Peek()(top))
					steps.Dequeue();
			}

			public int Left { get { return steps.Count; } }

			public void Dispose()
			{
				timer.Dispose();
			}
		}

		// Clicks later, so a modal box it opens does not block the timer.
		static bool Click(Form form, Button button)
		{
			form.BeginInvoke((Action)button.PerformClick);
			return true;
		}

		static bool Click(Form form, string button)
		{
			return Click(form, (Button)form.Controls.Find(button, true)[0]);
		}

		// Answers the deletion question.
		static bool Yes(Form box)
		{
			if (box is RoleEditForm)
				return false;
			box.DialogResult = DialogResult.Yes;
			return true;
		}

		static T Field<T>(object o, string name)
		{
			return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
		}

		static void WaitFor(Func<bool> done)
		{
			DateTime until = DateTime.Now.AddSeconds(30);
			while (!done())
			{
				Assert.True(DateTime.Now < until, "timeout");
				Application.DoEvents();
				Thread.Sleep(20);
			}
		}

		// True once the form's editor is editing (the form has loaded).
		static bool Ready(Form form)
		{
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

		static int Municipality(int index = 0)
		{
			sys_municipalities mnc = new sys_municipalities();
			mnc.LoadAll();
			while (index-- > 0)
				mnc.MoveNext();
			return mnc.Mnc_key;
		}

		static int NewIndividual(string name, string lastname, int municipalityId)
		{
			t_individuals ind = new t_individuals();
			ind.AddNew();
			ind.Ind_name = name;
			ind.Ind_lastname = lastname;
			return ind.CommitNew(Set(municipalityId));
		}

		static void NewRole(int objectId, int individualId, int roleId)
		{
			j_individuals_roles jir = new j_individuals_roles();
			jir.AddNew();
			jir.Jir_cpo_id = objectId;
			jir.Jir_ind_id = individualId;
			jir.Jir_rls_id = roleId;
			jir.Jir_last_update = DateTime.Now;
			jir.Save();
		}

		static Dictionary<object, object> Set(int municipalityId)
		{
			Dictionary<object, object> set = new Dictionary<object, object>();
			set.Add(municipalityId, null);
			return set;
		}

		static int NewObject(int classId, int municipalityId)
		{
			t_civil_protection_objects obj = new t_civil_protection_objects();
			BusinessEntity details;
			obj.AddNew(classId, out details);
			obj.Cpo_cpc_id = classId;
			obj.Cpo_name = "Town hall";
			return obj.CommitNew(Set(municipalityId), null, null, details);
		}

		static List<DataRowView> Roles()
		{
			sys_roles rls = new sys_roles();
			rls.LoadAll();
			return rls.DefaultView.Cast<DataRowView>().ToList();
		}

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
			int classId = (int)all.First(r => (int)r["rls_cardinality"] == 1
				&& all.Count(o => o["rls_cpc_id"].Equals(r["rls_cpc_id"])) == 1)["rls_cpc_id"];
			int mnc = Municipality();
			int objectId = NewObject(classId, mnc);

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
					f => f is RoleEditForm && Click(f, "buttonOK")))
				{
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
				using (Modals m = new Modals(
					f => f is RoleEditForm && Ready(f) && Click(f, "buttonDelete"),
					Yes))
				{
					edit.PerformClick();
					Assert.Equal(0, m.Left);
				}
				Assert.Equal(0, RoleCount(objectId));
				Assert.Empty(panel.Controls.OfType<PropertyEditor>());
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
			rls.Query.AddOrderBy("rls_cardinality", WhereParameter.Dir.ASC);
			rls.Query.Load();
			int mnc = Municipality();
			int objectId = NewObject(rls.Rls_cpc_id, mnc);
			int objectId2 = NewObject(rls.Rls_cpc_id, mnc);

			int individualId = NewIndividual("Marco", "Bianchi", mnc);
			NewRole(objectId, individualId, rls.Rls_key);
			NewRole(objectId2, individualId, rls.Rls_key);

			RoleDetailsForm form = new RoleDetailsForm(false, mnc, individualId);
			form.Show();
			try
			{
				WaitFor(() => Field<TabControl>(form, "tabber").Visible);

				// Edit and save.
				using (Modals m = new Modals())
				{
					Field<Button>(form, "buttonEdit").PerformClick();
				}
				Assert.True(Fill(form, "ind_cellphone", "333 1234567"));
				Field<Button>(form, "buttonSave").PerformClick();
				t_individuals ind = new t_individuals();
				ind.Load(individualId);
				Assert.Equal("333 1234567", ind.GetColumn("ind_cellphone"));

				// Both roles are listed; the delete link removes one.
				DataGridView grid = Field<DataGridView>(form, "gridRoles");
				Assert.Equal(2, grid.Rows.Count);
				typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance)
					.Invoke(grid, new object[] { new DataGridViewCellEventArgs(2, 0) });
				Assert.Equal(1, grid.Rows.Count);
				Assert.Equal(1, RoleCount(objectId) + RoleCount(objectId2));

				// Delete the individual after the confirmation.
				using (Modals m = new Modals(Yes))
				{
					Field<Button>(form, "buttonDelete").PerformClick();
					Assert.Equal(0, m.Left);
				}
				Assert.True(form.GetReturnData().Deleted);
				Assert.False(new t_individuals().Load(individualId));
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
			DataRowView once = all.First(r => (int)r["rls_cardinality"] == 1
				&& all.Any(o => o["rls_cpc_id"].Equals(r["rls_cpc_id"]) && (int)o["rls_cardinality"] == 0));
			int classId = (int)once["rls_cpc_id"];
			int mnc = Municipality();
			int objectId = NewObject(classId, mnc);
			NewRole(objectId, NewIndividual("Luca", "Verdi", mnc), (int)once["rls_key"]);
			NewIndividual("Sara", "Neri", Municipality(1));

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
