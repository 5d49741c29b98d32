namespace TorvoZo.OposCashDesk.TicketInformation
{
    partial class MultipleEraseTicketCtrl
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MultipleEraseTicketCtrl));
            this.btnCancel = new TorvoZo.ApplicationBase.SdStyleGuideControls.SdButton();
            this.btnEject = new TorvoZo.ApplicationBase.SdStyleGuideControls.SdButton();
            this.btnEraseTickets = new TorvoZo.ApplicationBase.SdStyleGuideControls.SdButton();
            this.lblTicketProcessing = new System.Windows.Forms.Label();
            this.cmbFeedPosition = new System.Windows.Forms.ComboBox();
            this.lblFeedPosition = new System.Windows.Forms.Label();
            this.buttonsRightflowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.buttonsRightflowLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(147)))), ((int)(((byte)(151)))));
            this.btnCancel.FlatAppearance.BorderSize = 0;
            this.btnCancel.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(49)))));
            this.btnCancel.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(134)))), ((int)(((byte)(138)))));
            this.btnCancel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnEject
            // 
            this.btnEject.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(147)))), ((int)(((byte)(151)))));
            this.btnEject.FlatAppearance.BorderSize = 0;
            this.btnEject.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(49)))));
            this.btnEject.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(134)))), ((int)(((byte)(138)))));
            resources.ApplyResources(this.btnEject, "btnEject");
            this.btnEject.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnEject.Name = "btnEject";
            this.btnEject.UseVisualStyleBackColor = false;
            this.btnEject.Click += new System.EventHandler(this.btnEject_Click);
            // 
            // btnEraseTickets
            // 
            this.btnEraseTickets.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(141)))), ((int)(((byte)(147)))), ((int)(((byte)(151)))));
            this.btnEraseTickets.FlatAppearance.BorderSize = 0;
            this.btnEraseTickets.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(214)))), ((int)(((byte)(49)))));
            this.btnEraseTickets.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(134)))), ((int)(((byte)(138)))));
            resources.ApplyResources(this.btnEraseTickets, "btnEraseTickets");
            this.btnEraseTickets.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnEraseTickets.Name = "btnEraseTickets";
            this.btnEraseTickets.UseVisualStyleBackColor = false;
            this.btnEraseTickets.Click += new System.EventHandler(this.btnEraseTickets_Click);
            // 
            // lblTicketProcessing
            // 
            resources.ApplyResources(this.lblTicketProcessing, "lblTicketProcessing");
            this.lblTicketProcessing.Name = "lblTicketProcessing";
            // 
            // cmbFeedPosition
            // 
            resources.ApplyResources(this.cmbFeedPosition, "cmbFeedPosition");
            this.cmbFeedPosition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbFeedPosition.FormattingEnabled = true;
            this.cmbFeedPosition.Name = "cmbFeedPosition";
            // 
            // lblFeedPosition
            // 
            resources.ApplyResources(this.lblFeedPosition, "lblFeedPosition");
            this.lblFeedPosition.Name = "lblFeedPosition";
            // 
            // buttonsRightflowLayoutPanel
            // 
            this.buttonsRightflowLayoutPanel.BackColor = System.Drawing.Color.White;
            this.buttonsRightflowLayoutPanel.Controls.Add(this.btnCancel);
            this.buttonsRightflowLayoutPanel.Controls.Add(this.btnEject);
            this.buttonsRightflowLayoutPanel.Controls.Add(this.btnEraseTickets);
            resources.ApplyResources(this.buttonsRightflowLayoutPanel, "buttonsRightflowLayoutPanel");
            this.buttonsRightflowLayoutPanel.Name = "buttonsRightflowLayoutPanel";
            // 
            // MultipleEraseTicketCtrl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.buttonsRightflowLayoutPanel);
            this.Controls.Add(this.lblFeedPosition);
            this.Controls.Add(this.cmbFeedPosition);
            this.Controls.Add(this.lblTicketProcessing);
            this.Name = "MultipleEraseTicketCtrl";
            this.buttonsRightflowLayoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private TorvoZo.ApplicationBase.SdStyleGuideControls.SdButton btnEraseTickets;
        private TorvoZo.ApplicationBase.SdStyleGuideControls.SdButton btnEject;
        private System.Windows.Forms.Label lblTicketProcessing;
        private TorvoZo.ApplicationBase.SdStyleGuideControls.SdButton btnCancel;
        private System.Windows.Forms.ComboBox cmbFeedPosition;
        private System.Windows.Forms.Label lblFeedPosition;
        private System.Windows.Forms.FlowLayoutPanel buttonsRightflowLayoutPanel;
    }
}
