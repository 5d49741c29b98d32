/*
 * A small form that stays out of view: it starts minimized, without a control box or taskbar
 * entry, and hides itself as soon as it loads.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace GTskOrder
{
	[Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]public class frmGTskOrder : System.Windows.Forms.Form
	{
		private IContainer components;
		
		public frmGTskOrder()
		{
			Load += new System.EventHandler(this.frmGTskOrder_Load);
			//This call is required by the Windows Form Designer.
			this.InitializeComponent();
		}
		
		private void frmGTskOrder_Load(System.Object eventSender, System.EventArgs eventArgs)
		{
			this.Hide();
		}
		//This method is required by the Windows Form Designer.
		//Do not modify it using the code editor.
		[DebuggerStepThrough()]private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGTskOrder));
			this.SuspendLayout();
			this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(284, 45);
			this.ControlBox = false;
			this.Icon = (System.Drawing.Icon) resources.GetObject("$this.Icon");
			this.Name = "frmGTskOrder";
			this.ShowInTaskbar = false;
			this.Text = "GTskOrder";
			this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
			this.ResumeLayout(false);
		}
		
		/// <summary>
		/// The base Dispose runs in the finally block, so the form is released even if disposing
		/// the components throws.
		/// </summary>
		[DebuggerNonUserCode()]protected override void Dispose(bool disposing)
		{
			try {
				if (disposing && components != null) {
					components.Dispose();
				}
			} finally {
				base.Dispose(disposing);
			}
		}
	}
	
}
