using System;
using System.Windows.Forms;

namespace CivilProt
{
  partial class SplashForm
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SplashForm));
      this.comboMunicipality = new System.Windows.Forms.ComboBox();
      this.labelMunicipality = new System.Windows.Forms.Label();
      this.buttonGo = new System.Windows.Forms.Button();
      this.labelSplashText = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // comboMunicipality
      // 
      this.comboMunicipality.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboMunicipality.FormattingEnabled = true;
      this.comboMunicipality.Location = new System.Drawing.Point(235, 242);
      this.comboMunicipality.Margin = new System.Windows.Forms.Padding(2);
      this.comboMunicipality.Name = "comboMunicipality";
      this.comboMunicipality.Size = new System.Drawing.Size(115, 21);
      this.comboMunicipality.TabIndex = 0;
      // 
      // labelMunicipality
      // 
      this.labelMunicipality.AutoSize = true;
      this.labelMunicipality.BackColor = System.Drawing.Color.Transparent;
      this.labelMunicipality.Location = new System.Drawing.Point(233, 226);
      this.labelMunicipality.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
      this.labelMunicipality.Name = "labelMunicipality";
      this.labelMunicipality.Size = new System.Drawing.Size(87, 13);
      this.labelMunicipality.TabIndex = 1;
      this.labelMunicipality.Text = "@MunicipalityCB";
      // 
      // buttonGo
      // 
      this.buttonGo.AutoSize = true;
      this.buttonGo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.buttonGo.Location = new System.Drawing.Point(354, 242);
      this.buttonGo.Margin = new System.Windows.Forms.Padding(2);
      this.buttonGo.Name = "buttonGo";
      this.buttonGo.Size = new System.Drawing.Size(31, 23);
      this.buttonGo.TabIndex = 2;
      this.buttonGo.Text = "Go";
      this.buttonGo.UseVisualStyleBackColor = true;
      this.buttonGo.Click += new System.EventHandler(this.buttonGo_Click);
      // 
      // labelSplashText
      // 
      this.labelSplashText.BackColor = System.Drawing.Color.Transparent;
      this.labelSplashText.Location = new System.Drawing.Point(11, 163);
      this.labelSplashText.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
      this.labelSplashText.Name = "labelSplashText";
      this.labelSplashText.Size = new System.Drawing.Size(372, 76);
      this.labelSplashText.TabIndex = 3;
      this.labelSplashText.Text = "@SplashText";
      // 
      // SplashForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
      this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
      this.ClientSize = new System.Drawing.Size(394, 274);
      this.ControlBox = false;
      this.Controls.Add(this.labelSplashText);
      this.Controls.Add(this.buttonGo);
      this.Controls.Add(this.labelMunicipality);
      this.Controls.Add(this.comboMunicipality);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Margin = new System.Windows.Forms.Padding(2);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "SplashForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion

    private System.Windows.Forms.ComboBox comboMunicipality;
    private System.Windows.Forms.Label labelMunicipality;
    private System.Windows.Forms.Button buttonGo;
    private System.Windows.Forms.Label labelSplashText;
  }
}
