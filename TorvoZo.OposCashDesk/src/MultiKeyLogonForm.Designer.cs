namespace TorvoZo.OposCashDesk
{
  partial class MultiKeyLogonForm {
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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MultiKeyLogonForm));
        this.tbxClient = new System.Windows.Forms.TextBox();
        this.tbxKeycardNumber = new System.Windows.Forms.TextBox();
        this.lblName = new System.Windows.Forms.Label();
        this.lblClient = new System.Windows.Forms.Label();
        this.panelUserControl = new System.Windows.Forms.Panel();
        this.buttonsRightflowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
        this.buttonCancel = new TorvoZo.ApplicationBase.SdStyleGuideControls.SdButton();
        this.buttonOK = new TorvoZo.ApplicationBase.SdStyleGuideControls.SdButton();
        this.panelUserControl.SuspendLayout();
        this.buttonsRightflowLayoutPanel.SuspendLayout();
        this.SuspendLayout();
        // 
        // tbxClient
        // 
        resources.ApplyResources(this.tbxClient, "tbxClient");
        this.tbxClient.Name = "tbxClient";
        this.tbxClient.TextChanged += new System.EventHandler(this.tbxClient_TextChanged);
        // 
        // tbxKeycardNumber
        // 
        resources.ApplyResources(this.tbxKeycardNumber, "tbxKeycardNumber");
        this.tbxKeycardNumber.Name = "tbxKeycardNumber";
        this.tbxKeycardNumber.TextChanged += new System.EventHandler(this.tbxKeycardNumber_TextChanged);
        // 
        // lblName
        // 
        resources.ApplyResources(this.lblName, "lblName");
        this.lblName.Name = "lblName";
        // 
        // lblClient
        // 
        resources.ApplyResources(this.lblClient, "lblClient");
        this.lblClient.Name = "lblClient";
        // 
        // panelUserControl
        // 
        this.panelUserControl.BackColor = System.Drawing.Color.White;
        this.panelUserControl.Controls.Add(this.tbxClient);
        this.panelUserControl.Controls.Add(this.tbxKeycardNumber);
        this.panelUserControl.Controls.Add(this.lblName);
        this.panelUserControl.Controls.Add(this.lblClient);
        this.panelUserControl.Controls.Add(this.buttonsRightflowLayoutPanel);
        resources.ApplyResources(this.panelUserControl, "panelUserControl");
        this.panelUserControl.Name = "panelUserControl";
        // 
        // buttonsRightflowLayoutPanel
        // 
        this.buttonsRightflowLayoutPanel.BackColor = System.Drawing.Color.White;
        this.buttonsRightflowLayoutPanel.Controls.Add(this.buttonCancel);
        this.buttonsRightflowLayoutPanel.Controls.Add(this.buttonOK);
        resources.ApplyResources(this.buttonsRightflowLayoutPanel, "buttonsRightflowLayoutPanel");
        this.buttonsRightflowLayoutPanel.Name = "buttonsRightflowLayoutPanel";
        // 
        // buttonCancel
        // 
        this.buttonCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(147)))), ((int)(((byte)(151)))));
        this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.buttonCancel.FlatAppearance.BorderSize = 0;
        this.buttonCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(49)))));
        this.buttonCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(134)))), ((int)(((byte)(138)))));
        resources.ApplyResources(this.buttonCancel, "buttonCancel");
        this.buttonCancel.ForeColor = System.Drawing.Color.White;
        this.buttonCancel.Name = "buttonCancel";
        this.buttonCancel.UseVisualStyleBackColor = false;
        // 
        // buttonOK
        // 
        this.buttonOK.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(147)))), ((int)(((byte)(151)))));
        this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.buttonOK.FlatAppearance.BorderSize = 0;
        this.buttonOK.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(49)))));
        this.buttonOK.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(134)))), ((int)(((byte)(138)))));
        resources.ApplyResources(this.buttonOK, "buttonOK");
        this.buttonOK.ForeColor = System.Drawing.Color.White;
        this.buttonOK.Name = "buttonOK";
        this.buttonOK.UseVisualStyleBackColor = false;
        // 
        // MultiKeyLogonForm
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.panelUserControl);
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "MultiKeyLogonForm";
        this.panelUserControl.ResumeLayout(false);
        this.panelUserControl.PerformLayout();
        this.buttonsRightflowLayoutPanel.ResumeLayout(false);
        this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.TextBox tbxClient;
    private System.Windows.Forms.TextBox tbxKeycardNumber;
    private System.Windows.Forms.Label lblName;
    private System.Windows.Forms.Label lblClient;
    private System.Windows.Forms.Panel panelUserControl;
    private TorvoZo.ApplicationBase.SdStyleGuideControls.SdButton buttonOK;
    private TorvoZo.ApplicationBase.SdStyleGuideControls.SdButton buttonCancel;
    private System.Windows.Forms.FlowLayoutPanel buttonsRightflowLayoutPanel;
  }
}
