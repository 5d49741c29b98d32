/*
 * Defines a table layout panel that turns on double buffering and user painting when built, so it
 * redraws offscreen without visible flicker.
 */
using System.Windows.Forms;

namespace TorvoZo.OposCashDesk
{
    /// <summary>
    /// A tableLayoutPanel without any drawing flicker
    /// </summary>
    public class TableLayoutPanelWithoutFlicker : TableLayoutPanel
    {
        public TableLayoutPanelWithoutFlicker()
        {
            SetStyle(
            ControlStyles.OptimizedDoubleBuffer |
            ControlStyles.AllPaintingInWmPaint |
            ControlStyles.UserPaint, true);
        }
    }
}
