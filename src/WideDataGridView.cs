/*
 * Shows rows read from a MyGeneration BusinessEntity in a read-only grid where one whole row is
 * selected at a time, and paints every cell itself. AddRows wraps each value in a CellData that
 * keeps the display text and the raw value used for sorting, and tags each row with its integer
 * id. The grid records the last sort column and direction and applies them again after rows are
 * loaded or edited. The grid can mark one row with a red background, and a docked label covers it
 * while data loads. The height methods read nTableHeight, so SetTableBounds has to be called
 * before them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using MyGeneration.dOOdads;

namespace CivilProt {
	class WideDataGridView : DataGridView {
		/// <summary>
		/// Grid cell value whose sort order comes from sortValue, not displayText. A null sorts
		/// before any value and two nulls are equal. Two non-null values are compared by the first
		/// value's own IComparable.
		/// </summary>
		private class CellData : IComparable {
			public string displayText = "";
			public object sortValue;
			public int CompareTo(object obj) {
				if(obj is CellData) {
					CellData cellData = (CellData)obj;
					if(sortValue == null) {
						if(cellData.sortValue == null) {
							return 0;
						}
						return -1;
					}
					if(cellData.sortValue == null) {
						return 1;
					}
					// Ints 9 and 10 sort as 9 < 10 here, while their text "9" and "10" would
					// compare the other way.
					return ((IComparable)sortValue).CompareTo(cellData.sortValue);
				}
				else {
					throw new System.ArgumentException("object is not a WideDataGridView.CellData");
				}
			}
			/// <summary>
			/// Anything that calls ToString on the cell value gets the formatted text.
			/// </summary>
			public override string ToString() {
				return displayText;
			}
		}
		/// <summary>
		/// The full height the caller allows for the table, set by SetTableBounds. It is zero until
		/// that call.
		/// </summary>
		private int nTableHeight;
		private Label labelWait;
		private int initialSortColumnIndex;
		/// <summary>
		/// The last sort column is stored by header text, not index, so it still matches after the
		/// columns are rebuilt. Null means the sort falls back to initialSortColumnIndex.
		/// </summary>
		private string lastSortColumn;
		private ListSortDirection lastSortDirection;
		private DataGridViewRow highlightRow;
		private Brush brushGridHeaderBack = new SolidBrush(Utils.GetBorderColor());
		private Color clrGridHeaderText = Color.White;
		private Color clrGridText = Color.Black;
		private Brush brushGridBack = new SolidBrush(Color.White);
		private Brush brushGridHighlightBack = new SolidBrush(Color.FromArgb(254, 75, 71));
		private Brush brushGridSelBack = new SolidBrush(Color.FromArgb(213, 225, 244));
		private Pen penGridLine = new Pen(Color.LightGray, 2);
		private Brush brushSortFlag = new SolidBrush(Color.White);
		private int sortFlagWidth = 11;
		private int sortFlagHeight = 6;
		private int sortFlagGap = 2;
		/// <summary>
		/// While true, selected rows get no selection colour and highlightRow is painted. When
		/// false, the reverse applies.
		/// </summary>
		private bool staticMode = true;
		public WideDataGridView() {
			InitializeComponent();

			DataGridViewCellStyle columnHeaderStyle = new DataGridViewCellStyle();
			DataGridViewCellStyle defaultCellStyle = new DataGridViewCellStyle();

			this.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			this.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
			this.BackgroundColor = Color.White;
			this.BorderStyle = BorderStyle.None;
			this.CellBorderStyle = DataGridViewCellBorderStyle.None;
			this.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
			
			columnHeaderStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			columnHeaderStyle.BackColor = SystemColors.Control;
			columnHeaderStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, FontStyle.Bold, GraphicsUnit.Point, 204);
			columnHeaderStyle.ForeColor = SystemColors.WindowText;
			columnHeaderStyle.Padding = new Padding(8, 12, 8, 12);
			columnHeaderStyle.SelectionBackColor = SystemColors.Highlight;
			columnHeaderStyle.SelectionForeColor = SystemColors.HighlightText;
			columnHeaderStyle.WrapMode = DataGridViewTriState.True;
			this.ColumnHeadersDefaultCellStyle = columnHeaderStyle;
			this.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			
			defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
			defaultCellStyle.BackColor = SystemColors.Window;
			defaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, FontStyle.Regular, GraphicsUnit.Point, 204);
			defaultCellStyle.ForeColor = SystemColors.ControlText;
			defaultCellStyle.Padding = new Padding(8, 8, 8, 8);
			defaultCellStyle.SelectionBackColor = SystemColors.Highlight;
			defaultCellStyle.SelectionForeColor = SystemColors.HighlightText;
			defaultCellStyle.WrapMode = DataGridViewTriState.False;
			this.DefaultCellStyle = defaultCellStyle;
			
			this.EnableHeadersVisualStyles = false;
			this.GridColor = Color.White;
			this.MultiSelect = false;
			this.ReadOnly = true;
			this.RowHeadersVisible = false;
			this.RowTemplate.Height = 24;
			this.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			this.AllowUserToAddRows = false;

			Sorted += new EventHandler(WideDataGridView_Sorted);
			Resize += new EventHandler(WideDataGridView_Resize);

			this.CellPainting += new DataGridViewCellPaintingEventHandler(WideDataGridView_CellPainting);

			labelWait = new Label();
			labelWait.Text = "@LoadingMsg";
			labelWait.Visible = false;
			labelWait.Font = new System.Drawing.Font(labelWait.Font.FontFamily, 10, labelWait.Font.Style);
			labelWait.TextAlign = ContentAlignment.MiddleCenter;
			labelWait.Dock = DockStyle.Fill;
			// The label is a docked child control, so showing it covers the whole grid.
			this.Controls.Add(labelWait);
		}

		private void InitializeComponent() {
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// 
			// WideDataGridView
			// 
			this.RowTemplate.Height = 24;
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);

		}
		/// <summary>
		/// Paints header and body cells completely and sets Handled, so the default painting never
		/// runs. The steps run in this order: background, header block, grid lines, text, then the
		/// sort arrow.
		/// </summary>
		private void WideDataGridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e) {
			bool bIsHeader = e.RowIndex == -1;
			// A row with no Tag never looks selected, which keeps the empty placeholder row plain.
			bool bIsSelected = !staticMode && (e.State & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected && Rows[e.RowIndex].Tag != null;
			// True for indexes 1, 3, 5 and so on, so every second row gets the banded colour.
			bool bIsEvenRow = e.RowIndex >= 0 && (e.RowIndex & 1) == 1;
			bool bIsSortedColumn = bIsHeader && (SortOrder != SortOrder.None) && (SortedColumn == Columns[e.ColumnIndex]);
			bool bIsHighlightedRow = !bIsHeader && staticMode && highlightRow != null && highlightRow == Rows[e.RowIndex];
			
			// The highlighted row wins over selection and banding.
			if(bIsHighlightedRow) {
				e.Graphics.FillRectangle(brushGridHighlightBack, e.CellBounds);
			}
			else if(bIsSelected || bIsEvenRow) {
				e.Graphics.FillRectangle(brushGridSelBack, e.CellBounds);
			}
			else {
				e.Graphics.FillRectangle(brushGridBack, e.CellBounds);
			}
			Rectangle rect = e.CellBounds;
			// The header block is inset from the cell. Column 0 starts 2px further right to clear
			// its left border line. For example, cell (0,0,100,40) in column 1 becomes (5,5,90,30)
			// and then (4,5,90,30) after the offset.
			if(bIsHeader) {
				int left = e.CellBounds.Left;
				int top = e.CellBounds.Top;
				int right = e.CellBounds.Right;
				int height = e.CellBounds.Bottom;
				if(e.ColumnIndex == 0) {
					left += 2;
				}
				rect = new Rectangle(left, top, right - left, height - top);
				rect.Inflate(-5, -5);
				rect.Offset(-1, 0);
				e.Graphics.FillRectangle(brushGridHeaderBack, rect);
			}
			if(bIsHeader) {
				// The pen is 2px wide, so lines are drawn at Top+1, Left+1, Right-1 and Bottom-1
				// to stay inside the cell. Only column 0 draws a left border; every other cell
				// relies on its left neighbour's right border.
				e.Graphics.DrawLine(penGridLine, e.CellBounds.Left, e.CellBounds.Top + 1, e.CellBounds.Right - 1, e.CellBounds.Top + 1);
			}
			if(e.ColumnIndex == 0) {
				e.Graphics.DrawLine(penGridLine, e.CellBounds.Left + 1, e.CellBounds.Top, e.CellBounds.Left + 1, e.CellBounds.Bottom);
			}
			e.Graphics.DrawLine(penGridLine, e.CellBounds.Left, e.CellBounds.Bottom - 1, e.CellBounds.Right - 1, e.CellBounds.Bottom - 1);
			e.Graphics.DrawLine(penGridLine, e.CellBounds.Right - 1, e.CellBounds.Top, e.CellBounds.Right - 1, e.CellBounds.Bottom);
			
			int sortFlagLeft = -1;
			if(e.Value != null) {
				Rectangle textRect = rect;
				TextFormatFlags txtFlagEllipse = TextFormatFlags.EndEllipsis | TextFormatFlags.HorizontalCenter | TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter;
				string strText;
				if(e.Value is CellData) {
					strText = (e.Value as CellData).displayText;
				}
				else {
					strText = e.Value.ToString();
				}
				// Line breaks become spaces because the text is drawn with SingleLine.
				if(strText.IndexOf('\n') >= 0) {
					strText = strText.Replace('\n', ' ');
				}
				if(strText.IndexOf('\r') >= 0) {
					strText = strText.Replace('\r', ' ');
				}
				// The arrow needs sortFlagWidth plus two gaps, 15px. If the text does not fit
				// alongside it, the arrow is pinned right and the text is narrowed so the ellipsis
				// applies. Otherwise text and arrow are centred as a group. For example, with
				// width 90 and text 40: freeSpace is 37, the offset is 18, the text spans X+18 to
				// X+58 and the arrow starts at X+60.
				if(bIsSortedColumn) {
					int textDisplayWidth = TextRenderer.MeasureText(e.Graphics, strText, e.CellStyle.Font, rect.Size, txtFlagEllipse).Width;
					if(textDisplayWidth + sortFlagGap * 2 + sortFlagWidth > rect.Width) {
						sortFlagLeft = rect.Right - sortFlagGap * 2 - sortFlagWidth;
						textRect.Width = rect.Width - sortFlagGap * 2 - sortFlagWidth;
					}
					else {
						int freeSpace = rect.Width - textDisplayWidth - sortFlagGap - sortFlagWidth;
						int textCenterOffset = freeSpace / 2;
						textRect.X += textCenterOffset;
						textRect.Width = textDisplayWidth;
						sortFlagLeft = textRect.Right + sortFlagGap;
					}
				}
				// Colours come from the fixed fields, not the cell style's fore colours: white in
				// headers, black in the body.
				TextRenderer.DrawText(e.Graphics, strText, e.CellStyle.Font, textRect, bIsHeader ? clrGridHeaderText : clrGridText, txtFlagEllipse);
			}
			else {
				// With no value, the arrow is centred horizontally.
				sortFlagLeft = rect.Left + rect.Width / 2 - sortFlagWidth / 2;
			}
			if(bIsSortedColumn) {
				Point[] sortFlagPoints;
				// Ascending draws an upward triangle and descending a downward one, both centred
				// vertically. For example, with rect top 5 and height 30, the ascending base is at
				// 5+15+3=23 and the apex at 23-7=16.
				if(this.SortOrder == SortOrder.Ascending) {
					int bottom = rect.Top + rect.Height/2 + sortFlagHeight/2;
					sortFlagPoints = new Point[] {new Point(sortFlagLeft, bottom), new Point(sortFlagLeft+1+sortFlagWidth/2, bottom - sortFlagHeight - 1), new Point(sortFlagLeft+1+sortFlagWidth, bottom) };
				}
				else {
					int top = rect.Top + rect.Height/2 - sortFlagHeight/2;
					sortFlagPoints = new Point[] {new Point(sortFlagLeft, top), new Point(sortFlagLeft+sortFlagWidth/2, top+sortFlagHeight), new Point(sortFlagLeft+sortFlagWidth, top) };
				}
				e.Graphics.FillPolygon(brushSortFlag, sortFlagPoints);
			}

			e.Handled = true;
		}

		/// <summary>
		/// Stores the header text and direction so SortWithLastSettings can reapply them. Any order
		/// other than Ascending is stored as Descending.
		/// </summary>
		private void WideDataGridView_Sorted(object sender, EventArgs e) {
			lastSortColumn = SortedColumn.HeaderText;
			if(SortOrder == SortOrder.Ascending) {
				lastSortDirection = ListSortDirection.Ascending;
			}
			else {
				lastSortDirection = ListSortDirection.Descending;
			}
			CenterRow(CurrentRow);
		}

		private void WideDataGridView_Resize(object sender, EventArgs e) {

		}

		public DataGridViewRow GetHighlightRow() {
			return highlightRow;
		}

		/// <summary>
		/// Returns -1 when no row is highlighted or that row has been removed from the grid. The
		/// index changes after each sort.
		/// </summary>
		public int GetHighlightRowIndex() {
			if(highlightRow == null) {
				return -1;
			}
			if(Rows.IndexOf(highlightRow) < 0) {
				return -1;
			}
			return highlightRow.Index;
		}

		public void SetHighlightRow(DataGridViewRow row) {
			highlightRow = row;
			// Repaints so the old highlight is cleared and the new one drawn.
			Invalidate();
		}
		/// <summary>
		/// Counts whole rows below the header, using the first row's height for every row. For
		/// example, height 300, header 40 and rows of 24 give 260/24 = 10.
		/// </summary>
		public int GetVisibleRowCount() {
			if(Rows.Count == 0) {
				return 0;
			}
			int tableHeight = nTableHeight;
			int rowHeight = Rows[0].Height;
			tableHeight -= ColumnHeadersHeight;
			return tableHeight / rowHeight;
		}
		/// <summary>
		/// The height is stored before CalcOptimalTableHeight runs because that method reads
		/// nTableHeight. With no rows, the requested bounds are used unchanged.
		/// </summary>
		public void SetTableBounds(Rectangle bounds) {
			nTableHeight = bounds.Height;
			int nOptHeight = CalcOptimalTableHeight();
			if(nOptHeight >= 0) {
				bounds.Height = nOptHeight;
			}
			this.Bounds = bounds;
		}
		/// <summary>
		/// Cuts the leftover pixels below the last whole row. In the example above, 260 - 10*24 =
		/// 20 are left over, so 280 is returned. It returns -1 when the grid is empty, meaning keep
		/// the current height.
		/// </summary>
		public int CalcOptimalTableHeight() {
			if(Rows.Count == 0) {
				return -1;
			}
			int tableHeight = nTableHeight;
			int rowHeight = Rows[0].Height;
			tableHeight -= ColumnHeadersHeight;
			int rowCount = tableHeight / rowHeight;
			return nTableHeight - (tableHeight - rowCount * rowHeight);
		}
		/// <summary>
		/// Reuses the stored height, so repeated calls do not shrink the table further.
		/// </summary>
		public void AdjustTableHeight() {
			int nOptHeight = CalcOptimalTableHeight();
			if(nOptHeight >= 0) {
				Height = nOptHeight;
			}
		}
		/// <summary>
		/// Update forces an immediate repaint, so the label appears before the caller's synchronous
		/// loading work starts. Leaving wait mode restores both scrollbars.
		/// </summary>
		public void SetWaitMode(bool bWaitMode) {
			if(bWaitMode) {
				this.ScrollBars = ScrollBars.None;
				labelWait.Visible = true;
				labelWait.Update();
				Update();
			}
			else {
				this.ScrollBars = ScrollBars.Both;
				labelWait.Visible = false;
			}
		}
		/// <summary>
		/// The direction also becomes the remembered direction until a sort replaces it.
		/// </summary>
		public void SetSortDefaultSettings(int initialSortColumnIndex, ListSortDirection sortDirection) {
			this.initialSortColumnIndex = initialSortColumnIndex;
			lastSortDirection = sortDirection;
		}
		/// <summary>
		/// Clears only the column; the remembered direction stays.
		/// </summary>
		public void ResetSortHistory() {
			lastSortColumn = null;
		}
		/// <summary>
		/// Searches the current columns for the remembered header text, and the first match wins.
		/// Falls back to initialSortColumnIndex when nothing is remembered or nothing matches, so
		/// that index must exist when this runs. Sort then raises Sorted, which records the
		/// settings again.
		/// </summary>
		public void SortWithLastSettings() {
			// при сортировке сохраняется CurrentCell, и таблица подгоняется автоматом
			// к этой ячейке, если нужно - к тому же индексу. чтобы получить
			// программирровку по центру - нужен вызов CenterRow после сортировки,
			// мы это делаем в эвенте WideDataGridView_Sorted
			int sortColumnIndex = -1;
			if(lastSortColumn != null) {
				foreach(DataGridViewColumn column in Columns) {
					if(column.HeaderText == lastSortColumn) {
						sortColumnIndex = column.Index;
						break;
					}
				}
			}
			if(sortColumnIndex < 0) {
				Sort(Columns[initialSortColumnIndex], lastSortDirection);
			}
			else {
				Sort(Columns[sortColumnIndex], lastSortDirection);
			}
		}
		/// <summary>
		/// Scrolls the row towards the middle. For example, row 20 with 10 visible rows gives first
		/// row 20-4=16. The result is clamped at 0.
		/// </summary>
		public void CenterRow(DataGridViewRow row) {
			if(row == null) {
				return;
			}
			int index = row.Index - (GetVisibleRowCount() - 1)/2;
			if(index < 0) {
				index = 0;
			}
			FirstDisplayedCell = Rows[index].Cells[0];
		}
		/// <summary>
		/// AddRows tags every data row with its id, so a single untagged row is the new-row
		/// placeholder shown when nothing was loaded.
		/// </summary>
		public bool ContainsData() {
			if(Rows.Count == 0) {
				return false;
			}
			if(Rows.Count > 1) {
				return true;
			}
			if(Rows[0].Tag != null) {
				return true;
			}
			return false;
		}
		private CellData CreateCellObject(string columnName, object value) {
			// DBNull becomes null so database nulls sort first in CompareTo.
			if(value == DBNull.Value) {
				value = null;
			}
			CellData cellData = new CellData();
			cellData.displayText = Utils.GetCellText(columnName, value);
			cellData.sortValue = value;
			return cellData;
		}
		/// <summary>
		/// Columns are created from the names only on the first call, and later calls append rows
		/// to the existing columns by position. Reads the entity from its current position until
		/// EOF and advances it. Throws if a requested column is missing from the entity's table.
		/// </summary>
		public void AddRows(BusinessEntity entity, string[] columnNames, string idColumnName, int selectObjectId) {
			this.AllowUserToAddRows = false;

			if(Columns.Count == 0) {
				foreach(string columnName in columnNames) {
					Columns.Add(columnName, sys_outputs.GetStr(columnName));
				}
			}
			DataGridViewRow selectedRow = null;
			while(!entity.EOF) {
				object[] cellObjects = new object[columnNames.Length];
				for(int i=0; i<columnNames.Length; i++) {
					string columnName = columnNames[i];
					if(!entity.DefaultView.Table.Columns.Contains(columnName)) {
						throw new Exception("Column name " + columnName + " not found");
					}
					cellObjects[i] = CreateCellObject(columnName, entity.GetColumn(columnName));
				}
				int rowIndex = Rows.Add(cellObjects);
				// The id column must hold a boxed int for this unboxing cast.
				Rows[rowIndex].Tag = (int)entity.GetColumn(idColumnName);
				if(selectObjectId == (int)Rows[rowIndex].Tag) {
					selectedRow = Rows[rowIndex];
				}
				entity.MoveNext();
			}
			// Making the row current before sorting lets the sort keep it current.
			if(selectedRow != null) {
				CurrentCell = selectedRow.Cells[0];
			}
			SortWithLastSettings();

			// With no data, AllowUserToAddRows shows the placeholder row that ContainsData
			// detects.
			if(ContainsData()) {
				if(selectedRow == null) {
					CurrentCell = Rows[0].Cells[0];
				}
			}
			else {
				AllowUserToAddRows = true;
			}
			AdjustTableHeight();
		}
		/// <summary>
		/// Starts from the existing values, so columns the entity lacks keep their old data. Grid
		/// column Names are matched against the entity's column names.
		/// </summary>
		public void UpdateRow(DataGridViewRow row, BusinessEntity entity) {
			object[] cellObjects = new object[Columns.Count];
			for(int i = 0; i < Columns.Count; i++) {
				cellObjects[i] = row.Cells[i].Value;
			}
			for(int i = 0; i < Columns.Count; i++) {
				string columnName = Columns[i].Name;
				if(entity.DefaultView.Table.Columns.Contains(columnName)) {
					cellObjects[i] = CreateCellObject(columnName, entity.GetColumn(columnName));
				}
			}
			row.SetValues(cellObjects);
		}
		/// <summary>
		/// Acts only on a current row that carries an id. A negative classId is looked up by
		/// loading the object. Deletion removes the row; a change reloads the object and sorts
		/// again so the row moves to its new place.
		/// </summary>
		public void EditObjectRow(int municipalityId, int classId) {
			if(CurrentRow == null || CurrentRow.Tag == null) {
				return;
			}
			int objectId = (int)CurrentRow.Tag;
			if(classId < 0) {
				t_civil_protection_objects cpObject = new t_civil_protection_objects();
				if(!cpObject.Load(objectId)) {
					Utils.ErrorBox(this, "Object id=" + objectId + " not found");
					return;
				}
				classId = cpObject.Cpo_cpc_id;
			}
			ObjectDetailsForm objDetailsForm = new ObjectDetailsForm(false, municipalityId, classId, objectId);
			FormActivator.ShowObjectDetailsForm(objDetailsForm, FindForm());
			if(objDetailsForm.GetReturnData().Deleted) {
				// Clearing first stops highlightRow from pointing at the removed row.
				SetHighlightRow(null);
				Rows.Remove(CurrentRow);
			}
			else if(objDetailsForm.GetReturnData().DataChanged) {
				t_civil_protection_objects cpObject = new t_civil_protection_objects();
				try {
					// Load failures are shown in a message box and the row is left unchanged.
					if(!cpObject.LoadWithDetailsAndClass(-1, -1, objectId)) {
						Utils.ErrorBox(this, "Object id=" + objectId + " not found");
						return;
					}
				}
				catch(Exception ex) {
					Utils.ErrorBox(this, ex.Message);
					return;
				}
				UpdateRow(CurrentRow, cpObject);
				SortWithLastSettings();
			}
		}
	}
}
