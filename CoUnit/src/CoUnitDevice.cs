using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using CoUnit;

namespace CoUnit
{
    /// <summary>
    /// Helper class to access CoUnit functionality. The generated CoUnit API is the fastest and most direct way to
    /// work with CoUnit. But it is hard to use and not very OO like. The purpose of this class is to provide higher
    /// level, more C#-like APIs. But it can never provide all available CoUnit functionality because it is based on
    /// the CoUnit API and not vice versa. (E.g. we can not easily derive a class from an com-object)
    /// </summary>
    public class CoUnitDevice
    {
        #region Diverse calls

        /// <summary>
        /// Returns name and version string of CoUnit device.
        /// </summary>
        /// <param name="deviceName">Device name.</param>
        /// <param name="deviceVersion">Device version.</param>
        /// <param name="codingDevice">Handle to coding device object.</param>
        public static void GetDeviceVersionString(ISDCodingDevice codingDevice, out string deviceName, out string deviceVersion)
        {
            // Null is rejected here so the caller gets an ArgumentNullException rather than a
            // NullReferenceException or a COM error.
            if (codingDevice == null)
                throw new ArgumentNullException("codingDevice");

            try
            {
                // Only COMException is translated into a CoUnitException carrying a decoded
                // HRESULT message; any other exception passes through unchanged.
                codingDevice.GetVersionString(out deviceName, out deviceVersion);
            }
            catch (COMException ex)
            {
                throw CoUnitHelper.CreateCoUnitException(ex);
            }
        }
        #endregion

        #region Job-Creation, Releasing
        /// <summary>
        /// Creates a printing job. Use this function
        /// to create a job on a more global level, do not leave and recreate the job every
        /// time the CO360 is read or written.
        /// </summary>
        /// <returns>Printing job.</returns>
        public static SDTicketPrintJob CreatePrintingJob(ISDTicketPrinterDevice dcomPrintingDevice, int timeout)
        {
            // Declared outside the try so the catch block can still reach a job that was created
            // but failed in Begin.
            SDTicketPrintJob printingJob = null;

            try
            {
                // Create job (aquire ownership of device)
                dcomPrintingDevice.CreatePrintJob(out printingJob);

                // Start job
                printingJob.Begin((uint)timeout);
            }
            catch(Exception ex)
            {
                // If Begin throws after CreatePrintJob succeeded, the job is ended here so the
                // device is not left owned by a job nobody holds. A failure in End is swallowed so
                // it cannot hide the first exception.
                try
                {
                    if (printingJob != null)
                    {
                        printingJob.End();
                        printingJob = null;
                    }
                }
                catch { ; }

                // A COMException is rethrown as a CoUnitException; any other exception is rethrown
                // with "throw;" so its stack trace is kept.
                COMException comEx = ex as COMException;

                if (comEx != null)
                    throw CoUnitHelper.CreateCoUnitException(comEx);
                throw;
            }
            // A job is returned only after Begin succeeded. The caller owns it and must pass it to
            // ReleasePrintingJob.
            return printingJob;
        }

        /// <summary>
        /// Release a printing job.
        /// </summary>
        public static void ReleasePrintingJob(ref SDTicketPrintJob printingJob)
        {
            // End errors are swallowed, so releasing a job never throws, even in cleanup paths.
            // The ref argument is set to null so a second release does nothing.
            try
            {
                if (printingJob != null)
                {
                    printingJob.End();
                    printingJob = null;
                }
            }
            catch { ; }
        }

        /// <summary>
        /// Creates a coding job on the global Co device. Use this function to create a job
        /// on a more global level, do not leave and recreate the job every time the CO360 
        /// is read or written.
        /// In most cases you won't need a print.
        /// </summary>
        public static SDCodingJob CreateCodingJob(ISDCodingDevice dcomCodingDevice)
        {
            // With a null print job the coding job is begun without a linked printing job.
            return CreateCodingJob(dcomCodingDevice, null);
        }

