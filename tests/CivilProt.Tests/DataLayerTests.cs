/*
 * Integration tests that drive the program's entity classes against one shared database. Each test
 * creates its own objects, individuals and links, then reads them back through dOOdads queries and
 * the program's load helpers. The checks cover sorted column strings, counts, PDF text and cached
 * settings. Rows is the common reader: it runs an entity's Query with whatever Where filters the
 * caller set and flattens each row into colon-joined values. Visibility, Wards and Depts wrap Rows
 * for the link tables that are checked after saves and deletes. Counts are compared with values
 * read before rows are added, because other tests write to the same data.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MyGeneration.dOOdads;
using Xunit;
using static CivilProt.Tests.Db;

namespace CivilProt.Tests
{
	/// <summary>
	/// The data layer through the program's own entity classes on the database built from
	/// data/inpg_ppc.sql. The database is shared by the collection, so tests make their own rows.
	/// </summary>
	[Collection("db")]
	public class DataLayerTests
	{
		// The loaded rows as sorted "a:b" strings of the given columns.
		static string[] Rows(BusinessEntity entity, params string[] columns)
		{
			List<string> rows = new List<string>();
			// Load returns false when nothing matches, giving an empty array; otherwise the
			// do/while reads the first row before MoveNext advances.
			if (entity.Query.Load())
				do
				{
					// Convert.ToString gives an empty string for null or DBNull, so a missing
					// value shows as nothing after its colon, as in "2:".
					rows.Add(string.Join(":", columns.Select(c => Convert.ToString(entity.GetColumn(c)))));
				} while (entity.MoveNext());
			// The sort is by text, not by number, so "10" would sort before "2"; it keeps the
			// assertions independent of the order in which the database returns rows.
			rows.Sort();
			return rows.ToArray();
		}

		static string[] Visibility(int objectId)
		{
			j_object_visibility ovs = new j_object_visibility();
			// Only the object filter is set, so every municipality row of that object comes back.
			ovs.Where.Ovs_cpo_id.Value = objectId;
			return Rows(ovs, "ovs_mnc_id");
		}

		static string[] Wards(int hospitalKey)
		{
			j_hospital_wards jhw = new j_hospital_wards();
			jhw.Where.Jhw_hsp_id.Value = hospitalKey;
			// Two columns give "ward:beds" strings; the ward entry 1 → 12 passed to NewObject
			// reads back as "1:12".
			return Rows(jhw, "jhw_hwr_id", "jhw_beds_number");
		}

		static string[] Depts(int departmentKey)
		{
			j_outpatient_depts_specs jos = new j_outpatient_depts_specs();
			jos.Where.Jos_opd_id.Value = departmentKey;
			return Rows(jos, "jos_ssd_id");
		}

		[Fact]
		public void ObjectWithDetailsIsCreatedLoadedSavedAndDeletedWithItsLinks()
		{
			int hospitalClass = ClassOf("t_hospitals");
			// Visibility in municipalities 1 and 2, a details callback that fills the hospital
			// row, and two wards, the second with no bed count.
			int id = NewObject(hospitalClass, "Saint Luke", Set(1, 2),
				(o, d) => { d.SetColumn("hsp_address", "Via Roma 1"); d.SetColumn("hsp_beds", 120); },
				new Dictionary<object, object> { { 1, 12 }, { 2, null } });
			// A role row is added so that the delete further down can be shown to remove it too.
			AddRole(id, NewIndividual("Ugo", "Neri", Set(1)), 1);

			t_civil_protection_objects obj = new t_civil_protection_objects();
			BusinessEntity details;
			Assert.True(obj.Load(id, out details));
			Assert.Equal("Saint Luke", obj.Cpo_name);
			Assert.Equal("Via Roma 1", details.GetColumn("hsp_address"));
			// Wards hang off the details key, not the object id, so later queries use hsp.
			int hsp = (int)details.GetColumn("hsp_key");
			Assert.Equal(new[] { "1", "2" }, Visibility(id));
			Assert.Equal(new[] { "1:12", "2:" }, Wards(hsp));

			obj.Cpo_name = "Saint Luke's";
			details.SetColumn("hsp_beds", 150);
			// The stored visibility and ward sets are replaced, not merged: {1,2} becomes {3} and
			// the two wards become the single "3:5".
			obj.Save(Set(3), new Dictionary<object, object> { { 3, 5 } }, null, details);
			// A fresh entity makes the assertions read what was stored, not the edited row held in
			// memory.
			obj = new t_civil_protection_objects();
			Assert.True(obj.Load(id, out details));
			Assert.Equal("Saint Luke's", obj.Cpo_name);
			Assert.Equal(150, details.GetColumn("hsp_beds"));
			Assert.Equal(new[] { "3" }, Visibility(id));
			Assert.Equal(new[] { "3:5" }, Wards(hsp));

			// After this call the object row, the hospital row, the visibility, the wards and the
			// role rows must all be gone.
			obj.Delete(details);
			Assert.False(new t_civil_protection_objects().Load(id));
			t_hospitals hospitals = new t_hospitals();
			hospitals.Where.Hsp_cpo_id.Value = id;
			Assert.False(hospitals.Query.Load());
			Assert.Empty(Visibility(id));
			Assert.Empty(Wards(hsp));
			j_individuals_roles roles = new j_individuals_roles();
			roles.Where.Jir_cpo_id.Value = id;
			Assert.False(roles.Query.Load());

			// Departments hang off the outpatient details row the same way.
			int opdClass = ClassOf("t_outpatient_departments");
			int opdId = NewObject(opdClass, "Clinic East", Set(1), null, null, Set(1, 3));
			obj = new t_civil_protection_objects();
			Assert.True(obj.Load(opdId, out details));
			int opd = (int)details.GetColumn("opd_key");
			Assert.Equal(new[] { "1", "3" }, Depts(opd));
			// Null visibility and ward arguments still let the department set {1,3} be replaced by
			// {2}.
			obj.Save(null, null, Set(2), details);
			Assert.Equal(new[] { "2" }, Depts(opd));
			obj.Delete(details);
			Assert.Empty(Depts(opd));
		}

		[Fact]
		public void ChildObjectsAreListedInTheirContainerAndLoadedWithItsName()
		{
			int depotClass = ClassOf("");
			int materialClass = ClassOf("t_materials");
			int phoneClass = ClassOf("t_mobile_phones");
			int depot = NewObject(depotClass, "Depot North", Set(1));
			int sand = NewObject(materialClass, "Sandbags", Set(1), (o, d) =>
			{
				d.SetColumn("mat_description", "500 bags of sand");
				// Setting the location makes the depot the container that GetContainedObjects
				// lists.
				t_civil_protection_objects.SetLocationId(d, depot);
			});
			int phone = NewObject(phoneClass, "Duty phone", Set(1), (o, d) => t_civil_protection_objects.SetLocationId(d, depot));

			t_civil_protection_objects.ChildObject[] content = t_civil_protection_objects.GetContainedObjects(depot);
			// The whole array is compared, so both the order, sand before phone, and the empty
			// description of the phone count.
			Assert.Equal(new[] { "Sandbags:500 bags of sand", "Duty phone:" },
				content.Select(c => c.objectName + ":" + c.description).ToArray());
			Assert.Equal(new[] { sand, phone }, content.Select(c => c.objectId).ToArray());
			Assert.Equal(new[] { materialClass, phoneClass }, content.Select(c => c.classId).ToArray());

			t_civil_protection_objects objs = new t_civil_protection_objects();
			Assert.True(objs.LoadWithDetails(1, materialClass, -1));
			List<string> found = new List<string>();
			do
			{
				Assert.Equal(materialClass, objs.Cpo_cpc_id);
				// The container column is found by the name GetContainerColumnName returns and
				// holds the depot's name, as the Contains check below requires.
				found.Add(objs.Cpo_name + ":" + objs.GetColumn(t_civil_protection_objects.GetContainerColumnName()));
			} while (objs.MoveNext());
			Assert.Contains("Sandbags:Depot North", found);
			// The sand object was made visible in municipality 1 only, and this load with 2 finds
			// nothing.
			Assert.False(new t_civil_protection_objects().LoadWithDetails(2, materialClass, sand));
		}

		[Fact]
		public void ObjectCountsAndAdminViewOldestFirst()
		{
			// Taken before any school is made, so the later checks measure growth and not totals
			// left by other tests.
			int all = t_civil_protection_objects.GetNumberOfObjects(-1);
			int inSecond = t_civil_protection_objects.GetNumberOfObjects(2);
			int schoolClass = ClassOf("t_schools");
			// Dated long before any other row of the run.
			foreach (int day in new[] { 1, 3, 2 })
			{
				t_civil_protection_objects obj = new t_civil_protection_objects();
				// Day 1 is visible in municipality 1 only, and days 3 and 2 in 1 and 2, so the
				// count for municipality 2 grows by 2 while the overall count grows by 3.
				obj.Load(NewObject(schoolClass, "School " + day, day == 1 ? Set(1) : Set(1, 2)));
				obj.Cpo_last_update = new DateTime(2001, 1, day, 8, 30, 0);
				obj.Save();
			}
			Assert.Equal(all + 3, t_civil_protection_objects.GetNumberOfObjects(-1));
			Assert.Equal(inSecond + 2, t_civil_protection_objects.GetNumberOfObjects(2));

			t_civil_protection_objects admin = new t_civil_protection_objects();
			// The cut-off, midnight on 3 January 2001, comes before School 3's 08:30 stamp, so
			// only days 1 and 2 are expected, oldest first.
			Assert.True(admin.LoadWithClassForAdminView(-1, -1, new DateTime(2001, 1, 3), 5));
			Assert.Equal(new[] { "School 1:Schools", "School 2:Schools" },
				Enumerable.Range(0, admin.DefaultView.Count).Select(i => admin.DefaultView[i]["cpo_name"] + ":" + admin.DefaultView[i]["cpc_name"]).ToArray());
			// With a later cut-off and a limit of 1, only the oldest row of all, School 1,
			// remains.
			Assert.True(admin.LoadWithClassForAdminView(-1, -1, new DateTime(2002, 1, 1), 1));
			Assert.Single(admin.DefaultView);
			Assert.Equal("School 1", admin.Cpo_name);
		}

		[Fact]
		public void RoleHoldersAreCountedAndClassCardinalityIsKept()
		{
			int hospitalClass = ClassOf("t_hospitals");
			int id = NewObject(hospitalClass, "Hospital with director", Set(1));
			sys_roles roles = new sys_roles();
			Assert.True(roles.LoadForClass(hospitalClass));
			int single = -1, open = -1;
			// single and open stay -1 if the hospital class has no role of that cardinality.
			do
			{
				if (roles.Rls_cardinality == 1) single = roles.Rls_key;
				if (roles.Rls_cardinality == 0) open = roles.Rls_key;
			} while (roles.MoveNext());
			AddRole(id, NewIndividual("Carla", "Verdi", Set(1)), single);

			// The result is keyed by role key, with one entry for each role of the class, as the
			// count check on the next line requires.
			Dictionary<int, sys_roles.RoleCount> counts = sys_roles.CalcRoleCount(hospitalClass, id);
			Assert.Equal(roles.DefaultView.Count, counts.Count);
			Assert.Equal(1, counts[single].roleCount);
			Assert.Equal(1, counts[single].classCardinality);
			Assert.Equal(0, counts[open].roleCount);
			Assert.Equal(0, counts[open].classCardinality);

			int centreClass = Class(c => c.Cpc_cardinality == 1);
			// The class allows one object, so the test creates one only when none exists yet; in
			// either case the check afterwards must refuse another.
			if (sys_civil_protection_classes.CheckCardinality(null, centreClass))
				NewObject(centreClass, "Operations centre", Set(1, 2, 3));
			Assert.False(sys_civil_protection_classes.CheckCardinality(null, centreClass));
			// Hospitals still pass after several were created, so that class has no one-object
			// limit.
			Assert.True(sys_civil_protection_classes.CheckCardinality(null, hospitalClass));
		}

		[Fact]
		public void IndividualKeepsItsVisibilityRowsAndRollsBackAsAWhole()
		{
			int id = NewIndividual("Anna", "Bianchi", Set(1, 3));
			j_individual_visibility ivs = new j_individual_visibility();
			ivs.Where.Ivs_ind_id.Value = id;
			Assert.Equal(new[] { "1", "3" }, Rows(ivs, "ivs_mnc_id"));

			t_individuals ind = new t_individuals();
			Assert.True(ind.Load(id));
			ind.Ind_name = "Anna Maria";
			// The stored municipality set {1,3} is replaced by {2}; the same ivs filter is loaded
			// again below.
			ind.Save(Set(2));
			ind = new t_individuals();
			Assert.True(ind.Load(id));
			Assert.Equal("Anna Maria", ind.Ind_name);
			Assert.Equal(new[] { "2" }, Rows(ivs, "ivs_mnc_id"));

			// A visibility row that fails takes the new individual with it.
			t_individuals bad = new t_individuals();
			bad.AddNew();
			bad.Ind_name = "Rolled";
			bad.Ind_lastname = "Back";
			// The key "x" fails the (int) cast in SaveVisibility after the individual row was
			// saved inside the transaction, so Save rolls it back and rethrows.
			Assert.ThrowsAny<Exception>(() => bad.CommitNew(new Dictionary<object, object> { { "x", null } }));
			// Looking the row up by its last name shows that the rollback removed it.
			Assert.False(new t_individuals().LoadFromRawSql("SELECT * FROM t_individuals WHERE ind_lastname='Back';"));
		}

		[Fact]
		public void PdfReportsHoldObjectsContentAndRoleHolders()
		{
			int depotClass = ClassOf("");
			int materialClass = ClassOf("t_materials");
			int hospitalClass = ClassOf("t_hospitals");
			// Municipality 3 only, so that the report holds this test's objects.
			int depot = NewObject(depotClass, "Depot South", Set(3));
			NewObject(materialClass, "Tents", Set(3), (o, d) =>
			{
				d.SetColumn("mat_description", "Family tents");
				t_civil_protection_objects.SetLocationId(d, depot);
			});
			int hospital = NewObject(hospitalClass, "Mercy Hospital", Set(3), null, new Dictionary<object, object> { { 8, 6 } });
			AddRole(hospital, NewIndividual("Maria", "Rossi", Set(3)), 1);
			string dir = Path.Combine(Path.GetTempPath(), "civilprot-pdf");
			// CreateDirectory does nothing when the folder exists, so reruns reuse it.
			Directory.CreateDirectory(dir);

			string all = Path.Combine(dir, "all.pdf");
			Assert.True(PDFUtils.SaveAllObjects(all, 3, new[] { depotClass, materialClass, hospitalClass }, null));
			string text = PdfText(all);
			foreach (string name in new[] { "Depot South", "Tents", "Family tents", "Mercy Hospital", "Maria Rossi" })
				Assert.Contains(name, text);

			t_civil_protection_objects obj = new t_civil_protection_objects();
			Assert.True(obj.LoadWithDetailsAndClass(-1, hospitalClass, hospital));
			string one = Path.Combine(dir, "one.pdf");
			Assert.True(PDFUtils.SaveObjects(one, obj));
			text = PdfText(one);
			Assert.Contains("Mercy Hospital", text);
			Assert.Contains("Cardiology", text);

			join_irole_extra iroles = new join_irole_extra();
			iroles.Where.Jir_cpo_id.Value = hospital;
			Assert.True(iroles.Query.Load());
			// The role name is read from the view, so the assertion does not depend on a fixed
			// role title.
			string roleName = iroles.Rls_name;
			string roles = Path.Combine(dir, "roles.pdf");
			PDFUtils.SaveRoles(roles, iroles, j_individuals_roles.roleColumns);
			text = PdfText(roles);
			Assert.Contains("Maria Rossi", text);
			Assert.Contains(roleName, text);
		}

		[Fact]
		public void StringsSettingsSelectionsAndSizesComeFromTheDatabase()
		{
			Assert.Equal("CivilProt", sys_outputs.GetStr("apptitle"));
			// A missing key gives the name in angle brackets from GetStr and null from
			// GetStrOrNull.
			Assert.Equal("<NoSuchKey>", sys_outputs.GetStr("NoSuchKey"));
			Assert.Null(sys_outputs.GetStrOrNull("NoSuchKey"));

			Assert.Equal(2000, sys_config.GetSplashTimeMs());
			Assert.Equal("cpo_name cpo_notes", sys_config.GetDefaultDisplayColumns());
			// ToArgb compares only the colour value; Color equality also compares name and
			// known-colour state.
			Assert.Equal(Color.FromArgb(0xFF, 0xFF, 0xE0).ToArgb(), sys_config.GetMandatoryPropertyBackgroundColor().ToArgb());
			Assert.NotEqual(sys_config.GetActiveClassColor(), sys_config.GetInactiveClassColor());

			// The lookup lowers the name, so the upper-case form matches the stored column.
			Assert.True(sys_selection_values.IsSelectionIdValid("EMA_AREA_TYPE"));
			Assert.False(sys_selection_values.IsSelectionIdValid("cpo_name"));
			// Titles come back in ssv_key order, as the cache was loaded.
			Assert.Equal(new[] { "Waiting area", "Shelter area", "Staging area for rescuers" }, sys_selection_values.GetSelectionTitles("ema_area_type"));
			Assert.Equal(new object[] { 1, 2, 3 }, sys_selection_values.GetSelectionValues("ema_area_type"));
			Assert.Equal("Shelter area", Utils.GetCellText("ema_area_type", 2));

			Assert.Equal(new Size(25, 2), sys_control_size.GetSize("MAT_DESCRIPTION"));
			// An unknown column gives an empty size here, while sys_config.GetValue throws for a
			// missing name.
			Assert.Equal(new Size(0, 0), sys_control_size.GetSize("no_such_column"));

			// Menus are translated past their separators.
			MenuStrip menu = new MenuStrip();
			ToolStripMenuItem file = new ToolStripMenuItem("@MenuFile");
			file.DropDownItems.AddRange(new ToolStripItem[] { new ToolStripSeparator(), new ToolStripMenuItem("@MenuExit") });
			// Separators come first at the top level and inside the drop-down, so localizing has
			// to pass over them; items starting with @ end up with GetStr of the rest of their
			// name.
			menu.Items.AddRange(new ToolStripItem[] { new ToolStripSeparator(), file });
			Utils.LocalizeMenu(menu);
			Assert.Equal(sys_outputs.GetStr("MenuFile"), file.Text);
			Assert.Equal(sys_outputs.GetStr("MenuExit"), file.DropDownItems[1].Text);
		}
	}
}
