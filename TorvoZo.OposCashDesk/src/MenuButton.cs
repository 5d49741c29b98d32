/*
 * A flat, dark, hand-cursor button whose hover and press shades come from FlatAppearance and which
 * dims itself when disabled. The constructor sets the cursor and flat style, hooks the mouse
 * events, and then applies its colours through SetStyle. OnPaint lets the base class draw the
 * button first. When the button is disabled, it then lays a half-transparent layer of the back
 * colour over that drawing.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TorvoZo.OposCashDesk
{
	internal class MenuButton : System.Windows.Forms.Button
	{
		private static readonly Image _selectedImage = Properties.Resources.MenuButtonSelected;
		private static readonly Image _normalImage = Properties.Resources.MenuButton;

		public MenuButton() : base()
		{
			Cursor = Cursors.Hand;
			FlatAppearance.BorderSize = 0;
			FlatStyle = FlatStyle.Flat;
			MouseLeave += new System.EventHandler(ImageButton_MouseLeave);
			MouseEnter += new System.EventHandler(ImageButton_MouseEnter);
			MouseDown += new System.Windows.Forms.MouseEventHandler(ImageButton_MouseDown);
			MouseUp += new System.Windows.Forms.MouseEventHandler(ImageButton_MouseUp);
			SetStyle();
		}

		protected override void OnPaint(PaintEventArgs pevent)
		{
			base.OnPaint(pevent);

			if (!Enabled)
			{
				// Grey overlay
				Brush overlay = new SolidBrush(Color.FromArgb(128, BackColor.R, BackColor.G, BackColor.B));
				// Alpha 128 of 255 blends the back colour about halfway over the text and image
				// that base.OnPaint drew, so the content looks faded. Only the clip rectangle is
				// filled, so a partial repaint dims only the invalidated area.
				pevent.Graphics.FillRectangle(overlay, pevent.ClipRectangle);
				// A new brush is made on each disabled paint and is disposed right after its
				// single fill.
				overlay.Dispose();
			}
		}

		/// <summary>
		/// The FlatAppearance hover and press colours only take effect under FlatStyle.Flat, which
		/// the constructor sets before calling this method.
		/// </summary>
		private void SetStyle()
		{
			BackColor = Color.FromArgb(79, 84, 87);
			FlatAppearance.MouseDownBackColor = Color.FromArgb(90, 96, 100);
			FlatAppearance.MouseOverBackColor = Color.FromArgb(90, 96, 100);
		}

		public void SetToolTip(string toolTipText)
		{
			ToolTip toolTip = new ToolTip();
			toolTip.AutoPopDelay = 5000;
			toolTip.InitialDelay = 500;
			toolTip.ReshowDelay = 500;
			toolTip.ShowAlways = true;
			toolTip.SetToolTip(this, toolTipText);
		}

		private void ImageButton_MouseUp(object sender, MouseEventArgs e)
		{
		}

		private void ImageButton_MouseDown(object sender, MouseEventArgs e)
		{
		}

		private void ImageButton_MouseHover(object sender, System.EventArgs e)
		{
		}
		private void ImageButton_MouseEnter(object sender, System.EventArgs e)
		{
		}

		private void ImageButton_MouseLeave(object sender, System.EventArgs e)
		{
		}
	}
}