        /// <summary>
        /// Creates a coding job on the global Co device. Use this function to create a job
        /// on a more global level, do not leave and recreate the job every time the CO360 
        /// is read or written.
        /// </summary>
        public static SDCodingJob CreateCodingJob(ISDCodingDevice dcomCodingDevice, SDTicketPrintJob printingJob)
        {
            // Kept outside the try so a job created before a failed Begin can be ended in the
            // catch.
            SDCodingJob codingJob = null;

            // Begin uses a fixed timeout of 7000, unlike CreatePrintingJob, where the caller
            // passes the timeout.
            try
            {
                // Create job (aquire ownerhip)
                dcomCodingDevice.CreateCodingJob(out codingJob);
                
                // Start job
                codingJob.Begin(7000, printingJob, null);
            }
            catch (Exception ex)
            {
                // Ends a half-started job so device ownership is given back, then rethrows the
                // original error; errors from End are ignored.
                try
                {
                    if (codingJob != null)
                    {
                        codingJob.End();
                        codingJob = null;
                    }
                }
                catch { ; }

                COMException comEx = ex as COMException;

                if (comEx != null)
                    throw CoUnitHelper.CreateCoUnitException(comEx);
                throw;
            }
            return codingJob;
        }

        /// <summary>
        /// Release a coding job.
        /// </summary>
        public static void ReleaseCodingJob(ref SDCodingJob codingJob)
        {
            // Never throws, and nulls the caller's reference, so calling it twice or with null is
            // harmless.
            try
            {
                if (codingJob != null)
                {
                    codingJob.End();
                    codingJob = null;
                }
            }
            catch { ; }
        }
        #endregion

        #region Medium handling

        /// <summary>
        /// Sets the current position for an ongoing coding/write operation.
        /// </summary>
        /// <param name="mediumPosition">Medium position.</param>
        public static void PutMediumPosition(SDCodingJob codingJob, MediumPosition mediumPosition)
        {
            if (codingJob == null)
                throw new ArgumentNullException("codingJob");

            try
            {
                // The enum is cast to its int value, so the MediumPosition values must match the
                // device's numbering.
                codingJob.MediumPosition = (int)mediumPosition;
            }
            catch (COMException ex)
            {
                throw CoUnitHelper.CreateCoUnitException(ex);
            }
        }

        /// <summary>
        /// Feed ticket from "intern" position to "extern" position of CO 360 (or to the defined feed position).
        /// </summary>
        /// <param name="dataMedium">Allowed ticket position</param>
        /// <param name="feedPosition">"Auto", "Intern", "Extern" or "Window".</param>
        /// <param name="propLeporello">Proportions of the leporello (not supported on ReferenceDevice)</param>
        public static void FeedTicket(SDCodingJob codingJob, DataMedium dataMedium, MediumPosition feedPosition, int propLeporello)
        {
            if (codingJob == null)
                throw new ArgumentNullException("codingJob");

            try
            {
                // propLeporello is accepted but not passed to the device.
                codingJob.Feed((int)dataMedium, (int) feedPosition);
            }
            catch (COMException ex)
            {
                throw CoUnitHelper.CreateCoUnitException(ex);
            }
        }

        /// <summary>
        /// Eject ticket.
        /// </summary>
        public static void EjectTicket(SDCodingJob codingJob)
        {
            if (codingJob == null)
                throw new ArgumentNullException("codingJob");

            try
            {
                // Always passes 0 to Throw; no other argument is used here.
                codingJob.Throw(0);
            }
            catch (COMException ex)
            {
                throw CoUnitHelper.CreateCoUnitException(ex);
            }
        }
        #endregion

        #region Data handling
        /// <summary>
        /// Coding jobs: read data from card - by medium (magnet, keycard, keyzip, ...).
        /// </summary>
        /// <param name="dataMedium">Datamedium</param>
        /// <param name="readOptions">Read options</param>
        public static IDataMedium ReadDataCard(SDCodingJob codingJob, DataMedium dataMedium, ReadWriteOptions readOptions)
        {
            if (codingJob == null)
                throw new ArgumentNullException("codingJob");

            // The wall-clock time around the read is traced below under the "COUNIT" category.
            DateTime read_start = DateTime.Now;
            
            IDataMedium dataCard = null;

            try
            {
                IDataMedium data;
                // The method may return null when the device gives back no data object; callers
                // must check for it.
                codingJob.Read((int)dataMedium, out data, (uint)readOptions);
                if (data != null) dataCard = data;

            }
            catch (COMException ex)
            {
                throw CoUnitHelper.CreateCoUnitException(ex);
            }

            // The time is traced only on success; a failed read throws before this point.
            TimeSpan span = DateTime.Now - read_start;
            Trace.WriteLine("** Time to read card: " + span.TotalSeconds, "COUNIT");
            return dataCard;
        }

