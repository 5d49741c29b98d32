using System.Windows.Forms;
using TorvoZo.Opos.DeviceMaintenance.Properties;

namespace TorvoZo.Opos.DeviceMaintenance
{
	partial class SpecialFirmwareUpdateForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private System.Windows.Forms.ProgressBar progressBarUpdate;
		private System.Windows.Forms.Label lblHint;
		private System.Windows.Forms.Label lblHeader;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpecialFirmwareUpdateForm));
			progressBarUpdate = new ProgressBar();
			lblHint = new Label();
			lblHeader = new Label();
			SuspendLayout();
			// 
			// progressBarUpdate
			// 
			resources.ApplyResources(progressBarUpdate, "progressBarUpdate");
			progressBarUpdate.Name = "progressBarUpdate";
			progressBarUpdate.Step = 1;
			// 
			// lblHint
			// 
			resources.ApplyResources(lblHint, "lblHint");
			lblHint.Name = "lblHint";
			// 
			// lblHeader
			// 
			resources.ApplyResources(lblHeader, "lblHeader");
			lblHeader.Name = "lblHeader";
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			AutoScaleMode = AutoScaleMode.Font;
			ControlBox = false;
			Controls.Add(lblHeader);
			Controls.Add(lblHint);
			Controls.Add(progressBarUpdate);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "SpecialFirmwareUpdateForm";
			SizeGripStyle = SizeGripStyle.Hide;
			Shown += SpecialFirmwareUpdateForm_Shown;
			ResumeLayout(false);
		}

		#endregion
	}
}
