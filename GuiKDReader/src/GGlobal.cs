/*
 * Starts the keycard reader display program and holds the state that the rest of the program reads
 * from static fields. Main runs a fixed start-up sequence. It sets up the base libraries and shows
 * a splash. It reads GUIKDReader.ini for layout, colours, fonts, delays and welcome content. It
 * connects the shared sales database, finds a local key detector or ticket reader and opens it,
 * sends chip authorisations, and tries the internet sales and access control databases. Last it
 * runs frmShow. Afterwards the form can call ReconnectServers and the Trace*ConnectionStatus
 * methods to restore links and log state changes.
 */
using GBasic;
using GBasicCS;
using GData;
using GDevice;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using static GuiKDReader.UpgradeSupport;

namespace GuiKDReader
{
    /// <summary>
    /// Static module: every member is shared program-wide, and most fields are filled once by Main
    /// before frmShow is created, so form code can read them without further set-up.
    /// </summary>
    [StandardModule]
    internal sealed class GGlobal
    {
        /// <summary>
        /// Win32 ShowCursor changes a display counter rather than setting a state, so the cursor is
        /// visible only while the count stays at zero or above, and each hide call needs a matching
        /// show.
        /// </summary>
        [DllImport("user32", EntryPoint = "ShowCursor", ExactSpelling = true, CharSet = global::System.Runtime.InteropServices.CharSet.Ansi, SetLastError = true)]
        private static extern int ShowCursor(int bShow);

        /// <summary>
        /// Message database used for every localised text, including error messages; it must be
        /// initialised in Main before FindMessage is called, which the Welcome1 default depends on.
        /// </summary>
        public static GMMessage MMessage = new GMMessage();

        /// <summary>
        /// Defaults to true so errors raised before the ini value is read still open a message box;
        /// ShowError consults it on every call.
        /// </summary>
        private static bool _ShowErrors = true;

        /// <summary>
        /// Reassigned in Main to a second reader of the same ini file; ReadConfigString and
        /// ReadColor use whichever instance is current.
        /// </summary>
        private static GConfig Config;

        public static global::System.Drawing.Image _BackgroundPicture;
        public static string _FontFace;
        public static global::System.Drawing.Font _FontReport;
        public static global::System.Drawing.Color _BackgroundColor;
        public static global::System.Drawing.Brush _brushDateTime;
        public static global::System.Drawing.Color _backColorDateTime;
        public static global::System.Drawing.Brush _brushCashDesk;
        public static global::System.Drawing.Color _backColorCashDesk;
        public static global::System.Drawing.Brush _brushMessage;

        public static global::System.Drawing.Brush _brushWelcomeMessage;
        public static global::System.Drawing.Color _backColorWelcomeMessage;
        public static global::System.Drawing.Brush _brushPermission;
        public static global::System.Drawing.Brush _brushValidityOk;
        public static global::System.Drawing.Brush _brushValidityBad;
        public static bool _DisplayTicketCode;
        /// <summary>
        /// Used only when FullScreen is off; the ini can override these defaults.
        /// </summary>
        public static int _WindowWidth = 800;
        public static int _WindowHeight = 600;
        /// <summary>
        /// Vertical positions for the display layout, each read from the Param section with the
        /// default given beside its read in Main.
        /// </summary>
        public static int YTCashDesk;
        public static int YBCashDesk;
        public static int YTKeycardSerial;
        public static int YBKeycardSerial;
        public static int YTIssuer;
        public static int YBIssuer;
        public static int YTicket;
        public static int YValidity;
        public static int YLastUsage;
        public static int YConso;
        public static int YAnnounceOther;
        public static int YDateTime;
        public static int YMaxValue;
        public static int YMessage;
        public static int HMessage;
        /// <summary>
        /// Null until Main creates the form, so ShowMessageImmediate does nothing while start-up is
        /// still running.
        /// </summary>
        public static frmShow _frmShow;

        /// <summary>
        /// Rebuilt by InitWelcomePictureList from _PicturePath; the messages list holds only
        /// non-blank trimmed Welcome1..Welcome5 values.
        /// </summary>
        public static global::System.Collections.Generic.List<string> _WelcomePictures = new global::System.Collections.Generic.List<string>();
        public static global::System.Collections.Generic.List<string> _WelcomeMessages = new global::System.Collections.Generic.List<string>();
        public static bool _FullScreen;
        /// <summary>
        /// Both are forced to a positive value in Main (600 and 5 when the ini gives zero or less).
        /// </summary>
        public static short _CheckServerDelay;
        public static short _PermissionDelay;
        public static string _PicturePath;
        public static short _PictureTime;
        public static short _WelcomeMessageTime;
        /// <summary>
        /// Null until LoadSavePools runs; IsPoolToSave treats null as "save nothing".
        /// </summary>
        public static global::System.Collections.Generic.List<int> SavePools;
        /// <summary>
        /// Either a BLLSIO over a ticket reader connection or a BLLKDLib on a COM port, chosen in
        /// Main by printer type.
        /// </summary>
        public static GKDLibCS.BLLDevice bllkd;
        public static GCashDesk CashDesk;