        /// <summary>
        /// Coding jobs: Write data nto card - by medium (magnet, keycard, keyzip, ...).
        /// </summary>
        /// <param name="dataCard">Data (e.g. new card) to write</param>
        /// <param name="options">Write options</param>
        public static void WriteDataCard(SDCodingJob codingJob, IDataMedium dataCard, 
            ReadWriteOptions options)
        {
            if (codingJob == null)
                throw new ArgumentNullException("codingJob");

            if (dataCard == null)
                throw new ArgumentNullException("dataCard");

            try
            {
                codingJob.Write(dataCard, (uint)options);
            }
            catch (COMException ex)
            {
                throw CoUnitHelper.CreateCoUnitException(ex);
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Coding jobs: reads a property of the job.
        /// </summary>
        public static int GetProperty(SDCodingJob codingJob, Property property)
        {
            if (codingJob == null)
                throw new ArgumentNullException("codingJob");

            try
            {
                return codingJob.get_Property((int)property);
            }
            catch (COMException ex)
            {
                throw CoUnitHelper.CreateCoUnitException(ex);
            }
        }

        /// <summary>
        /// Coding jobs: sets a property of the job.
        /// </summary>
        public static void SetProperty(SDCodingJob codingJob, Property property, int value)
        {
            if (codingJob == null)
                throw new ArgumentNullException("codingJob");

            try
            {
                codingJob.set_Property((int)property, value);
            }
            catch (COMException ex)
            {
                throw CoUnitHelper.CreateCoUnitException(ex);
            }
        }

        /// <summary>
        /// Coding jobs: sets a flag property of the job (1 for true, 0 for false).
        /// </summary>
        public static void SetProperty(SDCodingJob codingJob, Property property, bool value)
        {
            SetProperty(codingJob, property, value ? 1 : 0);
        }

        /// <summary>
        /// Coding jobs: true while a ticket is in the device (property TicketIn).
        /// </summary>
        public static bool IsTicketInserted(SDCodingJob codingJob)
        {
            return GetProperty(codingJob, Property.TicketIn) != 0;
        }
        #endregion

        #region Printing

        /// <summary>
        /// Passes the print and erase intensities to the printing job.
        /// </summary>
        public static void SetPrintEraseParams(SDTicketPrintJob printingJob, PrintEraseParams printEraseParams)
        {
            if (printingJob == null)
                throw new ArgumentNullException("printingJob");

            if (printEraseParams == null)
                throw new ArgumentNullException("printEraseParams");

            byte[] parameters = printEraseParams.ToByteArray();
            try
            {
                printingJob.SetPrintParams(ref parameters[0], (uint)parameters.Length);
            }
            catch (COMException ex)
            {
                throw CoUnitHelper.CreateCoUnitException(ex);
            }
        }

        /// <summary>
        /// Adds the imprint (a bitmap, sent as a BMP file) to the printing buffer; it is printed
        /// with the next coding job's write, or by PrintTicket.
        /// </summary>
        public static void SetImprint(SDTicketPrintJob printingJob, BitmapItemInfo itemInfo, System.Drawing.Bitmap bitmap)
        {
            if (bitmap == null)
                throw new ArgumentNullException("bitmap");

            byte[] bitmapData;
            using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
            {
                bitmap.Save(stream, System.Drawing.Imaging.ImageFormat.Bmp);
                bitmapData = stream.ToArray();
            }
            AddItem(printingJob, itemInfo, bitmapData);
        }

        /// <summary>
        /// Adds a barcode (its content in the data bytes) at the item's position to the printing
        /// buffer.
        /// </summary>
        public static void SetBarcodePosition(SDTicketPrintJob printingJob, BarcodeItemInfo itemInfo, byte[] barcodeData)
        {
            AddItem(printingJob, itemInfo, barcodeData);
        }

        /// <summary>
        /// Prints the imprint on the ticket now.
        /// </summary>
        public static void PrintTicket(SDTicketPrintJob printingJob, BitmapItemInfo itemInfo, System.Drawing.Bitmap bitmap)
        {
            SetImprint(printingJob, itemInfo, bitmap);
            try
            {
                printingJob.Print();
            }
            catch (COMException ex)
            {
                throw CoUnitHelper.CreateCoUnitException(ex);
            }
        }

        private static void AddItem(SDTicketPrintJob printingJob, ItemInfo itemInfo, byte[] item)
        {
            if (printingJob == null)
                throw new ArgumentNullException("printingJob");

            if (itemInfo == null)
                throw new ArgumentNullException("itemInfo");

            if (item == null || item.Length == 0)
                throw new ArgumentNullException("item");

            byte[] info = itemInfo.ToByteArray();
            try
            {
                printingJob.AddItem(ref info[0], (uint)info.Length, ref item[0], (uint)item.Length);
            }
            catch (COMException ex)
            {
                throw CoUnitHelper.CreateCoUnitException(ex);
            }
        }
        #endregion

        #region Erase/Clear

        /// <summary>
        /// Erases an ticket with CO360T
        /// </summary>
        public static void EraseTicket(SDTicketPrintJob printingJob)
        {
            if (printingJob == null)
                throw new ArgumentNullException("printingJob");

            try
            {
                // Always passes 0 to EraseTicket.
                printingJob.EraseTicket(0);
            }
            catch (COMException ex)
            {
                throw CoUnitHelper.CreateCoUnitException(ex);
            }
        }

        /// <summary>
        /// Clears the printing buffer.
        /// </summary>
        public static void ClearPrintBuffer(SDTicketPrintJob printingJob)
        {
            if (printingJob == null)
                throw new ArgumentNullException("printingJob");

            try
            {
                printingJob.Clear();
            }
            catch (COMException ex)
            {
                throw CoUnitHelper.CreateCoUnitException(ex);
            }
        }
        #endregion

        /// <summary>
        /// A block of 5 print intensity values and 5 contrast values, each a short. Only the first
        /// two intensities are set by the constructor; the rest stay 0.
        /// </summary>
        public class PrintEraseParams
        { 
            short[] intensity = new short[5];
            short[] contrast = new short[5];

            private PrintEraseParams(){}

            /// <summary>
            /// intensity[0] is the print intensity and intensity[1] the erase intensity.
            /// </summary>
            public PrintEraseParams(short printIntensity, short eraseIntensity)
            {
                intensity[0] = printIntensity;
                intensity[1] = eraseIntensity;
            }

            /// <summary>
            /// Produces 20 bytes: 5 intensities, then 5 contrasts, each 2 bytes in the machine's
            /// byte order from BitConverter. For example, (300, 100) gives 2C 01 64 00 followed by
            /// 16 zero bytes on a little-endian host.
            /// </summary>
            public byte[] ToByteArray()
            {
                System.Collections.Generic.List<byte> bytes = new System.Collections.Generic.List<byte>();
                bytes.AddRange(BitConverter.GetBytes(intensity[0]));
                bytes.AddRange(BitConverter.GetBytes(intensity[1]));
                bytes.AddRange(BitConverter.GetBytes(intensity[2]));
                bytes.AddRange(BitConverter.GetBytes(intensity[3]));
                bytes.AddRange(BitConverter.GetBytes(intensity[4]));
                bytes.AddRange(BitConverter.GetBytes(contrast[0]));
                bytes.AddRange(BitConverter.GetBytes(contrast[1]));
                bytes.AddRange(BitConverter.GetBytes(contrast[2]));
                bytes.AddRange(BitConverter.GetBytes(contrast[3]));
                bytes.AddRange(BitConverter.GetBytes(contrast[4]));
                return bytes.ToArray();
            }

            public override string ToString()
            {
                return String.Format("{0}/{1}", intensity[0], intensity[1]);
            }
        }
    }

    #region Misc
    /// <summary>
    /// Values are single bits, so media can be combined as flags when passed to the device as an
    /// int.
    /// </summary>
    public enum DataMedium
    {
        None = 0x0000,
        Magnet = 0x0001,
        KeyCard = 0x0004,
        KeyZip = 0x0008,
        Bon = 0x0010,
        Barcode = 0x0020,
        Track2 = 0x0040,
        Track3 = 0x0080,
        ContactLess = 0x0100,
        CardBarcodeNative = 0x0200,
        Barcode1D = 0x0400,
    };
    /// <summary>
    /// HRESULT facility numbers. ErrorHelper compares against ITF (4) to decide whether a code
    /// holds device-specific fields.
    /// </summary>
    internal enum FACILITY
    {
        NULL = 0,
        RPC = 1,
        DISPATCH = 2,
        STORAGE = 3,
        ITF = 4,
        WIN32 = 7,
        WINDOWS = 8,
        SSPI = 9,
        SECURITY = 9,
        CONTROL = 10,
        CERT = 11,
        INTERNET = 12,
        MEDIASERVER = 13,
        MSMQ = 14,
        SETUPAPI = 15,
        SCARD = 16,
        COMPLUS = 17,
        AAF = 18,
        URT = 19,
        ACS = 20,
        DPLAY = 21,
        UMI = 22,
        SXS = 23,
        WINDOWS_CE = 24,
        HTTP = 25,
        BACKGROUNDCOPY = 32,
        CONFIGURATION = 33,
    }
    /// <summary>
    /// Sub-type held in bits 6 to 8 of a CO460 error code; see GET_CO460_SUBTYPE_FROM_HRESULT.
    /// </summary>
    public enum CO460_SUBTYPE
    {
        COMMON = 0,
        MOVE   = 1,
        READ   = 2,
        WRITE  = 3,
    }
    /// <summary>
    /// Error numbers reported for type 13; used only to format messages.
    /// </summary>
    internal enum DataMediumError
    {
        SDDataMediumNoError     = 0,
        LayerEmptyButDelete     = 1,
        ObjectNotInitialized    = 2,
        InvalidParam            = 0x100,
        InvalidLayerSize        = 0x101,
        InvalidDateTime         = 0x102,
        InvalidPointer          = 0x103,
        BufferTooSmall          = 0x104,
        LayerNotFree            = 0x105,
        InvalidPermission       = 0x106,
        InternalError           = 0x107,
        NoSpace                 = 0x108,
        DirectoryNotSet         = 0x109,
        MagnetDataError         = 0x10A,
        InvalidApplication      = 0x10B,
        CRCError                = 0x10C,
        NoPersonalienFound      = 0x10D,
        PermissionOverlapsWithExisting   = 0x10E,
        LayerNotDefined         = 0x10F,
        LayerDataAmbigous       = 0x110,	
        NotAllowed              = 0x111,	
        PermissionExpired       = 0x112,
        PermissionBlockedUntil  = 0x113,
        PermissionBlocked       = 0x114,
        PermissionEmpty         = 0x115,
        MultiApplicationNotAllowed  = 0x116,
    }

    public enum CodingOperation
    { 
        Write,
        Read,
        Max, 
    };
    public enum DeviceID
    {
        Unknown   = -1,
        CO350     = 0,
        CO360TT   = 1,
        CO360TD   = 2,
        Keydetector = 3,
        OPOS		= 4,
        COx70TX     = 5,
        CO460     = 6,
        Duo       = 7,
        Reserved  = 255
    };

    /// <summary>
    /// Auto is -1 and so can never be decoded from a bit; Max marks the end of the range used by
    /// DecodeSupportedIOPositions.
    /// </summary>
    public enum IOPosition
    {
        Auto     = -1,
        Intern   = 0,
        Extern   = 1,
        Window   = 2,
        Max,
        /// <summary>
        /// The newer devices' names (the Ski370 plug-in, 043) for the intern (left, RFID) and
        /// extern (right, card reader) positions.
        /// </summary>
        Left     = Intern,
        Right    = Extern,
    };
    #endregion
}
