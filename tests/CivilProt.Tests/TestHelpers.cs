using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MyGeneration.dOOdads;
using Xunit;

namespace CivilProt.Tests
{
	/// <summary>
	/// Rows made through the program's own entity classes, and the text of a PDF.
	/// </summary>
	static class Db
	{
		public static Dictionary<object, object> Set(params int[] keys)
		{
			return keys.ToDictionary(k => (object)k, k => (object)null);
		}

		// Key of the municipality at this place of the table.
		public static int Municipality(int index = 0)
		{
			sys_municipalities mnc = new sys_municipalities();
			mnc.LoadAll();
			while (index-- > 0)
				mnc.MoveNext();
			return mnc.Mnc_key;
		}

		// First class that matches, read through the class entity.
		public static int Class(Func<sys_civil_protection_classes, bool> match)
		{
			sys_civil_protection_classes cpc = new sys_civil_protection_classes();
			cpc.LoadAll();
			do
			{
				if (match(cpc))
					return cpc.Cpc_key;
			} while (cpc.MoveNext());
			throw new Exception("no such class");
		}

		// "" gives a container class of any number of objects.
		public static int ClassOf(string detailsTable)
		{
			return Class(c => c.s_Cpc_details_table == detailsTable && (detailsTable != "" || (c.Cpc_contains_objects && c.Cpc_cardinality == 0)));
		}

		public static int NewObject(int classId, string name, Dictionary<object, object> municipalities,
			Action<t_civil_protection_objects, BusinessEntity> fill = null, Dictionary<object, object> wards = null, Dictionary<object, object> depts = null)
		{
			t_civil_protection_objects obj = new t_civil_protection_objects();
			BusinessEntity details;
			obj.AddNew(classId, out details);
			obj.Cpo_cpc_id = classId;
			obj.Cpo_name = name;
			if (fill != null)
				fill(obj, details);
			return obj.CommitNew(municipalities, wards, depts, details);
		}

		public static int NewIndividual(string name, string lastname, Dictionary<object, object> municipalities)
		{
			t_individuals ind = new t_individuals();
			ind.AddNew();
			ind.Ind_name = name;
			ind.Ind_lastname = lastname;
			ind.Ind_last_update = DateTime.Now;
			return ind.CommitNew(municipalities);
		}

		// Returns the key of the assignment.
		public static int AddRole(int objectId, int individualId, int roleId)
		{
			j_individuals_roles jir = new j_individuals_roles();
			jir.AddNew();
			jir.Jir_cpo_id = objectId;
			jir.Jir_ind_id = individualId;
			jir.Jir_rls_id = roleId;
			jir.Jir_last_update = DateTime.Now;
			jir.Save();
			return (int)jir.GetColumn("jir_key");
		}

		public static string PdfText(string path)
		{
			ProcessStartInfo info = new ProcessStartInfo("pdftotext", "\"" + path + "\" -");
			info.RedirectStandardOutput = true;
			info.UseShellExecute = false;
			using (Process p = Process.Start(info))
			{
				string text = p.StandardOutput.ReadToEnd();
				p.WaitForExit();
				return text;
			}
		}
	}

	/// <summary>
	/// Driving forms shown under Xvfb.
	/// </summary>
	static class Ui
	{
		public const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;

		// Clicks later, so a modal box it opens does not block the timer.
		public static bool Click(Form form, Button button)
		{
			form.BeginInvoke((Action)button.PerformClick);
			return true;
		}

		public static bool Click(Form form, string button)
		{
			return Click(form, (Button)form.Controls.Find(button, true)[0]);
		}

		public static bool Type(Form form, string box, string text, string button)
		{
			form.Controls.Find(box, true)[0].Text = text;
			return Click(form, button);
		}

		public static T Field<T>(object o, string name)
		{
			return (T)o.GetType().GetField(name, Any).GetValue(o);
		}

		public static T Find<T>(Control parent) where T : Control
		{
			foreach (Control c in parent.Controls)
			{
				T found = c as T ?? Find<T>(c);
				if (found != null)
					return found;
			}
			return null;
		}

		public static void WaitFor(Func<bool> done)
		{
			DateTime until = DateTime.Now.AddSeconds(30);
			while (!done())
			{
				Assert.True(DateTime.Now < until, "timeout");
				Application.DoEvents();
				Thread.Sleep(20);
			}
		}
	}

	/// <summary>
	/// Drives the modal boxes the code opens: each step gets the top modal form and returns
	/// true once it handled it. The password prompt is answered whenever it shows (unless
	/// Password is false); anything still open after the time limit is cancelled, so no box
	/// stays open.
	/// </summary>
	sealed class Modals : IDisposable
	{
		readonly Queue<Func<Form, bool>> steps;
		readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
		readonly DateTime until = DateTime.Now.AddSeconds(30);
		public bool Password = true;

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
			else if (Password && top.Controls.ContainsKey("textPassword"))
				Ui.Type(top, "textPassword", "civilprot", "buttonOK");
			else if (steps.Count > 0 && steps.Peek()(top))
				steps.Dequeue();
		}

		public int Left { get { return steps.Count; } }

		public void Dispose()
		{
			timer.Dispose();
		}
	}
}
