/*
 * Builds a scrollable two-column form: each named property gets a right-aligned title label on the
 * left and, on the right, a read-only view control or an edit control depending on edit mode.
 * Typed Add methods all go through AddProperty, which creates the label and registers or replaces
 * the row, and then PropertyCreated, which attaches the edit control and fills the view. Each row
 * keeps a committed in-memory value that CheckAndApply replaces with parsed control values only
 * when every row validates, keeping the previous one for RestoreData. LoadProperties builds rows
 * from a dOOdads BusinessEntity's columns, SaveProperties writes committed values back, and SaveUI
 * chains validate, apply, save and leave edit mode. UpdateLayout positions all rows after EndInit,
 * on every edit-mode change and on every resize.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using MyGeneration.dOOdads;

/* ATTENTION: you have to call BeginInit before all your AddProperty calls
and EndInit after them
*/

namespace CivilProt
{
	internal class PropertyEditor : Panel
	{
		// Passed as the lines of a one-line field that only shows a value
		public enum Flags
		{
			ReadOnly = 1
		}

		/// <summary>
		/// Selects how GetControlValue parses a row, how UpdateEditControl fills it and how
		/// UpdateViewControl shows it.
		/// </summary>
		enum PropertyType
		{
			Integer, 
			Double, 
			Boolean, 
			String, 
			Selection, 
			Date,
			CheckList,
			Custom
		}

		/// <summary>
		/// One row: value is the committed value, oldvalue the value it had before the last apply,
		/// ctrlView is shown outside edit mode and ctrlEdit inside it.
		/// </summary>
		class Property
		{
			public PropertyType type;
			public string name;
			public object value;
			public object oldvalue;

			public Label labelTitle = null;
			public Control ctrlView = null;
			public Control ctrlEdit = null;

			/// <summary>
			/// Width factor from the Add call; -1 means none was given, and 0 makes UpdateLayout
			/// stretch the row to the available width.
			/// </summary>
			public double width = -1;

			/// <summary>
			/// Parallel by index to the combo box or checked list items, so item i stands for
			/// selectionValues[i].
			/// </summary>
			public object[] selectionValues = null;

			/// <summary>
			/// Extra pixels added above the row by UpdateLayout.
			/// </summary>
			public int vertIndent = 0;
			/// <summary>
			/// A required row may not be empty on validation and gets the mandatory background
			/// colour during layout.
			/// </summary>
			public bool required = false;

			/// <summary>
			/// Optional button from ShowButton, placed right of the edit control and visible only
			/// in edit mode.
			/// </summary>
			public Button button = null;

			public Property()
			{
			}
		}

		/// <summary>
		/// propdict and proplist hold the same Property objects; AddProperty keeps them in step,
		/// and proplist order is the display order and the index the Add methods return.
		/// </summary>
		Dictionary<string, Property> propdict = new Dictionary<string, Property>();
		List<Property> proplist = new List<Property>();

		/// <summary>
		/// Chooses which control of each row is visible; CheckAndApply and RestoreData do nothing
		/// while it is false.
		/// </summary>
		bool editing = false;
		/// <summary>
		/// Applies only outside edit mode: labels lose their centring offset and rows lose their
		/// 3-pixel gap.
		/// </summary>
		bool compact = false;
		/// <summary>
		/// When set, a row wider than the available width is clipped to it.
		/// </summary>
		bool autoWidth = false;

		/// <summary>
		/// Thin vertical line between the title and value columns, sized by UpdateLayout to the
		/// total height of the rows.
		/// </summary>
		Panel separator = new Panel();
		/// <summary>
		/// Its Height is the row-height unit for label centring and for rounding drop-down widths;
		/// Clear keeps it and the separator in the panel.
		/// </summary>
		TextBox textbox = new TextBox(); // reference control to calculate row height

		public PropertyEditor()
		{
			// Hooks Resize so the rows are re-laid out whenever the panel changes size.
			InitializeComponent();

			AutoScroll = true;
			separator.BackColor = Color.LightGray;
			textbox.Visible = false;

			// Clear also puts the separator and the reference textbox into Controls.
			Clear();
		}

		public void BeginInit()
		{
			this.SuspendLayout();
		}

		public void EndInit()
		{
			// ResumeLayout alone does not place the rows; UpdateLayout computes every row's
			// bounds.
			this.ResumeLayout(true);

			UpdateLayout();
		}

		/// <summary>
		/// Accepts Int16, Int32 or Int64 and null, which shows as empty; the return value is the
		/// row's index in proplist.
		/// </summary>
		public int AddInteger(string name, string title, object value, double widthFactor)
		{
			if (value != null &&
				!(value is Int16) && !(value is Int32) && !(value is Int64))
				throw new Exception("Integer type expected in AddInteger");

			Property prop = AddProperty(name, title, value, true);
			prop.type = PropertyType.Integer;
			prop.width = widthFactor;

			TextBox ctrlEdit = new TextBox();
			this.Controls.Add(ctrlEdit);
			// Width is the control's height times the factor, e.g. height 20 with factor 5 from
			// LoadProperties gives 100 pixels.
			ctrlEdit.Width = (int)(ctrlEdit.Height * widthFactor);

			return PropertyCreated(prop, ctrlEdit);
		}

