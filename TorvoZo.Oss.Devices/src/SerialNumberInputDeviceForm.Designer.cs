using System.ComponentModel;
using System.Windows.Forms;

namespace TorvoZo.Oss.Devices
{
    partial class SerialNumberInputDeviceForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SerialNumberInputDeviceForm));
            this.textBoxChipId = new System.Windows.Forms.TextBox();
            this.labelSeperator1 = new System.Windows.Forms.Label();
            this.textBoxSerialNumber = new System.Windows.Forms.TextBox();
            this.labelSeperator2 = new System.Windows.Forms.Label();
            this.textBoxLuhn = new System.Windows.Forms.TextBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.labelEnterSerialNumber = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // textBoxChipId
            // 
            resources.ApplyResources(this.textBoxChipId, "textBoxChipId");
            this.textBoxChipId.Name = "textBoxChipId";
            this.textBoxChipId.TextChanged += new System.EventHandler(this.textBoxChipId_TextChanged);
            this.textBoxChipId.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxChipId_KeyPress);
            // 
            // labelSeperator1
            // 
            resources.ApplyResources(this.labelSeperator1, "labelSeperator1");
            this.labelSeperator1.Name = "labelSeperator1";
            // 
            // textBoxSerialNumber
            // 
            resources.ApplyResources(this.textBoxSerialNumber, "textBoxSerialNumber");
            this.textBoxSerialNumber.Name = "textBoxSerialNumber";
            this.textBoxSerialNumber.TextChanged += new System.EventHandler(this.textBoxSerialNumber_TextChanged);
            this.textBoxSerialNumber.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxSerialNumber_KeyPress);
            // 
            // labelSeperator2
            // 
            resources.ApplyResources(this.labelSeperator2, "labelSeperator2");
            this.labelSeperator2.Name = "labelSeperator2";
            // 
            // textBoxLuhn
            // 
            resources.ApplyResources(this.textBoxLuhn, "textBoxLuhn");
            this.textBoxLuhn.Name = "textBoxLuhn";
            this.textBoxLuhn.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxLuhn_KeyPress);
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // labelEnterSerialNumber
            // 
            resources.ApplyResources(this.labelEnterSerialNumber, "labelEnterSerialNumber");
            this.labelEnterSerialNumber.Name = "labelEnterSerialNumber";
            // 
            // SerialNumberInputDeviceForm
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.labelEnterSerialNumber);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.textBoxLuhn);
            this.Controls.Add(this.labelSeperator2);
            this.Controls.Add(this.textBoxSerialNumber);
            this.Controls.Add(this.labelSeperator1);
            this.Controls.Add(this.textBoxChipId);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SerialNumberInputDeviceForm";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.VisibleChanged += new System.EventHandler(this.SerialNumberInputDeviceForm_VisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private TextBox textBoxChipId;
        private Label labelSeperator1;
        private TextBox textBoxSerialNumber;
        private Label labelSeperator2;
        private TextBox textBoxLuhn;
        private Button buttonOK;
        private Button buttonCancel;
        private Label labelEnterSerialNumber;
    }
}
