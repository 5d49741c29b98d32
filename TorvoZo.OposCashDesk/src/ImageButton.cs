/*
 * A flat, hand-cursor button that keeps a selected state and shows it through its background
 * colour. A click sets the state, and the Selected setter repaints the background. The mouse enter
 * and leave handlers read the same state to choose a hover shade or restore the resting colour.
 * Only outside code clears the selection, by setting Selected to false.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TorvoZo.OposCashDesk
{
	internal class ImageButton : System.Windows.Forms.Button
	{

		private bool _selected;

		/// <summary>
		/// The setter recolours at once, so setting it while the pointer is over the button
		/// replaces the hover shade until the next MouseEnter.
		/// </summary>
		public bool Selected
		{
			get
			{
				return _selected;
			}
			set
			{
				_selected = value;
				if (_selected)
				{
					BackColor = Color.FromArgb(255, 214, 49);
				}
				else
				{
					BackColor = Color.White;
				}

			}
		}

		public ImageButton() : base()
		{
			BackColor = Color.White;
			Cursor = Cursors.Hand;
			FlatAppearance.BorderSize = 0;
			FlatStyle = FlatStyle.Flat;
			MouseLeave += new System.EventHandler(ImageButton_MouseLeave);
			MouseEnter += new System.EventHandler(ImageButton_MouseEnter);
			Click += new System.EventHandler(ImageButton_Click);
		}

		private void ImageButton_Click(object sender, System.EventArgs e)
		{
			Selected = true;
		}

		/// <summary>
		/// Each call builds a new ToolTip that stays up 5000 ms and has 500 ms delays, and
		/// ShowAlways shows it even when the form is inactive.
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

		private void ImageButton_MouseEnter(object sender, System.EventArgs e)
		{
			if (Selected)
			{
				BackColor = Color.FromArgb(181, 164, 84);
			}
			else
			{
				BackColor = Color.FromArgb(241, 242, 242);
			}

		}

		private void ImageButton_MouseLeave(object sender, System.EventArgs e)
		{
			// This restores exactly the colours the Selected setter uses, so the resting look
			// matches the current state.
			if (Selected)
			{
				BackColor = Color.FromArgb(255, 214, 49);
			}
			else
			{
				BackColor = Color.White;
			}

		}
	}
}