		/// <summary>
		/// Accepts float as well as double, and null for no value.
		/// </summary>
		public int AddDouble(string name, string title, object value, double widthFactor)
		{
			if (value != null &&
				!(value is float) && !(value is Double))
				throw new Exception("Double type expected in AddDouble");

			Property prop = AddProperty(name, title, value, true);
			prop.type = PropertyType.Double;
			prop.width = widthFactor;

			TextBox ctrlEdit = new TextBox();
			this.Controls.Add(ctrlEdit);
			ctrlEdit.Width = (int)(ctrlEdit.Height * widthFactor);

			return PropertyCreated(prop, ctrlEdit);
		}

		/// <summary>
		/// No Label view is made here because a checkbox with AutoCheck off serves as the view.
		/// </summary>
		public int AddBoolean(string name, string title, object value)
		{
			if (value != null && !(value is Boolean))
				throw new Exception("Boolean type expected in AddBoolean");

			Property prop = AddProperty(name, title, value, false);
			prop.type = PropertyType.Boolean;

			CheckBox ctrlEdit = new CheckBox();
			this.Controls.Add(ctrlEdit);

			// Three-state only when starting empty; UpdateEditControl and UpdateViewControl set
			// Indeterminate through CheckState to show a null value.
			ctrlEdit.ThreeState = (value == null);

			CheckBox ctrlView = new CheckBox();
			this.Controls.Add(ctrlView);
			prop.ctrlView = ctrlView;
			ctrlView.AutoCheck = false;
			// Mono sizes a check box to its content only when AutoSize is on
			ctrlView.AutoSize = true;

			return PropertyCreated(prop, ctrlEdit);
		}

		/// <summary>
		/// One line gets a Label view; more lines get a read-only RichTextBox view, and a factor of
		/// 0 or less leaves the default width.
		/// </summary>
		public int AddString(string name, string title, string value, double widthFactor, int lines)
		{
			Property prop = AddProperty(name, title, value, lines <= 1);
			prop.type = PropertyType.String;
			prop.width = widthFactor;

			TextBox ctrlEdit = new TextBox();
			this.Controls.Add(ctrlEdit);

			if (widthFactor > 0)
				ctrlEdit.Width = (int)(ctrlEdit.Height * widthFactor);

			// Height scales with the line count, e.g. preferred height 20 and 3 lines gives 60.
			ctrlEdit.Height = ctrlEdit.PreferredHeight * lines;

			if (lines > 1)
			{
				ctrlEdit.Multiline = true;
				ctrlEdit.AcceptsReturn = true;
				ctrlEdit.ScrollBars = ScrollBars.Both;

				RichTextBox ctrlView = new RichTextBox();
				ctrlView.Multiline = true;
				ctrlView.ScrollBars = RichTextBoxScrollBars.Both;
				ctrlView.BorderStyle = BorderStyle.None;
				ctrlView.ReadOnly = true;
				ctrlView.BackColor = Color.White;
				this.Controls.Add(ctrlView);
				prop.ctrlView = ctrlView;
			}

			return PropertyCreated(prop, ctrlEdit);
		}

		/// <summary>
		/// Titles and values are parallel arrays; UpdateEditControl finds the initial value among
		/// selectionValues with Equals.
		/// </summary>
		public int AddSelection(string name, string title, object value,
			string[] selectionTitles, object[] selectionValues)
		{
			Property prop = AddProperty(name, title, value, true);
			prop.type = PropertyType.Selection;

			ComboBox ctrlEdit = new ComboBox();
			this.Controls.Add(ctrlEdit);

			ctrlEdit.DropDownStyle = ComboBoxStyle.DropDownList;

			prop.selectionValues = selectionValues;

			foreach (string selectionTitle in selectionTitles)
				ctrlEdit.Items.Add(selectionTitle);

			int width = Utils.CalcWidthForDropDown(ctrlEdit);

			// Width is rounded up to a multiple of twice the textbox height, e.g. unit 40 and
			// width 95 give (95+39)/40*40 = 120.
			int DPUnit = textbox.Height * 2;
			// width DropDownUnit alignment, because it looks better this way
			width = (width + DPUnit - 1) / DPUnit * DPUnit;

			ctrlEdit.Width = width;
			ctrlEdit.DropDownWidth = width;

			return PropertyCreated(prop, ctrlEdit);
		}

