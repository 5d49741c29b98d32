namespace TorvoZo.Oss.Devices.Gui
{
    partial class DeviceMaintenanceForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceMaintenanceForm));
            this.labelVersion = new System.Windows.Forms.Label();
            this.labelVersionString = new System.Windows.Forms.Label();
            this.labelSerialNumber = new System.Windows.Forms.Label();
            this.textBoxVersion = new System.Windows.Forms.TextBox();
            this.textBoxVersionString = new System.Windows.Forms.TextBox();
            this.textBoxSerialNr = new System.Windows.Forms.TextBox();
            this.buttonDownload = new System.Windows.Forms.Button();
            this.labelName = new System.Windows.Forms.Label();
            this.textBoxName = new System.Windows.Forms.TextBox();
            this.labelDevice = new System.Windows.Forms.Label();
            this.labelState = new System.Windows.Forms.Label();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonStartCleaningCycle = new System.Windows.Forms.Button();
            this.buttonConnect = new System.Windows.Forms.Button();
            this.textBoxPowerState = new System.Windows.Forms.TextBox();
            this.cmbDeviceType = new System.Windows.Forms.ComboBox();
            this.cmbDevicePort = new System.Windows.Forms.ComboBox();
            this.labelType = new System.Windows.Forms.Label();
            this.labelPort = new System.Windows.Forms.Label();
            this.buttonReset = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelVersion
            // 
            resources.ApplyResources(this.labelVersion, "labelVersion");
            this.labelVersion.Name = "labelVersion";
            // 
            // labelVersionString
            // 
            resources.ApplyResources(this.labelVersionString, "labelVersionString");
            this.labelVersionString.Name = "labelVersionString";
            // 
            // labelSerialNumber
            // 
            resources.ApplyResources(this.labelSerialNumber, "labelSerialNumber");
            this.labelSerialNumber.Name = "labelSerialNumber";
            // 
            // textBoxVersion
            // 
            resources.ApplyResources(this.textBoxVersion, "textBoxVersion");
            this.textBoxVersion.Name = "textBoxVersion";
            this.textBoxVersion.ReadOnly = true;
            this.textBoxVersion.TabStop = false;
            // 
            // textBoxVersionString
            // 
            resources.ApplyResources(this.textBoxVersionString, "textBoxVersionString");
            this.textBoxVersionString.Name = "textBoxVersionString";
            this.textBoxVersionString.ReadOnly = true;
            this.textBoxVersionString.TabStop = false;
            // 
            // textBoxSerialNr
            // 
            resources.ApplyResources(this.textBoxSerialNr, "textBoxSerialNr");
            this.textBoxSerialNr.Name = "textBoxSerialNr";
            this.textBoxSerialNr.ReadOnly = true;
            this.textBoxSerialNr.TabStop = false;
            // 
            // buttonDownload
            // 
            resources.ApplyResources(this.buttonDownload, "buttonDownload");
            this.buttonDownload.Name = "buttonDownload";
            this.buttonDownload.Click += new System.EventHandler(this.buttonDownload_Click);
            // 
            // labelName
            // 
            resources.ApplyResources(this.labelName, "labelName");
            this.labelName.Name = "labelName";
            // 
            // textBoxName
            // 
            resources.ApplyResources(this.textBoxName, "textBoxName");
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.ReadOnly = true;
            this.textBoxName.TabStop = false;
            // 
            // labelDevice
            // 
            resources.ApplyResources(this.labelDevice, "labelDevice");
            this.labelDevice.Name = "labelDevice";
            // 
            // labelState
            // 
            resources.ApplyResources(this.labelState, "labelState");
            this.labelState.Name = "labelState";
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // buttonStartCleaningCycle
            // 
            resources.ApplyResources(this.buttonStartCleaningCycle, "buttonStartCleaningCycle");
            this.buttonStartCleaningCycle.Name = "buttonStartCleaningCycle";
            this.buttonStartCleaningCycle.Click += new System.EventHandler(this.buttonStartCleaningCycle_Click);
            // 
            // buttonConnect
            // 
            resources.ApplyResources(this.buttonConnect, "buttonConnect");
            this.buttonConnect.Name = "buttonConnect";
            this.buttonConnect.Click += new System.EventHandler(this.buttonConnect_Click);
            // 
            // textBoxPowerState
            // 
            resources.ApplyResources(this.textBoxPowerState, "textBoxPowerState");
            this.textBoxPowerState.Name = "textBoxPowerState";
            this.textBoxPowerState.ReadOnly = true;
            this.textBoxPowerState.TabStop = false;
            // 
            // cmbDeviceType
            // 
            this.cmbDeviceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbDeviceType, "cmbDeviceType");
            this.cmbDeviceType.Name = "cmbDeviceType";
            this.cmbDeviceType.SelectedIndexChanged += new System.EventHandler(this.comboBoxDevice_SelectedIndexChanged);
            // 
            // cmbDevicePort
            // 
            this.cmbDevicePort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbDevicePort, "cmbDevicePort");
            this.cmbDevicePort.Name = "cmbDevicePort";
            // 
            // labelType
            // 
            resources.ApplyResources(this.labelType, "labelType");
            this.labelType.Name = "labelType";
            // 
            // labelPort
            // 
            resources.ApplyResources(this.labelPort, "labelPort");
            this.labelPort.Name = "labelPort";
            // 
            // buttonReset
            // 
            resources.ApplyResources(this.buttonReset, "buttonReset");
            this.buttonReset.Name = "buttonReset";
            // 
            // DeviceMaintenanceForm
            // 
            this.AcceptButton = this.buttonClose;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.Controls.Add(this.buttonReset);
            this.Controls.Add(this.labelType);
            this.Controls.Add(this.labelPort);
            this.Controls.Add(this.labelDevice);
            this.Controls.Add(this.cmbDeviceType);
            this.Controls.Add(this.cmbDevicePort);
            this.Controls.Add(this.buttonConnect);
            this.Controls.Add(this.textBoxPowerState);
            this.Controls.Add(this.buttonStartCleaningCycle);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.labelState);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.buttonDownload);
            this.Controls.Add(this.textBoxSerialNr);
            this.Controls.Add(this.textBoxVersionString);
            this.Controls.Add(this.textBoxVersion);
            this.Controls.Add(this.labelSerialNumber);
            this.Controls.Add(this.labelVersionString);
            this.Controls.Add(this.labelVersion);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DeviceMaintenanceForm";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DeviceMaintenanceForm_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.Label labelVersionString;
        private System.Windows.Forms.Label labelSerialNumber;
        private System.Windows.Forms.TextBox textBoxVersion;
        private System.Windows.Forms.TextBox textBoxVersionString;
        private System.Windows.Forms.TextBox textBoxSerialNr;
        private System.Windows.Forms.Button buttonDownload;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.TextBox textBoxName;
        private System.Windows.Forms.Label labelDevice;
        private System.Windows.Forms.Label labelState;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonStartCleaningCycle;
        private System.Windows.Forms.Button buttonConnect;
        private System.Windows.Forms.TextBox textBoxPowerState;
        private System.Windows.Forms.ComboBox cmbDeviceType;
        private System.Windows.Forms.ComboBox cmbDevicePort;
        private System.Windows.Forms.Label labelType;
        private System.Windows.Forms.Label labelPort;
        private System.Windows.Forms.Button buttonReset;
    }
}