        /// <summary>
        /// True only when ConnectGDtaAnd370 succeeded at start-up; ReconnectServers and the
        /// GDta/370 status traces are tied to this flag.
        /// </summary>
        public static bool InitGDtaAnd370Ok;
        /// <summary>
        /// Set when the company DSN is missing or not SQL Server, so AllConnected stops requiring
        /// the internet sales and access control links.
        /// </summary>
        public static bool SkipGDta;

        public static bool AllConnected
        {
            get
            {
                // The non-short-circuit & evaluates both IsGDtaConnected and Is370Connected when
                // SkipGDta is false; the sales link is required in every case. For example
                // SkipGDta true with GSale up gives true even though GDta is down.
                return ((SkipGDta || (IsGDtaConnected & Is370Connected)) & IsGSaleConnected);
            }
        }

        public static bool IsGDtaConnected
        {
            get
            {
                return GDta.GGDta.IsConnected;
            }
        }
        /// <returns>True if 350 is connected, else False</returns>
        public static bool Is370Connected
        {
            get
            {
                return GGSD370.IsConnected;
            }
        }
        public static bool IsGSaleConnected
        {
            get
            {
                return GSL.IsConnected;
            }
        }

        /// <summary>
        /// Null until Main creates it, so WriteTrace calls made before then are dropped silently.
        /// </summary>
        public static GTrace _trace;
        public static ReportBuilder _report;

        /// <summary>
        /// Safe to call before the form exists; the message is then discarded.
        /// </summary>
        public static void ShowMessageImmediate(string msg)
        {
            if (_frmShow != null)
            {
                _frmShow.ShowMessageImmediate(msg);
            }
        }