		/// <summary>
		/// GetControlValue returns the picker's date for this row, so it never yields null even
		/// when the initial value was null.
		/// </summary>
		public int AddDate(string name, string title, object value)
		{
			if (value != null && !(value is DateTime))
				throw new Exception("DateTime type expected in AddDate");

			Property prop = AddProperty(name, title, value, true);
			prop.type = PropertyType.Date;

			DateTimePicker ctrlEdit = new DateTimePicker();
			this.Controls.Add(ctrlEdit);

			return PropertyCreated(prop, ctrlEdit);
		}

		/// <summary>
		/// value is used as a set: its keys are the checked values, and it must not be null because
		/// ContainsKey is called on it.
		/// </summary>
		public int AddCheckList(string name, string title, Dictionary<object, object> value,
			string[] listTitles, object[] listValues)
		{
			Property prop = AddProperty(name, title, value, false);
			prop.type = PropertyType.CheckList;

			CheckedListBox ctrlEdit = new CheckedListBox();
			ctrlEdit.CheckOnClick = true;
			this.Controls.Add(ctrlEdit);

			// populate checkbox
			for (int i = 0; i < listTitles.Length; i++)
			{
				bool selected = value.ContainsKey(listValues[i]);
				ctrlEdit.Items.Add(listTitles[i], selected);
			}

			// setup control sizes
			ctrlEdit.Width = ctrlEdit.GetPreferredSize(new Size()).Width;

			int rows = listValues.Length;
			if (rows > 5)
				rows = 5;

			// At most five rows are shown, e.g. 8 values give ItemHeight*5+4 pixels.
			ctrlEdit.Height = ctrlEdit.ItemHeight * rows + 4;

			prop.selectionValues = listValues;

			// The view lists the titles of the checked items, rebuilt by UpdateViewControl.
			ListBox ctrlView = new ListBox();
			this.Controls.Add(ctrlView);
			prop.ctrlView = ctrlView;

			return PropertyCreated(prop, ctrlEdit);
		}

		/// <summary>
		/// The caller owns the behaviour of both controls; the row's value stays null and neither
		/// update method touches them.
		/// </summary>
		public int AddCustom(string name, string title, Control ctrlViewMode, Control ctrlEditMode)
		{
			Property prop = AddProperty(name, title, null, false);
			prop.type = PropertyType.Custom;

			prop.ctrlView = ctrlViewMode;
			this.Controls.Add(ctrlViewMode);

			this.Controls.Add(ctrlEditMode);

			return PropertyCreated(prop, ctrlEditMode);
		}

		public bool Contains(string name)
		{
			return propdict.ContainsKey(name);
		}

		/// <summary>
		/// Returns the committed value, not what is currently typed; an unknown name throws from
		/// the dictionary indexer.
		/// </summary>
		public object GetMemoryValue(string name)
		{
			return propdict[name].value;
		}
		
		/// <summary>
		/// On failure focuses the row's edit control, if the row exists, and shows the error in a
		/// message box.
		/// </summary>
		public bool GetControlValueUI(string name, out object result, bool allowNull)
		{
			string error;
			if (!GetControlValue(name, out result, out error, allowNull))
			{
				if (propdict.ContainsKey(name))
					propdict[name].ctrlEdit.Focus();

			    Utils.ErrorBox(this, error, null);
				return false;
			}

			return true;
		}
		
		public object GetControlValue(string name, bool allowNull)
		{
			object result;
			string error;

			if (!GetControlValue(name, out result, out error, allowNull))
				throw new Exception(error);

			return result;
		}

