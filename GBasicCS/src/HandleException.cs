using System;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;

namespace GBasicCS
{
    /// <summary>
    /// Handler d'exception.
    /// Activer ce handler uniquement avec la méthode ActivateExceptionHandler.
    /// </summary>
    /// <remarks>
    /// Les exceptions catchées par ce handler sont stockées dans la trace de base: c:\ixnorel72\log\Crash.log,
    /// puis l'application est quittée.
    /// </remarks>
    public static class HandleException
    {
        /// <summary>
        /// exceptionHandlerInstalled makes activation one-time. exceptionWasHandled ensures only
        /// the first fatal exception is traced and shown.
        /// </summary>
        static bool exceptionHandlerInstalled = false;
        static bool exceptionWasHandled = false;

        /// <summary>
        /// Active le Handler d'Exception.
        /// On ne peut activer le handler d'exception qu'une seule fois se qui explique le principe du singleton.
        /// Une fois le handler d'exception activé, 
        /// toutes les exceptions non capturées par le programme sont envoyées à ce handler
        /// </summary>
        public static void ActivateExceptionHandler()
        {
            // A second call does nothing, which avoids subscribing the handlers twice.
            if(exceptionHandlerInstalled == false)
            {
                exceptionHandlerInstalled = true;
                Application.ThreadException += new ThreadExceptionEventHandler(Handle_Application_ThreadException);
                // Sends UI thread exceptions to ThreadException instead of the default dialog.
                // Windows Forms throws if this mode is set after a window has been created, so
                // activate early.
                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
                AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(Handle_CurrentDomain_UnhandledException);
            }
        }

        /// <summary>
        /// Affiche une exception avec la boite de dialogue ixnorel7
        /// Appel trés semblable à la méthode TraceAndShowException mais les exceptions capturées par l'application ne sont pas
        /// envoyé vers le Handler global
        /// Les exceptions catchées par cette méthode sont directement envoyées vers la GTrace: TraceSourceEnum.Crash
        /// </summary>
        public static void ShowException(Exception ex)
        {
            // The "(E)", "(T)" and "(D)" prefixes record which path reported the exception. "(E)"
            // means an explicit call, and the application keeps running.
            TraceAndShowException("(E) " + ex.ToString());
        }

        /// <summary>
        /// Handler d'exception
        /// </summary>
        private static void Handle_Application_ThreadException(object sender, ThreadExceptionEventArgs t)
        {
            // Only the first exception is reported. Application.Exit can cause further exceptions,
            // and they are ignored.
            if(exceptionWasHandled == false)
            {
                exceptionWasHandled = true;
                TraceAndShowException("(T) " + t.Exception.ToString());
                Application.Exit();
            }
        }

        /// <summary>
        /// Handler d'exception
        /// </summary>
        private static void Handle_CurrentDomain_UnhandledException (object sender, UnhandledExceptionEventArgs e)
        {
            if (exceptionWasHandled == false)
            {
                exceptionWasHandled = true;
                string message = null;
                if(e.ExceptionObject is Exception) {
                    message = ((Exception)e.ExceptionObject).ToString();
                } else {
                    // Non-CLR exception objects have no useful ToString, so their type name is
                    // added instead.
                    message = e.ToString() + " (" + e.ExceptionObject.GetType().ToString() + ")";
                }
                TraceAndShowException("(D) " + message);
                Application.Exit();
            }
        }



        /// <summary>
        /// Methode géneral de traitement d'exception 
        /// </summary>
        private static void TraceAndShowException(string msg)
        {
            // Trace and message box are in separate try blocks, so a failure to write the log
            // still lets the box be shown.
            try
            {
                // The constructor also trims Crash.log if it is over its size limit.
                GTrace crashTrace = new GTrace(TraceSourceEnum.Crash);
                Process currentProc = Process.GetCurrentProcess();
                if (currentProc != null)
                {
                    msg = currentProc.ProcessName + ": " + msg;
                }
                crashTrace.Print(TraceLevel.Error, msg);
            }
            catch { }
            try
            {
                // ServiceNotification shows the box even when no form is available, for example
                // during shutdown.
                MessageBox.Show(
                    "Fatal Error\r\n\r\n" + msg,
                    "Fatal Error",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1,
                    MessageBoxOptions.ServiceNotification);
            }
            catch { }
        }
    }
}
