using System;
using System.IO;
using System.Reflection;
using System.Threading;
using GBasic.GDeclaration;
using GBasicCS;
using Microsoft.Win32;

namespace GBasic
{
    /// <summary>
    /// Gives the library object; every instance gives the same one, so all modules of a process
    /// share its paths and its last error.
    /// </summary>
    public class GBGlobal
    {
        private static readonly GGBasic _gb = new GGBasic();

        public GGBasic GB
        {
            get { return _gb; }
        }
    }

    /// <summary>
    /// The base library: the installation's folders, the last error, and references.
    /// </summary>
    public class GGBasic
    {
        public enum EInitMessages
        {
            GIMFileIni,
            GIMFileMsg,
            NoMessage,
        }

        public GError Error = new GError();

        /// <summary>
        /// The local folder of the installation (Ini, LocalIni, Log, PRINT...).
        /// </summary>
        public string GLocalPath = string.Empty;

        /// <summary>
        /// The folder of this workstation's files; the local folder.
        /// </summary>
        public string GPath = string.Empty;

        /// <summary>
        /// The folder shared by the workstations (Message, DesignReport...): value "G7Path" of
        /// the installation's registry key, else the local folder.
        /// </summary>
        public string G7Path = string.Empty;

        private bool _noMsgBoxForError;
        private static int _internalRefCounter;

        /// <summary>
        /// Errors are then only kept and traced, never shown in a message box (a kiosk).
        /// </summary>
        public void SetNoMsgBoxForError()
        {
            _noMsgBoxForError = true;
        }

        /// <summary>
        /// Finds the installation's folders. With showError, a failure is also shown to the user
        /// (unless SetNoMsgBoxForError was called).
        /// </summary>
        public bool Init(bool showError)
        {
            GLocalPath = GG7.GetGLocalPath();
            if (string.IsNullOrEmpty(GLocalPath) || !Directory.Exists(GLocalPath))
            {
                ErrorInitMessage("The installation folder is not found (registry HKLM\\" + GG7.RegistryKey + ", LocalPath)", GetType().Name, "Init", GLocalPath);
                if (showError && !_noMsgBoxForError)
                    System.Windows.Forms.MessageBox.Show(Error.ToString(), "GBasic", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return false;
            }
            GPath = GLocalPath;
            G7Path = GLocalPath;
            try
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(GG7.RegistryKey, false))
                {
                    object value = key == null ? null : key.GetValue("G7Path");
                    if (value != null && value.ToString().Length > 0)
                        G7Path = value.ToString();
                }
            }
            catch (Exception)
            {
            }
            return true;
        }

        /// <summary>
        /// Init for the tools that reach their data through the web services: the folders only,
        /// errors never shown.
        /// </summary>
        public bool InitFromWebService()
        {
            return Init(false);
        }

        /// <summary>
        /// An initialisation error: kept in Error and traced.
        /// </summary>
        public void ErrorInitMessage(string msg, string className, string method, string info)
        {
            Error.InitWithString(ref msg, EErrorLevel.Real, className, method, info, string.Empty, 0, string.Empty);
        }

        public static string MessageForInit(EInitMessages message)
        {
            switch (message)
            {
                case EInitMessages.GIMFileIni:
                    return "Cannot read the configuration file";
                case EInitMessages.GIMFileMsg:
                    return "Cannot open the message file";
                default:
                    return "Cannot open the message database";
            }
        }

        /// <summary>
        /// The serial number followed by its Luhn check digit; with spaced, grouped by four.
        /// </summary>
        public static string FormatSerialNumberWithLuhnKey(string serialNumber, bool spaced)
        {
            string digits = serialNumber ?? string.Empty;
            int sum = 0;
            bool doubleIt = true;
            for (int i = digits.Length - 1; i >= 0; i--)
            {
                if (!char.IsDigit(digits[i]))
                    continue;
                int d = digits[i] - '0';
                if (doubleIt)
                {
                    d *= 2;
                    if (d > 9)
                        d -= 9;
                }
                sum += d;
                doubleIt = !doubleIt;
            }
            string result = digits + ((10 - sum % 10) % 10).ToString();
            if (!spaced)
                return result;
            System.Text.StringBuilder b = new System.Text.StringBuilder();
            for (int i = 0; i < result.Length; i++)
            {
                if (i > 0 && i % 4 == 0)
                    b.Append(' ');
                b.Append(result[i]);
            }
            return b.ToString();
        }

        /// <summary>
        /// The folder of the running program.
        /// </summary>
        public static string GetExePath()
        {
            Assembly entry = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            return Path.GetDirectoryName(entry.Location);
        }

        /// <summary>
        /// A new internal reference, unique on this workstation: seconds since 2000 and a
        /// running number.
        /// </summary>
        public double InternalRef()
        {
            long seconds = (long)(DateTime.Now - new DateTime(2000, 1, 1)).TotalSeconds;
            int counter = Interlocked.Increment(ref _internalRefCounter) % 10000;
            return seconds * 10000.0 + counter;
        }
    }
}
