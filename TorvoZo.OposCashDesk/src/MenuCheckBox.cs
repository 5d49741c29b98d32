/*
 * A check box that keeps the default look, except that when disabled it paints a half-transparent
 * layer of its own back colour over the normally drawn control.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TorvoZo.OposCashDesk
{
	internal class MenuCheckBox : System.Windows.Forms.CheckBox
	{

		public MenuCheckBox() : base()
		{
		}


		protected override void OnPaint(PaintEventArgs pevent)
		{
			base.OnPaint(pevent);

			if (!Enabled)
			{
				// Grey overlay
				Brush overlay = new SolidBrush(Color.FromArgb(128, BackColor.R, BackColor.G, BackColor.B));
				// With alpha 128, the base drawing shows through at about half strength, limited
				// to the clip rectangle.
				pevent.Graphics.FillRectangle(overlay, pevent.ClipRectangle);
				overlay.Dispose();
			}
		}

		private void SetStyle()
		{
			BackColor = Color.FromArgb(79, 84, 87);
			FlatAppearance.MouseDownBackColor = Color.FromArgb(90, 96, 100);
			FlatAppearance.MouseOverBackColor = Color.FromArgb(90, 96, 100);
		}

		/// <summary>
		/// Each call attaches a new ToolTip with the same timings that the buttons use.
		/// </summary>
		public void SetToolTip(string toolTipText)
		{
			ToolTip toolTip = new ToolTip();
			toolTip.AutoPopDelay = 5000;
			toolTip.InitialDelay = 500;
			toolTip.ReshowDelay = 500;
			toolTip.ShowAlways = true;
			toolTip.SetToolTip(this, toolTipText);
		}
	}
}
