namespace TorvoZo.ApplicationBase.ContactGui
{
  partial class AddressInfoCtrl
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

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.Windows.Forms.Label lblAddress1stLine;
      System.Windows.Forms.Label lblAddress2ndLine;
      System.Windows.Forms.Label lblAddress3rdLine;
      System.Windows.Forms.Label lblAddress4thLine;
      System.Windows.Forms.Label lblCountryCode;
      System.Windows.Forms.Label lblCity;
      System.Windows.Forms.Label lblRegionName;
      System.Windows.Forms.Label lblZipCode;
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddressInfoCtrl));
      this.AddressBindingSource = new System.Windows.Forms.BindingSource(this.components);
      this.tbxAddress2ndLine = new System.Windows.Forms.TextBox();
      this.tbxAddress3rdLine = new System.Windows.Forms.TextBox();
      this.tbxAddress4thLine = new System.Windows.Forms.TextBox();
      this.tbxRegionName = new System.Windows.Forms.TextBox();
      this.tbxZipCode = new System.Windows.Forms.TextBox();
      this.tbxAddress1stLine = new System.Windows.Forms.TextBox();
      this.tbxCity = new System.Windows.Forms.TextBox();
      this.tbxCountry = new System.Windows.Forms.TextBox();
      this.panelContent = new System.Windows.Forms.Panel();
      lblAddress1stLine = new System.Windows.Forms.Label();
      lblAddress2ndLine = new System.Windows.Forms.Label();
      lblAddress3rdLine = new System.Windows.Forms.Label();
      lblAddress4thLine = new System.Windows.Forms.Label();
      lblCountryCode = new System.Windows.Forms.Label();
      lblCity = new System.Windows.Forms.Label();
      lblRegionName = new System.Windows.Forms.Label();
      lblZipCode = new System.Windows.Forms.Label();
      ((System.ComponentModel.ISupportInitialize)(this.AddressBindingSource)).BeginInit();
      this.panelContent.SuspendLayout();
      this.SuspendLayout();
      // 
      // lblAddress1stLine
      // 
      resources.ApplyResources(lblAddress1stLine, "lblAddress1stLine");
      lblAddress1stLine.Name = "lblAddress1stLine";
      // 
      // lblAddress2ndLine
      // 
      resources.ApplyResources(lblAddress2ndLine, "lblAddress2ndLine");
      lblAddress2ndLine.Name = "lblAddress2ndLine";
      // 
      // lblAddress3rdLine
      // 
      resources.ApplyResources(lblAddress3rdLine, "lblAddress3rdLine");
      lblAddress3rdLine.Name = "lblAddress3rdLine";
      // 
      // lblAddress4thLine
      // 
      resources.ApplyResources(lblAddress4thLine, "lblAddress4thLine");
      lblAddress4thLine.Name = "lblAddress4thLine";
      // 
      // lblCountryCode
      // 
      resources.ApplyResources(lblCountryCode, "lblCountryCode");
      lblCountryCode.Name = "lblCountryCode";
      // 
      // lblCity
      // 
      resources.ApplyResources(lblCity, "lblCity");
      lblCity.Name = "lblCity";
      // 
      // lblRegionName
      // 
      resources.ApplyResources(lblRegionName, "lblRegionName");
      lblRegionName.Name = "lblRegionName";
      // 
      // lblZipCode
      // 
      resources.ApplyResources(lblZipCode, "lblZipCode");
      lblZipCode.Name = "lblZipCode";
      // 
      // AddressBindingSource
      // 
      this.AddressBindingSource.AllowNew = true;
      this.AddressBindingSource.DataSource = typeof(TorvoZo.Oss.Common.Address);
      // 
      // tbxAddress2ndLine
      // 
      resources.ApplyResources(this.tbxAddress2ndLine, "tbxAddress2ndLine");
      this.tbxAddress2ndLine.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.AddressBindingSource, "Address2ndLine", true));
      this.tbxAddress2ndLine.Name = "tbxAddress2ndLine";
      this.tbxAddress2ndLine.ReadOnly = true;
      // 
      // tbxAddress3rdLine
      // 
      resources.ApplyResources(this.tbxAddress3rdLine, "tbxAddress3rdLine");
      this.tbxAddress3rdLine.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.AddressBindingSource, "Address3rdLine", true));
      this.tbxAddress3rdLine.Name = "tbxAddress3rdLine";
      this.tbxAddress3rdLine.ReadOnly = true;
      // 
      // tbxAddress4thLine
      // 
      resources.ApplyResources(this.tbxAddress4thLine, "tbxAddress4thLine");
      this.tbxAddress4thLine.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.AddressBindingSource, "Address4thLine", true));
      this.tbxAddress4thLine.Name = "tbxAddress4thLine";
      this.tbxAddress4thLine.ReadOnly = true;
      // 
      // tbxRegionName
      // 
      resources.ApplyResources(this.tbxRegionName, "tbxRegionName");
      this.tbxRegionName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.AddressBindingSource, "RegionName", true));
      this.tbxRegionName.Name = "tbxRegionName";
      this.tbxRegionName.ReadOnly = true;
      // 
      // tbxZipCode
      // 
      this.tbxZipCode.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.AddressBindingSource, "ZipCode", true));
      resources.ApplyResources(this.tbxZipCode, "tbxZipCode");
      this.tbxZipCode.Name = "tbxZipCode";
      this.tbxZipCode.ReadOnly = true;
      // 
      // tbxAddress1stLine
      // 
      resources.ApplyResources(this.tbxAddress1stLine, "tbxAddress1stLine");
      this.tbxAddress1stLine.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.AddressBindingSource, "Address1stLine", true));
      this.tbxAddress1stLine.Name = "tbxAddress1stLine";
      this.tbxAddress1stLine.ReadOnly = true;
      // 
      // tbxCity
      // 
      resources.ApplyResources(this.tbxCity, "tbxCity");
      this.tbxCity.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.AddressBindingSource, "City", true));
      this.tbxCity.Name = "tbxCity";
      this.tbxCity.ReadOnly = true;
      // 
      // tbxCountry
      // 
      resources.ApplyResources(this.tbxCountry, "tbxCountry");
      this.tbxCountry.Name = "tbxCountry";
      this.tbxCountry.ReadOnly = true;
      // 
      // panelContent
      // 
      resources.ApplyResources(this.panelContent, "panelContent");
      this.panelContent.Controls.Add(lblAddress1stLine);
      this.panelContent.Controls.Add(this.tbxCountry);
      this.panelContent.Controls.Add(lblCountryCode);
      this.panelContent.Controls.Add(this.tbxZipCode);
      this.panelContent.Controls.Add(this.tbxRegionName);
      this.panelContent.Controls.Add(this.tbxCity);
      this.panelContent.Controls.Add(lblRegionName);
      this.panelContent.Controls.Add(this.tbxAddress1stLine);
      this.panelContent.Controls.Add(lblCity);
      this.panelContent.Controls.Add(lblZipCode);
      this.panelContent.Controls.Add(lblAddress2ndLine);
      this.panelContent.Controls.Add(this.tbxAddress3rdLine);
      this.panelContent.Controls.Add(this.tbxAddress2ndLine);
      this.panelContent.Controls.Add(this.tbxAddress4thLine);
      this.panelContent.Controls.Add(lblAddress3rdLine);
      this.panelContent.Controls.Add(lblAddress4thLine);
      this.panelContent.Name = "panelContent";
      // 
      // AddressInfoCtrl
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.panelContent);
      this.Name = "AddressInfoCtrl";
      ((System.ComponentModel.ISupportInitialize)(this.AddressBindingSource)).EndInit();
      this.panelContent.ResumeLayout(false);
      this.panelContent.PerformLayout();
      this.ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.BindingSource AddressBindingSource;
    private System.Windows.Forms.TextBox tbxAddress2ndLine;
    private System.Windows.Forms.TextBox tbxAddress3rdLine;
    private System.Windows.Forms.TextBox tbxAddress4thLine;
    private System.Windows.Forms.TextBox tbxRegionName;
    private System.Windows.Forms.TextBox tbxZipCode;
    private System.Windows.Forms.TextBox tbxAddress1stLine;
    private System.Windows.Forms.TextBox tbxCity;
    private System.Windows.Forms.TextBox tbxCountry;
    private System.Windows.Forms.Panel panelContent;
  }
}
