using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using TorvoZo.Common.Trace;

namespace TorvoZo.OposCashDesk
{
    /// <summary>
    /// The cash desk's start: one instance per user session, the settings loaded, UI culture and
    /// trace levels taken from them, then the main window, which boots everything else when shown.
    /// </summary>
    internal static class Program
    {
        private const string MutexName = "TorvoZo.OposCashDesk";

        [STAThread]
        private static void Main()
        {
            bool createdNew;
            Mutex applicationMutex = new Mutex(true, MutexName, out createdNew);
            if (!createdNew)
            {
                // Another cash desk runs already.
                applicationMutex.Close();
                return;
            }

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            OposClientSettings settings = new OposClientSettings();
            if (!string.IsNullOrEmpty(settings.Culture))
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(settings.Culture);
            }
            SetTraceLevelToAllTraceGroups(settings.TraceLevel);

            VintageOposForm mainForm = new VintageOposForm(settings);
            mainForm.ApplicationMutex = applicationMutex;
            Application.Run(mainForm);
        }

        /// <summary>
        /// Sets every trace group to the level kept in the settings (0 Off .. 4 Verbose); a negative
        /// level (none chosen yet) leaves the configured levels.
        /// </summary>
        internal static void SetTraceLevelToAllTraceGroups(int traceLevel)
        {
            if (traceLevel >= 0)
            {
                Trace.SetAllLevels(traceLevel);
            }
        }
    }
}
