namespace TorvoZo.OposCashDesk.TicketInformation
{
    partial class MultipleEraseTicketForm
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MultipleEraseTicketForm));
            this.panelUserControl = new System.Windows.Forms.Panel();
            this.multipleEraseTicketCtrl = new TorvoZo.OposCashDesk.TicketInformation.MultipleEraseTicketCtrl();
            this.buttonsRightflowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonClose = new TorvoZo.ApplicationBase.SdStyleGuideControls.SdButton();
            this.panelUserControl.SuspendLayout();
            this.buttonsRightflowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelUserControl
            // 
            this.panelUserControl.Controls.Add(this.multipleEraseTicketCtrl);
            this.panelUserControl.Controls.Add(this.buttonsRightflowLayoutPanel);
            resources.ApplyResources(this.panelUserControl, "panelUserControl");
            this.panelUserControl.Name = "panelUserControl";
            // 
            // multipleEraseTicketCtrl
            // 
            resources.ApplyResources(this.multipleEraseTicketCtrl, "multipleEraseTicketCtrl");
            this.multipleEraseTicketCtrl.BackColor = System.Drawing.Color.White;
            this.multipleEraseTicketCtrl.Name = "multipleEraseTicketCtrl";
            // 
            // buttonsRightflowLayoutPanel
            // 
            this.buttonsRightflowLayoutPanel.BackColor = System.Drawing.Color.White;
            this.buttonsRightflowLayoutPanel.Controls.Add(this.buttonClose);
            resources.ApplyResources(this.buttonsRightflowLayoutPanel, "buttonsRightflowLayoutPanel");
            this.buttonsRightflowLayoutPanel.Name = "buttonsRightflowLayoutPanel";
            // 
            // buttonClose
            // 
            this.buttonClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(147)))), ((int)(((byte)(151)))));
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.buttonClose.FlatAppearance.BorderSize = 0;
            this.buttonClose.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(49)))));
            this.buttonClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(134)))), ((int)(((byte)(138)))));
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.ForeColor = System.Drawing.Color.White;
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = false;
            // 
            // MultipleEraseTicketForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panelUserControl);
            this.Name = "MultipleEraseTicketForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ReadTicketForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ReadTicketForm_FormClosed);
            this.Load += new System.EventHandler(this.MultipleEraseTicketForm_Load);
            this.Shown += new System.EventHandler(this.MultipleEraseTicketForm_Shown);
            this.panelUserControl.ResumeLayout(false);
            this.buttonsRightflowLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panelUserControl;
        private TorvoZo.ApplicationBase.SdStyleGuideControls.SdButton buttonClose;
        private System.Windows.Forms.FlowLayoutPanel buttonsRightflowLayoutPanel;
        private MultipleEraseTicketCtrl multipleEraseTicketCtrl;
    }
}