        /// <summary>
        /// Any failing init step jumps to LInitError, and the explicit returns cover checks that
        /// show their own message. Exceptions are caught, shown and traced, and the finally block
        /// writes the end trace on every exit path.
        /// </summary>
        [STAThread]
        public static void Main()
        {
            try
            {
                HandleException.ActivateExceptionHandler();

                // Program must run only once
                if (global::System.Diagnostics.Process.GetProcessesByName(global::System.Diagnostics.Process.GetCurrentProcess().ProcessName).Length > 1)
                {
                    // GetProcessesByName includes the current process, so a count above one means
                    // another instance with the same process name is already running.
                    ShowError("Program is already running");
                    return;
                }

                // Global Trace
                _trace = new GTrace(TraceSourceEnum.GuiKDReader);
                WriteTrace(TraceLevel.Info, "GuiKDReader: Start");

                // Init errors are left in GB.Error and shown by LInitError instead of as library
                // message boxes.
                GB.SetNoMsgBoxForError();
                if (!GB.Init(true)) goto LInitError;
                if (!GGPLApplication_definst.Init()) goto LInitError;
                if (!GU.Init()) goto LInitError;
                GU.ShowSplash(GPLApplication.ApplicationEnum.GuiKDReader);
                // Recorded so ShowError and the error paths can unload the splash exactly once.
                _splashShown = true;

                // Read GMessage Name
                Config = new GConfig(GB.GPath + @"\Ini\GUIKDReader.ini", true);
                // Read before the other libraries start so their failures already honour the
                // ShowErrors setting.
                Config.ReadBoolean("Param", "ShowErrors", true, ref _ShowErrors);

                if (!GD.Init()) goto LInitError;
                if (!GDev.Init()) goto LInitError;
                if (!GGSDC.Init()) goto LInitError;
                if (!GSL.Init()) goto LInitError;
                GSL.DBPath = GSL.EmptyDBPath;
                // Connect all servers, but allow independent working (offline mode)
                if (!GSL.ConnectDB()) goto LInitError;
                TraceGSaleConnectionStatus();
                // Offline mode lets the program keep working when the sales database later drops.
                GSale.GGSale.SetManageOfflineMode(true);
                // Start-up cannot continue without an access control defined in the inventory.
                if (GSDControl.GAccessControl.CurrentAccessControl == null)
                {
                    ShowError("No Access Control defined in Inventory!");
                    return;
                }
                CashDesk = GCashDesk.GetCurrentCashDesk();

                Config = new GConfig(GB.GPath + @"\Ini\GUIKDReader.ini", true);
                Config.ReadBoolean("Param", "FullScreen", true, ref _FullScreen);
                Config.ReadLong("Param", "WindowWidth", 800, ref _WindowWidth);
                Config.ReadLong("Param", "WindowHeight", 600, ref _WindowHeight);

                string gMessageFileName = null;
                // The message database path is relative to GB.G7Path, not to the ini folder.
                ReadConfigString("Database", "Message", @"Message\GMGUIKDReader.mdb", ref gMessageFileName);
                string gMessagePath = GB.G7Path + @"\" + gMessageFileName;
                if (!MMessage.Init(gMessagePath))
                {
                    ShowError("Cannot open message database : " + gMessagePath);
                    return;
                }

                string reportFileName = null;
                ReadConfigString("Param", "Report", @"DesignReport\GuiKDReader\GuiKDReaderReport.txt", ref reportFileName);
                // Relative report path passed trimmed to ReportBuilder.
                _report = new ReportBuilder(reportFileName.Trim());

                string savePools = string.Empty;
                ReadConfigString("Param", "SavePools", string.Empty, ref savePools);
                // Called on every start, so SavePools becomes a list (possibly empty) after this
                // line.
                LoadSavePools(savePools);


                Config.ReadLong("Param", "YTCashDesk", 0, ref YTCashDesk);
                Config.ReadLong("Param", "YBCashDesk", 15, ref YBCashDesk);
                Config.ReadLong("Param", "YTKeycardSerial", 20, ref YTKeycardSerial);
                Config.ReadLong("Param", "YBKeycardSerial", 40, ref YBKeycardSerial);
                Config.ReadLong("Param", "YTIssuer", 40, ref YTIssuer);
                Config.ReadLong("Param", "YBIssuer", 60, ref YBIssuer);
                Config.ReadLong("Param", "YTicket", 60, ref YTicket);
                Config.ReadLong("Param", "YValidity", 230, ref YValidity);
                Config.ReadLong("Param", "YLastUsage", 270, ref YLastUsage);
                Config.ReadLong("Param", "YConso", 300, ref YConso);
                Config.ReadLong("Param", "YAnnounceOther", 530, ref YAnnounceOther);
                Config.ReadLong("Param", "YDateTime", 580, ref YDateTime);
                Config.ReadLong("Param", "YMaxValue", 600, ref YMaxValue);
                Config.ReadLong("Param", "YMessage", 250, ref YMessage);
                Config.ReadLong("Param", "HMessage", 100, ref HMessage);

                // Welcome msg
                string welcome1 = null;
                string welcome2 = null;
                string welcome3 = null;
                string welcome4 = null;
                string welcome5 = null;
                ReadConfigString("Param", "Welcome1", MMessage.FindMessage((int)EUIDomain.EDomMain, (int)EMsgMain.EShowKC), ref welcome1);
                ReadConfigString("Param", "Welcome2", "", ref welcome2);
                ReadConfigString("Param", "Welcome3", "", ref welcome3);
                ReadConfigString("Param", "Welcome4", "", ref welcome4);
                ReadConfigString("Param", "Welcome5", "", ref welcome5);
                string[] welcome = new string[] { welcome1, welcome2, welcome3, welcome4, welcome5 };
                foreach (string w in welcome)
                {
                    // Blank entries are skipped, so for example Welcome1 = "Hello" and Welcome3 =
                    // " Bye " give two messages, "Hello" and "Bye".
                    string nw = w.Trim();
                    if (!string.IsNullOrEmpty(nw))
                    {
                        _WelcomeMessages.Add(nw);
                    }
                }
                Config.ReadInteger("Param", "WelcomeMessageTime", (short)5, ref _WelcomeMessageTime);

                Config.ReadBoolean("Param", "FullScreen", true, ref _FullScreen);
                ReadConfigString("Param", "PicturePath", "", ref _PicturePath);
                // Trims spaces and then leading and trailing backslashes, so " pics\" becomes
                // "pics".
                _PicturePath = _PicturePath.Trim().Trim('\\');
                Config.ReadInteger("Param", "PictureTime", (short)5, ref _PictureTime);
                Config.ReadInteger("Param", "PermissionDelay", (short)5, ref _PermissionDelay);
                if (_PermissionDelay <= 0) _PermissionDelay = 5;
                Config.ReadInteger("Param", "CheckServerDelay", (short)600, ref _CheckServerDelay);
                if (_CheckServerDelay <= 0) _CheckServerDelay = 600;
                //Font
                ReadConfigString("Param", "FontFace", "Arial", ref _FontFace);
                _FontFace = _FontFace.Trim();
                string reportFontFace = null;
                ReadConfigString("Param", "ReportFontFace", "Arial", ref reportFontFace);
                int reportFontSize = 0;
                Config.ReadLong("Param", "ReportFontSize", 14, ref reportFontSize);
                string reportFontStyle = null;
                ReadConfigString("Param", "ReportFontStyle", "Bold", ref reportFontStyle);
                global::System.Drawing.FontStyle fontStyle = global::System.Drawing.FontStyle.Bold;
                // Accepts FontStyle names, including comma-separated flag combinations such as
                // "Bold, Italic".
                Enum.TryParse<global::System.Drawing.FontStyle>(reportFontStyle, out fontStyle);
                _FontReport = new global::System.Drawing.Font(reportFontFace.Trim(), reportFontSize, fontStyle);


                //Colors
                _BackgroundColor = ReadColor("BackgroundColor", "0F0F00", false);
                _brushDateTime = ReadBrush("DateTimeForeColor", global::System.Drawing.Color.Yellow);
                _backColorDateTime = ReadColor("DateTimeBackColor", "10000000", true);
                _brushCashDesk = ReadBrush("CashDeskForeColor", global::System.Drawing.Color.Yellow);
                _backColorCashDesk = ReadColor("CashDeskBackColor", "10000000", true);
                _brushWelcomeMessage = ReadBrush("WelcomeForeColor", global::System.Drawing.Color.White);
                _backColorWelcomeMessage = ReadColor("WelcomeBackColor", global::System.Drawing.Color.Transparent, true);
                _brushMessage = ReadBrush("MessageForeColor", global::System.Drawing.Color.White);

                _brushPermission = ReadBrush("PermissionForeColor", global::System.Drawing.Color.White);
                _brushValidityOk = ReadBrush("ValidityOkForeColor", global::System.Drawing.Color.Green);
                _brushValidityBad = ReadBrush("ValidityBadForeColor", global::System.Drawing.Color.Red);
                Config.ReadBoolean("Param", "DisplayTicketCode", false, ref _DisplayTicketCode);

                // Background Picture
                string BackgroundPicture = null;
                ReadConfigString("Param", "BackgroundPicture", "", ref BackgroundPicture);
                BackgroundPicture = BackgroundPicture.Trim();
                if (!string.IsNullOrEmpty(BackgroundPicture))
                {
                    try
                    {
                        // A picture that fails to load is only traced and the background stays
                        // null; start-up continues.
                        _BackgroundPicture = GBasicCS.Tool.BitmapFromFile(BackgroundPicture);
                    }
                    catch (Exception e)
                    {
                        WriteTrace(TraceLevel.Exceptions, "Error loading Background Picture <{0}> : {1}", BackgroundPicture, e.Message);
                    }
                }

                // Compute list of pictures
                InitWelcomePictureList();

                // Init the log manager if a log is required
                if (SavePools != null)
                {
                    if (!ReaderLogManager.Init()) goto LInitError;
                }

                // Find key detector
                global::GDevice.GPrinter printerKD = FindKeyDetector();
                if (printerKD == null)
                {
                    ShowError(MMessage.FindMessage((int)EUIDomain.EDomInit, (int)EMsgInit.EKDNotFound));
                    return;
                }

                // The first comma-separated field of the printer parameter is the port name used
                // by both connection paths.
                string kdPort = printerKD.Param.Split(',')[0];
                if (printerKD.PrinterType.Code == GDevice.GDeclaration.EPrinterType.TicketReader
                    || printerKD.PrinterType.Code == GDevice.GDeclaration.EPrinterType.TicketReader010
                    || printerKD.PrinterType.Code == GDevice.GDeclaration.EPrinterType.TicketReaderStar)
                {
                    TorvoZo.Oss.Devices.TicketReaderFamily td;
                    GKDLibCS.TicketReaderFamilyEnum kdType = GKDLibCS.TicketReaderFamilyEnum.F001;
                    // Maps the three ticket reader printer types to their library families; the
                    // outer test limits the switch to these cases, so the default branch keeps
                    // F001.
                    switch (printerKD.PrinterType.Code)
                    {
                        case GDevice.GDeclaration.EPrinterType.TicketReader:
                            kdType = GKDLibCS.TicketReaderFamilyEnum.F001;
                            break;
                        case GDevice.GDeclaration.EPrinterType.TicketReader010:
                            kdType = GKDLibCS.TicketReaderFamilyEnum.F010;
                            break;
                        case GDevice.GDeclaration.EPrinterType.TicketReaderStar:
                            kdType = GKDLibCS.TicketReaderFamilyEnum.F100;
                            break;
                        default:
                            break;
                    }
                    // The device is created for the port and family, then connected; BLLSIO is
                    // built on its communication object only after Connect succeeds.
                    td = GKDLibCS.BLLSIO.CreateTicketReaderFamilyDevice(kdPort, kdType);
                    try
                    {
                        td.Connect();
                    }
                    catch (Exception e)
                    {
                        ShowError(MMessage.FindMessage((int)EUIDomain.EDomInit, (int)EMsgInit.EOpenPort) + " - " + kdPort + " : " + e.ToString());
                        return;
                    }
                    bllkd = new GKDLibCS.BLLSIO(td.Communication);
                }
                else
                {
                    // Strings.Mid is 1-based and reads one character, so "COM3" gives 3 and the
                    // port enum COM1 + 2, opened at 19200 baud.
                    int kdNum = Conversions.ToInteger(Strings.Mid(kdPort, 4, 1));
                    GKDLibCS.BLLKDLib kd = new GKDLibCS.BLLKDLib(GKDLibCS.KDLibPort.COM1 + kdNum - 1, 19200);
                    try
                    {
                        kd.Connect();
                    }
                    catch (Exception e)
                    {
                        ShowError(MMessage.FindMessage((int)EUIDomain.EDomInit, (int)EMsgInit.EOpenPort) + " - COM" + Conversions.ToString(kdNum) + " : " + e.ToString());
                        return;
                    }
                    bllkd = kd;
                }

                // --Chips permissions--
                try
                {
                    // All chips permissions must be sent to the device after connect
                    bllkd.EnableChips(GSDControl.GSupportedChipType.Proxy.GetAllForAllCompanies());
                    // A failure in either call stops start-up, since the device cannot judge chips
                    // without these authorisations.
                    bllkd.SendAllAuthorizations();
                }
                catch (Exception e)
                {
                    ShowError(MMessage.FindMessage((int)EUIDomain.EDomInit, (int)EMsgInit.EKDNotConnected) + " - " + kdPort + " : " + e.Message);
                    return;
                }

                // Failure here does not stop start-up; the form runs with only the sales database,
                // and ReconnectServers skips these two servers.
                InitGDtaAnd370Ok = ConnectGDtaAnd370();
                if (InitGDtaAnd370Ok)
                {
                    TraceGDtaConnectionStatus();
                    Trace370ConnectionStatus();
                }

                // Cleared before unloading so a later ShowError does not try to unload the splash
                // a second time.
                _splashShown = false;
                GU.UnloadSplash();
                // The form opens full screen by default; a windowed setting switches it to a
                // normal, resizable window.
                _frmShow = new frmShow();
                if (!_FullScreen)
                {
                    _frmShow.WindowState = global::System.Windows.Forms.FormWindowState.Normal;
                    _frmShow.FormBorderStyle = global::System.Windows.Forms.FormBorderStyle.Sizable;
                }

                // Blocks until the form closes; the finally block then runs.
                global::System.Windows.Forms.Application.Run(_frmShow);
            }
            catch (Exception ex)
            {
                // An unexpected exception at any stage still removes the splash before the error
                // is shown.
                if (_splashShown) GU.UnloadSplash();
                ShowError(ex.ToString());
            }
            finally
            {
                WriteTrace(TraceLevel.Info, "GuiKDReader: End");
                // Runs on every exit, including the early returns and the goto to LInitError.
                Torvozo.Internationalization.ResourceFileManager.MyInstance.Dispose();
            }
            return;

        // Reached by goto from inside the try, so the finally block has already written the end
        // trace and disposed the resource manager before this error is shown.
        LInitError:
            ShowError(GB.Error.ToString());
            if (_splashShown) GU.UnloadSplash();
        }

