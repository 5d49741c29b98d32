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
            UseNoWindowContextUnderMono();
            if (!WindowsFormsSynchronizationContext.AutoInstall)
            {
                SynchronizationContext.SetSynchronizationContext(new WindowThreadContext());
            }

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
        /// Under Mono no control installs a WinForms synchronization context (the .NET Framework keeps it). The desk calls the
        /// back office on the window's thread and waits for the answer; when the request's stream is ready at once, Mono's WCF
        /// client starts the response on that thread, and HttpWebRequest's await of it continues on the thread's context: a
        /// WinForms context would run that only after the waiting call had waited out its whole timeout.
        /// </summary>
        internal static void UseNoWindowContextUnderMono()
        {
            if (Type.GetType("Mono.Runtime") != null)
            {
                WindowsFormsSynchronizationContext.AutoInstall = false;
            }
        }

        /// <summary>
        /// The window's thread's context where no WinForms context is: what that thread posts itself (the failure of the
        /// base form's async Shown, whose Edge runtime isn't there under Mono) runs in its message loop, as the WinForms
        /// context runs it; what other threads post runs on the thread pool, as without a context, since the window's
        /// thread may be the one waiting for it.
        /// </summary>
        internal sealed class WindowThreadContext : SynchronizationContext
        {
            private readonly Thread _windowThread = Thread.CurrentThread;
            private readonly SynchronizationContext _windowContext = new WindowsFormsSynchronizationContext();

            public override void Post(SendOrPostCallback d, object state)
            {
                if (Thread.CurrentThread == _windowThread)
                {
                    _windowContext.Post(d, state);
                }
                else
                {
                    base.Post(d, state);
                }
            }

            public override SynchronizationContext CreateCopy()
            {
                return this;
            }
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
