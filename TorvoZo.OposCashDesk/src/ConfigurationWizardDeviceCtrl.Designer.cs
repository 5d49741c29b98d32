namespace TorvoZo.OposCashDesk
{
    partial class ConfigurationWizardDeviceCtrl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigurationWizardDeviceCtrl));
            this.cmbPrinterPort = new System.Windows.Forms.ComboBox();
            this.lblPrinterPort = new System.Windows.Forms.Label();
            this.cmbPrinterType = new System.Windows.Forms.ComboBox();
            this.lblPrinterType = new System.Windows.Forms.Label();
            this.pictureBoxCoder = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCoder)).BeginInit();
            this.SuspendLayout();
            // 
            // cmbPrinterPort
            // 
            this.cmbPrinterPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrinterPort.FormattingEnabled = true;
            resources.ApplyResources(this.cmbPrinterPort, "cmbPrinterPort");
            this.cmbPrinterPort.Name = "cmbPrinterPort";
            this.cmbPrinterPort.SelectedIndexChanged += new System.EventHandler(this.cmbPrinterPort_SelectedIndexChanged);
            // 
            // lblPrinterPort
            // 
            resources.ApplyResources(this.lblPrinterPort, "lblPrinterPort");
            this.lblPrinterPort.Name = "lblPrinterPort";
            // 
            // cmbPrinterType
            // 
            this.cmbPrinterType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPrinterType.FormattingEnabled = true;
            resources.ApplyResources(this.cmbPrinterType, "cmbPrinterType");
            this.cmbPrinterType.Name = "cmbPrinterType";
            this.cmbPrinterType.DropDown += new System.EventHandler(this.cmbPrinterType_DropDown);
            this.cmbPrinterType.SelectedIndexChanged += new System.EventHandler(this.cmbPrinterType_SelectedIndexChanged);
            this.cmbPrinterType.DropDownClosed += new System.EventHandler(this.cmbPrinterType_DropDownClosed);
            this.cmbPrinterType.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbPrinterType_KeyDown);
            // 
            // lblPrinterType
            // 
            resources.ApplyResources(this.lblPrinterType, "lblPrinterType");
            this.lblPrinterType.Name = "lblPrinterType";
            // 
            // pictureBoxCoder
            // 
            resources.ApplyResources(this.pictureBoxCoder, "pictureBoxCoder");
            this.pictureBoxCoder.InitialImage = global::TorvoZo.OposCashDesk.Properties.Resources.Coder_Light_Opos_128x128;
            this.pictureBoxCoder.Name = "pictureBoxCoder";
            this.pictureBoxCoder.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // ConfigurationWizardDeviceCtrl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmbPrinterPort);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBoxCoder);
            this.Controls.Add(this.lblPrinterPort);
            this.Controls.Add(this.cmbPrinterType);
            this.Controls.Add(this.lblPrinterType);
            this.Name = "ConfigurationWizardDeviceCtrl";
            this.Controls.SetChildIndex(this.lblPrinterType, 0);
            this.Controls.SetChildIndex(this.cmbPrinterType, 0);
            this.Controls.SetChildIndex(this.lblPrinterPort, 0);
            this.Controls.SetChildIndex(this.pictureBoxCoder, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.cmbPrinterPort, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCoder)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox cmbPrinterPort;
        private System.Windows.Forms.Label lblPrinterPort;
        private System.Windows.Forms.ComboBox cmbPrinterType;
        private System.Windows.Forms.Label lblPrinterType;
        private System.Windows.Forms.PictureBox pictureBoxCoder;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
    }
}