		/// <summary>
		/// Parses the edit control into value; allowNull decides whether an empty control is an
		/// error, and error texts are formatted with the row's title.
		/// </summary>
		public bool GetControlValue(string name, out object value, out string error, bool allowNull)
		{
			value = null; error = "";

			if (!propdict.ContainsKey(name))
			{
				error = "Unknown property " + name;
				return false;
			}

			Property prop = propdict[name];

			switch (prop.type)
			{
				case PropertyType.Integer:
					try
					{
						string text = (prop.ctrlEdit as TextBox).Text;
						// Whitespace-only text counts as empty; text such as "abc" or "4.5" fails
						// conversion and yields the IntegerExpected message.
						if (text.Trim().Length > 0)
							value = Convert.ToInt32(text);
						else if (!allowNull)
							throw new Exception();
					}
					catch
					{
						error = String.Format(sys_outputs.GetStr("IntegerExpected"), prop.labelTitle.Text);
						return false;
					}
					break;
				case PropertyType.Double:
					try
					{
						string text = (prop.ctrlEdit as TextBox).Text;
						if (text.Trim().Length > 0)
							value = Convert.ToDouble(text);
						else if (!allowNull)
							throw new Exception();
					}
					catch
					{
						error = String.Format(sys_outputs.GetStr("NumberExpected"), prop.labelTitle.Text);
						return false;
					}
					break;
				case PropertyType.Boolean:
					// Indeterminate stands for no value.
					CheckState bstate = (prop.ctrlEdit as CheckBox).CheckState;
					if (bstate != CheckState.Indeterminate)
						value = (bstate == CheckState.Checked);
					else if (!allowNull)
					{
						error = String.Format(sys_outputs.GetStr("ValueExpected"), prop.labelTitle.Text);
						return false;
					}
					break;
				case PropertyType.String:
					// The returned string is the trimmed text.
					string trimmedText = (prop.ctrlEdit as TextBox).Text.Trim();
					if (trimmedText.Length > 0)
						value = trimmedText;
					else if (!allowNull)
					{
						error = String.Format(sys_outputs.GetStr("ValueExpected"), prop.labelTitle.Text);
						return false;
					}
					break;
				case PropertyType.Selection:
					// The selected index maps to selectionValues; -1 means nothing chosen.
					if ((prop.ctrlEdit as ComboBox).SelectedIndex >= 0)
						value = prop.selectionValues[(prop.ctrlEdit as ComboBox).SelectedIndex];
					else if (!allowNull)
					{
						error = String.Format(sys_outputs.GetStr("SelectedExpected"), prop.labelTitle.Text);
						return false;
					}
					break;
				case PropertyType.Date:
					value = (prop.ctrlEdit as DateTimePicker).Value;
					break;
				case PropertyType.CheckList:
					// Builds a set of checked values; when empty values are allowed the empty set
					// is returned, not null.
					Dictionary<object, object> retval = new Dictionary<object,object>();
					CheckedListBox ctrlCheck = prop.ctrlEdit as CheckedListBox;
					for (int i = 0; i < ctrlCheck.Items.Count; i++)
					{
						if (ctrlCheck.GetItemChecked(i))
							retval.Add(prop.selectionValues[i], null);
					}

					if (retval.Count == 0 && !allowNull)
					{
						error = String.Format(sys_outputs.GetStr("SelectedExpected"), prop.labelTitle.Text);
						return false;
					}

					value = retval;
					break;
				// Custom rows yield null and succeed.
				case PropertyType.Custom:
					break;
				// An unhandled type fails with an empty error text.
				default:
					return false;
			}

			return true;
		}

		/// <summary>
		/// Sets the committed value directly, leaving oldvalue as it was, and refreshes the view
		/// and, in edit mode, the edit control.
		/// </summary>
		public void SetPropertyValue(string name, object value)
		{
			Property prop = propdict[name];

			prop.value = value;

			UpdateViewControl(prop, value);

			if (editing)
				UpdateEditControl(prop);
		}

		/// <summary>
		/// A second call for the same row returns the existing button and ignores the new text; its
		/// position is set on the next UpdateLayout.
		/// </summary>
		public Button ShowButton(string name, string text)
		{
			Property prop = propdict[name];
			Button button = prop.button;
			if (button != null)
				return button;

			button = new Button();
			button.Text = text;
			button.AutoSize = true;
			button.UseVisualStyleBackColor = true;

			this.Controls.Add(button);

			prop.button = button;

			return button;
		}

		/// <summary>
		/// Takes effect on the next UpdateLayout.
		/// </summary>
		public void SetVertIndent(string name, int indent)
		{
			Property prop = propdict[name];

			prop.vertIndent = indent;
		}

		public void SetRequired(string name, bool required)
		{
			Property prop = propdict[name];

			prop.required = required;
		}

		/// <summary>
		/// Takes effect on the next UpdateLayout and only outside edit mode.
		/// </summary>
		public void SetCompactMode()
		{
			compact = true;
		}

		public void SetAutoWidthMode(bool autoWidth)
		{
			this.autoWidth = autoWidth;
		}

		/// <summary>
		/// Returns the edit control, e.g. for attaching handlers.
		/// </summary>
		public Control GetControl(string name)
		{
			Property prop = propdict[name];
			return prop.ctrlEdit;
		}

		public void Clear()
		{
			// The rows' controls are freed, not only removed
			for (int i = this.Controls.Count - 1; i >= 0; i--)
			{
				// Disposing a control removes it from Controls, so the loop runs backwards to keep
				// the remaining indexes valid.
				if (this.Controls[i] != separator && this.Controls[i] != textbox)
					this.Controls[i].Dispose();
			}
			this.Controls.Clear();
			this.Controls.Add(separator);
			this.Controls.Add(textbox); // to block a size of margins changed
			propdict.Clear();
			proplist.Clear();
		}

		public bool IsEditMode()
		{
			return editing;
		}

		/// <summary>
		/// UpdateControls refills every edit control from the committed values, so typed but
		/// unapplied edits are lost on either switch.
		/// </summary>
		public void SetEditMode(bool editing)
		{
			this.editing = editing;

			UpdateControls();
			UpdateLayout();
		}

