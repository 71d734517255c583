/*
 * Builds PDF reports with MigraDocCore and renders them to a file with PdfSharpCore. Each public
 * Save method creates a one-section document with a centered app-name header and a page-number
 * footer, appends content to its last section, then renders and saves it. AddObjects walks a
 * loaded object collection row by row and writes, for each object, a title, a two-column property
 * table, its roles through AddRoles and its contained objects through AddContent. Property rows
 * are built by AddProperty, which ties each row to the next so the renderer keeps a block on one
 * page where it can. An optional ProgressDlg is shared through its x and y counters and can cancel
 * the export, in which case no file is saved.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.Rendering;
using PdfSharpCore.Drawing;
using PdfSharpCore.Pdf;
using MyGeneration.dOOdads;

namespace CivilProt
{
	class PDFUtils
	{
		/// <summary>
		/// Appends ".pdf" unless the path already ends with it in any letter case (current
		/// culture), so "plan.PDF" is kept as is and "plan" becomes "plan.pdf".
		/// </summary>
		public static string ValidateExtension(string pathname)
		{
            if (!pathname.EndsWith(".pdf", true, null))
			{
				pathname += ".pdf";
			}

			return pathname;
		}

		/// <summary>
		/// Exports the municipality's objects class by class, in classList order, into one PDF.
		/// Returns false without writing a file when AddObjects reports a cancel, otherwise saves
		/// and returns true. A class whose load returns false adds nothing, not even a page break.
		/// </summary>
		public static bool SaveAllObjects(string pathname, int municipalityId, int[] classList, ProgressDlg progressDlg)
		{
            MigraDocCore.DocumentObjectModel.Document document = CreateDocument();

            // Initialize progress bar
            if (progressDlg != null)
            {
                // y is the progress denominator and x, advanced in AddObjects, the numerator; the
                // total counts every object of the municipality, not only those in the listed
                // classes.
                progressDlg.y = t_civil_protection_objects.GetNumberOfObjects(municipalityId);
                // Clamping to 1 keeps the percentage division in AddObjects from dividing by zero.
                if (progressDlg.y == 0)
                    progressDlg.y = 1;
            }

            for (int i = 0; i < classList.Length; i++)
            {
                t_civil_protection_objects col = new t_civil_protection_objects();
                if (col.LoadWithDetailsAndClass(municipalityId, classList[i], -1))
                {
                    // Each class that loads any rows starts on a fresh page; the first break
                    // stands at the top of the first page, where the renderer passes over it.
                    document.LastSection.AddPageBreak();

                    // False means the user aborted in the progress dialog; returning here skips
                    // SavePDF, so no file is written.
                    if (! AddObjects(document, col, null, progressDlg))
                        return false;
                }
            }

            SavePDF(document, pathname);
            return true;
		}

        // Save list of objects
		public static bool SaveObjects(string pathname, t_civil_protection_objects source, string[] columnNames = null, ProgressDlg progressDlg = null)
		{
            // Writes the rows of an already loaded collection, starting at its current row,
            // limited to columnNames when given; null means every column of its view. Cancel and
            // save follow the same rules as SaveAllObjects.
            MigraDocCore.DocumentObjectModel.Document document = CreateDocument();

            // Initialize progress bar
            if (progressDlg != null)
            {
                // Denominator is the row count of the view's underlying table.
                progressDlg.y = source.DefaultView.Table.Rows.Count;
                if (progressDlg.y == 0)
                    progressDlg.y = 1;
            }

            if (!AddObjects(document, source, columnNames, progressDlg))
                return false;

            SavePDF(document, pathname);
            return true;
		}

		/// <summary>
		/// Writes a PDF of roles only, with no progress dialog and so no way to cancel.
		/// </summary>
		public static void SaveRoles(string pathname, join_irole_extra source, string[] columnNames)
		{
            MigraDocCore.DocumentObjectModel.Document document = CreateDocument();
            AddRoles(document, source, columnNames);
            SavePDF(document, pathname);
		}

        #region Implementation

        /// <summary>
        /// Every later add goes through document.LastSection, which is this single section because
        /// nothing here adds another.
        /// </summary>
        private static MigraDocCore.DocumentObjectModel.Document CreateDocument()
        {
            MigraDocCore.DocumentObjectModel.Document document = new MigraDocCore.DocumentObjectModel.Document();

            Section section = document.AddSection();

            HeaderFooter header = section.Headers.Primary;
            Paragraph headerP = header.AddParagraph(Utils.GetAppName());
            headerP.Format.Alignment = ParagraphAlignment.Center;

            Paragraph p = new Paragraph();
            // The renderer fills the page field with each page's own number.
            p.AddPageField();
            p.Format.Alignment = ParagraphAlignment.Center;
            section.Footers.Primary.Add(p);

            return document;
        }

        private static void SavePDF(MigraDocCore.DocumentObjectModel.Document document, string pathname)
        {
            // The true argument selects Unicode text output in the renderer.
            PdfDocumentRenderer renderer = new PdfDocumentRenderer(true);
            renderer.Document = document;
            // Layout and page breaks are computed here, so the PdfDocument can only be saved after
            // this call.
            renderer.RenderDocument();
            renderer.PdfDocument.Save(pathname);
        }

        /// <summary>
        /// Appends one entry per row, from the collection's current row to its end. Returns true on
        /// normal completion or an empty collection, false when the progress dialog reports an
        /// abort.
        /// </summary>
        private static bool AddObjects(MigraDocCore.DocumentObjectModel.Document document, 
                                       t_civil_protection_objects source, string[] columnNames,
                                       ProgressDlg progressDlg)
        {
            // EOF here means there is no current row, so nothing is written and it counts as
            // success.
            if (source.EOF)
                return true;

            // Measure sizes
            Unit totalWidth = document.DefaultPageSetup.PageWidth - document.DefaultPageSetup.LeftMargin -
                              document.DefaultPageSetup.RightMargin;
            // Without a column list every column of the view's table is a candidate; the per-row
            // filter below still narrows it.
            if (columnNames == null)
            {
                columnNames = new string[source.DefaultView.Table.Columns.Count];
                for (int i = 0; i < source.DefaultView.Table.Columns.Count; i++)
                    columnNames[i] = source.DefaultView.Table.Columns[i].ColumnName;
            }

            do
            {
                // The class id is read per row because one collection can hold objects of several
                // classes, each with its own detail prefix.
                int cpcId = source.Cpo_cpc_id;
                String prefix = sys_civil_protection_classes.GetDetailsPrefix(cpcId);

                // Update progress bar
                if (progressDlg != null)
                {
                    // The percentage is taken before x is incremented, so it shows the share
                    // already finished: with x = 3 and y = 10 it reports 30 while the fourth
                    // object is written.
                    int progress = progressDlg.x * 100 / progressDlg.y;
                    string message = String.Format(sys_outputs.GetStr("Exporting"),
                                                   sys_civil_protection_classes.GetClassName(cpcId));

                    progressDlg.x++;
                    // DoEvents lets the dialog repaint and handle an Abort click before IsAbort is
                    // checked, and again afterwards.
                    Application.DoEvents();
                    progressDlg.SetProgress(progress);
                    progressDlg.SetMessage(message);

                    if (progressDlg.IsAbort())
                        return false;

                    Application.DoEvents();
                }

                // Pick properties to show
                List<string> usedColumnNames = new List<string>();
                foreach (string col in columnNames)
                {
                    // Keeps the common "cpo_" columns and this class's detail columns, minus
                    // system columns; with a prefix of "abc_", a column "abc_size" would be kept.
                    if (col.StartsWith("cpo_") || col.StartsWith(prefix))
                    {
                        if (! t_civil_protection_objects.IsSystemColumn(col))
                            usedColumnNames.Add(col);
                    }
                }

                // Measure label size
                double labWidth = 150;

                // Last update
                string lastUpdate = "(" + source.Cpo_last_update.ToString() + ")";
                Unit lastUpdateWidth = Unit.FromPoint(measSmall.MeasureString(lastUpdate).Width);
                lastUpdateWidth *= 1.2;

				// Class name & last update
				Paragraph p = document.LastSection.AddParagraph(sys_civil_protection_classes.GetClassName(source.Cpo_cpc_id));
				// Clone gives the paragraph its own Font object instead of the shared static one.
				p.Format.Font = fontTitle.Clone();
				p.AddSpace(2);
				p.AddFormattedText(lastUpdate, fontSmall);
				// KeepWithNext keeps the title on the same page as the table that follows it.
				p.Format.KeepWithNext = true;

                // Define a table
                Table table = new Table();
                // KeepTogether, with the KeepWith chain set in AddProperty, asks the renderer to
                // move the whole table to the next page rather than split it.
                table.KeepTogether = true;
                Column column = table.AddColumn(labWidth);
                column.Format.Alignment = ParagraphAlignment.Right;
                // The value column takes the rest of the content width: with 450 points of content
                // width it would be 300 points.
                column = table.AddColumn(totalWidth - labWidth);

                // Add municipalities list property
                string text = "";
                // The municipality row appears only when more than one municipality exists.
                if (sys_municipalities.GetMunicipalityCount() > 1)
                {
                    // Used as a set of ids of municipalities that can see this object; Add throws
                    // on a repeated key, so each visibility row must name a different
                    // municipality.
                    Dictionary<object, object> existsCache = new Dictionary<object, object>();
                    j_object_visibility ov = new j_object_visibility();
                    ov.Where.Ovs_cpo_id.Value = source.Cpo_key;
                    if (ov.Query.Load())
                    {
                        do
                        {
                            existsCache.Add(ov.Ovs_mnc_id, null);
                        } while (ov.MoveNext());
                    }

                    sys_municipalities mnc = new sys_municipalities();
                    // Walking the full municipality list instead of the set puts the names in the
                    // order LoadAll returns them, one per line.
                    if (mnc.LoadAll())
                    {
                        do
                        {
                            if (existsCache.ContainsKey(mnc.Mnc_key))
                            {
                                text += mnc.Mnc_name + "\n";
                            }
                        } while (mnc.MoveNext());
                    }

                    AddProperty(table, sys_outputs.GetStr("Municipality") + ":", text, false);
                }

                // Add location property
                string locationIdColumnName = t_civil_protection_objects.GetLocationIdColumnName(source);
                // Only objects with a location column get this row, and it is written even when
                // empty, as when the id is negative or the referenced object does not load.
                if (locationIdColumnName != null)
                {
                    text = "";
                    int id = t_civil_protection_objects.GetLocationId(source);
                    if (id >= 0)
                    {
                        t_civil_protection_objects loc = new t_civil_protection_objects();
                        if (loc.Load(id))
                        {
                            text = sys_civil_protection_classes.GetClassName(loc.Cpo_cpc_id) + " - " + loc.Cpo_name;
                        }
                    }

                    AddProperty(table, sys_outputs.GetStr("PropertyLocation") + ":", text, false);
                }

                // Hospitals Depts and Wards cached data
                bool hasWards = source.DefaultView.Table.Columns.Contains("hsp_key");
                bool hasSpecAmb = source.DefaultView.Table.Columns.Contains("opd_key");

                // count is the number of rows after the municipality and location rows; pass
                // counts them so only the final one gets last = true. With 3 columns and wards,
                // count is 4 and the wards row is the one marked last.
                int pass = 0;
                int count = usedColumnNames.Count;
                if (hasWards)
                    count += 1;
                if (hasSpecAmb)
                    count += 1;

                foreach (string columnName in usedColumnNames)
                {
                    string label = sys_outputs.GetStr(columnName) + ":";
                    object value = source.GetColumn(columnName);
                    text = Utils.GetCellText(columnName, value);
                    bool last = (++pass == count);

                    AddProperty(table, label, text, last);
                }


                // Add wards
                if (hasWards)
                {
                    Dictionary<object, object> existsCache = new Dictionary<object, object>();
                    text = "";
                    j_hospital_wards hosWard = new j_hospital_wards();
                    hosWard.Where.Jhw_hsp_id.Value = (int)source.GetColumn("hsp_key");
                    if (hosWard.Query.Load())
                    {
                        do
                        {
                            int beds = -1;
                            // An empty string form of the bed count is stored as -1 so that ward
                            // is listed without a bed suffix.
                            if (hosWard.s_Jhw_beds_number != String.Empty)
                                beds = hosWard.Jhw_beds_number;
                            existsCache.Add(hosWard.Jhw_hwr_id, beds);
                        } while (hosWard.MoveNext());
                    }

                    sys_hospital_wards ward = new sys_hospital_wards();
                    if (ward.LoadAll())
                    {
                        do
                        {
                            // Wards are listed in sys_hospital_wards load order, each followed by
                            // its bed count in parentheses when one is known.
                            if (existsCache.ContainsKey(ward.Hwr_key))
                            {
                                text += ward.Hwr_name;
                                int beds = (int)existsCache[ward.Hwr_key];
                                if (beds >= 0)
                                    text += " (" + sys_outputs.GetStr("HospitalWardBeds") + ": " + beds + ")";
                                text += "\n";
                            }
                        } while (ward.MoveNext());
                    }

                    bool last = (++pass == count);
                    AddProperty(table, sys_outputs.GetStr("PropertyWards") + ":", text, last);
                }

                // Add specialized ambulatories
                if (hasSpecAmb)
                {
                    Dictionary<object, object> existsCache = new Dictionary<object, object>();
                    text = "";
                    j_outpatient_depts_specs depSpec = new j_outpatient_depts_specs();
                    depSpec.Where.Jos_opd_id.Value = (int)source.GetColumn("opd_key");
                    if (depSpec.Query.Load())
                    {
                        do
                        {
                            existsCache.Add(depSpec.Jos_ssd_id, null);
                        } while (depSpec.MoveNext());
                    }

                    sys_specialistic_outpatient_depts spec = new sys_specialistic_outpatient_depts();
                    if (spec.LoadAll())
                    {
                        do
                        {
                            // Specialities come out in load order, one per line, only for ids
                            // linked to this department.
                            if (existsCache.ContainsKey(spec.Ssd_key))
                            {
                                text += spec.Ssd_speciality + "\n";
                            }
                        } while (spec.MoveNext());
                    }

                    bool last = (++pass == count);
                    AddProperty(table, sys_outputs.GetStr("PropertyDepts") + ":", text, last);
                }

                // Add to section
                document.LastSection.Add(table);

                // Add roles
                join_irole_extra roles = new join_irole_extra();
                // Only roles of this object, ordered by rls_order ascending.
                roles.Where.Jir_cpo_id.Value = source.Cpo_key;
                roles.Query.AddOrderBy("rls_order", WhereParameter.Dir.ASC);
                // newline records whether the entry still needs a gap after its last block;
                // AddRoles closes each role with its own blank paragraph, so after roles it is
                // false.
                bool newline = true;
                if (roles.Query.Load())
                {
                    document.LastSection.AddParagraph("\n\n");
                    AddRoles(document, roles, j_individuals_roles.roleColumns);
                    newline = false;
                }

                // Add content
                t_civil_protection_objects.ChildObject[] childs = t_civil_protection_objects.GetContainedObjects(source.Cpo_key);
                if (childs.Length > 0)
                {
                    // A gap before the content table is added only when no roles were printed,
                    // because roles already end with one.
                    if (newline )
                        document.LastSection.AddParagraph("\n\n");
                    AddContent(document, childs);
                    newline = true;
                }

                // End of entry
                if ( newline )
                    document.LastSection.AddParagraph("\n\n");
                document.LastSection.AddParagraph("\n\n");

            } while (source.MoveNext());

            return true;
		}

        /// <summary>
        /// Writes one titled block per role row from the current row on: the role name with its
        /// last update, then a table whose first row is the individual's full name, followed by
        /// every non-system column in columnNames. An empty collection writes nothing.
        /// </summary>
        static void AddRoles(MigraDocCore.DocumentObjectModel.Document document, join_irole_extra source, string[] columnNames)
        {
            // Measure sizes
            Unit totalWidth = document.DefaultPageSetup.PageWidth - document.DefaultPageSetup.LeftMargin - 
                              document.DefaultPageSetup.RightMargin;
            // Null means every column of the role view.
            if (columnNames == null)
            {
                columnNames = new string[source.DefaultView.Table.Columns.Count];
                for (int i = 0; i < source.DefaultView.Table.Columns.Count; i++)
                    columnNames[i] = source.DefaultView.Table.Columns[i].ColumnName;
            }

            if (source.EOF)
                return;

            do
            {
                // Pick properties to show
                List<string> usedColumnNames = new List<string>();
                foreach (string col in columnNames)
                {
                    if (!t_civil_protection_objects.IsSystemColumn(col))
                        usedColumnNames.Add(col);
                }

                // Measure label size
                double labWidth = 150;

                // Last update
                string lastUpdate = "(" + source.Jir_last_update.ToString() + ")";
                Unit lastUpdateWidth = Unit.FromPoint(measSmall.MeasureString(lastUpdate).Width);
                lastUpdateWidth *= 1.2;

                // Name & last update
                Paragraph p = document.LastSection.AddParagraph(source.Rls_name);
                p.Format.Font = fontTitle.Clone();
                p.AddSpace(2);
                p.AddFormattedText(lastUpdate, fontSmall);
                p.Format.KeepWithNext = true;

                // Define a table
                Table table = new Table();
                table.KeepTogether = true;
                Column column = table.AddColumn(labWidth);
                column.Format.Alignment = ParagraphAlignment.Right;
                column = table.AddColumn(totalWidth - labWidth);

                // Add Individual
                AddProperty(table, sys_outputs.GetStr("RoleIndividualName") + ":", source.Ind_name + " " + source.Ind_lastname, false);

                int pass = 0;
                foreach (string columnName in usedColumnNames)
                {
                    string label = sys_outputs.GetStr(columnName) + ":";
                    object value = source.GetColumn(columnName);
                    string text = Utils.GetCellText(columnName, value);
                    // Only the final column row gets last = true: with 3 columns, pass values 0, 1
                    // and 2 are compared against 2.
                    bool last = pass++ >= usedColumnNames.Count - 1;

                    AddProperty(table, label, text, last);
                }

                // Add to section
                document.LastSection.Add(table);

                // This trailing blank paragraph is the gap AddObjects counts on when it sets
                // newline to false.
                document.LastSection.AddParagraph("\n\n");
            } while (source.MoveNext());

        }

		/// <summary>
		/// Writes one bordered table with two equal columns: a header row of colored captions, then
		/// one row per child with its name and description.
		/// </summary>
		static void AddContent(MigraDocCore.DocumentObjectModel.Document document, t_civil_protection_objects.ChildObject[] childs)
		{
			// Measure sizes
			Unit totalWidth = document.DefaultPageSetup.PageWidth - document.DefaultPageSetup.LeftMargin -
							  document.DefaultPageSetup.RightMargin;

			// Define a table
			Table table = new Table();
			table.KeepTogether = true;
			table.Borders.Width = 0.75;
			Column column = table.AddColumn(totalWidth / 2);
			column.Format.Alignment = ParagraphAlignment.Center;
			column = table.AddColumn(totalWidth / 2);

			// Header
			Row row = table.AddRow();

			// The header stays with the first child row so a caption never ends a page alone.
			if (childs.Length > 0)
				row.KeepWith = 1;

			Cell cell = row.Cells[0];
			cell.Format.SpaceBefore = 5;
			cell.Format.SpaceAfter = 5;
			Paragraph cp = cell.AddParagraph(sys_outputs.GetStr("ContentName"));
			cp.Format.Font = fontNormal.Clone();
			cp.Format.Font.Color = new Color((uint)Utils.GetPropertyNameColor().ToArgb());
			cell = row.Cells[1];
			cell.Format.SpaceBefore = 5;
			cell.Format.SpaceAfter = 5;
			cell.Format.Alignment = ParagraphAlignment.Center;
			cp = cell.AddParagraph(sys_outputs.GetStr("ContentDescription")); ;
			cp.Format.Font = fontNormal.Clone();
			cp.Format.Font.Color = new Color((uint)Utils.GetPropertyNameColor().ToArgb());

			// Rows
			for (int i = 0; i < childs.Length; i++)
			{
				t_civil_protection_objects.ChildObject child = childs[i];
				row = table.AddRow();
				// Every row but the last keeps with the next, so with KeepTogether the table moves
				// as a whole where it fits on a page.
				if (i != childs.Length - 1)
					row.KeepWith = 1;
				cell = row.Cells[0];
				Paragraph p = cell.AddParagraph(child.objectName);
				p.Format.Font = fontNormal.Clone();
				cell = row.Cells[1];
				p = cell.AddParagraph(child.description);
				p.Format.Font = fontNormal.Clone();
			}

			// Add to section
			document.LastSection.Add(table);
		}

		/// <summary>
		/// Adds one label/value row. Unless last is set, KeepWith = 1 ties the row to the next one,
		/// which is how callers chain a whole property table.
		/// </summary>
		private static void AddProperty(Table table, string label, string text, bool last)
        {
            Cell cell;
            Row row = table.AddRow();
            if (!last)
                row.KeepWith = 1;

            cell = row.Cells[0];
            Paragraph p = cell.AddParagraph(label);
            p.Format.Font = fontNormal.Clone();
            // The ARGB integer of the system color is cast to uint because MigraDoc's Color takes
            // a packed ARGB value as uint.
            p.Format.Font.Color = new Color((uint)Utils.GetPropertyNameColor().ToArgb());

            cell = row.Cells[1];
            // Bottom alignment lines a one-line value up with the last line of a label that wraps
            // in the 150-point column.
            cell.VerticalAlignment = VerticalAlignment.Bottom;
            p = cell.AddParagraph(text);
            p.Format.Font = fontNormal.Clone();
        }

        #endregion

        #region Data

        /// <summary>
        /// Shared static fonts; paragraphs receive clones of them.
        /// </summary>
        private static Font fontSection = new Font("Verdana", 14);
        private static Font fontTitle = new Font("Verdana", 12);
        private static Font fontNormal = new Font("Verdana", 10);
        private static Font fontSmall = new Font("Verdana", 7);

        /// <summary>
        /// A measuring-only XGraphics of 2000 by 2000 points with no output page; each
        /// TextMeasurement below pairs it with one font for MeasureString calls.
        /// </summary>
        private static XGraphics measureContext = XGraphics.CreateMeasureContext(new XSize(2000, 2000), XGraphicsUnit.Point, XPageDirection.Downwards);
        private static TextMeasurement measSection = new TextMeasurement(measureContext, fontSection);
        private static TextMeasurement measTitle = new TextMeasurement(measureContext, fontTitle);
        private static TextMeasurement measNormal = new TextMeasurement(measureContext, fontNormal);
        private static TextMeasurement measSmall = new TextMeasurement(measureContext, fontSmall);

        #endregion
    }
}
