using System;
using static GDevice.GDeclaration;

namespace GDevice
{
    /// <summary>
    /// A kind of printer or coder: its label, the picture size it prints (pixels) and the folder
    /// its firmware update files are put in.
    /// </summary>
    public class GPrinterType
    {
        public EPrinterType Code;
        public string Label = string.Empty;
        public int PictureWidth;
        public int PictureHeight;
        public string FirmwareUpdateDirectory = string.Empty;

        public GPrinterType()
        {
        }

        public GPrinterType(EPrinterType code, string label)
        {
            Code = code;
            Label = label;
        }

        public string GetFirmwareUpdateDirectory()
        {
            return FirmwareUpdateDirectory;
        }

        /// <summary>
        /// The printer type of the given code with its plain name.
        /// </summary>
        public static GPrinterType GetKnownPrinterType(EPrinterType code)
        {
            switch (code)
            {
                case EPrinterType.KD_DUO:
                    return new GPrinterType(code, "KeyDetector Duo");
                case EPrinterType.KD_GATE:
                case EPrinterType.KeyDetectorGate:
                    return new GPrinterType(code, "KeyDetector Gate");
                case EPrinterType.MobileReader:
                    return new GPrinterType(code, "Mobile Reader");
                default:
                    return new GPrinterType(code, code.ToString());
            }
        }
    }

    /// <summary>
    /// A printer of the workstation: its type, name, connection (Param) and print offset (mm).
    /// </summary>
    public class GPrinter
    {
        public string PrinterName = string.Empty;
        public string Param = string.Empty;
        public GPrinterType PrinterType = new GPrinterType();
        public double dx;
        public double dy;

        public bool IsLocal = true;

        public EPrinterType PrinterTypeCode
        {
            get { return PrinterType.Code; }
        }

        /// <summary>
        /// The printers and readers of the installation, from Ini\GDevice.ini: sections
        /// [Printer1], [Printer2]... with Type (an EPrinterType name), Name, Param (the port...) and
        /// Local (0 when the device belongs to another workstation).
        /// </summary>
        public static System.Collections.Generic.List<GPrinter> GetAllPrinters()
        {
            System.Collections.Generic.List<GPrinter> printers = new System.Collections.Generic.List<GPrinter>();
            GBasic.GConfig config = new GBasic.GConfig();
            if (!config.Init(System.IO.Path.Combine(new GBasic.GBGlobal().GB.GLocalPath, "Ini", "GDevice.ini")))
                return printers;
            bool showError = false;
            for (int i = 1; ; i++)
            {
                string section = "Printer" + i;
                string type = null;
                if (!config.ReadString(section, "Type", string.Empty, ref type, ref showError))
                    break;
                EPrinterType code;
                if (!Enum.TryParse(type.Trim(), true, out code))
                    continue;
                GPrinter printer = new GPrinter { PrinterType = GPrinterType.GetKnownPrinterType(code) };
                config.ReadString(section, "Name", string.Empty, ref printer.PrinterName, ref showError);
                config.ReadString(section, "Param", string.Empty, ref printer.Param, ref showError);
                config.ReadBoolean(section, "Local", true, ref printer.IsLocal);
                printers.Add(printer);
            }
            return printers;
        }
    }

    /// <summary>
    /// The base of the printer and coder drivers (plug-ins): the host creates the driver for its
    /// printer, calls Init, then GetStatus/Edit/Cancel with requests, and Dispose at the end.
    /// </summary>
    public abstract class GPrinterDriver : IDisposable
    {
        public GPrinter Printer;

        protected GPrinterDriver(GPrinter printer)
        {
            Printer = printer;
        }

        public abstract bool Init(bool bBatch, ref string errorMsg);

        public abstract bool ConfigureAndTest(bool allowConfig);

        public abstract ERequestStatus GetStatus();

        public abstract ERequestStatus Edit(GRequest request, ref string StringToPrint);

        public abstract ERequestStatus Cancel(GRequest request);

        public abstract void Dispose();
    }

    /// <summary>
    /// A printer that reads and writes the stored value (monetic) of keycards.
    /// </summary>
    public interface IPrinterMonetic
    {
        ERequestStatus TreatMonetic(GRequest request);
    }

    /// <summary>
    /// A printer that reads the permissions and the serial number of keycards.
    /// </summary>
    public interface IPrinterReadPermission
    {
        bool ReadPermission(GRequest request);

        bool GetSerialNumber(GRequest request);

        bool EjectCard(GRequest request);
    }

    /// <summary>
    /// A coder that takes back keycards (their permissions are cancelled and counted).
    /// </summary>
    public interface IPrinterRecycle
    {
        ERequestStatus Recycle(GRequest request);
    }
}
