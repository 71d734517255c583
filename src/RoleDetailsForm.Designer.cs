namespace CivilProt
{
    partial class RoleDetailsForm
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabber = new System.Windows.Forms.TabControl();
            this.tabMain = new System.Windows.Forms.TabPage();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonCancelEdit = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonEdit = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.tabRoles = new System.Windows.Forms.TabPage();
            this.gridRoles = new System.Windows.Forms.DataGridView();
            this.Role = new System.Windows.Forms.DataGridViewLinkColumn();
            this.Object = new System.Windows.Forms.DataGridViewLinkColumn();
            this.Delete = new System.Windows.Forms.DataGridViewButtonColumn();
            this.buttonCancel2 = new System.Windows.Forms.Button();
            this.labelWait = new System.Windows.Forms.Label();
            this.tabber.SuspendLayout();
            this.tabMain.SuspendLayout();
            this.tabRoles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridRoles)).BeginInit();
            this.SuspendLayout();
            // 
            // tabber
            // 
            this.tabber.Controls.Add( this.tabMain );
            this.tabber.Controls.Add( this.tabRoles );
            this.tabber.Location = new System.Drawing.Point( 12, 12 );
            this.tabber.Name = "tabber";
            this.tabber.SelectedIndex = 0;
            this.tabber.Size = new System.Drawing.Size( 416, 436 );
            this.tabber.TabIndex = 0;
            this.tabber.Visible = false;
            this.tabber.Selecting += new System.Windows.Forms.TabControlCancelEventHandler( this.tabber_Selecting );
            // 
            // tabMain
            // 
            this.tabMain.Controls.Add( this.buttonDelete );
            this.tabMain.Controls.Add( this.buttonCancelEdit );
            this.tabMain.Controls.Add( this.buttonSave );
            this.tabMain.Controls.Add( this.buttonEdit );
            this.tabMain.Controls.Add( this.buttonCancel );
            this.tabMain.Location = new System.Drawing.Point( 4, 25 );
            this.tabMain.Name = "tabMain";
            this.tabMain.Padding = new System.Windows.Forms.Padding( 3 );
            this.tabMain.Size = new System.Drawing.Size( 408, 407 );
            this.tabMain.TabIndex = 0;
            this.tabMain.Text = "@TabMain";
            this.tabMain.UseVisualStyleBackColor = true;
            // 
            // buttonDelete
            // 
            this.buttonDelete.AutoSize = true;
            this.buttonDelete.Location = new System.Drawing.Point( 201, 344 );
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size( 75, 27 );
            this.buttonDelete.TabIndex = 4;
            this.buttonDelete.Text = "Delete";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler( this.buttonDelete_Click );
            // 
            // buttonCancelEdit
            // 
            this.buttonCancelEdit.AutoSize = true;
            this.buttonCancelEdit.Location = new System.Drawing.Point( 307, 344 );
            this.buttonCancelEdit.Name = "buttonCancelEdit";
            this.buttonCancelEdit.Size = new System.Drawing.Size( 75, 27 );
            this.buttonCancelEdit.TabIndex = 3;
            this.buttonCancelEdit.Text = "Cancel";
            this.buttonCancelEdit.UseVisualStyleBackColor = true;
            this.buttonCancelEdit.Click += new System.EventHandler( this.buttonCancelEdit_Click );
            // 
            // buttonSave
            // 
            this.buttonSave.AutoSize = true;
            this.buttonSave.Location = new System.Drawing.Point( 237, 363 );
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size( 75, 27 );
            this.buttonSave.TabIndex = 2;
            this.buttonSave.Text = "Save";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler( this.buttonSave_Click );
            // 
            // buttonEdit
            // 
            this.buttonEdit.AutoSize = true;
            this.buttonEdit.Location = new System.Drawing.Point( 318, 363 );
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new System.Drawing.Size( 75, 27 );
            this.buttonEdit.TabIndex = 1;
            this.buttonEdit.Text = "Edit";
            this.buttonEdit.UseVisualStyleBackColor = true;
            this.buttonEdit.Click += new System.EventHandler( this.buttonEdit_Click );
            // 
            // buttonCancel
            // 
            this.buttonCancel.AutoSize = true;
            this.buttonCancel.Location = new System.Drawing.Point( 15, 363 );
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size( 61, 27 );
            this.buttonCancel.TabIndex = 0;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler( this.buttonCancel_Click );
            // 
            // tabRoles
            // 
            this.tabRoles.Controls.Add( this.gridRoles );
            this.tabRoles.Controls.Add( this.buttonCancel2 );
            this.tabRoles.Location = new System.Drawing.Point( 4, 25 );
            this.tabRoles.Name = "tabRoles";
            this.tabRoles.Padding = new System.Windows.Forms.Padding( 3 );
            this.tabRoles.Size = new System.Drawing.Size( 408, 407 );
            this.tabRoles.TabIndex = 1;
            this.tabRoles.Text = "@TabRoles";
            this.tabRoles.UseVisualStyleBackColor = true;
            // 
            // gridRoles
            // 
            this.gridRoles.AllowUserToAddRows = false;
            this.gridRoles.AllowUserToDeleteRows = false;
            this.gridRoles.AllowUserToResizeRows = false;
            this.gridRoles.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridRoles.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.gridRoles.BackgroundColor = System.Drawing.Color.White;
            this.gridRoles.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridRoles.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font( "Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ( (byte)( 204 ) ) );
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.Padding = new System.Windows.Forms.Padding( 8, 12, 8, 12 );
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridRoles.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gridRoles.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridRoles.Columns.AddRange( new System.Windows.Forms.DataGridViewColumn[] {
            this.Role,
            this.Object,
            this.Delete} );
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font( "Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 204 ) ) );
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.Padding = new System.Windows.Forms.Padding( 8 );
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridRoles.DefaultCellStyle = dataGridViewCellStyle2;
            this.gridRoles.EnableHeadersVisualStyles = false;
            this.gridRoles.GridColor = System.Drawing.Color.Black;
            this.gridRoles.Location = new System.Drawing.Point( 15, 20 );
            this.gridRoles.MultiSelect = false;
            this.gridRoles.Name = "gridRoles";
            this.gridRoles.ReadOnly = true;
            this.gridRoles.RowHeadersVisible = false;
            this.gridRoles.RowTemplate.Height = 24;
            this.gridRoles.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.gridRoles.Size = new System.Drawing.Size( 378, 338 );
            this.gridRoles.TabIndex = 1;
            this.gridRoles.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler( this.gridRoles_CellContentClick );
            // 
            // Role
            // 
            this.Role.HeaderText = "Role";
            this.Role.Name = "Role";
            this.Role.ReadOnly = true;
            this.Role.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Role.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // Object
            // 
            this.Object.HeaderText = "Object";
            this.Object.Name = "Object";
            this.Object.ReadOnly = true;
            // 
            // Delete
            // 
            this.Delete.HeaderText = "Delete";
            this.Delete.Name = "Delete";
            this.Delete.ReadOnly = true;
            // 
            // buttonCancel2
            // 
            this.buttonCancel2.AutoSize = true;
            this.buttonCancel2.Location = new System.Drawing.Point( 15, 364 );
            this.buttonCancel2.Name = "buttonCancel2";
            this.buttonCancel2.Size = new System.Drawing.Size( 61, 27 );
            this.buttonCancel2.TabIndex = 0;
            this.buttonCancel2.Text = "Cancel";
            this.buttonCancel2.UseVisualStyleBackColor = true;
            this.buttonCancel2.Click += new System.EventHandler( this.buttonCancel2_Click );
            // 
            // labelWait
            // 
            this.labelWait.Font = new System.Drawing.Font( "Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 204 ) ) );
            this.labelWait.Location = new System.Drawing.Point( 319, 9 );
            this.labelWait.Name = "labelWait";
            this.labelWait.Size = new System.Drawing.Size( 100, 23 );
            this.labelWait.TabIndex = 1;
            this.labelWait.Text = "@LoadingMsg";
            this.labelWait.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // RoleDetailsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 8F, 16F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 440, 460 );
            this.Controls.Add( this.labelWait );
            this.Controls.Add( this.tabber );
            this.Name = "RoleDetailsForm";
            this.Text = "@RoleDetailsDlg";
            this.Shown += new System.EventHandler( this.RoleDetailsForm_Shown );
            this.Load += new System.EventHandler( this.RoleDetailsForm_Load );
            this.tabber.ResumeLayout( false );
            this.tabMain.ResumeLayout( false );
            this.tabMain.PerformLayout();
            this.tabRoles.ResumeLayout( false );
            this.tabRoles.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridRoles)).EndInit();
            this.ResumeLayout( false );

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl tabber;
        private System.Windows.Forms.TabPage tabMain;
        private System.Windows.Forms.TabPage tabRoles;
        private System.Windows.Forms.Button buttonEdit;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonCancel2;
        private System.Windows.Forms.DataGridView gridRoles;
        private System.Windows.Forms.Button buttonCancelEdit;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Label labelWait;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.DataGridViewLinkColumn Role;
        private System.Windows.Forms.DataGridViewLinkColumn Object;
        private System.Windows.Forms.DataGridViewButtonColumn Delete;
    }
}