		/// <summary>
		/// Extent of every child control, hidden ones included, taken as the largest Right and
		/// Bottom.
		/// </summary>
		public Size GetPreferredSize()
		{
			int ww = 0, wh = 0;
			foreach (Control ctrl in this.Controls)
			{
				if (ctrl.Right > ww)
					ww = ctrl.Right;
				if (ctrl.Bottom > wh)
					wh = ctrl.Bottom;
			}

			return new Size(ww, wh);
		}

		/// <summary>
		/// Returns the index of the first invalid row, or -1 if all rows are valid or edit mode is
		/// off.
		/// </summary>
		public int CheckData(out string error)
		{
			return CheckAndApply(false, out error);
		}

		public int ApplyData(out string error)
		{
			return CheckAndApply(true, out error);
		}

		/// <summary>
		/// Reverts committed values to those before the last apply and refreshes views only; rows
		/// never applied get their null oldvalue.
		/// </summary>
		public void RestoreData()
		{
			if (!editing)
				return;

			for (int i = 0; i < proplist.Count; i++)
			{
				Property prop = proplist[i];
				prop.value = prop.oldvalue;
				UpdateViewControl(prop, prop.value);
			}
		}
		
		/// <summary>
		/// Adds one row per column, or per listed name, choosing the row type from the column's
		/// data type and skipping system columns.
		/// </summary>
		public void LoadProperties(BusinessEntity entity, string[] columnNames = null)
		{
			if (entity == null)
				return;
				
			if (columnNames == null)
			{
				columnNames = new string[entity.DefaultView.Table.Columns.Count];
				for (int i = 0; i < entity.DefaultView.Table.Columns.Count; i++)
					columnNames[i] = entity.DefaultView.Table.Columns[i].ColumnName;
			}

			foreach (string columnName in columnNames)
			{
				DataColumn column = entity.DefaultView.Table.Columns[columnName];

				if (t_civil_protection_objects.IsSystemColumn(columnName))
					continue;

				object value = null;
				string deflt = null;

				// add only actual data from the current object
				if (!entity.EOF)
					value = entity.GetColumn(columnName);
				else
					deflt = DBSchema.GetDefault(entity.MappingName, columnName);

				// Database nulls become null so the Add methods' type checks accept them.
				if (value is DBNull) value = null;

				bool required = DBSchema.IsRequired(entity.MappingName, columnName);

				// add props to attr editor
				if (column.DataType == typeof(Int16) ||
					column.DataType == typeof(Int32) ||
					column.DataType == typeof(Int64))
				{
					// With no current row the schema default is a string, converted here to the
					// column's integer width.
					if (deflt != null)
					{
						if (column.DataType == typeof(Int16))
							value = Convert.ToInt16(deflt);
						else if (column.DataType == typeof(Int32))
							value = Convert.ToInt32(deflt);
						else if (column.DataType == typeof(Int64))
							value = Convert.ToInt64(deflt);
					}

					// Integer columns with a selection list become drop-downs instead of number
					// fields.
					if (sys_selection_values.IsSelectionIdValid(columnName))
					{
						AddSelection(columnName, sys_outputs.GetStr(columnName), value,
									 sys_selection_values.GetSelectionTitles(columnName),
									 sys_selection_values.GetSelectionValues(columnName));
					}
					else
					{
						AddInteger(columnName, sys_outputs.GetStr(columnName), value, 5);
					}
				}
				else if (column.DataType == typeof(float) ||
						 column.DataType == typeof(double))
				{
					if (deflt != null)
					    value = Convert.ToDouble(deflt);
						
					AddDouble(columnName, sys_outputs.GetStr(columnName), value, 7);
				}
				else if (column.DataType == typeof(bool))
				{
					if (deflt != null)
						value = Convert.ToBoolean(deflt);

					// Booleans are never required, so an indeterminate checkbox validates as null.
					required = false; // this means that we can set column to NULL
					AddBoolean(columnName, sys_outputs.GetStr(columnName), value);
				}
				else if (column.DataType == typeof(string))
				{
					// Defaults are a width factor of 10 and a single line, adjusted below.
					int width = 10, height = 1;

					// Surrounding quotes are stripped, e.g. "abc" in quotes becomes abc, while a
					// lone quote character is kept since the length must exceed 1.
					if (deflt != null)
					{
						// remove quotes if any!
						if (deflt.Length > 1 && (deflt.StartsWith("\"") && deflt.EndsWith("\"")))
							deflt = deflt.Remove(deflt.Length - 1, 1).Remove(0, 1);
					    value = deflt;
					}

					// resize field to MaxLen
					int len = DBSchema.GetMaxLen(entity.MappingName, columnName);
					// Maximum length picks the width factor, e.g. 40 characters fall in the 11 to
					// 50 band and give 13.
					if (len > 0)
					{
						if (len <= 10)
							width = 5;
						else if (len <= 50)
							width = 13;
						else if (len <= 100)
							width = 16;
						else if (len <= 150)
							width = 19;
						else if (len <= 200)
							width = 22;
						else
							width = 25;
					}

					// Columns whose names end in _notes get three lines.
					if (columnName.EndsWith("_notes"))
						height = 3;

					// A positive size from sys_control_size overrides the computed width factor
					// and line count.
					Size sz = sys_control_size.GetSize(columnName);
					if (sz.Width > 0)
						width = sz.Width;

					if (sz.Height > 0)
						height = sz.Height;

					AddString(columnName, sys_outputs.GetStr(columnName), value != null ? (string)value : null, width, height);
				}
				else if (column.DataType == typeof(DateTime))
				{
					// Date columns take no schema default.
					AddDate(columnName, sys_outputs.GetStr(columnName), value);
				}
				else
				{
					// Rows for earlier columns stay in the editor when this throws.
					throw new Exception("Unknown type " + column.DataType + " of " + columnName);
				}

				if (required)
					SetRequired(columnName, true);

				// this is the 1st property of some group and there is a prior property - add spacing
				if (proplist.Count > 1)
				{
					// The current row is already last, so Count-2 is the previous row; its name up
					// to the first underscore is the group prefix, e.g. addr_city gives addr_, so
					// phone_home gets a 20-pixel indent, and a name with no underscore gives an
					// empty prefix that never indents.
					string prefix = proplist[proplist.Count - 2].name;
					string curPrefix = prefix.Substring(0, prefix.IndexOf('_') + 1);
					if (!columnName.StartsWith(curPrefix))
						SetVertIndent(columnName, 20);
				}
			}
		}

