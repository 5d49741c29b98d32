namespace TorvoZo.OposCashDesk
{
    partial class BootStatusForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BootStatusForm));
            this.tbxStatus = new System.Windows.Forms.RichTextBox();
            this.panelUserControl = new System.Windows.Forms.Panel();
            this.labelHeader = new System.Windows.Forms.Label();
            this.panelUserControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbxStatus
            // 
            resources.ApplyResources(this.tbxStatus, "tbxStatus");
            this.tbxStatus.BackColor = System.Drawing.Color.White;
            this.tbxStatus.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbxStatus.Name = "tbxStatus";
            this.tbxStatus.ReadOnly = true;
            this.tbxStatus.TabStop = false;
            this.tbxStatus.UseWaitCursor = true;
            // 
            // panelUserControl
            // 
            this.panelUserControl.BackColor = System.Drawing.Color.FromArgb(227, 228, 229);
            this.panelUserControl.Controls.Add(this.labelHeader);
            this.panelUserControl.Controls.Add(this.tbxStatus);
            resources.ApplyResources(this.panelUserControl, "panelUserControl");
            this.panelUserControl.Name = "panelUserControl";
            // 
            // labelHeader
            // 
            resources.ApplyResources(this.labelHeader, "labelHeader");
            this.labelHeader.ForeColor = System.Drawing.Color.DimGray;
            this.labelHeader.Name = "labelHeader";
            // 
            // BootStatusForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ControlBox = false;
            this.Controls.Add(this.panelUserControl);
            this.MaximizeBox = false;
            this.Name = "BootStatusForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.BootStatusForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.BootStatusForm_FormClosed);
            this.Load += new System.EventHandler(this.BootStatusForm_Load);
            this.Shown += new System.EventHandler(this.BootStatusForm_Shown);
            this.panelUserControl.ResumeLayout(false);
            this.panelUserControl.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.RichTextBox tbxStatus;
        private System.Windows.Forms.Panel panelUserControl;
        private System.Windows.Forms.Label labelHeader;
    }
}
