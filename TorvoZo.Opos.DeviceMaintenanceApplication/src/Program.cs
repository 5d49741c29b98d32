using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using TorvoZo.Opos.DeviceMaintenance;

namespace TorvoZo.Opos.DeviceMaintenanceApplication;

/// <summary>
/// Only one copy per executable path is allowed to open the maintenance form.
/// </summary>
static class Program {

  /// <summary>
  /// Der Haupteinstiegspunkt für die Anwendung.
  /// </summary>
  [STAThread]
  static void Main(String[] args) {

    Application.EnableVisualStyles();
    Application.SetCompatibleTextRenderingDefault(false);

    // Check if application is already running.
    if (NativeMethods.AppIsAlreadyRunning()) {
      Application.Exit();
      return;
    }

    // Start main form.
    Application.Run(new DeviceMaintenanceForm(args));
  }

  /// <summary>
  /// Native functions.
  /// </summary>
  private class NativeMethods {

    [DllImport("user32.dll")]
    private static extern uint SetForegroundWindow(IntPtr hWnd);

    /// <summary>
    /// Constructor
    /// </summary>
    private NativeMethods() {
    }

    /// <summary>
    /// Check if an other instance of the application is already running.
    /// </summary>
    internal static Boolean AppIsAlreadyRunning() {
      Process actProcess = Process.GetCurrentProcess();
      Process[] allProcesses = Process.GetProcessesByName(actProcess.ProcessName);
      foreach (Process process in allProcesses) {
        // The current process is itself in the list and must be skipped.
        if (process.Id != actProcess.Id) {
          // Matching by process name alone would also catch a different copy installed elsewhere,
          // so only a process started from the same executable path, compared without case, counts
          // as a running instance.
          // A process of another user, session or elevation cannot be inspected and is not counted.
          String fileName;
          try { fileName = process.MainModule.FileName; } catch (Win32Exception) { continue; }
          if (String.Compare(fileName, actProcess.MainModule.FileName, StringComparison.OrdinalIgnoreCase) == 0) {
            // The other copy's window is brought forward so the user sees it instead of a second
            // window.
            SetForegroundWindow(process.MainWindowHandle);
            return true;
          }
        }
      }
      return false;
    }
  }
}