		/// <summary>
		/// Writes committed values, not control text, so ApplyData must have run for edits to be
		/// saved; only columns with a row are written.
		/// </summary>
		public void SaveProperties(BusinessEntity entity)
		{
			foreach (DataColumn column in entity.DefaultView.Table.Columns)
			{
				string columnName = column.ColumnName;

				if (!this.Contains(columnName))
					continue;

				object newValue = this.GetMemoryValue(columnName);

				// we have Selection control so value may be nothing, so set it to NULL
				if (newValue == null)
					newValue = System.DBNull.Value;

				entity.SetColumn(columnName, newValue);
			}
		}

		/// <summary>
		/// Validates all rows, focusing the first bad one and showing its error; only if all pass
		/// are values applied.
		/// </summary>
		public bool ApplyUI()
		{
			string error;
			int index = CheckData(out error);
			if (index >= 0)
			{
				proplist[index].ctrlEdit.Focus();
			    Utils.ErrorBox(this, error, null);
				return false;
			}
			ApplyData(out error);
			return true;
		}

		/// <summary>
		/// If saving throws, the error is shown, committed values revert to those before this
		/// apply, and edit mode stays on.
		/// </summary>
		public bool SaveUI(BusinessEntity entity)
		{
			if (!ApplyUI())
				return false;

			using (WaitCursor wait = new WaitCursor(this))
			{
				try
				{
					this.SaveProperties(entity);
					entity.Save();
				}
				catch (Exception e)
				{
				    Utils.ErrorBox(this, e.Message, null);
					this.RestoreData();
					return false;
				}
			}

			SetEditMode(false);

			return true;
		}

