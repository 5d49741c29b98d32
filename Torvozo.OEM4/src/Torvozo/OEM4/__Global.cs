// Written for the build: the module globals of the OEM4 device API that its slices read and write
// (paths, window messages, library loading, the log), with the API's own return codes.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;

namespace Torvozo.OEM4
{
    public static class __Global
    {
        // API return codes (0 or a handle on success, negative on error)
        public const int _OK = 0;
        public const int _CARRIER_NOHANDLE = -1;
        public const int _ERROR_NOTOPENED = -2;          // as TransportTicket
        public const int _ERROR_FUNCVALUE = -904;
        public const int _ERROR_NOTALLOWED = -908;       // the licence check refused
        public const int _ERROR_READ = -115;             // as ErrorHandling and ReadTicket
        public const int _ERROR_NODATA = -116;
        public const int _ERROR_READ_COLLISION = -117;
        public const int _ERROR_INUSE = -118;

        // Data carrier antennas
        public const int _CARRIER_RFID_CONTACTLESS_FRONT = 1;
        public const int _CARRIER_RFID_CONTACTLESS_REAR = 2;

        // COx70 ticket trays
        public const int _COXTRAY_LOW1 = 1;
        public const int _COXTRAY_LOW2 = 2;
        public const int _COXTRAY_HIGH1 = 3;
        public const int _COXTRAY_HIGH2 = 4;

        // Transport positions
        public const int _TRANSPORTPOSITION_READPOSITION = 0;
        public const int _TRANSPORTPOSITION_PRINTPOSITION = 1;
        public const int _TRANSPORTPOSITION_STACK = 2;
        public const int _TRANSPORTPOSITION_TRAY1 = 3;
        public const int _TRANSPORTPOSITION_TRAY2 = 4;

        public static int nApplID;
        public static int nCompID;
        public static int nVendID;
        public static int nInitCalls;

        public static string sDllPath = "";
        public static string sLogPath = "";
        public static string sTDFPath = "";
        public static string sSD350User;
        public static string sSD350Pass;

        public static List<TTDFiles> aTDFiles;
        public static List<TTDFiles> aAIFiles;

        public static long nGlobalWindowHandle;
        public static int nGlobalMessage;
        public static long nGlobalDeviceWindowHandle;
        public static int nGlobalDeviceMessage;

        public static bool lDrawFrames;
        public static bool lOldFloydSteinberg;

        public static TextWriterTraceListener FMyTraceListener;

        /// <summary>Writes one line to the trace (the API's debug log).</summary>
        public static void WriteLog(string sText)
        {
            System.Diagnostics.Trace.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + sText);
        }

        /// <summary>Makes sure the log folder (sLogPath) exists; an empty path is the current folder.</summary>
        public static void CheckLogPath()
        {
            if (sLogPath == null)
                sLogPath = "";
            if (sLogPath.Length > 0 && !Directory.Exists(sLogPath))
                Directory.CreateDirectory(sLogPath);
        }

        /// <summary>Opens an image file into a bitmap of its own, leaving the file unlocked.</summary>
        public static Bitmap NonLockingOpen(string sFileName)
        {
            using (MemoryStream oStream = new MemoryStream(File.ReadAllBytes(sFileName)))
            using (Image oImage = Image.FromStream(oStream))
            {
                return new Bitmap(oImage);
            }
        }

        /// <summary>
        /// The maker's decoder of the code's hidden security codes and personality data. It is not
        /// written here: nothing is decoded (length 0), so every check that needs it refuses.
        /// </summary>
        public static int ZennenixDecode(byte[] aData, ref byte[] aText)
        {
            aText = new byte[0];
            return 0;
        }

        [DllImport("user32.dll")]
        public static extern bool PostMessage(int hWnd, int Msg, int wParam, int lParam);

        [DllImport("kernel32.dll", CharSet = CharSet.Ansi)]
        public static extern IntPtr LoadLibrary(string lpFileName);

        [DllImport("kernel32.dll", CharSet = CharSet.Ansi)]
        public static extern IntPtr GetProcAddress(int hModule, string lpProcName);

        [DllImport("kernel32.dll")]
        public static extern bool FreeLibrary(int hModule);
    }
}