        /// <summary>
        /// Wraps GConfig.ReadString with a throw-away option flag, reading from the current Config
        /// instance.
        /// </summary>
        private static void ReadConfigString(string section, string key, string defaultValue, ref string value)
        {
            bool option = false;
            Config.ReadString(section, key, defaultValue, ref value, ref option);
        }


        /// <summary>
        /// Parses a comma-separated list of pool numbers, skipping blank or non-numeric entries:
        /// "3, 5,x,,7" gives [3, 5, 7], since int.TryParse allows surrounding spaces.
        /// </summary>
        private static void LoadSavePools(string strSavePools)
        {
            SavePools = new global::System.Collections.Generic.List<int>();
            if (!string.IsNullOrWhiteSpace(strSavePools))
            {
                string[] strPools = strSavePools.Split(',');
                foreach (string strPool in strPools)
                {
                    int iPool;
                    if (!string.IsNullOrWhiteSpace(strPool) && int.TryParse(strPool, out iPool))
                    {
                        SavePools.Add(iPool);
                    }
                }
            }
        }


        /// <summary>
        /// Zero, negative pools and an unloaded list all give false; otherwise a linear search of
        /// SavePools decides.
        /// </summary>
        public static bool IsPoolToSave(int pool)
        {
            bool isPoolToSave;
            if (SavePools == null || pool <= 0)
            {
                isPoolToSave = false;
            }
            else
            {
                isPoolToSave = SavePools.IndexOf(pool) >= 0;
            }
            return isPoolToSave;
        }

