using System.Windows.Forms;

namespace CivilProt
{
    partial class ObjectSelectionDlg
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.treeClasses = new CivilProt.ClassTreeControl();
            this.gridObjects = new CivilProt.ObjectDataGridView();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridObjects)).BeginInit();
            this.SuspendLayout();
            // 
            // treeClasses
            // 
            this.treeClasses.HideSelection = false;
            this.treeClasses.Location = new System.Drawing.Point(12, 12);
            this.treeClasses.Name = "treeClasses";
            this.treeClasses.Size = new System.Drawing.Size(250, 400);
            this.treeClasses.TabIndex = 0;
            // 
            // gridObjects
            // 
            this.gridObjects.Location = new System.Drawing.Point(274, 12);
            this.gridObjects.Name = "gridObjects";
            this.gridObjects.Size = new System.Drawing.Size(434, 400);
            this.gridObjects.TabIndex = 1;
            this.gridObjects.CurrentCellChanged += new System.EventHandler(this.gridObjects_CurrentCellChanged);
            // 
            // buttonOK
            // 
            this.buttonOK.AutoSize = true;
            this.buttonOK.Location = new System.Drawing.Point(552, 421);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 27);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.AutoSize = true;
            this.buttonCancel.Location = new System.Drawing.Point(633, 421);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 27);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // ObjectSelectionDlg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(720, 460);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.gridObjects);
            this.Controls.Add(this.treeClasses);
            this.Name = "ObjectSelectionDlg";
            this.Text = "@ObjectSelectionDlg";
            this.Load += new System.EventHandler(this.ObjectSelectionDlg_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridObjects)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private CivilProt.ClassTreeControl treeClasses;
        private CivilProt.ObjectDataGridView gridObjects;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
