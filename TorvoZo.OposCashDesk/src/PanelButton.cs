/*
 * Paints a normal button and then, while it is disabled and an overlay color has been set through
 * SetDisabledColorOverlay, fills a solid overlay across it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TorvoZo.OposCashDesk
{
	class PanelButton : Button
	{
		#region Members
		private Color _disbledColorOverlay = Color.Empty;
		#endregion

		#region Constructor
		public PanelButton()
		{
			
		}
		#endregion

		#region Public
		public void SetDisabledColorOverlay(Color color)
        {
			_disbledColorOverlay = color;
		}
		#endregion

		#region Protected
		protected override void OnPaint(PaintEventArgs pevent)
		{
			base.OnPaint(pevent);

			// Color.Empty, the initial value, turns the overlay off.
			if (!Enabled && _disbledColorOverlay != Color.Empty)
			{
				Brush brush = new SolidBrush(_disbledColorOverlay);
				// Only the region being repainted is filled.
				pevent.Graphics.FillRectangle(brush, pevent.ClipRectangle);
				brush.Dispose();
			}
		}
		#endregion
	}
}
