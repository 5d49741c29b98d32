namespace TorvoZo.OposCashDesk
{
  partial class ReceiptSelectCtrl {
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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReceiptSelectCtrl));
        this._listBoxReceipt = new System.Windows.Forms.ListBox();
        this.lblCategoryName = new System.Windows.Forms.Label();
        this.SuspendLayout();
        // 
        // _listBoxReceipt
        // 
        resources.ApplyResources(this._listBoxReceipt, "_listBoxReceipt");
        this._listBoxReceipt.FormattingEnabled = true;
        this._listBoxReceipt.Name = "_listBoxReceipt";
        // 
        // lblCategoryName
        // 
        resources.ApplyResources(this.lblCategoryName, "lblCategoryName");
        this.lblCategoryName.Name = "lblCategoryName";
        // 
        // ReceiptSelectCtrl
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.lblCategoryName);
        this.Controls.Add(this._listBoxReceipt);
        this.Name = "ReceiptSelectCtrl";
        this.ResumeLayout(false);

    }
    #endregion

    private System.Windows.Forms.ListBox _listBoxReceipt;
    internal System.Windows.Forms.Label lblCategoryName;
  }
}
