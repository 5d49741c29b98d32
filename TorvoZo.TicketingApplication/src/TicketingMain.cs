using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using TorvoZo.TicketingInterface;
using Trace = TorvoZo.Common.Trace.Trace;

namespace TorvoZo.TicketingApplication
{
    /// <summary>
    /// The program class of the ticketing interfaces: starts the text or the xml interface and holds what both share.
    /// </summary>
    public class TicketingMain
    {
        #region Constants

        /// <summary>
        /// The name of the cash desk's automation pipe.
        /// </summary>
        internal const string CashDeskPipeName = @"Torvozo.Opos.CashDesk.Automation";

        /// <summary>
        /// The time in milliseconds waited for the cash desk's pipe.
        /// </summary>
        private const int _connectTimeout = 5000;

        private static readonly string[] _xmlInterfaceParams = { @"-input", @"-output", @"-history", @"-pricelist", @"-displayerror" };

        #endregion

        #region Main

        /// <summary>
        /// Program start: the xml interface when the command line holds its parameters, else the text interface.
        /// </summary>
        /// <param name="args">Command line parameters.</param>
        /// <returns>The return code of the interface.</returns>
        [STAThread]
        public static int Main(string[] args)
        {
            foreach (string arg in args)
            {
                foreach (string xmlParam in _xmlInterfaceParams)
                {
                    if (arg.Equals(xmlParam, StringComparison.OrdinalIgnoreCase))
                        return (int)XmlInterface.XmlInterfaceMain(args);
                }
            }
            return (int)TextInterface.TextInterfaceMain(args);
        }

        #endregion

        #region Shared methods

        /// <summary>
        /// Creates the client of the cash desk's ticketing logic and asks the cash desk for its state.
        /// </summary>
        /// <param name="cashDeskInfo">The state of the cash desk.</param>
        /// <returns>The cash desk's ticketing logic, or null if the cash desk is not ready.</returns>
        public static ITicketing CreateRemoteCashDesk(out ApplicationInfo cashDeskInfo)
        {
            ITicketing remoteCashDesk = new OposNamedPipeClient(CashDeskPipeName, _connectTimeout);
            cashDeskInfo = remoteCashDesk.CheckAvailability();
            if ((cashDeskInfo == null) || !cashDeskInfo.IsAvailable())
            {
                Trace.Write(@"TicketingMain.CreateRemoteCashDesk - Cash desk not available: " + ((cashDeskInfo == null) ? @"no answer" : cashDeskInfo.State.ToString()), TraceLevel.Error, "CashDesk");
                return null;
            }
            return remoteCashDesk;
        }

        /// <summary>
        /// Displays an error at program end.
        /// </summary>
        /// <param name="message">The error message.</param>
        /// <param name="ex">The exception or null.</param>
        /// <param name="returnCode">The return code of the program.</param>
        public static void DisplayError(string message, Exception ex, int returnCode)
        {
            StringBuilder displayTextBuilder = new StringBuilder(message);
            if (ex != null)
            {
                displayTextBuilder.Append(Environment.NewLine);
                displayTextBuilder.Append(ex.Message);
            }
            displayTextBuilder.Append(Environment.NewLine);
            displayTextBuilder.Append(@"ReturnCode: ");
            displayTextBuilder.Append(returnCode);
            Console.Error.WriteLine(displayTextBuilder.ToString());
        }

        /// <summary>
        /// Writes an error with the return code to the trace.
        /// </summary>
        /// <param name="message">The error message.</param>
        /// <param name="returnCode">The return code of the program.</param>
        public static void TraceError(string message, int returnCode)
        {
            Trace.Write(message + @" ReturnCode=" + returnCode, TraceLevel.Error, "CashDesk");
        }

        /// <summary>
        /// Writes an exception to the trace.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="ex">The exception.</param>
        public static void TraceExceptionHelper(string message, Exception ex)
        {
            Trace.WriteException(message, ex, "CashDesk");
        }

        /// <summary>
        /// Creates the directory the interfaces keep their data in, shared by all users.
        /// </summary>
        /// <returns>The directory path.</returns>
        public static string CreateApplicationDataDir()
        {
            string applicationDataDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"TorvoZo", @"TicketingApplication");
            Directory.CreateDirectory(applicationDataDir);
            return applicationDataDir;
        }

        #endregion
    }
}
