/*
 * A panel holding the search box and the municipality and function drop-downs; it turns user
 * actions into three events and lays the controls out again on every resize. The constructor fills
 * both combos and picks the default selections, and the last constructed panel becomes the static
 * Instance. Selecting a combo item raises MunicipalityChanged or FunctionChanged with the id read
 * back from the item. The search button and the Return key raise ActivateSearchScreen with the
 * trimmed text. InitControlLayout sizes the drop-downs from their item text, which UpdateLayout
 * then uses as preferred widths, so it belongs after the combos are filled.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace CivilProt
{
    /// <summary>
    /// Provides controls for location selection and search.
    /// </summary>
    class ToolbarView : Panel {
        public delegate void MunicipalityChangedEventHandler(Object source, int municipalityId);
        public event MunicipalityChangedEventHandler MunicipalityChanged;

        public delegate void FunctionChangedEventHandler(Object source, int functionId);
        public event FunctionChangedEventHandler FunctionChanged;

        public delegate void ActivateSearchScreenEventHandler(Object source, String searchText);
        public event ActivateSearchScreenEventHandler ActivateSearchScreen;

        private Label labelMunicipality;
        private ComboBox comboMunicipality;
        private Label labelFunction;
        private ComboBox comboFunction;
        private Button buttonSearch;
        private TextBox textSearch;
        private Label labelSearch;

        // ToolbarView is a singleton
        private static ToolbarView instance;

        public ToolbarView() {
            InitializeComponent();
            instance = this;
            
            // initialize controls
            this.BackColor = Utils.GetAppBackColor();
            this.Controls.Add(labelSearch);
            this.Controls.Add(textSearch);
            this.Controls.Add(buttonSearch);
            this.Controls.Add(labelMunicipality);
            this.Controls.Add(comboMunicipality);
            this.Controls.Add(labelFunction);
            this.Controls.Add(comboFunction);

            // Setting SelectedIndex to 0 below needs at least one item. It also fires
            // comboMunicipality_SelectedIndexChanged, but no subscriber can be attached inside the
            // constructor, so that handler's null check skips the event.
            sys_municipalities.Init(comboMunicipality, true);

            // default selection of municipality is the first item
            comboMunicipality.SelectedIndex = 0;

            // Set with -1 matches only the All entry, which Init adds when useAll is true and
            // there are at least two functions; otherwise no item matches and the combo stays
            // unselected.
            sys_support_functions.Init(comboFunction, true);

            // default selection of function is -1
            sys_support_functions.Set(comboFunction, -1);
        }

        // the instance of the toolbar
        public static ToolbarView Instance {
            get { return instance; }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.labelMunicipality = new System.Windows.Forms.Label();
            this.comboMunicipality = new System.Windows.Forms.ComboBox();
            this.labelFunction = new System.Windows.Forms.Label();
            this.comboFunction = new System.Windows.Forms.ComboBox();
            this.buttonSearch = new System.Windows.Forms.Button();
            this.textSearch = new System.Windows.Forms.TextBox();
            this.labelSearch = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelMunicipality
            // 
            this.labelMunicipality.AutoSize = true;
            this.labelMunicipality.Location = new System.Drawing.Point(0, 0);
            this.labelMunicipality.Name = "labelMunicipality";
            this.labelMunicipality.Size = new System.Drawing.Size(100, 23);
            this.labelMunicipality.TabIndex = 0;
            this.labelMunicipality.Text = "@MunicipalityCB";
            // 
            // comboMunicipality
            // 
            this.comboMunicipality.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboMunicipality.DropDownWidth = 10;
            this.comboMunicipality.FormattingEnabled = true;
            this.comboMunicipality.Location = new System.Drawing.Point(0, 0);
            this.comboMunicipality.Name = "comboMunicipality";
            this.comboMunicipality.Size = new System.Drawing.Size(121, 25);
            this.comboMunicipality.TabIndex = 0;
            this.comboMunicipality.SelectedIndexChanged += new System.EventHandler(this.comboMunicipality_SelectedIndexChanged);
            // 
            // labelFunction
            // 
            this.labelFunction.AutoSize = true;
            this.labelFunction.Location = new System.Drawing.Point(0, 0);
            this.labelFunction.Name = "labelFunction";
            this.labelFunction.Size = new System.Drawing.Size(100, 23);
            this.labelFunction.TabIndex = 0;
            this.labelFunction.Text = "@FunctionCB";
            // 
            // comboFunction
            // 
            this.comboFunction.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboFunction.DropDownWidth = 10;
            this.comboFunction.FormattingEnabled = true;
            this.comboFunction.Location = new System.Drawing.Point(0, 0);
            this.comboFunction.MaxDropDownItems = 20;
            this.comboFunction.Name = "comboFunction";
            this.comboFunction.Size = new System.Drawing.Size(121, 25);
            this.comboFunction.TabIndex = 0;
            this.comboFunction.SelectedIndexChanged += new System.EventHandler(this.comboFunction_SelectedIndexChanged);
            // 
            // buttonSearch
            // 
            this.buttonSearch.AutoSize = true;
            this.buttonSearch.Location = new System.Drawing.Point(0, 0);
            this.buttonSearch.Name = "buttonSearch";
            this.buttonSearch.Size = new System.Drawing.Size(5, 5);
            this.buttonSearch.TabIndex = 0;
            this.buttonSearch.Text = "GO";
            this.buttonSearch.UseVisualStyleBackColor = true;
            this.buttonSearch.Click += new System.EventHandler(this.buttonSearch_Click);
            // 
            // textSearch
            // 
            this.textSearch.Location = new System.Drawing.Point(0, 0);
            this.textSearch.Name = "textSearch";
            this.textSearch.Size = new System.Drawing.Size(100, 22);
            this.textSearch.TabIndex = 0;
            this.textSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textSearch_KeyDown);
            // 
            // labelSearch
            // 
            this.labelSearch.AutoSize = true;
            this.labelSearch.Location = new System.Drawing.Point(0, 0);
            this.labelSearch.Name = "labelSearch";
            this.labelSearch.Size = new System.Drawing.Size(100, 23);
            this.labelSearch.TabIndex = 0;
            this.labelSearch.Text = "@Search";
            // 
            // ToolbarView
            // 
            this.Resize += new System.EventHandler(this.ToolbarView_Resize);
            this.ResumeLayout(false);
        }

        private void ToolbarView_Resize(object sender, EventArgs e) {
            UpdateLayout();
        }
        #endregion

        private void comboMunicipality_SelectedIndexChanged(object sender, EventArgs e) {
            int municipalityId = sys_municipalities.Get(comboMunicipality);
            if (MunicipalityChanged != null)
                MunicipalityChanged(this, municipalityId);
        }

        private void comboFunction_SelectedIndexChanged(object sender, EventArgs e) {
            int functionId = sys_support_functions.Get(comboFunction);
            if (FunctionChanged != null)
                FunctionChanged(this, functionId);
        }

        // resize top and bottom boxes so that they won't overlap
        public void InitControlLayout() {
            // Each drop-down is as wide as the larger of its longest item text plus arrow room and
            // 1.2 times its label; e.g. items measuring 150 px with a 100 px label give max(150 +
            // arrow, 120).
            comboMunicipality.DropDownWidth = Math.Max(Utils.CalcWidthForDropDown(comboMunicipality), (int)(labelMunicipality.Width * 1.2));
            comboFunction.DropDownWidth = Math.Max(Utils.CalcWidthForDropDown(comboFunction), (int)(labelFunction.Width * 1.2));
            // With a single municipality there is nothing to choose, so its label and combo are
            // hidden and UpdateLayout gives them zero width.
            if (comboMunicipality.Items.Count == 1) {
                labelMunicipality.Visible = false;
                comboMunicipality.Visible = false;
            }
            UpdateLayout();
        }

        public int GetPreferredHeight() {
            int ctrlIndent = Utils.GetCtrlIndent();
            // One label-over-combo stack, plus an indent above and below and the 2 px gap that
            // UpdateLayout leaves between label and combo.
            return labelFunction.Height + comboFunction.Height + ctrlIndent * 2 + 2;
        }

        public int GetMunicipality() {
            return sys_municipalities.Get(comboMunicipality);
        }

        public void SetMunicipality(int municipalityId) {
            sys_municipalities.Set(comboMunicipality, municipalityId);
        }

        public int GetFunction() {
            return sys_support_functions.Get(comboFunction);
        }

        private void UpdateLayout() {
            this.SuspendLayout();
            int ctrlIndent = Utils.GetCtrlIndent();

            // search textbox & municipality & function combos
            int searchWidth = textSearch.Height * 6 + ctrlIndent + buttonSearch.Width;
            int municipalityWidth = comboMunicipality.DropDownWidth;
            if (comboMunicipality.Items.Count == 1)
                municipalityWidth = 0; // single municipality so leave some space for search
            int functionWidth = comboFunction.DropDownWidth;
            // delta is the number of pixels by which the three preferred widths plus four indents
            // overflow the client width.
            int delta = searchWidth + municipalityWidth + functionWidth + ctrlIndent * 4 - this.ClientSize.Width;
            if (delta > 0) {
                int totalWidth = searchWidth + municipalityWidth + functionWidth;
                // Each width shrinks by its share of the total; e.g. widths 200, 100 and 100 with
                // delta 40 lose 20, 10 and 10. Integer division can leave a pixel or two of
                // overflow.
                searchWidth -= delta * searchWidth / totalWidth;
                municipalityWidth -= delta * municipalityWidth / totalWidth;
                functionWidth -= delta * functionWidth / totalWidth;
            }
            // search cntrols
            labelSearch.Top = ctrlIndent;
            labelSearch.Left = ctrlIndent;
            labelSearch.Width = searchWidth;
            // The +2 gap below each label matches the +2 in GetPreferredHeight.
            textSearch.Top = labelSearch.Bottom + 2;
            textSearch.Left = ctrlIndent;
            // The text box gets the search width minus the button and a half-indent gap; the next
            // line centres the button vertically on the text box.
            textSearch.Width = searchWidth - buttonSearch.Width - ctrlIndent / 2;
            buttonSearch.Top = textSearch.Top - (buttonSearch.Height - textSearch.Height) / 2;
            buttonSearch.Left = textSearch.Right + ctrlIndent / 2;
            // function controls
            labelFunction.Top = ctrlIndent;
            // Layout runs from the right edge: the function stack ends one indent before the
            // client edge, and the municipality stack ends one indent before the function stack.
            labelFunction.Left = this.ClientSize.Width - ctrlIndent - functionWidth;
            labelFunction.Width = this.ClientSize.Width - ctrlIndent - labelFunction.Left;
            comboFunction.Top = labelFunction.Bottom + 2;
            comboFunction.Left = labelFunction.Left;
            comboFunction.Width = this.ClientSize.Width - ctrlIndent - labelFunction.Left;
            // municipality controls
            labelMunicipality.Top = ctrlIndent;
            // With municipalityWidth 0 this stack collapses to zero width just left of the
            // function label, and it is hidden anyway.
            labelMunicipality.Left = labelFunction.Left - ctrlIndent - municipalityWidth;
            labelMunicipality.Width = labelFunction.Left - ctrlIndent - labelMunicipality.Left;
            comboMunicipality.Top = labelMunicipality.Bottom + 2;
            comboMunicipality.Left = labelMunicipality.Left;
            comboMunicipality.Width = labelFunction.Left - ctrlIndent - labelMunicipality.Left;

            this.ResumeLayout(false);
        }

        // handle search button button
        private void buttonSearch_Click(object sender, EventArgs e) {
            String searchText = textSearch.Text.Trim();
            // Writing the trimmed text back makes the box show exactly what subscribers receive.
            textSearch.Text = searchText;

            if( ActivateSearchScreen != null )
              ActivateSearchScreen(this, searchText);
        }

        // handle enter key 
        private void textSearch_KeyDown(object sender, KeyEventArgs e) {
            // PerformClick sends Return through buttonSearch_Click, so both paths raise
            // ActivateSearchScreen the same way.
            if (e.KeyCode == Keys.Return)
                buttonSearch.PerformClick();
        }
    }
}