        /// <summary>
        /// Returns true only when the DSN is SQL Server (after the PostgreSQL remap), GDta init
        /// succeeds and SD370 init succeeds; SkipGDta is set only by the DSN test, not by a failed
        /// init.
        /// </summary>
        private static bool ConnectGDtaAnd370()
        {
            bool result;

            // Init DTA if (and only if) SQL Server connexion is defined
            GBasic.GDsn dsn = GDta.GGDta.GetDatabaseConfigurator().GetDSN(GD.CompanyCode.Value);
            // A PostgreSQL server holds the internet sales database in SQL Server's place here:
            // the test below takes it as that SQL Server source (GGDta.Init connects its own).
            if (dsn != null && dsn.Type == GBasic.GDeclaration.EDBDriverType.PostgreSql)
                dsn.Type = GBasic.GDeclaration.EDBDriverType.Sql2005;
            if (dsn == null || dsn.Type != GBasic.GDeclaration.EDBDriverType.Sql2005)
            {
                WriteTrace(TraceLevel.Warning, "Skip Internet Sales Database (GDTA) init (DSN not found or not SQL Server)");
                SkipGDta = true;
                result = false;
            }
            else if (!GDta.GGDta.Init())
            {
                // The cause comes from GB.Error, where the library leaves its last error.
                WriteTrace(TraceLevel.Exceptions, "Init Internet Sales Database (GDTA) connection error : " + GB.Error.ToString());
                result = false;
            }
            else
            {
                // Set right after a successful init so later disconnections do not raise errors.
                GDta.GGDta.SetManageOfflineMode(true); // No error management inOfflineMode

                // SD350 DSN
                if (!GGSD370.InitSD370(GD.CompanyCode.Value))
                {
                    WriteTrace(TraceLevel.Exceptions, "Init Access Control Database (SD350) connection error : " + GB.Error.ToString());
                    result = false;
                }
                else
                {
                    // Both databases are initialised; InitGDtaAnd370Ok gets this value in Main.
                    result = true;
                }
            }

            return result;
        }

