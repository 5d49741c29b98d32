/*
 * Runs an action on a control's UI thread: UIThreadInvoke waits for the action to finish, the
 * other two queue it with BeginInvoke and return at once, and all three run it inline when already
 * on that thread.
 */
using System;
using System.Windows.Forms;

namespace TorvoZo.Oss.Devices {
  internal static class ControlHelper {

    public static void UIThread(Control control, Action code) {
      if (control.InvokeRequired) {
        control.BeginInvoke(code);
        return;
      }
      code();
    }
    
    public static void UIThreadInvoke(Control control, Action code) {
      if (control.InvokeRequired) {
        control.Invoke(code);
        return;
      } 
      code();
    }
    
    public static void UIThreadBeginInvoke(Control control, Action code) {
      if (control.InvokeRequired) {
        control.BeginInvoke(code);
        return;
      }
      code();
    }
  }
}