		/// <summary>
		/// The title column is as wide as the widest label; values start 25 pixels right of it with
		/// the separator at 18, e.g. titles 120 wide put values at 145.
		/// </summary>
		public void UpdateLayout()
		{
			this.SuspendLayout();

			// calculate title and value columns left sides
			int ww = 0;
			for (int i = 0; i < proplist.Count; i++)
			{
				Property prop = proplist[i];
				Size sz = prop.labelTitle.PreferredSize;
				ww = Math.Max(sz.Width, ww);
			}

			// layout properties vertically
			int curTop = 0;

			bool compactmode = compact && !editing;

			for (int i = 0; i < proplist.Count; i++)
			{
				Property prop = proplist[i];

				// Centres the label against a textbox-high row, e.g. textbox 20 and label 13 give
				// 3 pixels.
				int dy = (textbox.Height - prop.labelTitle.PreferredHeight) / 2;

				curTop += prop.vertIndent;

				int width = prop.ctrlEdit.Width;

				if (prop.button != null)
					width += 4 + prop.button.Width;

				// Space right of the titles minus a scrollbar, e.g. panel 400, titles 120,
				// scrollbar 17 give 238.
				int maxwidth = this.Width - (ww + 25);
				maxwidth -= SystemInformation.VerticalScrollBarWidth; // ensure that vert scroll bar won't hide control

				if (prop.width == 0 || (autoWidth && width > maxwidth))
					width = maxwidth;

				// The button's space is taken from the control only in edit mode, where the button
				// shows.
				int widthleft = width;
				if (editing && prop.button != null)
					widthleft -= 4 + prop.button.Width;

				if (prop.required)
					prop.ctrlEdit.BackColor = sys_config.GetMandatoryPropertyBackgroundColor();

				int labelTop = curTop + (compactmode ? 0 : dy);

				if (!editing)
				{
					prop.ctrlView.Visible = true;
					prop.ctrlEdit.Visible = false;

					prop.ctrlEdit.Top = 0;

					// Labels and checkboxes size their height to their text within maxwidth;
					// checkboxes shift 3 pixels right.
					if (prop.ctrlView is Label || prop.ctrlView is CheckBox)
					{
						// self-sizing controls

						int height = prop.ctrlView.GetPreferredSize(new Size(maxwidth, 10000)).Height;

						int extwidth = 0;
						if (prop.ctrlView is CheckBox)
							extwidth = 3;

						if (!compact)
							prop.ctrlView.Bounds = new Rectangle(ww + 25 + extwidth, curTop + dy, maxwidth - extwidth, height);
						else
							prop.ctrlView.Bounds = new Rectangle(ww + 25 + extwidth, curTop, maxwidth - extwidth, height);
					}
					else
						prop.ctrlView.Bounds = new Rectangle(ww + 25, curTop, widthleft, prop.ctrlEdit.Height);
				}
				else
				{
					prop.ctrlView.Visible = false;
					prop.ctrlEdit.Visible = true;

					// The hidden view gets zero height.
					prop.ctrlView.Top = 0;
					prop.ctrlView.Height = 0;

					prop.ctrlEdit.Bounds = new Rectangle(ww + 25, curTop, widthleft, prop.ctrlEdit.Height);
				}

				prop.labelTitle.Bounds = new Rectangle(0, labelTop, ww, prop.labelTitle.PreferredHeight);

				if (prop.button != null)
				{
					prop.button.AutoSize = false;
					prop.button.Left = prop.ctrlEdit.Right + 4;
					prop.button.Top = prop.ctrlEdit.Top;
					prop.button.Height = Math.Min(prop.button.Height, prop.ctrlEdit.Height);

					prop.button.Visible = editing;

					prop.button.UseCompatibleTextRendering = true;
				}

				// The row advances by its tallest visible part, plus 3 pixels outside compact
				// mode.
				if (!editing)
					curTop += Math.Max(prop.ctrlView.Height, prop.labelTitle.Height);
				else
					curTop += prop.ctrlEdit.Height;

				if (!compactmode)
					curTop += 3;
			}

			// The separator spans every row laid out.
			separator.Bounds = new Rectangle(ww + 18, 0, 2, curTop);

			this.ResumeLayout(false);
		}

		/// <summary>
		/// A repeated name replaces the old row in place, disposing its controls, so its index and
		/// display position stay the same.
		/// </summary>
		Property AddProperty(string name, string title, object value, bool createViewControl)
		{
			Property prop = new Property();

			if (!propdict.ContainsKey(name))
			{
				propdict.Add(name, prop);
				proplist.Add(prop);
			}
			else
			{
				// this will reset control in place
				int ind = proplist.IndexOf(propdict[name]);
				Property prev = proplist[ind];

				// remove controls from panel and free them
				foreach (Control ctrl in new Control[] { prev.ctrlEdit, prev.labelTitle, prev.ctrlView, prev.button })
				{
					if (ctrl != null)
						ctrl.Dispose();
				}

				propdict[name] = prop;
				proplist[ind] = prop;
			}

			prop.name = name;
			prop.value = value;

			prop.labelTitle = new Label();
			prop.labelTitle.Text = title;
			prop.labelTitle.TextAlign = ContentAlignment.TopRight;
			prop.labelTitle.ForeColor = Utils.GetPropertyNameColor();
			this.Controls.Add(prop.labelTitle);

			if (createViewControl)
			{
				Label ctrlView = new Label();
				this.Controls.Add(ctrlView);
				ctrlView.TextAlign = ContentAlignment.TopLeft;
				prop.ctrlView = ctrlView;
			}

			return prop;
		}

		/// <summary>
		/// Must run after ctrlView is set, since UpdateViewControl casts it; returns the row's
		/// index.
		/// </summary>
		int PropertyCreated(Property prop, Control control)
		{
			prop.ctrlEdit = control;

			UpdateViewControl(prop, prop.value);

			if (editing)
				UpdateEditControl(prop);

			return proplist.IndexOf(prop);
		}

