namespace TorvoZo.OposCashDesk
{
  partial class FirmwareUpdateForm {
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
    private void InitializeComponent() {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FirmwareUpdateForm));
        this.progressBarUpdate = new System.Windows.Forms.ProgressBar();
        this.lblHint = new System.Windows.Forms.Label();
        this.lblNewVersionNumber = new System.Windows.Forms.Label();
        this.lblDeviceName = new System.Windows.Forms.Label();
        this.lblActualVersion = new System.Windows.Forms.Label();
        this.lblNewVersion = new System.Windows.Forms.Label();
        this.lblActualVersionNumber = new System.Windows.Forms.Label();
        this.lblHintManualSwitchOn = new System.Windows.Forms.Label();
        this.panelUserControl = new System.Windows.Forms.Panel();
        this.panelUserControl.SuspendLayout();
        this.SuspendLayout();
        // 
        // progressBarUpdate
        // 
        resources.ApplyResources(this.progressBarUpdate, "progressBarUpdate");
        this.progressBarUpdate.Name = "progressBarUpdate";
        this.progressBarUpdate.Step = 1;
        // 
        // lblHint
        // 
        resources.ApplyResources(this.lblHint, "lblHint");
        this.lblHint.Name = "lblHint";
        // 
        // lblNewVersionNumber
        // 
        resources.ApplyResources(this.lblNewVersionNumber, "lblNewVersionNumber");
        this.lblNewVersionNumber.Name = "lblNewVersionNumber";
        // 
        // lblDeviceName
        // 
        resources.ApplyResources(this.lblDeviceName, "lblDeviceName");
        this.lblDeviceName.Name = "lblDeviceName";
        // 
        // lblActualVersion
        // 
        resources.ApplyResources(this.lblActualVersion, "lblActualVersion");
        this.lblActualVersion.Name = "lblActualVersion";
        // 
        // lblNewVersion
        // 
        resources.ApplyResources(this.lblNewVersion, "lblNewVersion");
        this.lblNewVersion.Name = "lblNewVersion";
        // 
        // lblActualVersionNumber
        // 
        resources.ApplyResources(this.lblActualVersionNumber, "lblActualVersionNumber");
        this.lblActualVersionNumber.Name = "lblActualVersionNumber";
        // 
        // lblHintManualSwitchOn
        // 
        resources.ApplyResources(this.lblHintManualSwitchOn, "lblHintManualSwitchOn");
        this.lblHintManualSwitchOn.ForeColor = System.Drawing.Color.Red;
        this.lblHintManualSwitchOn.Name = "lblHintManualSwitchOn";
        // 
        // panelUserControl
        // 
        this.panelUserControl.BackColor = System.Drawing.Color.White;
        this.panelUserControl.Controls.Add(this.lblHint);
        this.panelUserControl.Controls.Add(this.lblHintManualSwitchOn);
        this.panelUserControl.Controls.Add(this.lblDeviceName);
        this.panelUserControl.Controls.Add(this.lblActualVersion);
        this.panelUserControl.Controls.Add(this.lblActualVersionNumber);
        this.panelUserControl.Controls.Add(this.lblNewVersion);
        this.panelUserControl.Controls.Add(this.lblNewVersionNumber);
        this.panelUserControl.Controls.Add(this.progressBarUpdate);
        resources.ApplyResources(this.panelUserControl, "panelUserControl");
        this.panelUserControl.Name = "panelUserControl";
        // 
        // FirmwareUpdateForm
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.Controls.Add(this.panelUserControl);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "FirmwareUpdateForm";
        this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
        this.Shown += new System.EventHandler(this.FirmwareUpdateForm_Shown);
        this.panelUserControl.ResumeLayout(false);
        this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.ProgressBar progressBarUpdate;
    private System.Windows.Forms.Label lblHint;
    private System.Windows.Forms.Label lblNewVersionNumber;
    private System.Windows.Forms.Label lblActualVersionNumber;
    private System.Windows.Forms.Label lblNewVersion;
    private System.Windows.Forms.Label lblActualVersion;
    private System.Windows.Forms.Label lblDeviceName;
    private System.Windows.Forms.Label lblHintManualSwitchOn;
    private System.Windows.Forms.Panel panelUserControl;
  }
}
