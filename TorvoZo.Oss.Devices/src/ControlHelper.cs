/*
 * Runs a delegate on a WinForms control's UI thread. From another thread it marshals the call
 * through Invoke, which waits, or BeginInvoke, which does not; on the UI thread it runs the
 * delegate directly.
 */
using System.Windows.Forms;

namespace TorvoZo.Oss.Devices
{
    public static class ControlHelper
    {
        /// <summary>
        /// Helper function, executes the code on the UI thread
        /// </summary>
        /// <param name="control"></param>
        /// <param name="code"></param>
        public static void UIThread(Control control, System.Action code)
        {
            if (control.InvokeRequired)
            {
                control.BeginInvoke(code);
            }
            else
            {
                code.Invoke();
            }
        }

        public static void UIThreadInvoke(Control control, System.Action code)
        {
            if (control.InvokeRequired)
            {
                control.Invoke(code);
            }
            else
            {
                code.Invoke();
            }
        }

        public static void UIThreadBeginInvoke(Control control, System.Action code)
        {
            if (control.InvokeRequired)
            {
                control.BeginInvoke(code);
            }
            else
            {
                code.Invoke();
            }
        }
    }
}    
