/*
 * Holds the printer driver's settings as static fields shared by the driver and
 * frmConfigureAndTest, together with its message table and trace. ReadConfig loads every field
 * from the config section named after the printer type and remembers that section. SaveConfig
 * writes only the fields the dialog edits, back into that same section. ApplyParamToPrinter sends
 * the contrast of the current print mode, the luminosity and the mode to the printer.
 * GetErrorTextEvolis turns printer status codes into the text used in traces and in the test
 * display.
 */
using GBasicCS;
using static GDevice.GDeclaration;

namespace GEvoSB
{
    /// <summary>
    /// The driver's settings (LocalIni\GEvoSB.ini, one section per printer type), its messages and
    /// its trace.
    /// </summary>
    internal static class GGlobal
    {
        /// <summary>
        /// Message table read by frmConfigureAndTest: group 0 holds its labels and group 1 its
        /// three feeder names.
        /// </summary>
        public static GBasic.GMMessage MMessage = new GBasic.GMMessage();

        private static readonly GTrace _trace = new GTrace(TraceSourceEnum.GEvoSB);

        /// <summary>
        /// Stays "Param" until ReadConfig runs, and SaveConfig writes under whatever section is
        /// here, so ReadConfig must come first for saves to land in the printer type's section.
        /// </summary>
        private static string _section = "Param";

        // key detector
        public static short NumPortKD;
        /// <summary>
        /// The initial values here match the defaults ReadConfig passes, so a missing key leaves a
        /// field as it was before reading.
        /// </summary>
        public static EEvoKDModel KDModel = EEvoKDModel.EKDGate;
        public static int MaxRetryEncode = 3;
        public static bool bAutoRecycleRearStack;
        public static bool bDeleteExpiredlevels = true;

        // printing
        public static bool bRotatePrint;
        public static bool bCompatCO370;
        public static bool bNoControlBarCode;
        public static bool bSBDebug;
        public static bool bPrintModeThermo;
        /// <summary>
        /// Only one of the two contrasts is in use at a time: bPrintModeThermo picks thermal or
        /// sublimation in ApplyParamToPrinter, the dialog and GetData.
        /// </summary>
        public static int AdjContrastThermo;
        public static int AdjConstrastSublim;
        public static int AdjLuminosity;

        public static void Trace(TraceLevel level, string format, params object[] args)
        {
            _trace.Print(level, format, args);
        }

        public static void Trace(TraceLevel level, string msg)
        {
            _trace.Print(level, msg);
        }

        /// <summary>
        /// Reads the settings of the printer type (section named after it).
        /// </summary>
        public static void ReadConfig(ref GBasic.GConfig config, EPrinterType printerType)
        {
            _section = printerType.ToString();
            config.ReadInteger(_section, "NumPortKD", 0, ref NumPortKD);
            // KDModel goes through an int because ReadLong fills an int; the EKDGate value serves
            // as both the default and the starting value.
            int value = (int)EEvoKDModel.EKDGate;
            config.ReadLong(_section, "KDModel", value, ref value);
            KDModel = (EEvoKDModel)value;
            config.ReadLong(_section, "MaxRetryEncode", 3, ref MaxRetryEncode);
            config.ReadBoolean(_section, "AutoRecycleRearStack", false, ref bAutoRecycleRearStack);
            config.ReadBoolean(_section, "DeleteExpiredLevels", true, ref bDeleteExpiredlevels);
            config.ReadBoolean(_section, "RotatePrint", false, ref bRotatePrint);
            config.ReadBoolean(_section, "CompatCO370", false, ref bCompatCO370);
            config.ReadBoolean(_section, "NoControlBarCode", false, ref bNoControlBarCode);
            config.ReadBoolean(_section, "SBDebug", false, ref bSBDebug);
            config.ReadBoolean(_section, "PrintModeThermo", false, ref bPrintModeThermo);
            config.ReadLong(_section, "AdjContrastThermo", 0, ref AdjContrastThermo);
            // The key is AdjContrastSublim while the field is AdjConstrastSublim; the config file
            // uses the key's spelling, here and in SaveConfig.
            config.ReadLong(_section, "AdjContrastSublim", 0, ref AdjConstrastSublim);
            config.ReadLong(_section, "AdjLuminosity", 0, ref AdjLuminosity);
        }

        /// <summary>
        /// Writes back what the configuration dialog may change.
        /// </summary>
        public static void SaveConfig(ref GBasic.GConfig config)
        {
            // WriteLong takes an int by ref, so the short port number and then the enum are copied
            // into this scratch variable first.
            int value = NumPortKD;
            config.WriteLong(_section, "NumPortKD", ref value);
            value = (int)KDModel;
            config.WriteLong(_section, "KDModel", ref value);
            // Booleans are written as the text "1" or "0".
            config.WriteString(_section, "RotatePrint", bRotatePrint ? "1" : "0");
            config.WriteString(_section, "CompatCO370", bCompatCO370 ? "1" : "0");
            config.WriteString(_section, "PrintModeThermo", bPrintModeThermo ? "1" : "0");
            config.WriteLong(_section, "AdjContrastThermo", ref AdjContrastThermo);
            config.WriteLong(_section, "AdjContrastSublim", ref AdjConstrastSublim);
            config.WriteLong(_section, "AdjLuminosity", ref AdjLuminosity);
        }

        /// <summary>
        /// Gives the printer the contrast of the print mode, the luminosity and the mode.
        /// </summary>
        public static void ApplyParamToPrinter()
        {
            // The mode byte is 1 for thermal and 0 for sublimation. With bPrintModeThermo true,
            // AdjContrastThermo 5 and AdjConstrastSublim 8, the call sends contrast 5 and mode 1.
            SkiBadge.ErrorEvolis cr = SkiBadge.sbEvSetPrintParam(bPrintModeThermo ? AdjContrastThermo : AdjConstrastSublim, AdjLuminosity, bPrintModeThermo ? (byte)1 : (byte)0);
            if (cr != SkiBadge.ErrorEvolis.EEvoOK)
                Trace(TraceLevel.Error, "ApplyParamToPrinter: " + GetErrorTextEvolis(cr));
        }

        public static string GetErrorTextEvolis(SkiBadge.ErrorEvolis cr)
        {
            // Codes without a listed text fall to default, so a status of 42 reads "Error 42".
            switch (cr)
            {
                case SkiBadge.ErrorEvolis.EEvoOK: return "OK";
                case SkiBadge.ErrorEvolis.EEvoErrorOpenPort: return "Cannot open the printer port";
                case SkiBadge.ErrorEvolis.EEvoWriteError: return "Write error";
                case SkiBadge.ErrorEvolis.EEvoNoAnswer: return "The printer does not answer";
                case SkiBadge.ErrorEvolis.EEvoErrorCommand: return "Command error";
                case SkiBadge.ErrorEvolis.EEvoErrorParameter: return "Parameter error";
                case SkiBadge.ErrorEvolis.EEvoErrorTimeOut: return "Time out";
                case SkiBadge.ErrorEvolis.EEvoErrorHead: return "Print head error";
                case SkiBadge.ErrorEvolis.EEvoCoverOpen: return "Cover open";
                case SkiBadge.ErrorEvolis.EEvoFeederEmpty: return "Feeder empty";
                case SkiBadge.ErrorEvolis.EEvoErrorRibbon: return "Ribbon error";
                default: return "Error " + (int)cr;
            }
        }
    }
}