        /// <summary>
        /// Set in Main after the splash is shown and cleared by whichever path unloads it first.
        /// </summary>
        private static bool _splashShown = false;

        /// <summary>
        /// Formats with the given arguments; a bad format string is not fatal, the raw format plus
        /// the exception message is shown instead. Calls with a single string bind to the other
        /// overload and are never formatted.
        /// </summary>
        public static void ShowError(string format, params object[] args)
        {
            string msg;
            try
            {
                msg = string.Format(format, args);
            }
            catch (Exception ex)
            {
                msg = format + " " + ex.Message;
            }
            ShowError(msg);
        }

        /// <summary>
        /// Unloads any splash first so the message box is not hidden behind it, always traces, and
        /// shows a box only when ShowErrors is on.
        /// </summary>
        public static void ShowError(string msg)
        {
            if (_splashShown)
            {
                _splashShown = false;
                GU.UnloadSplash();
            }
            WriteTrace(TraceLevel.Exceptions, msg);
            if (_ShowErrors) Interaction.MsgBox(msg, MsgBoxStyle.Critical, null);
        }

        /// <summary>
        /// Silently ignores calls made before Main creates _trace.
        /// </summary>
        public static void WriteTrace(TraceLevel level, string msg)
        {
            if (_trace != null)
            {
                _trace.Print(level, msg);
            }
        }
        /// <summary>
        /// Formatting is done only when a trace exists; a format error falls back to the raw format
        /// followed by the exception text.
        /// </summary>
        public static void WriteTrace(TraceLevel level, string format, params object[] args)
        {
            if (_trace != null)
            {
                string message;
                try
                {
                    message = string.Format(format, args);
                }
                catch (Exception e)
                {
                    message = format + " " + e.Message;
                }
                WriteTrace(level, message);
            }
        }

        /// <summary>
        /// Null means no state traced yet, so the first call always logs; later calls log only when
        /// the state flips.
        /// </summary>
        private static bool? _lastConnectionStatusGSale = null;
        private static bool? _lastConnectionStatusGDta = null;
        private static bool? _lastConnectionStatus370 = null;

        /// <summary>
        /// Logs "Up" or "Down" only on a change, so a polling caller does not flood the trace.
        /// </summary>
        public static void TraceGSaleConnectionStatus()
        {
            bool status = IsGSaleConnected;
            if (status != _lastConnectionStatusGSale || !_lastConnectionStatusGSale.HasValue)
            {
                WriteTrace(TraceLevel.Info, "Shared database (GSale) connection : " + Interaction.IIf(status, "Up", "Down"));
                _lastConnectionStatusGSale = status;
            }
        }

