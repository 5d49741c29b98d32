/*
 * Resolves a printer name into System.Drawing.Printing settings, treating "Default" in any letter
 * case as the system default printer and any other name as a case-insensitive match against the
 * installed printers. CreatePrinterSettings chooses between the two private lookups, and both
 * return null when nothing matches. CheckPrinterName does the same matching but throws a
 * DeviceException instead of returning settings. No state is kept between calls, so each call
 * scans InstalledPrinters again.
 */
using System;
using System.Drawing.Printing;
using TorvoZo.Oss.Common.Ticketing;

namespace TorvoZo.Oss.Devices {

    public class WindowsPrinterHelper {
        /// <summary>
        /// Builds a settings object for each installed printer in turn and asks it whether it is
        /// the default. Returns the first one that is, or null if none is, for example when no
        /// printers are installed.
        /// </summary>
        private static PrinterSettings CreateDefaultPrinterSettings() {
            PrinterSettings ps = null;
            foreach (String printerName in PrinterSettings.InstalledPrinters) {
                PrinterSettings printerSettings = new PrinterSettings();
                printerSettings.PrinterName = printerName;
                if (printerSettings.IsDefaultPrinter) {
                    ps = printerSettings;
                    break;
                }
            }
            return ps;
        }

        private static PrinterSettings CreateSpecificPrinterSettings(String printerName) {
            if (String.IsNullOrEmpty(printerName)) {
                throw new ArgumentNullException("printerName");
            }

            PrinterSettings ps = null;
            foreach (String name in PrinterSettings.InstalledPrinters) {
                // The ignoreCase argument is true, so "hp laser" matches "HP Laser". The returned
                // settings keep the caller's spelling of the name, not the installed one.
                if (String.Compare(name, printerName, true) == 0) {
                    ps = new PrinterSettings();
                    ps.PrinterName = printerName;
                    break;
                }
            }
            // Null when no installed printer matches the name.
            return ps;
        }


        /// <summary>
        /// Callers must check for a null result, which comes back when no default printer exists or
        /// the name matches no installed printer.
        /// </summary>
        public static PrinterSettings CreatePrinterSettings(String printerName) {
            if (String.IsNullOrEmpty(printerName)) {
                throw new ArgumentNullException("printerName");
            }

            PrinterSettings ps = null;
            if (printerName.Equals("Default", StringComparison.OrdinalIgnoreCase)) {
                ps = CreateDefaultPrinterSettings();
            }
            else {
                ps = CreateSpecificPrinterSettings(printerName);
            }
            return ps;
        }



        /// <summary>
        /// Only null is rejected up front. "Default" passes without checking that a default printer
        /// actually exists.
        /// </summary>
        public static void CheckPrinterName(String printerName) {
            if (printerName == null) {
                throw new ArgumentNullException("printerName");
            }

            Boolean found = false;
            if (printerName.Equals("Default", StringComparison.OrdinalIgnoreCase)) {
                found = true;
            }
            else {
                foreach (String name in PrinterSettings.InstalledPrinters) {
                    if (String.Compare(name, printerName, true) == 0) {
                        found = true;
                        break;
                    }
                }
            }
            if (!found) {
                throw new DeviceException(DeviceErrorCode.DeviceError, "windows printer with name \"" + printerName + "\" not found");
            }
        }

    }

}