		/// <summary>
		/// A selection value not found in selectionValues, or a null date, leaves the control's
		/// current state.
		/// </summary>
		private void UpdateEditControl(Property prop)
		{
			switch (prop.type)
			{
				case PropertyType.Integer:
					prop.ctrlEdit.Text = prop.value != null ? prop.value.ToString() : "";
					break;
				case PropertyType.Double:
					prop.ctrlEdit.Text = prop.value != null ? prop.value.ToString() : "";
					break;
				case PropertyType.Boolean:
					if (prop.value != null)
						(prop.ctrlEdit as CheckBox).Checked = Convert.ToBoolean(prop.value);
					else
						(prop.ctrlEdit as CheckBox).CheckState = CheckState.Indeterminate;
					break;
				case PropertyType.String:
					if (prop.value != null)
						prop.ctrlEdit.Text = prop.value.ToString();
					else
						prop.ctrlEdit.Text = "";
					break;
				case PropertyType.Selection:
					if (prop.value != null)
					{
						for (int i = 0; i < prop.selectionValues.Length; i++)
						{
							if (prop.selectionValues[i].Equals(prop.value))
							{
								(prop.ctrlEdit as ComboBox).SelectedIndex = i;
								break;
							}
						}
					}
					else
						(prop.ctrlEdit as ComboBox).SelectedIndex = -1;
					break;
				case PropertyType.Date:
					if (prop.value != null)
						(prop.ctrlEdit as DateTimePicker).Value = (DateTime)prop.value;
					break;
				case PropertyType.CheckList:
					Dictionary<object, object> list = prop.value as Dictionary<object, object>;
					CheckedListBox ctrlEdit = prop.ctrlEdit as CheckedListBox;
					for (int i = 0; i < ctrlEdit.Items.Count; i++)
					{
						bool selected = list.ContainsKey(prop.selectionValues[i]);
						ctrlEdit.SetItemChecked(i, selected);
					}
					break;
				case PropertyType.Custom:
					break;
				default:
					return;
			}
		}

		private void UpdateControls()
		{
			for (int i = 0; i < proplist.Count; i++)
				UpdateEditControl(proplist[i]);
		}

		/// <summary>
		/// Validates all rows before changing any, so a single invalid row leaves every committed
		/// value untouched; required rows disallow empty values.
		/// </summary>
		private int CheckAndApply(bool apply, out string error)
		{
			if (!editing)
			{
				error = "";
				return -1;
			}

			object[] values = new object[proplist.Count];

			for (int i = 0; i < proplist.Count; i++)
			{
				if (!GetControlValue(proplist[i].name, out values[i], out error, !proplist[i].required))
					return i;
			}

			if (apply)
			{
				for (int i = 0; i < proplist.Count; i++)
				{
					Property prop = proplist[i];
					prop.oldvalue = prop.value;
					prop.value = values[i];
					UpdateViewControl(prop, values[i]);
				}
			}

			error = "";
			return -1;
		}

		/// <summary>
		/// Integer, Double, Selection, Date and one-line String rows show text in a Label;
		/// multi-line strings use the RichTextBox, and Custom views are left alone.
		/// </summary>
		private void UpdateViewControl(Property prop, object value)
		{
			if (prop.type == PropertyType.Boolean)
			{
				CheckBox ctrlView = (CheckBox)prop.ctrlView;

				if (value != null)
					ctrlView.Checked = Convert.ToBoolean(value);
				else
					ctrlView.CheckState = CheckState.Indeterminate;
			}
			else if (prop.type == PropertyType.CheckList)
			{
				CheckedListBox ctrlEdit = (CheckedListBox)prop.ctrlEdit;
				ListBox ctrlView = (ListBox)prop.ctrlView;
				Dictionary<object, object> list = (Dictionary<object, object>)value;

				ctrlView.Items.Clear();
				for (int i = 0; i < ctrlEdit.Items.Count; i++)
				{
					if (list.ContainsKey(prop.selectionValues[i]))
						ctrlView.Items.Add(ctrlEdit.Items[i]);
				}
			}
			else if (prop.type == PropertyType.Custom)
			{
				return;
			}
			else if (prop.ctrlView is Label)
			{
				// self-sizing controls

				Label ctrlView = (Label)prop.ctrlView;

				ctrlView.Text = Utils.GetCellText(prop.name, value);
			}
			else if (prop.ctrlView is RichTextBox)
			{
				// self-sizing controls

				RichTextBox ctrlView = (RichTextBox)prop.ctrlView;

				ctrlView.Text = Utils.GetCellText(prop.name, value);
			}
		}

		private void InitializeComponent()
		{
			this.SuspendLayout();

			this.Resize += new EventHandler(PropertyEditor_Resize);

			this.ResumeLayout(false);
		}

		/// <summary>
		/// Re-laying out on resize keeps maxwidth and stretched rows matched to the panel's width.
		/// </summary>
		private void PropertyEditor_Resize(object sender, EventArgs e)
		{
			UpdateLayout();
		}
	}
}