        /// <summary>
        /// Does nothing when the start-up connection to GDta failed, since there is no state worth
        /// tracking then.
        /// </summary>
        public static void TraceGDtaConnectionStatus()
        {
            if (InitGDtaAnd370Ok)
            {
                bool status = IsGDtaConnected;
                if (status != _lastConnectionStatusGDta || !_lastConnectionStatusGDta.HasValue)
                {
                    WriteTrace(TraceLevel.Info, "Internet Sales Database (GDTA):  : " + Interaction.IIf(status, "Up", "Down"));
                    _lastConnectionStatusGDta = status;
                }
            }
        }

        /// <summary>
        /// Same change-only logging as the other two, for the access control database, and also
        /// gated on InitGDtaAnd370Ok.
        /// </summary>
        public static void Trace370ConnectionStatus()
        {
            if (InitGDtaAnd370Ok)
            {
                bool status = Is370Connected;
                if (status != _lastConnectionStatus370 || !_lastConnectionStatus370.HasValue)
                {
                    WriteTrace(TraceLevel.Info, "Access Control Database (SD350) : " + Interaction.IIf(status, "Up", "Down"));
                    _lastConnectionStatus370 = status;
                }
            }
        }

        /// <summary>
        /// Reconnects only the links that are down, in order: GDta, then SD370, then the sales
        /// database.
        /// </summary>
        public static void ReconnectServers()
        {
            // When the GDta/370 pair was never initialised it is skipped; otherwise
            // short-circuiting stops at the first reconnect failure, and the sales database is not
            // tried in that pass.
            if (!InitGDtaAnd370Ok || (((IsGDtaConnected || GDta.GGDta.ConnectDB()) && (Is370Connected || GGSD370.ConnectSD370()))))
            {
                // Pending log entries are retried only when the sales link was down and has just
                // come back.
                if (!IsGSaleConnected && GSL.ConnectDB())
                {
                    ReaderLogManager.RetryPending();
                }
            }
        }

        /// <summary>
        /// _PicturePath may name one file, giving a one-item list, or a folder, giving its jpg,
        /// png, gif, bmp and tif files grouped by extension in that order; an empty or missing path
        /// leaves the list empty.
        /// </summary>
        public static void InitWelcomePictureList()
        {
            // Compute list of pictures
            _WelcomePictures = new global::System.Collections.Generic.List<string>();
            if (!string.IsNullOrEmpty(_PicturePath))
            {
                if (global::System.IO.File.Exists(_PicturePath))
                {
                    _WelcomePictures.Add(_PicturePath);
                }
                else if (global::System.IO.Directory.Exists(_PicturePath))
                {
                    string[] exts = new string[] { "jpg", "png", "gif", "bmp", "tif" };
                    foreach (string ext in exts)
                    {
                        string pattern = "*." + ext;
                        _WelcomePictures.AddRange(global::System.IO.Directory.GetFiles(_PicturePath, pattern));
                    }
                }
            }
        }

        /// <summary>
        /// The default string is parsed as opaque, with white when it cannot be parsed.
        /// </summary>
        private static global::System.Drawing.Brush ReadBrush(string key, string defaultColor)
        {
            return ReadBrush(key, MakeColorFromString(defaultColor, false, global::System.Drawing.Color.White));
        }
        /// <summary>
        /// Parsed colours are forced opaque here, so the shared transparent brush is used only when
        /// the default Color.Transparent is returned unchanged; every other case allocates a new
        /// SolidBrush.
        /// </summary>
        private static global::System.Drawing.Brush ReadBrush(string key, global::System.Drawing.Color defaultColor)
        {
            global::System.Drawing.Brush brush;
            var color = ReadColor(key, defaultColor, false);
            if (color == global::System.Drawing.Color.Transparent)
            {
                brush = global::System.Drawing.Brushes.Transparent;
            }
            else
            {
                brush = new global::System.Drawing.SolidBrush(color);
            }
            return brush;
        }

        /// <summary>
        /// Parses the default string first, with white as its own fallback, then reads the key.
        /// </summary>
        private static global::System.Drawing.Color ReadColor(string key, string defaultColor, bool alpha)
        {
            return ReadColor(key, MakeColorFromString(defaultColor, alpha, global::System.Drawing.Color.White), alpha);
        }

        /// <summary>
        /// A missing key reads as "", which does not parse, so the default colour is returned.
        /// </summary>
        private static global::System.Drawing.Color ReadColor(string key, global::System.Drawing.Color defaultColor, bool alpha)
        {
            string strColor = "";
            ReadConfigString("Param", key, "", ref strColor);
            return MakeColorFromString(strColor, alpha, defaultColor);
        }

