using System.Windows.Forms;
using TorvoZo.Opos.DeviceMaintenance.Properties;

namespace TorvoZo.Opos.DeviceMaintenance
{
	partial class FirmwareUpdateForm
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

		private System.Windows.Forms.Label lblProgress;
		private System.Windows.Forms.ProgressBar progressBarUpdate;
		private System.Windows.Forms.Label lblHint;
		private System.Windows.Forms.Label lblHeader;
		private System.Windows.Forms.Label lblHintManualSwitchOn;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FirmwareUpdateForm));
			lblProgress = new Label();
			progressBarUpdate = new ProgressBar();
			lblHint = new Label();
			lblHeader = new Label();
			lblHintManualSwitchOn = new Label();
			SuspendLayout();
			// 
			// lblProgress
			// 
			resources.ApplyResources(lblProgress, "lblProgress");
			lblProgress.Name = "lblProgress";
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
			// lblHintManualSwitchOn
			// 
			resources.ApplyResources(lblHintManualSwitchOn, "lblHintManualSwitchOn");
			lblHintManualSwitchOn.ForeColor = System.Drawing.Color.Red;
			lblHintManualSwitchOn.Name = "lblHintManualSwitchOn";
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			ControlBox = false;
			Controls.Add(lblHint);
			Controls.Add(lblHintManualSwitchOn);
			Controls.Add(lblHeader);
			Controls.Add(progressBarUpdate);
			Controls.Add(lblProgress);
			MaximizeBox = false;
			MinimizeBox = false;
			Name = "FirmwareUpdateForm";
			Shown += FirmwareUpdateForm_Shown;
			ResumeLayout(false);
		}

		#endregion
	}
}