        /// <summary>
        /// Parses hex digits only (no "#" or "0x"). Without alpha, the top byte is forced to FF.
        /// Values above Int32.MaxValue are mapped to the same bit pattern as a negative int for
        /// Color.FromArgb. Example: "FF0000" with alpha false becomes 0xFFFF0000, then -(0xFFFFFFFF
        /// - 0xFFFF0000) - 1 = -65536, which is red at full opacity.
        /// </summary>
        private static global::System.Drawing.Color MakeColorFromString(string scolor, bool alpha, global::System.Drawing.Color defaultColor)
        {
            global::System.Drawing.Color color;
            uint ucolor;
            if (global::System.UInt32.TryParse(scolor, global::System.Globalization.NumberStyles.HexNumber, global::System.Globalization.CultureInfo.CurrentCulture, out ucolor))
            {
                if (!alpha) ucolor |= 0xFF000000;
                int icolor;
                // Keeps the 32 bits unchanged without an unchecked cast: the result equals ucolor
                // minus 2^32.
                if (ucolor > Int32.MaxValue)
                {
                    icolor = -(int)(UInt32.MaxValue - ucolor) - 1;
                }
                else
                {
                    icolor = (int)ucolor;
                }
                color = global::System.Drawing.Color.FromArgb(icolor);
            }
            else
            {
                color = defaultColor;
            }
            return color;
        }

        /// <summary>
        /// Search the printer type for terminal with a chip reader (010, 050) or a key detector
        /// </summary>
        private static GPrinter FindKeyDetector()
        {
            GPrinter printerKD;
            // Returns the first match in GetAllPrinters order; remote printers are ignored.
            foreach (GPrinter printer in GPrinter.GetAllPrinters())
            {
                if (printer.IsLocal)
                {
                    switch (printer.PrinterTypeCode)
                    {
                        case GDevice.GDeclaration.EPrinterType.KeyDetector:
                        case GDevice.GDeclaration.EPrinterType.TicketReader:
                        case GDevice.GDeclaration.EPrinterType.TicketReader010:
                        case GDevice.GDeclaration.EPrinterType.TicketReaderStar:
                            printerKD = printer;
                            goto FoundKD;
                    }
                }
            }
            printerKD = null;
        FoundKD:
            return printerKD;
        }

        /// <summary>
        /// Maps the flag to 1 or 0 for ShowCursor; because the Win32 counter is cumulative,
        /// repeated hides need as many shows.
        /// </summary>
        public static void ShowMousePointer(bool bShow)
        {
            ShowCursor(Conversions.ToInteger(Interaction.IIf(bShow, 1, 0)));
        }

        /// <summary>
        /// Takes the best label for today's language and turns "|" separators into spaces for
        /// one-line display.
        /// </summary>
        public static string GetLocLabel(GData.GTicket ticket)
        {
            return GData.GTicket.FindBestLabel(ticket, GData.GDeclaration.EListLanguage.today).Label.Replace("|", " ");
        }

        /// <summary>
        /// Message numbers inside the EDomInit domain, passed with it to MMessage.FindMessage.
        /// </summary>
        private enum EMsgInit : int
        {
            EKDNotFound = 0,
            EOpenPort = 1,
            EKDNotConnected = 2,
        }

        /// <summary>
        /// Message numbers inside the EDomMain domain of the message database.
        /// </summary>
        public enum EMsgMain : int
        {
            EBonjour = 0,
            ENoSkiPassOrReservation = 1,
            EShowKC = 2,
            ERemainingPoints = 3,
            ERemainingDays = 4,
            ERemainingHours = 5,
            ECreditSki = 6,
            ECreditInsurance = 7,
            EWithoutInsurance = 8,
            ELastUsage = 9,
            EOtherValidUntil = 10,
            EDays = 11,
            EPassages = 12,
            EValidToday = 13,
            EValidTodayFromHour = 14,
            EValidTodayToHour = 15,
            EUsedToday = 16,
            EUsedTodayValidFromHour = 17,
            EUsedTodayValidToHour = 18,
            EChipEconomyUsed = 19,
            msgReceiveData = 20,
            msgRemoveUsbKey = 21,
            msgPermission = 22,
            msgReservationPending = 23,
            msgReservationValidFrom = 24,
            ENoSkiPassReservationNotAvailable = 25,
            msgCheckingReservation = 26,
            ENetworkDown = 27,
            msgQuit = 28,
            EIssuer = 29,
            msgCheckingServer = 30,
        }

        /// <summary>
        /// Message numbers inside the EDomValid domain.
        /// </summary>
        public enum EMsgValid : int
        {
            Valid = 0,
            Expired = 1,
            NotValidYet = 2,
        }

        /// <summary>
        /// Domain numbers passed first to MMessage.FindMessage, selecting which of the enums above
        /// supplies the message number.
        /// </summary>
        public enum EUIDomain : int
        {
            EDomMain = 0,
            EDomValid = 1,
            EDomInit = 2,
        }
    }
}
