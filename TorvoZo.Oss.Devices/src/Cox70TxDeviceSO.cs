/*
 * Drives a thermal print-and-erase ticket device through one Cox70Tx driver and a BLL4
 * carrier-access wrapper built on the driver's Bll4Device. It exposes printing, erasing, ticket
 * transport, barcode and BLL4 reading and writing, firmware update and BLL4 configuration. Reads
 * first poll in AutoScan3 until a ticket reaches the read position or a carrier shows at the
 * external antenna, then read from the unit that answered. While a production context exists,
 * print and fast-erase calls only record settings and ProduceNow prints; the expected order is
 * InitializeTicketProduction, the recording calls, ProduceNow, FinalizeTicketProduction.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using TorvoZo.Common.Trace;
using TorvoZo.Communications;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.Common.Time;
using TorvoZo.Oss.DataCarriers;
using Trace=TorvoZo.Common.Trace.Trace;

namespace TorvoZo.Oss.Devices
    {
    /// <summary>
    /// Holds two collaborators, the driver in _theDevice and the BLL4 wrapper in
    /// _bll4DataCarrierAccess, and two pieces of mutable state: a cached thermo-head bitmap and the
    /// optional production context. DetermineSingleReadPosition, SendBarcodeLayer and the bitmap
    /// size checks read Capabilities. CreateDeviceCapabilities fills that object only while the
    /// device is alive and not in download mode.
    /// </summary>
    [SuppressMessage ("Microsoft.Naming", "CA1706:ShortAcronymsShouldBeUppercase")]
    public class Cox70TxDeviceSO : DeviceSO,
                                   ITicketProducer,
                                   ITicketPrinter2,
                                   IThermoPrinter,
                                   ITicketPrinter,
                                   ITicketPrinterDevice,
                                   IThermoEraser,
                                   ITicketEraser,
                                   IThermoHead,
                                   ITicketPositioner,
                                   ITicketTransporter,
                                   IDataCarrierReader,
                                   IDataCarrierWriter,
                                   ITrayUnit,
                                   ICleanable,
                                   IUpdatable,
                                   IRFIDReader,
                                   IBll4Configurator
        {
        private const int  barcodeWriteLeft = 75;
        private const int  barcodeWriteTop  = 775;
        private const int  barcodeWriteHeight = 130;

        /// <summary>
        /// Driver for the physical device, created once in the public constructor from the
        /// communication object; almost every member calls it. Dispose disposes it and sets the
        /// field to null.
        /// </summary>
        private Cox70Tx _theDevice;
        /// <summary>
        /// BLL4 access built over _theDevice.Bll4Device in the constructor. It serves
        /// carrier-presence checks, BLL4 reads, layer writes and layer reservations. Permission
        /// tables and chip ids go to Bll4Device directly instead.
        /// </summary>
        private Bll4DataCarrierAccess _bll4DataCarrierAccess;
        
        /// <summary>
        /// Always reports a wired link; IsValidDeviceComm accepts only ParallelCommunication
        /// instances.
        /// </summary>
        public bool IsWirelessConnection()
            {
            return false;
            }

        public string DeviceSerialNumber { get { return SerialNumber; } }
        /// <summary>
        /// DeviceSerialNumber passes the base SerialNumber through unchanged, but this value is
        /// composed by DeviceHelper from SerialNumberInfo.
        /// </summary>
        public string DeviceId { get { return DeviceHelper.CreateCompleteDeviceSerialNumber(SerialNumberInfo); } }
        #region static helpers
        /// <summary>
        /// Fixed scan window for barcode reads. ReadDcImplStandard and ReadDcImplSerialNumberOnly
        /// pass both values unchanged to ReadBarcode. ReadBarcode hands them to the driver and also
        /// records them in the barcode layer it creates.
        /// </summary>
        private class Constants
            {
            public const int BarcodeReadPosition = 100;
            public const int BarcodeReadHeight = 300;
            }

        /// <summary>
        /// Offers one filter whose wildcard pattern needs "TX", exactly six more characters and the
        /// ".x70" extension. IsFirmwareFileNameCorrect accepts more names than this pattern
        /// matches, for example "TX1.x70".
        /// </summary>
        public FileFilterCollection CreateFirmwareFileNameFilter()
            {
              return new FileFilterCollection (
                 new FileFilter ("Cox70TX firmware (TX*.x70)", "TX??????.x70"));
            }

        /// <summary>
        /// Only the file-name part is checked, case-insensitively: it must start with "TX" and end
        /// with "x70". "tx123456.X70" passes, and so does "TXabcx70" without a dot, while
        /// "AB123456.x70" fails. UpdateFirmware calls this only after it has rejected null, empty
        /// and missing file names.
        /// </summary>
        public bool IsFirmwareFileNameCorrect(string fileName)
            {
            bool checkOk = false;
            string realFileName = Path.GetFileName(fileName);
            if (realFileName.StartsWith("TX", StringComparison.OrdinalIgnoreCase) &&
                realFileName.EndsWith("x70", StringComparison.OrdinalIgnoreCase))
                {
                 checkOk = true;
                }
            return checkOk;
            }

        /// <summary>
        /// Accepts every file, so the matching check in UpdateFirmware never raises its error; the
        /// name and existence checks are the only gates there.
        /// </summary>
        public bool CanHandleFirmwareFile(string fileName)
            {
                return true;
            }

        /// <summary>
        /// Validates the directory before searching: null or empty raises ArgumentNullException,
        /// and a path that does not exist raises ArgumentException. The helper receives the device
        /// label, the "TX" prefix, six single-character wildcards, the ".x70" extension, the search
        /// depth and the current firmware Version. Its collection is returned as is.
        /// </summary>
        public System.Collections.ObjectModel.Collection<FirmwareUpdate> CollectFirmwareUpdate(string directoryName, SearchOption searchOption)
            {
            if (String.IsNullOrEmpty(directoryName))
                {
                throw new ArgumentNullException("directoryName");
                }
            if (!Directory.Exists(directoryName))
                {
                throw new ArgumentException("directoryName");
                }

            System.Collections.ObjectModel.Collection<FirmwareUpdate> firmWareUpdateList =
                DeviceHelper.CollectFirmwareUpdate("Cox70TX", "TX", "??????", ".x70",
                                                   directoryName, searchOption, Version);
            return firmWareUpdateList;
            }

        /// <summary>
        /// Searches all subdirectories and passes useDirectoryVersion as false.
        /// </summary>
        public System.Collections.ObjectModel.Collection<FirmwareUpdate> CheckFirmwareUpdate(string directory)
            {
            return CheckFirmwareUpdate(directory, SearchOption.AllDirectories, false);
            }

        /// <summary>
        /// Keeps the caller's search depth and passes useDirectoryVersion as false.
        /// </summary>
        public System.Collections.ObjectModel.Collection<FirmwareUpdate> CheckFirmwareUpdate(string directory, SearchOption searchOption)
            {
            return CheckFirmwareUpdate(directory, searchOption, false);
            }

        /// <summary>
        /// Collects candidates through CollectFirmwareUpdate, so the same directory checks and
        /// exceptions apply. DeviceHelper.FilterFirmwareUpdates then picks the suggestions, with
        /// useDirectoryVersion forwarded unchanged. The empty collection created first is replaced
        /// by the filter result.
        /// </summary>
        public System.Collections.ObjectModel.Collection<FirmwareUpdate> CheckFirmwareUpdate(string directory,
                                                                                             SearchOption searchOption,
                                                                                             bool useDirectoryVersion)
            {
            System.Collections.ObjectModel.Collection<FirmwareUpdate> firmwareUpdateSuggestions =
                new System.Collections.ObjectModel.Collection<FirmwareUpdate>();

            System.Collections.ObjectModel.Collection<FirmwareUpdate> firmWareUpdateList =
                CollectFirmwareUpdate(directory, searchOption);

            firmwareUpdateSuggestions =
                DeviceHelper.FilterFirmwareUpdates(firmWareUpdateList, useDirectoryVersion);

            return firmwareUpdateSuggestions;
            }

        /// <summary>
        /// Null is rejected here; the remaining checks run in the string overload on FullFileName.
        /// </summary>
        public void UpdateFirmware(FirmwareUpdate firmwareUpdate)
            {
            if (firmwareUpdate == null)
                {
                throw new ArgumentNullException("firmwareUpdate");
                }
            UpdateFirmware(firmwareUpdate.FullFileName);
            }

        /// <summary>
        /// subDeviceId is not used; the whole file goes to the single device.
        /// </summary>
        public void UpdateFirmware(string fileName, int subDeviceId)
            {
            UpdateFirmware(fileName);
            }

        /// <summary>
        /// Validates the file, then runs four phases under the driver's synchronizer: enter boot
        /// mode, stream the file, end the download, then reconnect and reapply the configuration. A
        /// failure in any phase is traced and rethrown as DeviceException with
        /// FirmwareDownloadFailed and the original as inner exception. Progress is reported through
        /// DownloadNotifyEventArgs in states Enter, Download, Reconnect and Exit, and Exit is sent
        /// even on failure. Device, power and busy states are set only after a successful run.
        /// </summary>
        public void UpdateFirmware(string fileName)
            {
            if (String.IsNullOrEmpty(fileName))
                {
                throw new ArgumentNullException("fileName");
                }
            if (!File.Exists(fileName))
                {
                throw new FileNotFoundException("firmware file not found", fileName);
                }
            if (!IsFirmwareFileNameCorrect(fileName))
                {
                throw new DeviceException(DeviceErrorCode.FirmwareDownloadInvalidFileName);
                }
            if (!CanHandleFirmwareFile(fileName))
                {
                throw new DeviceException (DeviceErrorCode.FirmwareDownloadInvalidFileName);
                }

            // Characters, not bytes, are read into this buffer. Each chunk is converted to ASCII,
            // which gives one byte per character, so the byte count sent equals the character
            // count read.
            const int bufferSize = 4096;
            char [] buffer = new char[bufferSize];

            Trace.Write("Cox70TxDeviceSO.UpdateFirmware() entered", TraceLevel.Verbose, "Cox70Tx", "CDL");
            // The version information is traced before and after the update, so the log shows
            // both.
            DeviceHelper.TraceDeviceVersionInfo(_theDevice, TraceLevel.Info, "Cox70Tx", "CDL");
            Trace.Write("Applying firmware file " + Path.GetFileName(fileName), TraceLevel.Info, "Cox70Tx", "CDL");

            // The whole update runs while the driver's Synchronizer is held, including the
            // reconnect loop and the state changes after it. Other code that locks the same object
            // waits until the update has finished or failed.
            lock (_theDevice.Synchronizer)
                {
                try
                    {
                    OnNotifySent(new DownloadNotifyEventArgs(this,
                                                             DownloadNotifyEventArgs.State.Enter,
                                                             100.0));
                    // Pauses 100 ms after the Enter notification before the device is switched to
                    // boot mode.
                    Thread.Sleep(100);
                    
                    try
                        {
                        // If boot mode cannot be entered, the update aborts before any data is
                        // sent; the outer finally still reports Exit.
                        _theDevice.EnterBoot();
                        }
                    catch (Exception exc)
                        {
                        Trace.WriteException("Error during 'EnterBoot' of firmware update!", exc, "Cox70Tx", "CDL");
                        throw new DeviceException (DeviceErrorCode.FirmwareDownloadFailed, exc);
                        }
                    
                    try
                        {
                        // Starts at -1 so that the first chunk always raises a Download
                        // notification, even at 0 percent.
                        int oldPercent = -1;
                        using (StreamReader sr = new StreamReader(fileName))
                            {
                            int bytesRead = 0;
                            // The loop stops when Read returns 0 at end of file. An empty file
                            // sends no data but still reaches DownloadEnd, after the finally has
                            // reported 100 percent.
                            while ((bytesRead = sr.Read(buffer, 0, buffer.Length)) > 0)
                                {
                                _theDevice.LoadBootData(System.Text.Encoding.ASCII.GetBytes(buffer, 0, bytesRead), bytesRead);

                                // Progress is the underlying stream's position as a share of its
                                // length, rounded to a whole percent; with 2048 of 8192 bytes
                                // consumed it is 25. A notification goes out only when this
                                // integer changes, so many chunks can share one event.
                                int newProgress = Convert.ToInt32(Math.Round((Convert.ToDecimal(sr.BaseStream.Position) / Convert.ToDecimal(sr.BaseStream.Length)) * 100, 0));
                                if (newProgress != oldPercent)
                                    {
                                    oldPercent = newProgress;
                                    OnNotifySent(new DownloadNotifyEventArgs(this,
                                                                             DownloadNotifyEventArgs.State.Download,
                                                                             oldPercent));
                                    }
                                }
                            }
                        }
                    catch (Exception exc)
                        {
                        Trace.WriteException("Error during firmware update!", exc, "Cox70Tx", "CDL");
                        throw new DeviceException (DeviceErrorCode.FirmwareDownloadFailed, exc);
                        }
                    finally
                        {
                        // Sent whether streaming succeeded or failed, so listeners always see the
                        // Download phase close at 100 percent.
                        OnNotifySent(new DownloadNotifyEventArgs(this,
                                                                 DownloadNotifyEventArgs.State.Download,
                                                                 100.0));
                        }

                    try
                        {
                        // Ends the download. A failure here is traced as 'ExitBoot' and wrapped
                        // like the other phases.
                        _theDevice.DownloadEnd();
                        }
                    catch (Exception exc)
                        {
                        Trace.WriteException("Error during 'ExitBoot' of firmware update!", exc, "Cox70Tx", "CDL");
                        throw new DeviceException (DeviceErrorCode.FirmwareDownloadFailed, exc);
                        }
                    
                    try
                        {
                        // The Reconnect phase starts at 0 percent; the finally below closes it at
                        // 100 on success and on failure alike.
                        OnNotifySent(new DownloadNotifyEventArgs(this,
                                                                 DownloadNotifyEventArgs.State.Reconnect,
                                                                 0));
                        Thread.Sleep(1000);
                        // wait, because lets the kernel boot
                        int retryCount = 20;
                        // Makes up to 20 attempts, each a Disconnect, a 1 s pause, a Connect and
                        // another 1 s pause; the first attempt without an exception ends the loop.
                        // Failures of attempts 1 to 19 are swallowed. The 20th attempt rethrows,
                        // and the catch below wraps that exception as FirmwareDownloadFailed.
                        while (retryCount > 0)
                            {
                            try
                                {
                                BaseDevice.Disconnect();
                                Thread.Sleep(1000);
                                BaseDevice.Connect();
                                Thread.Sleep(1000);
                                break;
                                }
                            catch (Exception)
                                {
                                if (retryCount == 1)
                                    throw;
                                }
                            retryCount--;
                            }
                        // After the link is back, the connection hook reinitialises printer and
                        // BLL4 parts unless the device is still in download mode. The active
                        // configuration, if there is one, is then sent to the device again through
                        // ApplyConfig.
                        OnDeviceConnected();
                        DeviceConfig config = ActiveConfig;
                        if (config != null)
                            {
                            ApplyConfig(config);
                            }
                        }
                    catch (Exception exc)
                        {
                        Trace.WriteException("Error during reconnect after firmware update!", exc, "Cox70Tx", "CDL");
                        throw new DeviceException (DeviceErrorCode.FirmwareDownloadFailed, exc);
                        }
                    finally
                        {
                        OnNotifySent(new DownloadNotifyEventArgs(this,
                                                                 DownloadNotifyEventArgs.State.Reconnect,
                                                                 100.0));
                        }
                    }
                finally
                    {
                    // Exit is reported after every run, followed by a 100 ms pause. When an
                    // exception is on its way out, the state updates below are skipped.
                    OnNotifySent(new DownloadNotifyEventArgs(this,
                                                             DownloadNotifyEventArgs.State.Exit,
                                                             100.0));
                    Thread.Sleep(100);
                    }

                // Takes the device state from the driver and marks the device online and idle.
                SetDeviceState (_theDevice.DeviceState);
                SetPowerState (PowerState.Online);
                SetDeviceBusyState (DeviceBusyState.Idle);

                // re-invoke online event when firmware update caused an offline device
                if (ActiveConfig != null && ActiveConfig.RaisePowerStateChangedEventAfterFirmwareUpdate)
                    {
                    // With RaisePowerStateChangedEventAfterFirmwareUpdate set, listeners see an
                    // Offline change and then an Online change 100 ms apart, after the device was
                    // already marked online above.
                    SetPowerState(PowerState.OffOrOffline);
                    Thread.Sleep(100);
                    SetPowerState(PowerState.Online);
                    }
                }

            Trace.Write("Firmware update OK!", TraceLevel.Info, "Cox70Tx", "CDL");
            DeviceHelper.TraceDeviceVersionInfo(_theDevice, TraceLevel.Info, "Cox70Tx", "CDL");
            Trace.Write("Cox70TxDeviceSO.UpdateFirmware() finished", TraceLevel.Verbose, "Cox70Tx", "CDL");
            }

        [Obsolete ("do not use this event")]
        public event EventHandler<FirmwareUpdateChangedEventArgs> FirmwareUpdateChanged;

        /// <summary>
        /// Converts the read parameters into BLL4 read flags through the shared static helper; no
        /// instance state is used.
        /// </summary>
        private static Bll4.ReadFlags GetBll4ReadFlags(DataCarrierReadParams readParams)
            {
            return Bll4DataCarrierAccess.CreateBll4ReadFlags (readParams);
            }

        /// <summary>
        /// Converts the generic technology value into BLL4 technology flags through the same static
        /// helper.
        /// </summary>
        private static Bll4.Technology GetBll4Technology(DataCarrierTechnology technology)
            {
            return Bll4DataCarrierAccess.CreateBll4TechnologyFlags (technology);
            }

        /// <summary>
        /// Maps a generic ticket position to a driver feed source. Manual and External both become
        /// Manual, and Tray1 to Tray3 map one to one. Every other value, such as Internal or
        /// FrontTray, also falls back to Manual. ReadDataCarrier and InitializeTicketProduction
        /// handle Internal before calling this; Feed and Transport call it only for trays.
        /// </summary>
        private static Cox70Tx.FeedPosition GetCox70TxFeedPosition(TicketPosition feedPosition)
            {
            Cox70Tx.FeedPosition result = Cox70Tx.FeedPosition.Manual;
            switch (feedPosition)
                {
                case TicketPosition.Manual: result = Cox70Tx.FeedPosition.Manual; break;
                case TicketPosition.External: result = Cox70Tx.FeedPosition.Manual; break;
                case TicketPosition.Tray1: result = Cox70Tx.FeedPosition.Tray1; break;
                case TicketPosition.Tray2: result = Cox70Tx.FeedPosition.Tray2; break;
                case TicketPosition.Tray3: result = Cox70Tx.FeedPosition.Tray3; break;
                }
            return result;
            }

        /// <summary>
        /// ORs the units named by every position flag in the array into one BLL4 read-unit mask,
        /// and a single element may carry several flags. For {BarcodeScanner, InternalAntenna} the
        /// result is Barcode | InternalAntenna. Null throws ArgumentNullException and an empty
        /// array throws ArgumentException. An array matching none of the three units yields None,
        /// which the read paths then report as NoTicket, or as TicketFeedError for tray feeds.
        /// </summary>
        private static Bll4.ReadUnit GetBll4ReadUnit(DataCarrierReadWritePosition [] positions)
            {
            if (positions == null)
                {
                throw new ArgumentNullException("positions", "read/write position instance must not be a null instance!");
                }
            if (positions.Length == 0)
                {
                throw new ArgumentException("list of read/write positions must not be an empty list!", "positions");
                }
            Bll4.ReadUnit readUnit = Bll4.ReadUnit.None;
            foreach (DataCarrierReadWritePosition position in positions)
                {
                if ((position & DataCarrierReadWritePosition.BarcodeScanner) != 0)
                    {
                    readUnit |= Bll4.ReadUnit.Barcode;
                    }
                if ((position & DataCarrierReadWritePosition.InternalAntenna) != 0)
                    {
                    readUnit |= Bll4.ReadUnit.InternalAntenna;
                    }
                if ((position & DataCarrierReadWritePosition.ExternalAntenna) != 0)
                    {
                    readUnit |= Bll4.ReadUnit.ExternalAntenna;
                    }
                }
            return readUnit;
            }

        /// <summary>
        /// Picks the driver's test-card number. A named TestPattern wins over a raw
        /// TestPatternNumber. When neither is set, or the named pattern is not one of the listed
        /// cases, the result stays 0.
        /// </summary>
        private static int GetCox70TxTestCardNumber(TicketTestCardParams printParams)
            {
            int result = 0;
            if (printParams.TestPattern != null)
                {
                switch (printParams.TestPattern.Value)
                    {
                    case TestCardPattern.Black: result = 1; break;
                    case TestCardPattern.Eye: result = 2; break;
                    case TestCardPattern.Grid: result = 5; break;
                    case TestCardPattern.NarrowGrid: result = 3; break;
                    case TestCardPattern.Text: result = 9; break;
                    case TestCardPattern.Triangles: result = 1; break;
                    case TestCardPattern.VerticalLines: result = 7; break;
                    }
                }
            else if (printParams.TestPatternNumber != null)
                {
                result = printParams.TestPatternNumber.Value;
                }
            return result;
            }

        /// <summary>
        /// Turns barcode bytes and an optional layout given in millimetres into a driver barcode
        /// block in device dots. Without a layout, a fixed default placement is used. A layout with
        /// a known PrintDirection gets its alignment applied, is converted to printer coordinates
        /// and has its direction renamed. A layout with Unknown direction yields null, and
        /// SendBarcodeLayer then draws nothing. Null or empty data and null capabilities throw.
        /// </summary>
        private static Cox70TxBarcodeBlock GetCox70TxBarcodeBlock(byte[] barcodeData,
                                                                  BarcodePosition barcodePos,
                                                                  TicketPrinterCapabilities caps)
            {
            if (barcodeData == null)
                {
                throw new ArgumentNullException("barcodeData");
                }
            if (barcodeData.Length == 0)
                {
                throw new ArgumentException("barcodeData");
                }
            if (caps == null)
                {
                throw new ArgumentNullException("caps");
                }

            Cox70TxBarcodeBlock block = null;

            // The width depends only on the number of data bytes and the two fixed factors passed
            // to the helper. The code below treats the result as millimetres.
            float barcodeWidth = DataCarrierHelper.CalculateI2Of5BarcodeWidth(barcodeData.Length, 0.254f, 2.333333333f);
            // Default placement: the width is converted to dots and the barcode is centred on 320
            // dots. For a 20 mm width at a VerticalResolution of 300, 20 * 300 / 25.4 is about
            // 236.2 dots, so the start is 320 - 118.1 = 201.9 and PositionY becomes 202. PositionX
            // is fixed at 110 and the height rounds to 120.
            if (barcodePos == null)
                {
                // default position / alignment
                float barcodeWidthInDot = barcodeWidth * caps.VerticalResolution / 25.4f;

                Cox70Tx.BarcodeDirection barcodeDir = Cox70Tx.BarcodeDirection.TopToBottom;

                float vertBarCodePos = 110;
                float horzBarCodePos = 320 - barcodeWidthInDot/2;
                float barcodeHeight = 120.00048f;

                  // The value named vertical goes to PositionX and the horizontal one to
                  // PositionY; the layout branch below uses the same crossed pairing.
                  block = new Cox70TxBarcodeBlock()
                      {
                      BlockData = barcodeData,
                      PositionX = (int)Math.Round (vertBarCodePos, 0),
                      PositionY = (int)Math.Round (horzBarCodePos, 0),
                      Direction = barcodeDir,
                      Height    = (int)Math.Round(barcodeHeight, 0),
                      };
                }

            else
                if (barcodePos.PrintDirection != BarcodeDirection.Unknown)
                {

                // Alignment moves the start along the printing direction by the free space in the
                // layout box, which is Width minus the barcode width. Near leaves X and Y
                // unchanged.
                float oldHorzPos  = barcodePos.X;
                float oldVertPos  = barcodePos.Y;
                if (barcodePos.Alignment != StringAlignment.Near)
                    {
                    // Center moves by half the free space. With a Width of 40 mm and a 30 mm
                    // barcode, RightToLeft adds 5 mm to X and LeftToRight subtracts 5. TopToBottom
                    // adds 5 to Y and BottomToTop subtracts 5.
                    if (barcodePos.Alignment == StringAlignment.Center)
                        {
                        if (barcodePos.PrintDirection == BarcodeDirection.RightToLeft)
                            oldHorzPos += ((barcodePos.Width - barcodeWidth) / 2.0f);
                        else if (barcodePos.PrintDirection == BarcodeDirection.LeftToRight)
                            oldHorzPos -= ((barcodePos.Width - barcodeWidth) / 2.0f);
                        else if (barcodePos.PrintDirection == BarcodeDirection.TopToBottom)
                            oldVertPos  += ((barcodePos.Width - barcodeWidth) / 2.0f);
                        else if (barcodePos.PrintDirection == BarcodeDirection.BottomToTop)
                            oldVertPos  -= ((barcodePos.Width - barcodeWidth) / 2.0f);
                        }
                    else if (barcodePos.Alignment == StringAlignment.Far)
                        {
                        // Far moves by the whole free space, 10 mm in the same example, with the
                        // same sign per direction.
                        if (barcodePos.PrintDirection == BarcodeDirection.RightToLeft)
                            oldHorzPos += (barcodePos.Width - barcodeWidth);
                        else if (barcodePos.PrintDirection == BarcodeDirection.LeftToRight)
                            oldHorzPos -= (barcodePos.Width - barcodeWidth);
                        else if (barcodePos.PrintDirection == BarcodeDirection.TopToBottom)
                            oldVertPos  += (barcodePos.Width - barcodeWidth);
                        else if (barcodePos.PrintDirection == BarcodeDirection.BottomToTop)
                            oldVertPos  -= (barcodePos.Width - barcodeWidth);
                        }
                    }

                // calc Cox70Tx-Printer parameters
                float barcodeHeight = barcodePos.Height;
                // calc printer parameters
                float barcodeHeightInDot = barcodeHeight * caps.VerticalResolution / 25.4f;
                // Printer has an position offset (0,0) is left bottom. Compensate this!
                float printerVertPos = (85.725f - oldVertPos) * caps.HorizontalResolution / 25.4f;
                // Printer horizontal position does NOT have an offset (0,0) is left top!
                float printerHorzPos  = oldHorzPos *caps.VerticalResolution / 25.4f;

                // determine absolute position and direction to printer position and direction
                Cox70Tx.BarcodeDirection direction = Cox70Tx.BarcodeDirection.TopToBottom;
                // Each direction recomputes the printer coordinates. The vertical value is
                // measured down from 85.725 mm and scaled by HorizontalResolution, while the
                // horizontal value is scaled by VerticalResolution. For Y = 10 mm at a resolution
                // of 300, (85.725 - 10) * 300 / 25.4 is about 894.4 dots.
                if (barcodePos.PrintDirection == BarcodeDirection.RightToLeft)
                    {
                    // A RightToLeft layout prints as TopToBottom on the device, and the barcode
                    // height in dots is subtracted. A 10 mm height at 300 is about 118.1 dots, so
                    // 894.4 becomes about 776.3.
                    direction = Cox70Tx.BarcodeDirection.TopToBottom;
                    printerVertPos  = (85.725f - oldVertPos) * caps.HorizontalResolution / 25.4f;
                    // calc upper border ('real' position is less)
                    printerVertPos -= barcodeHeightInDot;
                    printerHorzPos  = oldHorzPos *caps.VerticalResolution / 25.4f;
                    }
                else if (barcodePos.PrintDirection == BarcodeDirection.LeftToRight)
                    {
                    // LeftToRight prints as BottomToTop, and the height in dots is added instead
                    // of subtracted.
                    direction =  Cox70Tx.BarcodeDirection.BottomToTop;
                    printerVertPos  = (85.725f - oldVertPos) * caps.HorizontalResolution / 25.4f;
                    printerVertPos += barcodeHeightInDot;
                    printerHorzPos  = oldHorzPos *caps.VerticalResolution / 25.4f;
                    }
                else if (barcodePos.PrintDirection == BarcodeDirection.TopToBottom)
                    {
                    // TopToBottom prints as RightToLeft, with no height correction.
                    direction = Cox70Tx.BarcodeDirection.RightToLeft;
                    printerVertPos  = (85.725f - oldVertPos) * caps.HorizontalResolution / 25.4f;
                    printerHorzPos  = oldHorzPos *caps.VerticalResolution / 25.4f;
                    }
                else if (barcodePos.PrintDirection == BarcodeDirection.BottomToTop)
                    {
                    // BottomToTop prints as LeftToRight, also without height correction.
                    direction = Cox70Tx.BarcodeDirection.LeftToRight;
                    printerVertPos  = (85.725f - oldVertPos) * caps.HorizontalResolution / 25.4f;
                    printerHorzPos  = oldHorzPos *caps.VerticalResolution / 25.4f;
                    }

                // Compensate printer offset
                printerVertPos -= (int)(caps.VerticalOffset * caps.VerticalResolution / 25.4f);
                // The physical offsets from the capabilities are converted to whole dots by
                // truncation: 1.5 mm at 300 is 17.7, which becomes 17. They are applied with
                // opposite signs, subtracted from the vertical position and added to the
                // horizontal one.
                printerHorzPos += (int)(caps.HorizontalOffset * caps.HorizontalResolution / 25.4f);

                // align barcode-height to printer (see manual)
                float printHeight = barcodeHeight / 0.083333f;

                  // The block height is the layout height divided by 0.083333 and rounded, so 10
                  // mm gives 120. Both positions are rounded to the nearest dot.
                  block = new Cox70TxBarcodeBlock()
                      {
                      BlockData = barcodeData,
                      PositionX = (int)Math.Round (printerVertPos, 0),
                      PositionY = (int)Math.Round (printerHorzPos, 0),
                      Height    = (int)Math.Round(printHeight, 0),
                      Direction = direction,
                      };
                }
            // Null only when a layout was given with PrintDirection Unknown.
            return block;
            }

        /// <summary>
        /// Maps a percentage to the device scale as 50 + (percent - 50) * 2, then clamps the result
        /// to 50..250. 100 % gives 150, 150 % gives 250, and 40 % gives 30, which is clamped to 50.
        /// The cast truncates, so 75.9 % gives 101.
        /// </summary>
        private static int GetCox70TxPrintIntensity(float printIntensity)
            {
            int intensity = 100;
            // Device intensities are counted between 50 (min) - 250 (max)
            // Convert to device intensity
            intensity = (int)(50 + (printIntensity - 50) * 2);
            if (intensity < 50)
                {
                intensity = 50;
                }
            if (intensity > 250)
                {
                intensity = 250;
                }
            return intensity;
            }

        /// <summary>
        /// Truncates the percentage to an integer and clamps it to 50..150, with no further
        /// scaling. 120.7 gives 120, 30 gives 50 and 160 gives 150.
        /// </summary>
        private static int GetCox70TxEraseIntensity(float eraseIntensity)
            {
            int intensity = 100;
            // Device intensities are counted between '50' (min) - '150' (max)
            // percentaged intensities are counted between '50.0%' (min) - '150.0%' (max)
            intensity = (int)eraseIntensity;
            if (intensity < 50)
                {
                intensity = 50;
                }
            if (intensity > 150)
                {
                intensity = 150;
                }
            return intensity;
            }
        #endregion
        /// <summary>
        /// Hands the driver to the base class; UpdateFirmware reconnects through this property.
        /// </summary>
        protected override BaseDevice BaseDevice { get { return _theDevice; } }

        /// <summary>
        /// Casts ActiveConfig. ApplyConfig passes only Cox70TxConfig instances to the base, so the
        /// cast holds for configurations set through it. A null ActiveConfig gives null.
        /// </summary>
        private Cox70TxConfig MyActiveConfig { get { return (Cox70TxConfig)ActiveConfig; } }
        #region ITicketPrinterDevice, ITicketEraser, ITicketPositioner Members
        /// <summary>
        /// Lists only Internal; SupportedTicketPositions returns this same array instance on every
        /// call.
        /// </summary>
        private readonly TicketPosition[] _supportedTicketPositions =
            new TicketPosition[] { TicketPosition.Internal };
        #endregion
        #region production context handling
        /// <summary>
        /// Lock object for _productionContext. AssignNewProductionContext, ClearProductionContext,
        /// InProductionMode and the ProductionContext getter take it.
        /// </summary>
        private Synchronizer _productionContextSynchronizer = new Synchronizer();
        /// <summary>
        /// Non-null from InitializeTicketProduction until FinalizeTicketProduction or a ProduceNow
        /// that printed. While it is set, print calls and fast-mode erases record into it instead
        /// of acting, and reads skip their automatic eject. PrintTestCard also refuses to run.
        /// </summary>
        private Cox70TxProductionContext _productionContext;
        #endregion
        #region DeviceSO Members
        /// <summary>
        /// Leaves both collaborators null; only code inside the class can call it.
        /// </summary>
        private Cox70TxDeviceSO()
            {
            }
        
        /// <summary>
        /// Builds the driver on the given communication, then builds the BLL4 wrapper on that
        /// driver's Bll4Device.
        /// </summary>
        public Cox70TxDeviceSO(Communication comm)
            {
            _theDevice = new Cox70Tx(comm);
            _bll4DataCarrierAccess = new StandardBll4DataCarrierAccess (_theDevice.Bll4Device);
            }

        /// <summary>
        /// Accepts only ParallelCommunication, including any subclass of it.
        /// </summary>
        public override bool IsValidDeviceComm(Communication comm)
            {
            return comm is ParallelCommunication;
            }

        /// <summary>
        /// Requires a Cox70TxConfig; null and other types throw before anything is traced. In
        /// download mode it returns after a warning, so neither the base nor the device sees the
        /// new configuration. UpdateFirmware calls it again after reconnecting.
        /// </summary>
        protected override void ApplyConfig (DeviceConfig config)
            {
            if (config == null)
                {
                throw new ArgumentNullException("config", "config must not be a null instance");
                }
            Cox70TxConfig applyConfig = config as Cox70TxConfig;
            if (applyConfig == null)
                {
                throw new ArgumentException("Specified configuration must be of type Cox70TxConfig", "config");
                }

            Trace.Write("Cox70TxDeviceSO.ApplyConfig() entered", TraceLevel.Verbose, "Cox70Tx", "CDL");

            if (_theDevice.DeviceState == DeviceState.Download)
                {
                Trace.Write("Cox70TxDeviceSO.ApplyConfig() is in boot kernel mode!", TraceLevel.Warning, "Cox70Tx", "CDL");
                return;
                }

            // The base stores the configuration first, then the permission table and chip ids are
            // checked and updated on the BLL4 device. Only after that are the feed timeout, strobe
            // times and preheat timeout sent. If a step throws, the earlier steps stay applied,
            // and the exception is traced and rethrown unchanged.
            try
                {
                // first assign new config instance
                base.ApplyConfig (config);

                // check if config instance equals the new instance set at device
                DeviceHelper.CheckAndUpdatePermissionTable (applyConfig,
                                                            _theDevice.Bll4Device,
                                                            _theDevice.SerialNumber, "Cox70Tx");

                // check if chip id collection equals the current device instance
                DeviceHelper.CheckAndUpdateChipIdCollection (applyConfig, _theDevice.Bll4Device, "Cox70Tx");

                // at last apply new settings to device
                _theDevice.SetFeedTimeout (applyConfig.ManualFeedTimeout);

                // Printer settings for writing
                float intensityPercent = applyConfig.PrintIntensityPercent;
                // One device value drives both normal and metamorphosis printing; a
                // PrintIntensityPercent of 100 sets both strobe times to 150.
                int printIntensity     = GetCox70TxPrintIntensity (intensityPercent);

                _theDevice.SetPrintStrobeTime (printIntensity);
                _theDevice.SetMetamorphosisPrintStrobeTime (printIntensity);

                // erase settings for erasing
                intensityPercent = applyConfig.EraseIntensityPercent;
                // An erase percent of 120 sets both erase strobe times to 120.
                int eraseIntensity     = GetCox70TxEraseIntensity (intensityPercent);
                _theDevice.SetEraseStrobeTime (eraseIntensity);
                _theDevice.SetMetamorphosisEraseStrobeTime (eraseIntensity);

                // The preheat timeout is written only when it differs from the driver's current
                // value, so an unchanged setting sends nothing.
                if (applyConfig.PreheatTimeout != _theDevice.PreheatTimeout)
                    {
                    _theDevice.SetPreheatTimeout (applyConfig.PreheatTimeout);
                    }
                }
            catch (Exception exc)
                {
                Trace.WriteException("Cox70TxDeviceSO.ApplyConfig()", exc, "Cox70Tx", "CDL");
                throw;
                }
            Trace.Write("Cox70TxDeviceSO.ApplyConfig() finished", TraceLevel.Verbose, "Cox70Tx", "CDL");
            }

        /// <summary>
        /// On the first explicit disposal, shuts the device down, disposes the cached bitmap and
        /// the driver, and nulls both. The base Dispose runs in every case, even if Shutdown or one
        /// of the dispose calls throws.
        /// </summary>
        protected override void Dispose(bool disposing)
            {
            try
                {
                if (!Disposed)
                    {
                    if (disposing)
                        {
                        Shutdown ();
                        if (lastBitmap != null)
                            {
                            lastBitmap.Dispose ();
                            lastBitmap = null;
                            }
                        if (_theDevice != null)
                            {
                            _theDevice.Dispose ();
                            _theDevice = null;
                            }
                        }
                    }
                }
            finally
                {
                base.Dispose (disposing);
                }
            }

        /// <summary>
        /// Returns an empty capability set when the device is not alive or is in download mode.
        /// Otherwise every flag, list and printer limit is read from the live driver.
        /// </summary>
        protected override DeviceCapabilities CreateDeviceCapabilities()
            {
            DeviceCapabilities deviceCapabilities = new DeviceCapabilities();

            if (_theDevice.IsAlive() &&
                _theDevice.DeviceState != DeviceState.Download)
                {
                // BLL4 support is inferred from the text "BLL:" in the driver's version string.
                // Without it, only barcode production is offered, plus barcode reading when a
                // scanner exists.
                bool bll4Supported = _theDevice.VersionString.Contains("BLL:");

                // determine all printer functionality, no extra thermo printer settings available
                deviceCapabilities.AddDeviceFunctionality(DeviceFunction.ProduceTicket, TicketMediaType.Barcode);
                if (_theDevice.HasBarcodeScanner)
                    {
                    deviceCapabilities.AddDeviceFunctionality(DeviceFunction.ReadTicket, TicketMediaType.Barcode);
                    }

                if (bll4Supported)
                    {
                    deviceCapabilities.AddDeviceFunctionality(DeviceFunction.ProduceTicket, TicketMediaType.Magnetic);
                    deviceCapabilities.AddDeviceFunctionality(DeviceFunction.ProduceTicket, TicketMediaType.Keycard);
                    deviceCapabilities.AddDeviceFunctionality(DeviceFunction.ProduceTicket, TicketMediaType.Swatch);
                    deviceCapabilities.AddDeviceFunctionality(DeviceFunction.EraseTicket, TicketMediaType.Magnetic);
                    deviceCapabilities.AddDeviceFunctionality(DeviceFunction.ReadTicket, TicketMediaType.Magnetic);
                    deviceCapabilities.AddDeviceFunctionality(DeviceFunction.ReadTicket, TicketMediaType.Keycard);
                    deviceCapabilities.AddDeviceFunctionality(DeviceFunction.ReadTicket, TicketMediaType.Swatch);
                    }

                // determine all printer equipment
                DeviceEquipment equipment = DeviceEquipment.None;

                // always available
                equipment |= DeviceEquipment.PrintHead;
                if (_theDevice.HasBarcodeScanner)
                    {
                    equipment |= DeviceEquipment.CrosswiseBarcodeReader;
                    }
                if (bll4Supported)
                    {
                    equipment |= DeviceEquipment.KeycardReader;
                    equipment |= DeviceEquipment.SwatchReader;
                    }

                // The Tray equipment flag uses the TrayCount property, while the tray flags and
                // feed positions below use GetTrayCount().
                if (_theDevice.TrayCount > 0)
                    {
                    equipment |= DeviceEquipment.Tray;
                    }
                deviceCapabilities.Equipment = equipment;

                TrayEquipment trayEquipment = TrayEquipment.None;
                int trayCount = _theDevice.GetTrayCount();
                // Counts of 1, 2 and 3 set the tray flags up to that tray. Any other count,
                // including 0, leaves TrayEquipment at None, while TrayCount below still receives
                // the raw number.
                if (trayCount == 1)
                    {
                    trayEquipment |= TrayEquipment.Tray1;
                    }
                else if (trayCount == 2)
                    {
                    trayEquipment |= TrayEquipment.Tray1;
                    trayEquipment |= TrayEquipment.Tray2;
                    }
                else if (trayCount == 3)
                    {
                    trayEquipment |= TrayEquipment.Tray1;
                    trayEquipment |= TrayEquipment.Tray2;
                    trayEquipment |= TrayEquipment.Tray3;
                    }
                deviceCapabilities.TrayEquipment = trayEquipment;

                deviceCapabilities.TrayCount = _theDevice.GetTrayCount();

                // ticket positions
                var possiblePositions = new List<TicketPosition>();
                // Manual feeding is always offered; trays are added for counts 1 to 3, in the same
                // way as the tray flags.
                possiblePositions.Add(TicketPosition.Manual);

                trayCount = _theDevice.GetTrayCount();
                if (trayCount == 1)
                    {
                    possiblePositions.Add(TicketPosition.Tray1);
                    }
                else if (trayCount == 2)
                    {
                    possiblePositions.Add(TicketPosition.Tray1);
                    possiblePositions.Add(TicketPosition.Tray2);
                    }
                else if (trayCount == 3)
                    {
                    possiblePositions.Add(TicketPosition.Tray1);
                    possiblePositions.Add(TicketPosition.Tray2);
                    possiblePositions.Add(TicketPosition.Tray3);
                    }
                deviceCapabilities.TicketFeedPositions = possiblePositions;

                // Ejection is offered only to FrontTray, which is also the DefaultEjectPosition.
                var ejectPositions = new List<TicketPosition>();
                ejectPositions.Add(TicketPosition.FrontTray);
                deviceCapabilities.TicketEjectPositions = ejectPositions;

                deviceCapabilities.PaperType = PaperType.Single;

                // Print limits come from the driver (size, resolutions, bits per pixel and
                // physical offsets), plus fixed 50..150 % intensity ranges.
                deviceCapabilities.PrintingCaps = CreateTicketPrinterCapabilities ();
                }
            return deviceCapabilities;
            }

        /// <summary>
        /// Clears the cached bitmap after every connect or reconnect. Unless the device is in
        /// download mode, it then initialises the printer and then the BLL4 parts.
        /// </summary>
        protected override void OnDeviceConnected()
            {
            base.OnDeviceConnected();
            ResetBitmapCache();

            // device kernel not in boot kernel mode
            if (_theDevice.DeviceState != DeviceState.Download)
                {
                _theDevice.InitPrinter();
                _theDevice.InitBll4();
                }
            }

        /// <summary>
        /// After initialisation, a ticket left inside the device is ejected, so a new session
        /// starts with the transport empty. This is skipped in download mode.
        /// </summary>
        protected override void OnDeviceInitialized()
            {
            base.OnDeviceInitialized();

            // device kernel not in boot kernel mode
            if (_theDevice.DeviceState != DeviceState.Download)
                {
                if (_theDevice.IsTicketInserted())
                    {
                    _theDevice.EjectTicket();
                    }
                }
            }
        #endregion
        #region IDataCarrierReader Members
        public event EventHandler<DataCarrierReadEventArgs> DataCarrierRead;

        /// <summary>
        /// Traces the carrier XML at Verbose level when a carrier is present, then raises
        /// DataCarrierRead through EventsHelper.FireAsync.
        /// </summary>
        protected virtual void OnDataCarrierRead(DataCarrierReadEventArgs args)
            {
            if (args.DataCarrier != null)
                {
                Trace.Write("Cox70TxDeviceSO.OnDataCarrierRead: " + args.DataCarrier.Xml, TraceLevel.Verbose, "Cox70Tx", "CDL");
                }
            EventsHelper.FireAsync(DataCarrierRead, this, args);
            }

        /// <summary>
        /// Chooses one read position per media type from the equipment flags. Barcode needs a
        /// crosswise or lengthwise barcode reader. Magnetic and Keycard need the keycard reader and
        /// map to the internal antenna. Swatch needs the swatch reader and maps to the external
        /// antenna. An unsupported type or missing equipment returns an empty array, which
        /// GetBll4ReadUnit would reject.
        /// </summary>
        public DataCarrierReadWritePosition [] DetermineSingleReadPosition (TicketMediaType ticketMediaType)
            {
            DataCarrierReadWritePosition [] readPositions = new DataCarrierReadWritePosition[0];
            switch (ticketMediaType)
                {
                case TicketMediaType.Barcode:
                    if ((Capabilities.Equipment & DeviceEquipment.CrosswiseBarcodeReader) != 0 ||
                        (Capabilities.Equipment & DeviceEquipment.LengthwiseBarcodeReader) != 0)
                        {
                        readPositions = new DataCarrierReadWritePosition [] 
                            {DataCarrierReadWritePosition.BarcodeScanner};
                        }
                    break;
                case TicketMediaType.Magnetic:
                case TicketMediaType.Keycard:
                    if ((Capabilities.Equipment & DeviceEquipment.KeycardReader) != 0)
                        {
                        readPositions = new DataCarrierReadWritePosition [] 
                            {DataCarrierReadWritePosition.InternalAntenna};
                        }
                    break;
                case TicketMediaType.Swatch:
                    if ((Capabilities.Equipment & DeviceEquipment.SwatchReader) != 0)
                        {
                        readPositions = new DataCarrierReadWritePosition [] 
                            {DataCarrierReadWritePosition.ExternalAntenna};
                        }
                    break;
                }
            return readPositions;
            }

        /// <summary>
        /// Polls about every 33 ms until the timeout. Each round checks the external antenna first
        /// if it was requested, then the internal position sensor if the internal antenna or the
        /// barcode was requested. Returns the first unit found, or None when the window expires,
        /// and the body runs at least once even with a zero timeout. Nothing is fed here; the
        /// feed-less ReadDataCarrierImpl uses this variant.
        /// </summary>
        private Bll4.ReadUnit AutoScan3(Bll4.ReadUnit readUnit, int timeout)
            {
            Bll4.ReadUnit result = Bll4.ReadUnit.None;
            DateTime startTime = DateTime.Now;
            do
                {
                if ((readUnit & Bll4.ReadUnit.ExternalAntenna) != 0)
                    {
                    // A carrier at the external antenna wins over a ticket in the internal read
                    // position, because it is tested first in each round.
                    if (_bll4DataCarrierAccess.IsDataCarrierPresent (Bll4.ReadUnit.ExternalAntenna))
                        {
                        result = Bll4.ReadUnit.ExternalAntenna;
                        break;
                        }
                    }
                if ((readUnit & Bll4.ReadUnit.InternalAntenna) != 0 ||
                    (readUnit & Bll4.ReadUnit.Barcode) != 0)
                    {
                    // has electronic help (no 'movecard fail')
                    bool ok = _theDevice.IsTicketInReadPosition();
                    if (ok)
                        {
                        Bll4.ReadUnit r = Bll4.ReadUnit.None;
                        // When only one of internal antenna or barcode is requested, that unit is
                        // chosen as soon as the ticket is in read position, without probing the
                        // antenna.
                        if ((readUnit & Bll4.ReadUnit.InternalAntenna) != 0 &&
                            (readUnit & Bll4.ReadUnit.Barcode) == 0)
                            {
                            r = Bll4.ReadUnit.InternalAntenna;
                            }
                        else if ((readUnit & Bll4.ReadUnit.Barcode) != 0 &&
                            (readUnit & Bll4.ReadUnit.InternalAntenna) == 0)
                            {
                            r = Bll4.ReadUnit.Barcode;
                            }
                        else
                            {
                            // try mag and barcode at same time from firmware 4.44.70
                            if (_bll4DataCarrierAccess.IsDataCarrierPresent (Bll4.ReadUnit.InternalAntenna))
                                {
                                r = Bll4.ReadUnit.InternalAntenna;
                                }
                            else
                                {
                                // When both are requested, a ticket with no carrier detected on
                                // the internal antenna is treated as a barcode ticket.
                                r = Bll4.ReadUnit.Barcode;
                                }

                            // barcode reader has now magnetic reader / writer
                            if (Version >= new Version("4.44.70"))
                                {
                                // From firmware 4.44.70 on, the ticket is repositioned after the
                                // antenna probe, before the caller starts its read.
                                _theDevice.RepositionateTicket();
                                }
                            }

                        result = r;
                        break;
                        }
                    }
                // 33 ms between polls. A 1000 ms timeout allows about 30 rounds, fewer when the
                // device calls take time.
                Thread.Sleep(33);
                }
            while (!TimeHelper.IsTimeExpired(startTime, timeout));
            return result;
            }

        /// <summary>
        /// Wraps AutoScan3Impl so that the driver's asynchronous mode and feed timeout are restored
        /// in a finally, even on exceptions. During the scan the feed timeout is set to the
        /// caller's timeout. AutoScan3Impl may switch to extended asynchronous mode when it sends
        /// its feed.
        /// </summary>
        [SuppressMessage ("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private Bll4.ReadUnit AutoScan3(Cox70Tx.FeedPosition feedPosition,
                                        Bll4.ReadUnit readUnit,
                                        int timeout)
            {
            Bll4.ReadUnit result = Bll4.ReadUnit.None;
            Cox70Tx.AsyncMode oldMode = _theDevice.AsynchronousMode;
            int oldFeedTimeout = _theDevice.FeedTimeout;
            try
                {
                _theDevice.ApplyFeedTimeout(timeout);
                result = AutoScan3Impl(feedPosition, readUnit, timeout);
                }
            finally
                {
                _theDevice.ApplyFeedTimeout(oldFeedTimeout);
                _theDevice.SetAsynchronousMode(oldMode);
                }
            return result;
            }

        /// <summary>
        /// Feeds a ticket from the given source when needed, and polls every 33 ms until it reaches
        /// the read position or a carrier shows at the external antenna. The window depends on the
        /// source, and the feed command is sent at most once. A few follow-up actions run when the
        /// loop ends early. Returns the unit found, or None.
        /// </summary>
        [SuppressMessage ("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private Bll4.ReadUnit AutoScan3Impl(Cox70Tx.FeedPosition feedPosition,
                                            Bll4.ReadUnit readUnit,
                                            int timeout)
            {
            Bll4.ReadUnit result = Bll4.ReadUnit.None;
            // and then determine card
            int actualTimeout = timeout;
            // Tray feeds use a fixed 5500 ms window, whatever the caller's timeout.
            if (feedPosition == Cox70Tx.FeedPosition.Tray ||
                feedPosition == Cox70Tx.FeedPosition.Tray1 ||
                feedPosition == Cox70Tx.FeedPosition.Tray2 ||
                feedPosition == Cox70Tx.FeedPosition.Tray3)
                {
                // hardware should abort feed after a timeout of 5 seconds
                // the additional 0.5 seconds are needed because of transmission-roundtrip and such
                actualTimeout = 5500;
                }
            else if (feedPosition == Cox70Tx.FeedPosition.Manual &&
                (readUnit & Bll4.ReadUnit.InternalAntenna) != 0)
                {
                // Manual feeding with the internal antenna uses the driver's FeedTimeout plus 500
                // ms, read after the wrapper applied the caller's timeout; a FeedTimeout of 3000
                // gives 3500. All other cases, such as manual barcode-only reads, use the caller's
                // timeout as is.
                actualTimeout = _theDevice.FeedTimeout+500;
                }

            Bll4.ReadUnit innerReadUnit = readUnit;
            // ExternalAntenna is masked out, so only the remaining bits (InternalAntenna or
            // Barcode) enable the position-sensor check and the feed command below. A
            // request for the external antenna alone never sends a feed here.
            innerReadUnit &= ~Bll4.ReadUnit.ExternalAntenna;
            // The external-antenna bit is kept apart so that it can be switched off for trays
            // below while the inner units still drive the feed.
            Bll4.ReadUnit externalAntenna = readUnit;
            externalAntenna &= Bll4.ReadUnit.ExternalAntenna;
            if (feedPosition == Cox70Tx.FeedPosition.Tray ||
                feedPosition == Cox70Tx.FeedPosition.Tray1 ||
                feedPosition == Cox70Tx.FeedPosition.Tray2 ||
                feedPosition == Cox70Tx.FeedPosition.Tray3)
                {
                // no scanning needed, so suppress external antenna scanning
                // this scanning will take longer (use async cmd) 
                // and is not needed for magstripe/rfid tickets.
                externalAntenna = Bll4.ReadUnit.None;
                }
            // Set once the first round finds no ticket in read position, so the feed is issued
            // only once per scan.
            bool asyncCmdSent = false;
            DateTime startTime = DateTime.Now;
            do
                {
                // check external antenna (faster) with physical reader kits
                if (externalAntenna != Bll4.ReadUnit.None)
                    {
                    if (_bll4DataCarrierAccess.IsDataCarrierPresent (Bll4.ReadUnit.ExternalAntenna))
                        {
                        result = Bll4.ReadUnit.ExternalAntenna;
                        break;
                        }
                    }

                // check internal card position sensor
                if (innerReadUnit != Bll4.ReadUnit.None)
                    {
                    // has electronic help (no 'movecard fail')
                    bool ok = _theDevice.IsTicketInReadPosition();
                    // Chooses the unit in the same way as the feed-less AutoScan3, including the
                    // repositioning for firmware 4.44.70 and later.
                    if (ok)
                        {
                        Bll4.ReadUnit r = Bll4.ReadUnit.None;
                        if ((readUnit & Bll4.ReadUnit.InternalAntenna) != 0 &&
                            (readUnit & Bll4.ReadUnit.Barcode) == 0)
                            {
                            r = Bll4.ReadUnit.InternalAntenna;
                            }
                        else if ((readUnit & Bll4.ReadUnit.Barcode) != 0 &&
                            (readUnit & Bll4.ReadUnit.InternalAntenna) == 0)
                            {
                            r = Bll4.ReadUnit.Barcode;
                            }
                        else
                            {
                            // try mag and barcode at same time from firmware 4.44.70
                            if (_bll4DataCarrierAccess.IsDataCarrierPresent (Bll4.ReadUnit.InternalAntenna))
                                {
                                r = Bll4.ReadUnit.InternalAntenna;
                                }
                            else
                                {
                                r = Bll4.ReadUnit.Barcode;
                                }

                            // barcode reader has now magnetic reader / writer
                            if (Version >= new Version("4.44.70"))
                                {
                                _theDevice.RepositionateTicket();
                                }
                            }

                        result = r;
                        break;
                        }

                    // the parameterless feed cmd is preferred to newly clear field value
                    if (!asyncCmdSent)
                        {
                        // Extended asynchronous mode is switched on just before the feed, and the
                        // wrapper restores the earlier mode when the scan ends.
                        _theDevice.SetAsynchronousMode(Cox70Tx.AsyncMode.Extended);
                        _theDevice.FeedTicket(feedPosition);
                        asyncCmdSent = true;
                        }
                    }
                Thread.Sleep(33);
                }
            while (!TimeHelper.IsTimeExpired(startTime, actualTimeout));

            // 'normal' async cmd waits here fof asynchronous cmd execution.
            // Time has NOT bee expired at least for RFID / Mag tickets.
            // Wait a bit to determine if Firmware can expects a ticket but no ticket detected
            if (asyncCmdSent && !TimeHelper.IsTimeExpired(startTime, actualTimeout))
                {
                // Runs only when a feed was sent and the loop ended before the window expired,
                // that is, when something was found. If a manual feed ended at the external
                // antenna, the ticket in the transport is moved with MoveTicket(1).
                if (feedPosition == Cox70Tx.FeedPosition.Manual && 
                    result == Bll4.ReadUnit.ExternalAntenna)
                    {
                    // case barcode and magstripe movement, may be a real ticket, bit also a
                    // barcode scan process was running. z.B. Entry exit with reservation.
                    _theDevice.MoveTicket(1);
                    }
                else if (feedPosition == Cox70Tx.FeedPosition.Tray ||
                         feedPosition == Cox70Tx.FeedPosition.Tray1 ||
                         feedPosition == Cox70Tx.FeedPosition.Tray2 ||
                         feedPosition == Cox70Tx.FeedPosition.Tray3)
                    {
                    // If a tray feed ended at the external antenna, the scan waits out the rest of
                    // the window before returning.
                    if (result == Bll4.ReadUnit.ExternalAntenna)
                        {
                        // case barcode magstripe or rfid tickets
                        // dont know if a ticket was availbale or not
                        Thread.Sleep(TimeHelper.GetRemainingTime(startTime, actualTimeout));
                        }
                    }
                }
            return result;
            }

        /// <summary>
        /// Makes up to retryCountMax barcode reads at the given position and height; each failure
        /// waits 200 ms and keeps its exception. The first success builds a carrier with an
        /// unknown-symbology barcode identification and a Read layer holding the text. If every
        /// attempt fails, the last exception is rethrown. With retryCountMax 0 or less nothing is
        /// tried and null is returned, which the read paths report as NoDataCarrierRead.
        /// </summary>
        private DataCarrier ReadBarcode(int position, int height, int retryCountMax)
            {
            DataCarrier barcodeDC = null;
            Exception lastException = null;
            for (int retryCount = 0; retryCount < retryCountMax; retryCount++)
                {
                try
                    {
                    lastException = null;
                    // The error action asks the driver to move the ticket to the print position
                    // when the read fails.
                    string barcodeText = _theDevice.ReadBarcode(position, height, Cox70Tx.ReadBarcodeErrorAction.MoveTicketToPrintPosition);
                    var barcodeIdentification = IdentificationHelper.CreateBarcodeTicketIdentification(barcodeText, BarcodeSymbology.Unknown);
                    barcodeDC = new DataCarrier(barcodeIdentification, DataCarrierReadWritePosition.BarcodeScanner);
                    barcodeDC.AddNewBarcodeLayer(LayerAction.Read, BarcodeSymbology.Unknown, 0, position, height, BarcodeDirection.Unknown, TicketSide.Front, barcodeText);
                    // read success, stop repeat loop
                    break;
                    }
                catch (Exception ioexc)
                    {
                    Thread.Sleep(200);
                    lastException = ioexc;
                    }
                }
            if (lastException != null)
                throw lastException;

            return barcodeDC;
            }

        /// <summary>
        /// A Barcode read unit goes to ReadBarcode with the fixed scan window; any other unit goes
        /// to the BLL4 standard read with technology, flags, secure flags and retry count.
        /// </summary>
        private DataCarrier ReadDcImplStandard(Bll4.Technology bll4Technology,
                                               Bll4.ReadUnit bll4ReadUnit,
                                               Bll4.ReadFlags bll4ReadOptions,
                                               Bll4.SecureFlags bll4SecureFlags,
                                               int retryCountMax)
            {
            DataCarrier dataCarrier = null;
            if (bll4ReadUnit == Bll4.ReadUnit.Barcode)
                {
                dataCarrier = ReadBarcode(Constants.BarcodeReadPosition, Constants.BarcodeReadHeight, retryCountMax);
                }
            else
                {
                dataCarrier = _bll4DataCarrierAccess.ReadDataCarrierStandard (bll4Technology, bll4ReadUnit,
                                                                              bll4ReadOptions, bll4SecureFlags,
                                                                              retryCountMax);
                }
            return dataCarrier;
            }

        /// <summary>
        /// Same split for serial-number-only reads; the ISO 14443 A UID flag matters only on the
        /// BLL4 path.
        /// </summary>
        private DataCarrier ReadDcImplSerialNumberOnly(Bll4.ReadUnit bll4ReadUnit,
                                                       Bll4.SecureFlags bll4SecureFlags,
                                                       bool iso14443AUidStandard,
                                                       int readRetryCount)
            {
            DataCarrier result = null;
            if (bll4ReadUnit == Bll4.ReadUnit.Barcode)
                {
                result = ReadBarcode(Constants.BarcodeReadPosition, Constants.BarcodeReadHeight, readRetryCount);
                }
            else
                {
                result = _bll4DataCarrierAccess.ReadDataCarrierSerialNumberOnly(
                    bll4ReadUnit, bll4SecureFlags, iso14443AUidStandard, readRetryCount);
                }
            return result;
            }

        /// <summary>
        /// Rejects null parameters and Technology None, then reads without feeding: from whatever
        /// is at the read units now or arrives within the timeout.
        /// </summary>
        public DataCarrierReadResult ReadDataCarrier (DataCarrierReadParams readParams, int timeout)
            {
            if (readParams == null)
                {
                throw new ArgumentNullException("readParams");
                }
            if (readParams.Technology == DataCarrierTechnology.None)
                {
                throw new ArgumentException("The read technology in the readParams must not be 0!", "readParams");
                }

            DataCarrierReadResult result = ReadDataCarrierImpl (readParams, timeout);
            return result;
            }

        /// <summary>
        /// Converts the positions to a read-unit mask and polls with AutoScan3, throwing NoTicket
        /// if nothing was found. It then reads from the unit found, by the serial-number-only or
        /// the standard path, and throws NoDataCarrierRead on a null carrier. Last, it ejects when
        /// no production is active, Eject is requested and a ticket is inside. Driver errors with
        /// BarcodeData become TicketWithoutCoding; other driver and BLL4 errors become
        /// DataCarrierReadError.
        /// </summary>
        private DataCarrierReadResult ReadDataCarrierImpl (DataCarrierReadParams readParams, int timeout)
            {
            DataCarrierReadResult result = new DataCarrierReadResult();
            // first move ticket from external feeder to internal magstripe reader
            // this should take a few milliseconds because magstripe is not yet in place

            Bll4.ReadUnit bll4ReadUnit = GetBll4ReadUnit (readParams.ReadPositions);
            Bll4.ReadUnit actualBll4ReadUnit = AutoScan3 (bll4ReadUnit, timeout);
            if (actualBll4ReadUnit == Bll4.ReadUnit.None)
                {
                throw new DeviceException (DeviceErrorCode.NoTicket);
                }

            try
                {
                DataCarrier dataCarrier = null;
                // For barcode reads, this is the total number of attempts ReadBarcode makes.
                int retryCount = readParams.RetriesOnError;

                if (readParams.ReadOption == DataCarrierReadOption.SerialNumberOnly)
                    {
                    Bll4.SecureFlags bll4SecurFlags    = Bll4DataCarrierAccess.CreateBll4SecureFlags (readParams.SecureReadOptions);
                    bool iso14443AUidStandard     = readParams.Iso14443AUidStandard;
                    dataCarrier = ReadDcImplSerialNumberOnly (actualBll4ReadUnit,
                                                              bll4SecurFlags,
                                                              iso14443AUidStandard,
                                                              retryCount);
                    }
                else
                    {
                    Bll4.Technology  bll4Technology    = GetBll4Technology (readParams.Technology);
                    Bll4.ReadFlags   bll4ReadOptions   = GetBll4ReadFlags (readParams);
                    Bll4.SecureFlags bll4SecurFlags    = Bll4DataCarrierAccess.CreateBll4SecureFlags (readParams.SecureReadOptions);

                    dataCarrier = ReadDcImplStandard (bll4Technology, actualBll4ReadUnit, bll4ReadOptions, bll4SecurFlags, retryCount);
                    }

                if (dataCarrier == null)
                    {
                    throw new DeviceException (DeviceErrorCode.NoDataCarrierRead);
                    }

                result.AssignDataCarrier (dataCarrier);

                // During production the ticket is never ejected here. Outside production, Eject
                // sends it to the front tray.
                if (_productionContext == null &&
                    readParams.Eject &&
                    IsTicketInPosition (TicketPosition.Internal))
                    {
                    Eject();
                    }
                }
            catch (Cox70TxDeviceException exc)
                {
                if (actualBll4ReadUnit != Bll4.ReadUnit.None)
                    {
                    if (exc.Cox70TxErrorCode == Cox70TxErrorCode.BarcodeData)
                        {
                        throw new DeviceException (DeviceErrorCode.TicketWithoutCoding, exc);
                        }
                    }
                throw new DeviceException (DeviceErrorCode.DataCarrierReadError, exc);
                }
            catch (Bll4DeviceException exc)
                {
                throw new DeviceException (DeviceErrorCode.DataCarrierReadError, exc);
                }
            return result;
            }

        /// <summary>
        /// Same validation as the feed-less overload. An Internal feed position reads in place; any
        /// other position goes through the feeding scan.
        /// </summary>
        public DataCarrierReadResult ReadDataCarrier (TicketFeedParams feedParams,
                                                      DataCarrierReadParams readParams,
                                                      int timeout)
            {
            if (feedParams == null)
                {
                throw new ArgumentNullException ("feedParams");
                }
            if (readParams == null)
                {
                throw new ArgumentNullException ("readParams");
                }
            if (readParams.Technology == DataCarrierTechnology.None)
                {
                throw new ArgumentException("The read technology in the readParams must not be 0!", "readParams");
                }

            DataCarrierReadResult result;
            if (feedParams.FeedPosition == TicketPosition.Internal)
                {
                result = ReadDataCarrierImpl (readParams, timeout);
                }
            else
                {
                result = ReadDataCarrierImpl (feedParams, readParams, timeout);
                }

            return result;
            }

        /// <summary>
        /// Works like the feed-less implementation, except that the source is converted to a driver
        /// feed position and passed to AutoScan3 so the ticket can be fed. When nothing is found,
        /// tray sources report TicketFeedError and all other sources report NoTicket.
        /// </summary>
        private DataCarrierReadResult ReadDataCarrierImpl (TicketFeedParams feedParams,
                                                           DataCarrierReadParams readParams,
                                                           int timeout)
            {
            DataCarrierReadResult result = new DataCarrierReadResult();

            // first move ticket and start magstripe reader
            // this should take a few seconds because magstripe will start
            Cox70Tx.FeedPosition position = GetCox70TxFeedPosition(feedParams.FeedPosition);
            Bll4.ReadUnit bll4ReadUnit = GetBll4ReadUnit (readParams.ReadPositions);

            Bll4.ReadUnit actualBll4ReadUnit = AutoScan3 (position, bll4ReadUnit, timeout);

            if (actualBll4ReadUnit == Bll4.ReadUnit.None)
                {
                if (feedParams.FeedPosition == TicketPosition.Tray1 ||
                    feedParams.FeedPosition == TicketPosition.Tray2 ||
                    feedParams.FeedPosition == TicketPosition.Tray3)
                    {
                    throw new DeviceException (DeviceErrorCode.TicketFeedError);
                    }
                throw new DeviceException (DeviceErrorCode.NoTicket);
                }

            try
                {
                DataCarrier dataCarrier = null;
                int retryCount = readParams.RetriesOnError;

                if (readParams.ReadOption == DataCarrierReadOption.SerialNumberOnly)
                    {
                    Bll4.SecureFlags bll4SecurFlags    = Bll4DataCarrierAccess.CreateBll4SecureFlags (readParams.SecureReadOptions);
                    bool iso14443AUidStandard     = readParams.Iso14443AUidStandard;
                    dataCarrier = ReadDcImplSerialNumberOnly (actualBll4ReadUnit,
                                                                                 bll4SecurFlags,
                                                                                 iso14443AUidStandard,
                                                                                 retryCount);
                    }
                else
                    {
                    Bll4.Technology bll4Technology  = GetBll4Technology (readParams.Technology);
                    Bll4.ReadFlags bll4ReadOptions       = GetBll4ReadFlags (readParams);
                    Bll4.SecureFlags bll4SecurFlags    = Bll4DataCarrierAccess.CreateBll4SecureFlags (readParams.SecureReadOptions);

                    dataCarrier = ReadDcImplStandard (bll4Technology,
                                                      actualBll4ReadUnit,
                                                      bll4ReadOptions,
                                                      bll4SecurFlags,
                                                      retryCount);
                    }

                if (dataCarrier == null)
                    {
                    throw new DeviceException (DeviceErrorCode.NoDataCarrierRead);
                    }

                result.AssignDataCarrier (dataCarrier);

                if (_productionContext == null &&
                    readParams.Eject &&
                    IsTicketInPosition (TicketPosition.Internal))
                    {
                    Eject();
                    }
                }
            catch (Cox70TxDeviceException exc)
                {
                if (actualBll4ReadUnit != Bll4.ReadUnit.None)
                    {
                    if (exc.Cox70TxErrorCode == Cox70TxErrorCode.BarcodeData)
                        {
                        throw new DeviceException (DeviceErrorCode.TicketWithoutCoding, exc);
                        }
                    }
                throw new DeviceException (DeviceErrorCode.DataCarrierReadError, exc);
                }
            catch (Bll4DeviceException exc)
                {
                throw new DeviceException (DeviceErrorCode.DataCarrierReadError, exc);
                }
            return result;
            }

        /// <summary>
        /// Checks a single antenna position for a carrier. The position is wrapped in a one-element
        /// array for GetBll4ReadUnit, so a position with no matching flag gives None, which is
        /// passed to the presence check as is.
        /// </summary>
        public bool IsDataCarrierPresent (DataCarrierReadWritePosition antenna)
            {
            bool result = false;
            Bll4.ReadUnit bll4ReadUnit = GetBll4ReadUnit (new DataCarrierReadWritePosition [] { antenna });

            result = _bll4DataCarrierAccess.IsDataCarrierPresent(bll4ReadUnit);

            return result;
            }
        #endregion
        #region IDataCarrierWriter Members
        /// <summary>
        /// Writes without verification and leaves the production context untouched.
        /// </summary>
        public void WriteDataCarrier (DataCarrier dataCarrier)
            {
            if (dataCarrier == null)
                {
                throw new ArgumentNullException ("dataCarrier");
                }
            WriteDataCarrierImpl (dataCarrier, false);
            }

        /// <summary>
        /// When writeParams.Verify is set, its value overrides both configuration defaults,
        /// VerifyBll and VerifyBarcode. The BLL4 verification flag goes to the write. The barcode
        /// flag is only stored in the production context, and only when one exists and the carrier
        /// has a barcode identification. ActiveConfig must be set, because both defaults are read
        /// from it.
        /// </summary>
        public void WriteDataCarrier (DataCarrier dataCarrier, DataCarrierWriteParams writeParams)
            {
            if (dataCarrier == null)
                {
                throw new ArgumentNullException ("dataCarrier");
                }
            if (writeParams == null)
                {
                throw new ArgumentNullException ("writeParams");
                }

            bool verifyBll = MyActiveConfig.VerifyBll;
            if (writeParams.Verify != null)
                {
                verifyBll = writeParams.Verify.Value;
                }

            bool verifyBarcode = MyActiveConfig.VerifyBarcode;
            if (writeParams.Verify != null)
                {
                verifyBarcode = writeParams.Verify.Value;
                }

            if (_productionContext != null &&
                dataCarrier.Identification is BarcodeTicketIdentification)
                {
                _productionContext.VerifyBarcode = verifyBarcode;
                }

            WriteDataCarrierImpl (dataCarrier, verifyBll);
            }

        /// <summary>
        /// BLL4 writes happen only for pending RF, free-space or Mifare layer updates on a carrier
        /// identified by a DataCarrierDescriptor. For other identifications with such updates, only
        /// a warning is traced and nothing is written. Barcode layers are drawn afterwards in every
        /// case.
        /// </summary>
        private void WriteDataCarrierImpl (DataCarrier dataCarrier, bool verify)
            {
            // accept all writable layer operations
            if (dataCarrier.HasPendingLayerUpdates(typeof(RFLayer),
                                                   typeof(FreeSpaceLayer),
                                                   typeof(MifareLayer)))
                {
                // The verify flag chosen by the caller goes straight to the BLL4 write.
                if (dataCarrier.Identification is DataCarrierDescriptor)
                    {
                    _bll4DataCarrierAccess.Write (dataCarrier, verify);
                    }
                else
                    {
                    Trace.Write("Cox70TxDeviceSO.WriteDataCarrierImpl() - pending updates detected that cannot be written to the data carrier!!!", TraceLevel.Warning, "Cox70Tx", "CDL");
                    }
                }

            SendBarcodeLayer (dataCarrier);
            }

        /// <summary>
        /// Draws every Create-action barcode layer with non-empty data in turn, so one ticket can
        /// carry several barcodes; empty layers are skipped silently.
        /// </summary>
        private void SendBarcodeLayer (DataCarrier dataCarrier)
            {
            // allow multiple barcodes per ticket
            IList<BarcodeLayer> layers = dataCarrier.RetrieveLayers<BarcodeLayer>(LayerAction.Create);
            foreach (BarcodeLayer layer in layers)
                {
                if (layer.GetData().Length > 0)
                    {
                    SendBarcodeLayer (layer);
                    }
                }
            }

        /// <summary>
        /// The layer must exist, have Unknown symbology and carry data, or ArgumentException is
        /// thrown. The block is built from the layer's data and write position, using the current
        /// printing capabilities.
        /// </summary>
        private void SendBarcodeLayer (BarcodeLayer barcodeLayer)
            {
            if (barcodeLayer == null)
                {
                throw new ArgumentException("no barcode data found", "barcodeBlock");
                }
            if (barcodeLayer.BarcodeSymbology != BarcodeSymbology.Unknown)
                {
                throw new ArgumentException("invalid barcode symbology", "barcodeBlock");
                }

            // check barcode dimensions
            if (barcodeLayer.GetData().Length == 0)
                {
                throw new ArgumentException("invalid barcode length", "barcodeBlock");
                }

            TicketPrinterCapabilities caps = Capabilities.PrintingCaps;
            Cox70TxBarcodeBlock barcodeBlock = GetCox70TxBarcodeBlock(barcodeLayer.GetData (),
                                                                      barcodeLayer.WritePosition,
                                                                      caps);
            if (barcodeBlock != null)
                {
                // The barcode is drawn right away, also during production.
                _theDevice.DrawBarcode (barcodeBlock);

                // clear barcode verification data
                if (_productionContext != null)
                    {
                    // In production, the stored verification data is reset to an empty rectangle
                    // and empty text after each barcode is drawn.
                    _productionContext.BarcodeData =
                        new Cox70Tx.BarcodeVerificationData (new Rectangle(), String.Empty);
                    }
                }
            }
        #endregion
        #region ITicketEraser Members
        /// <summary>
        /// The erase mode comes from the parameters if set, otherwise from the configuration. In
        /// production with a mode other than Fast, the ticket is erased at once, as outside
        /// production. In Fast mode the erase is deferred: the context is marked to erase before
        /// printing with metamorphosis, and an optional intensity is stored. Ejected is set only
        /// when the erase ran now.
        /// </summary>
        private TicketEraseResult EraseTicketImpl (TicketEraseParams eraseParams)
            {
            if (eraseParams == null)
                {
                throw new ArgumentNullException ("eraseParams", "The specified erase params must not be a null reference!");
                }
            TicketEraseResult result = new TicketEraseResult();

            if (_productionContext != null)
                {
                TicketEraseMode eraseMode = MyActiveConfig.EraseMode;
                if (eraseParams.EraseMode != null)
                    {
                    eraseMode = eraseParams.EraseMode.Value;
                    }
                if (eraseMode != TicketEraseMode.Fast)
                    {
                    // erase normal without production
                    EraseTicketUncovered (eraseParams);
                    result.Ejected = eraseParams.Eject;
                    }
                else
                    {
                    // erase normal before production
                    _productionContext.EraseBeforePrint = true;

                    _productionContext.Metamorphosis = (eraseMode == TicketEraseMode.Fast);
                    if (eraseParams.EraseIntensity != null)
                        {
                        _productionContext.EraseIntensity = eraseParams.EraseIntensity.Value;
                        }
                    }
                }
            else
                {
                // erase normal without production
                EraseTicketUncovered (eraseParams);
                result.Ejected = eraseParams.Eject;
                }

            return result;
            }

        /// <summary>
        /// Applies an optional erase intensity for this call only. The driver's previous
        /// EraseIntensity is restored in a finally, even when the erase throws.
        /// </summary>
        private void EraseTicketUncovered (TicketEraseParams eraseParams)
            {
            int oldEraseIntensity = _theDevice.EraseIntensity;
            try
                {
                if (eraseParams.EraseIntensity != null)
                    {
                    float intensityPercent = eraseParams.EraseIntensity.Value;
                    int cox70TxIntensity = GetCox70TxEraseIntensity(intensityPercent);
                    _theDevice.AdjustEraseStrobeTime(cox70TxIntensity);
                    }

                EraseTicketUncoveredImpl (eraseParams);
                }
            finally
                {
                _theDevice.AdjustEraseStrobeTime(oldEraseIntensity);
                }

            }

        /// <summary>
        /// Without EraseRange, the whole ticket is erased from dot 0 to 1023. With a range, the
        /// millimetre bounds are inverted against 86 mm, converted to dots with VerticalResolution,
        /// lowered by 20 dots and clamped to 0..1023.
        /// </summary>
        private void EraseTicketUncoveredImpl (TicketEraseParams eraseParams)
            {
            //
            // einen bestimmten bereich radieren
            //

            if (eraseParams.EraseRange != null)
                {
                float fromMm = eraseParams.EraseRange.LowerBound;
                float toMm = eraseParams.EraseRange.UpperBound;
                
                // convert to Cox70Tx values

                // 30.87 <= Y <= 86
                // -20   <= Mit -20 macht man die obere eraseGrenze von der unteren unabhaengig
                //          geht aber trotzdem nicht großzügig mit stripes um (kostet Geld)
                //
                int eraseTopDots = 0;
                int eraseBottomDots = 1023;

                // With LowerBound 30 and UpperBound 60 at a resolution of 300: 86 - 60 = 26 mm
                // gives 307 dots, minus 20 is 287 for the top. 86 - 30 = 56 mm gives 661 dots,
                // minus 20 is 641 for the bottom.
                float eraseGrenzenHeightMillimeters = 86 - toMm;                           // invert measurement
                float eraseGrenzenTopMillimeters = 86 - fromMm;                            // invert measurement

                // The margin will not be inverted because of sharing expenses is concurrently
                // to consider the implementation time.

                eraseTopDots = -20 + (int)(eraseGrenzenHeightMillimeters * _theDevice.VerticalResolution / 25.4f);
                eraseBottomDots = -20 + (int)(eraseGrenzenTopMillimeters * _theDevice.VerticalResolution / 25.4f);

                // '-20' wegen konservativer Steuzung. Von 25.54 mm Koennen 1.61 mm (=20 dots) verloren gehen.
                // die zwingende Rechts-Bündigkeit der Codes (wg. Nicht korrekter Barcodes in Abwesenheit des
                // Drucker Präsenzmelders verhindert eine Ausweitung der Grenzen in nicht kalibrierte Bereiche.
                // Eine Ausweitung in den kalibrierten Bereich ist allerdings sinnvoll. Ausserdem wüßte man gerne was Y=0 heist.
                // von 25 mm koennen 1.61 mm (20 dots) verglüht werden: Man koenne den unteren Rand jetzt bei Y=23.39
                // Die fehlende Angabe im Prospekt legt die Vermutung nahe, das die Werte kalibriert sind. Angenommen man waehlt
                // den unteren Rand auch nur bei Y=24; um das ingenieurmäßige Toleranzband incl. moeglicher Lese-Schieflage zu
                // fangen wird man dann mindestens 19.8mm (250 Dots) Abstand zwischen oberem unten undm unteren Rand einhalten

                // However, cannabilization was yesterday: We set -20 dots at the highest point.....is very good it is so, because <
                // the taken device has partly an a problem with square area. If we set the upper erase border at '0' dots, it is wasted
                // 20 dots on the second line and the customer desired minimum.
                // clamp values to printer ranges
                eraseTopDots = Math.Max (0, eraseTopDots);
                // An UpperBound near or above 86 mm gives a negative top, which becomes 0. Values
                // past 1023, possible at higher resolutions, become 1023.
                eraseTopDots = Math.Min (1023, eraseTopDots);
                eraseBottomDots = Math.Max (0, eraseBottomDots);
                eraseBottomDots = Math.Min (1023, eraseBottomDots);

                // Equal limits, for example when both bounds clamp to 0, are sent as the range 0
                // to 1 instead. Eject is added to the options on either path when requested.
                if (eraseTopDots != eraseBottomDots)
                    {
                    Cox70Tx.EraseCmdOptions options = Cox70Tx.EraseCmdOptions.Range;
                    if (eraseParams.Eject)
                        {
                        options |= Cox70Tx.EraseCmdOptions.Eject;
                        }
                    _theDevice.EraseTicket(options, eraseTopDots, eraseBottomDots);
                    }
                else
                    {
                    Cox70Tx.EraseCmdOptions options = Cox70Tx.EraseCmdOptions.Range;
                    if (eraseParams.Eject)
                        {
                        options |= Cox70Tx.EraseCmdOptions.Eject;
                        }
                    _theDevice.EraseTicket(options, 0, 1);
                    }
                }
             //
             // das ganze ticket radieren
            //
            else
                {
                Cox70Tx.EraseCmdOptions options = Cox70Tx.EraseCmdOptions.None;
                if (eraseParams.Eject)
                    {
                    options |= Cox70Tx.EraseCmdOptions.Eject;
                    }
                _theDevice.EraseTicket(options, 0, 1023);
                }
            }

        /// <summary>
        /// Runs the erase and handles a DeviceWarmingUp error through the ErrorDetected event with
        /// Retry and Cancel buttons. Retry erases again, Cancel switches printer warm-up off and
        /// erases again, and any other answer rethrows. Other errors propagate at once. The warm-up
        /// setting read at the start is restored in a finally, so a Cancel lasts only for this
        /// call.
        /// </summary>
        public TicketEraseResult EraseTicket(TicketEraseParams eraseParams)
            {
            TicketEraseResult result = new TicketEraseResult();
            bool oldPreheatMode = _theDevice.IsPreheatingEnabled();
            bool retryProcess = false;
            try
                {
                do
                    {
                    try
                        {
                        retryProcess = false;
                        result = EraseTicketImpl(eraseParams);
                        }
                    catch (DeviceException exc)
                        {
                        // thermo printer warm up error must be handled with an + retry + cancel dialog
                        if (exc.Error == DeviceErrorCode.DeviceWarmingUp)
                            {
                            ErrorDetectedEventArgs errorDetectedEventArgs = new ErrorDetectedEventArgs(
                                this,
                                exc,
                                System.Windows.Forms.MessageBoxButtons.RetryCancel);

                            OnErrorDetected(errorDetectedEventArgs);
                            if (errorDetectedEventArgs.DialogResult == System.Windows.Forms.DialogResult.Retry)
                                {
                                retryProcess = true;
                                }
                            else if (errorDetectedEventArgs.DialogResult == System.Windows.Forms.DialogResult.Cancel)
                                {
                                _theDevice.EnablePrinterWarmUp(false);
                                retryProcess = true;
                                }
                            else
                                {
                                throw;
                                }
                            }
                        else
                            {
                            throw;
                            }
                        }
                    }
                while (retryProcess);
                }
            finally
                {
                _theDevice.EnablePrinterWarmUp(oldPreheatMode);
                }
            return result;
            }
        #endregion
        #region ITicketPrinter Members
        /// <summary>
        /// Returns the limits stored in Capabilities, which CreateDeviceCapabilities fills only for
        /// a live device that is not in download mode.
        /// </summary>
        public TicketPrinterCapabilities TicketPrinterCapabilities { get { return Capabilities.PrintingCaps; } }

        private TicketPrinterCapabilities CreateTicketPrinterCapabilities ()
            {
            return
                new TicketPrinterCapabilities ()
                    {
                    BitsPerPixel = _theDevice.BitsPerPixel,
                    Width = _theDevice.Width,
                    Height = _theDevice.Height,
                    HorizontalResolution = _theDevice.HorizontalResolution,
                    VerticalResolution = _theDevice.VerticalResolution,
                    HorizontalOffset = _theDevice.PhysicalOffset.X,
                    VerticalOffset = _theDevice.PhysicalOffset.Y,
                    ValidPrintIntensities = new Range<float> (50.0f, 150.0f),
                    ValidEraseIntensities = new Range<float> (50.0f, 150.0f),
                    };
            }

        public void ClearPrintBuffer ()
            {
            _theDevice.ClearBWBuffer ();
            }

        /// <summary>
        /// Loads a bitmap into the device buffer without printing; it must fit within the
        /// capability width and height. DeviceHelper dithers it before the driver receives it.
        /// PrintTicket(TicketPrintParams) then prints whatever is loaded.
        /// </summary>
        public void UpdatePrintBuffer (Bitmap imprint)
            {
            if (imprint == null)
                {
                throw new ArgumentNullException ("imprint");
                }
            if ((imprint.Size.Width > Capabilities.PrintingCaps.Width) ||
                (imprint.Size.Height > Capabilities.PrintingCaps.Height))
                {
                throw new ArgumentException (String.Format (CultureInfo.InvariantCulture, "invalid bitmap height and/or width: received [{0}, {1}], expected max: [{2}, {3}]", imprint.Size.Width, imprint.Size.Height, Capabilities.PrintingCaps.Width, Capabilities.PrintingCaps.Height));
                }
            DeviceHelper.DitherBitmap(imprint, "Cox70Tx");
            _theDevice.SendPrintData (imprint);
            }

        /// <summary>
        /// Prints what is already in the buffer. In production, only an optional intensity is
        /// recorded and nothing is printed. Outside production, the buffer is printed with all
        /// extra options off. Without Eject the ticket is not moved afterwards, and Ejected reports
        /// whether Eject was requested.
        /// </summary>
        public TicketPrintResult PrintTicket(TicketPrintParams printParams)
            {
            if (printParams == null)
                {
                throw new ArgumentNullException("printParams");
                }

            TicketPrintResult result = new TicketPrintResult();
            if (_productionContext != null)
                {
                if (printParams.PrintIntensity != null)
                    {
                    _productionContext.PrintIntensity = printParams.PrintIntensity.Value;
                    }
                }
            else
                {
                bool multiTicketFeeding = false;
                bool smoothExtractMove = false;
                bool metamorphosis = false;
                bool waitTillTicketEmpty = printParams.Eject;
                bool scanBarcode = false;
                bool withoutTicketMove = !waitTillTicketEmpty;

                _theDevice.PrintBWBuffer (new Cox70Tx.BarcodeVerificationData(), multiTicketFeeding, smoothExtractMove, metamorphosis, scanBarcode, withoutTicketMove);
                result.Ejected = waitTillTicketEmpty;
                }
            return result;
            }

        /// <summary>
        /// Applies the same size check as UpdatePrintBuffer. In production, the action and optional
        /// intensity are recorded, the buffer is cleared if the context asks for it, and the
        /// dithered bitmap is loaded for ProduceNow. Outside production the ticket is printed at
        /// once.
        /// </summary>
        public void PrintTicket(Bitmap imprint, TicketPrintParams printParams)
            {
            if (imprint == null)
                {
                throw new ArgumentNullException("imprint");
                }
            if (printParams == null)
                {
                throw new ArgumentNullException("printParams");
                }
            if ((imprint.Size.Width > Capabilities.PrintingCaps.Width) ||
                (imprint.Size.Height > Capabilities.PrintingCaps.Height))
                {
                throw new ArgumentException (
                    String.Format (CultureInfo.InvariantCulture, "invalid bitmap height and/or width: received [{0}, {1}], expected max: [{2}, {3}]", imprint.Size.Width, imprint.Size.Height, Capabilities.PrintingCaps.Width, Capabilities.PrintingCaps.Height));
                }

            if (_productionContext != null)
                {
                _productionContext.PrintAction = printParams.PrintAction;
                if (printParams.PrintIntensity != null)
                    {
                    _productionContext.PrintIntensity = printParams.PrintIntensity.Value;
                    }
                if (_productionContext.ClearPrintBuffer)
                    {
                    _theDevice.ClearBWBuffer();
                    }
                DeviceHelper.DitherBitmap(imprint, "Cox70Tx");
                _theDevice.SendPrintData(imprint);
                }
            else
                {
                PrintTicketUncovered (imprint, printParams);
                }
            }

        /// <summary>
        /// Applies an optional print intensity to both the normal and metamorphosis strobe times
        /// for this call only. Both are restored to the previous PrintIntensity in a finally.
        /// </summary>
        private void PrintTicketUncovered (Bitmap imprint,
                                           TicketPrintParams printParams)
            {
            int oldPrintIntensity = _theDevice.PrintIntensity;
            try
                {
                if (printParams.PrintIntensity != null)
                    {
                    float priintIntensityPercent = printParams.PrintIntensity.Value;
                    int cox70TxIntensity         = GetCox70TxPrintIntensity(priintIntensityPercent);
                    _theDevice.AdjustPrintStrobeTime(cox70TxIntensity);
                    _theDevice.AdjustMetamorphosisPrintStrobeTime(cox70TxIntensity);
                    }

                PrintTicketUncoveredImpl(imprint, printParams);
                }
            finally
                {
                _theDevice.AdjustPrintStrobeTime(oldPrintIntensity);
                _theDevice.AdjustMetamorphosisPrintStrobeTime(oldPrintIntensity);
                }
            }

        /// <summary>
        /// Clears the buffer first, then dithers, loads and prints the bitmap with multi-feeding,
        /// smooth extract, metamorphosis and barcode scan all off. The ticket stays inside unless
        /// Eject was requested.
        /// </summary>
        private void PrintTicketUncoveredImpl (Bitmap imprint,
                                               TicketPrintParams printParams)
            {
            _theDevice.ClearBWBuffer();
            DeviceHelper.DitherBitmap(imprint, "Cox70Tx");
            _theDevice.SendPrintData(imprint);

            // ------------------------------------
            // Print Command Execution Parameters
            // ------------------------------------
            bool multiTicketFeeding = false;
            bool smoothExtractMove = false;
            bool metamorphosis = false;

            bool scanBarcode = false;
            bool withoutTicketMove = !printParams.Eject;

            _theDevice.PrintBWBuffer (new Cox70Tx.BarcodeVerificationData(), multiTicketFeeding, smoothExtractMove, metamorphosis, scanBarcode, withoutTicketMove);
            }

        /// <summary>
        /// Refused with TicketProductionInterference while a production context exists. An optional
        /// intensity changes only the normal print strobe time, which is restored afterwards.
        /// </summary>
        public void PrintTestCard(TicketTestCardParams printParams)
            {
            if (_productionContext != null)
                {
                throw new DeviceException(DeviceErrorCode.TicketProductionInterference);
                }

            int oldPrintIntensity = _theDevice.PrintIntensity;
            try
                {
                if (printParams.PrintIntensity != null)
                    {
                    // The percentage is truncated before conversion, so 99.9 becomes 99 and then
                    // 148 on the device scale.
                    float priintIntensityPercent = (int)printParams.PrintIntensity.Value;
                    int cox70TxIntensity         = GetCox70TxPrintIntensity(priintIntensityPercent);
                    _theDevice.AdjustPrintStrobeTime(cox70TxIntensity);
                    }

                PrintTestCardImpl(printParams);
                }
            finally
                {
                _theDevice.AdjustPrintStrobeTime(oldPrintIntensity);
                }
            }

        private void PrintTestCardImpl (TicketTestCardParams printParams)
            {
            int testCardNumber = GetCox70TxTestCardNumber(printParams);
            _theDevice.PrintTestCard(testCardNumber);
            }
        #endregion
        #region IThermoHead Members
        /// <summary>
        /// Cached thermo-head image owned by this instance; it is disposed and cleared on every
        /// connect and in Dispose.
        /// </summary>
        private Bitmap lastBitmap = null;
        /// <summary>
        /// Both accessors copy. The getter returns a new clone that the caller owns and should
        /// dispose. The setter disposes the previous image and stores a clone, so the caller keeps
        /// ownership of the bitmap it passed. Setting null only clears the cache.
        /// </summary>
        public Bitmap LastBitmap
            {
            get
                {
                if (lastBitmap == null)
                    {
                    return null;
                    }
                return (Bitmap)lastBitmap.Clone ();
                }

            set
                {
                if (lastBitmap != null)
                    {
                    lastBitmap.Dispose ();
                    lastBitmap = null;
                    }
                if (value != null)
                    {
                    lastBitmap = (Bitmap)value.Clone ();
                    }
                }
            }

        private void ResetBitmapCache ()
            {
            LastBitmap = null;
            }
        #endregion
        #region ITicketPositioner Members
        /// <summary>
        /// Passes the driver's tray count through; AvailablePositions reads the same driver
        /// property.
        /// </summary>
        public int TrayCount
            {
            get
                {
                return _theDevice.TrayCount;
                }
            }

        /// <summary>
        /// Tray1 to Tray3 select trays 1 to 3, and any other position passes 0 to the driver. The
        /// second driver argument is always false.
        /// </summary>
        public void PositionateTray (TicketPosition tray)
            {
            int testTrayNumber = 0;
            if (tray == TicketPosition.Tray1)
                {
                testTrayNumber = 1;
                }
            else if (tray == TicketPosition.Tray2)
                {
                testTrayNumber = 2;
                }
            else if (tray == TicketPosition.Tray3)
                {
                testTrayNumber = 3;
                }
            _theDevice.PositionateTray (testTrayNumber, false);
            }

        /// <summary>
        /// Always contains Manual and Internal, plus one entry per tray for tray counts 1 to 3;
        /// other counts add no trays.
        /// </summary>
        public TicketPosition [] AvailablePositions
            {
            get
                {
                List<TicketPosition> trays = new List<TicketPosition> ();
                trays.Add (TicketPosition.Manual);
                trays.Add (TicketPosition.Internal);
                if (_theDevice.TrayCount == 1)
                    {
                    trays.Add (TicketPosition.Tray1);
                    }
                else if (_theDevice.TrayCount == 2)
                    {
                    trays.Add (TicketPosition.Tray1);
                    trays.Add (TicketPosition.Tray2);
                    }
                else if (_theDevice.TrayCount == 3)
                    {
                    trays.Add (TicketPosition.Tray1);
                    trays.Add (TicketPosition.Tray2);
                    trays.Add (TicketPosition.Tray3);
                    }
                return trays.ToArray ();
                }
            }

        public TicketPosition DefaultEjectPosition
            {
            get
                {
                return TicketPosition.FrontTray;
                }
            }
        #endregion
        #region ITicketTransporter Members
        /// <summary>
        /// Manual feeds from the front, and trays feed through the mapped feed position. Internal
        /// returns without sending a command, and any other source throws MessageInvalidParameter.
        /// </summary>
        public void Feed(TicketPosition source)
            {
            switch (source)
                {
                case TicketPosition.Manual:
                    _theDevice.FeedTicketFromFront();
                    break;
                case TicketPosition.Tray1:
                case TicketPosition.Tray2:
                case TicketPosition.Tray3:
                    Cox70Tx.FeedPosition feedPosition = GetCox70TxFeedPosition(source);
                    _theDevice.FeedTicket(feedPosition);
                    break;
                case TicketPosition.Internal:
                    return;
                default:
                    throw new DeviceException(DeviceErrorCode.MessageInvalidParameter,
                                              String.Format(CultureInfo.InvariantCulture,"Transport ticket: invalid source {0} ", source));
                }
            }

        /// <summary>
        /// Same as the single-argument overload, except that the timeout is passed on for front
        /// feeding only; tray feeds ignore it.
        /// </summary>
        public void Feed(TicketPosition source, int timeout)
            {
            switch (source)
                {
                case TicketPosition.Manual:
                    _theDevice.FeedTicketFromFront(timeout);
                    break;
                case TicketPosition.Tray1:
                case TicketPosition.Tray2:
                case TicketPosition.Tray3:
                    Cox70Tx.FeedPosition feedPosition = GetCox70TxFeedPosition(source);
                    _theDevice.FeedTicket(feedPosition);
                    break;
                case TicketPosition.Internal:
                    return;
                default:
                    throw new DeviceException(DeviceErrorCode.MessageInvalidParameter,
                                              String.Format(CultureInfo.InvariantCulture,"Transport ticket: invalid source {0} ", source));
                }
            }

        /// <summary>
        /// With FastRetract and a tray source, the tray is selected on the driver only when more
        /// than one tray exists, and the ticket is then fed from the current tray with fast
        /// retract. Every other combination falls back to Feed(source), which drops the remaining
        /// feed options.
        /// </summary>
        public void Feed(TicketFeedParams feedParams)
            {
            TicketPosition source = feedParams.FeedPosition;
            // old (and) firmware request behaviour
            if ((feedParams.FeedOptions & FeedOptions.FastRetract) != 0)
                {
                if (source == TicketPosition.Tray1 ||
                    source == TicketPosition.Tray2 ||
                    source == TicketPosition.Tray3)
                    {
                    int trayNumber = 0;
                    if (source == TicketPosition.Tray1)
                        {
                        trayNumber = 1;
                        }
                    else if (source == TicketPosition.Tray2)
                        {
                        trayNumber = 2;
                        }
                    else if (source == TicketPosition.Tray3)
                        {
                        trayNumber = 3;
                        }
                    if (TrayCount > 1)
                        {
                        _theDevice.PositionateTray(trayNumber, false);
                        }
                    _theDevice.FeedTicketFromActualTray(Cox70Tx.TransportOptions.FastRetract);
                    return;
                    }
                }

            Feed(source);
            }

        public void Eject()
            {
            Eject(TicketPosition.FrontTray);
            }

        /// <summary>
        /// An unset EjectPosition defaults to FrontTray.
        /// </summary>
        public void Eject(TicketEjectParams ejectParams)
            {
            if (ejectParams == null)
                {
                throw new ArgumentNullException("ejectParams");
                }
            if (ejectParams.EjectPosition != null)
                {
                Eject(ejectParams.EjectPosition.Value);
                }
            else
                {
                Eject(TicketPosition.FrontTray);
                }
            }

        /// <summary>
        /// Ejection is a transport from Internal, and both driver and device errors are wrapped in
        /// TicketEjectError. Ejecting to Tray1, for example, is not a supported route, so the
        /// MessageInvalidParameter raised by Transport reaches the caller wrapped as
        /// TicketEjectError.
        /// </summary>
        public void Eject(TicketPosition destination)
            {
            try
                {
                Transport(TicketPosition.Internal, destination);
                }
            catch (Cox70TxDeviceException exc)
                {
                throw new DeviceException(DeviceErrorCode.TicketEjectError, exc);
                }
            catch (DeviceException exc)
                {
                throw new DeviceException(DeviceErrorCode.TicketEjectError, exc);
                }
            }

        /// <summary>
        /// The options are not used.
        /// </summary>
        public void Transport (TicketPosition source, TicketPosition destination, TransportOptions options)
            {
            Transport(source, destination);
            }

        /// <summary>
        /// Supported routes: from Internal or Unknown to Manual, FrontTray or Unknown ejects the
        /// ticket. Manual to Internal feeds from the front, and Tray1 to Tray3 to Internal feeds
        /// from that tray. Every other pair falls through to MessageInvalidParameter.
        /// </summary>
        public void Transport(TicketPosition source, TicketPosition destination)
            {
            switch (source)
                {
                case TicketPosition.Unknown:
                case TicketPosition.Internal:
                    switch (destination)
                        {
                        case TicketPosition.Unknown:
                        case TicketPosition.Manual:
                        case TicketPosition.FrontTray:
                            // walk to back and wait until time expired
                            // no ticket check in eject cmd in case of internal source.
                            // In case of external source the hardware has an FormFeed for the scanner
                            // that's does make sense only if scanner did not detect a ticket. Therefore we
                            // has to move a ticket until ticket slot is cleared by an operator.
                            _theDevice.EjectTicket();
                            return;
                        }
                    break;
                case TicketPosition.Manual:
                    switch (destination)
                        {
                        case TicketPosition.Internal:
                            _theDevice.FeedTicket(Cox70Tx.FeedPosition.Manual);
                            return;
                        }
                    break;
                case TicketPosition.Tray1:
                case TicketPosition.Tray2:
                case TicketPosition.Tray3:
                    Cox70Tx.FeedPosition feedPosition = GetCox70TxFeedPosition(source);
                    switch (destination)
                        {
                        case TicketPosition.Internal:
                            _theDevice.FeedTicket(feedPosition);
                            return;
                        }
                    break;
                }
            throw new DeviceException(DeviceErrorCode.MessageInvalidParameter,
                                      String.Format(CultureInfo.InvariantCulture, "Transport ticket: invalid source ({0}) or destination ({1})", source, destination));
            }
        #endregion
        #region ITicketPositionSensor Members
        /// <summary>
        /// Only the Internal position has a sensor query; every other position reports false
        /// without asking the device.
        /// </summary>
        public bool IsTicketInPosition(TicketPosition position)
            {
            bool isTicketInPosition = false;
            if (position == TicketPosition.Internal)
                {
                isTicketInPosition = _theDevice.IsTicketInserted();
                }
            return isTicketInPosition;
            }

        /// <summary>
        /// Only DeviceException is suppressed, and only when suppressException is true; the result
        /// is then false.
        /// </summary>
        public bool IsTicketInPosition(TicketPosition position, bool suppressException)
            {
            bool isTicketInPos = false;
            try
                {
                isTicketInPos = IsTicketInPosition(position);
                }
            catch (DeviceException)
                {
                if (!(suppressException))
                    {
                    throw;
                    }
                }
            return isTicketInPos;
            }

        /// <summary>
        /// Returns true at the first position that reports a ticket; an empty list gives false.
        /// </summary>
        public bool IsTicketInPosition(IList<TicketPosition>positionList, bool suppressException)
            {
            bool isTicketInPos = false;
            foreach (TicketPosition position in positionList)
                {
                isTicketInPos = IsTicketInPosition(position, suppressException);
                if ( isTicketInPos ) break;
                }
            return isTicketInPos;
            }

        public TicketPosition[] SupportedTicketPositions
            {
            get
                {
                return _supportedTicketPositions;
                }
            }
        #endregion
        #region ITicketProducer & ITicketProducerDevice Members
        /// <summary>
        /// Swaps the reference under the lock, so InProductionMode and the ProductionContext getter
        /// see either the old or the new context.
        /// </summary>
        private void AssignNewProductionContext (Cox70TxProductionContext productionContext)
            {
            lock (_productionContextSynchronizer)
                {
                _productionContext = productionContext;
                }
            }

        private void ClearProductionContext()
            {
            lock (_productionContextSynchronizer)
                {
                _productionContext = null;
                }
            }

        public bool InProductionMode ()
            {
            bool inProduction = false;
            lock (_productionContextSynchronizer)
                {
                inProduction = (_productionContext != null);
                }
            return inProduction;
            }

        /// <summary>
        /// Returns a snapshot of the field taken under the lock; ProduceNow uses it for its null
        /// check.
        /// </summary>
        private Cox70TxProductionContext ProductionContext
            {
            get
                {
                Cox70TxProductionContext temp = null;
                lock (_productionContextSynchronizer)
                    {
                    temp = _productionContext;
                    }
                return temp;
                }
            }

        /// <summary>
        /// Builds a production context from a list of parameter objects and installs it only at the
        /// end, so if a step throws, no context is installed. Each object is tested against every
        /// parameter type, so an object matching several types feeds several branches, and later
        /// objects overwrite values from earlier ones. Intensities start from the configuration
        /// percentages. Throws InvalidOperationException if a context is already installed.
        /// </summary>
        public void InitializeTicketProduction (params ProductionParamsBase [] prodParamsList)
            {
            if (prodParamsList == null)
                {
                throw new ArgumentNullException("prodParamsList", "production params must not be a null reference!");
                }
            if (_productionContext != null)
                {
                throw new InvalidOperationException("a ticket production is still running!");
                }

            Trace.Write("Cox70TxDeviceSO.InitializeTicketProduction() entered", TraceLevel.Verbose, "Cox70Tx", "CDL");

            Cox70TxProductionContext productionContext = new Cox70TxProductionContext();

            productionContext.PrintIntensity = MyActiveConfig.PrintIntensityPercent;
            productionContext.EraseIntensity = MyActiveConfig.EraseIntensityPercent;

            foreach(ProductionParamsBase productionParams in prodParamsList)
                {
                ProductionParams thisProdParams = productionParams as ProductionParams;
                if (thisProdParams != null)
                    {
                    productionContext.Eject = thisProdParams.Eject;
                    }

                TicketEraseParams eraseParams = productionParams as TicketEraseParams;
                if (eraseParams != null)
                    {
                    TicketEraseMode eraseMode = MyActiveConfig.EraseMode;
                    if (eraseParams.EraseMode != null)
                        {
                        eraseMode = eraseParams.EraseMode.Value;
                        }
                    // Only Fast mode schedules an erase in the context. Other modes leave
                    // EraseBeforePrint and Metamorphosis unset, though an erase intensity is still
                    // taken over.
                    if (eraseMode == TicketEraseMode.Fast)
                        {
                        productionContext.EraseBeforePrint = true;
                        productionContext.Metamorphosis = true;
                        }
                    if (eraseParams.EraseIntensity != null)
                        {
                        productionContext.EraseIntensity = eraseParams.EraseIntensity.Value;
                        }
                    }

                TicketFeedParams feedParams = productionParams as TicketFeedParams;
                if (feedParams != null)
                    {
                    if ((feedParams.FeedOptions & FeedOptions.PrepareNextCard) != 0)
                        {
                        productionContext.MultiTicketFeeding = true;
                        }
                    // there is no need for upon handling feed parameter
                    // no feed operations will be performed while
                    if (feedParams.FeedPosition != TicketPosition.Internal)
                        {
                        // Internal feeds leave FeedPositon unset, so ProduceNow then prints only a
                        // ticket that is already in print position.
                        productionContext.FeedPositon = GetCox70TxFeedPosition(feedParams.FeedPosition);
                        productionContext.ManualFeeding = (feedParams.FeedPosition == TicketPosition.Manual);
                        }
                    }

                TicketPrintParams printParams = productionParams as TicketPrintParams;
                if (printParams != null)
                    {
                    productionContext.PrintAction = printParams.PrintAction;

                    if (printParams.PrintIntensity != null)
                        {
                        productionContext.PrintIntensity = printParams.PrintIntensity.Value;
                        }
                    }

                DataCarrierWriteParams writeParams = productionParams as DataCarrierWriteParams;
                if (writeParams != null)
                    {
                    if (writeParams.Verify != null)
                        {
                        productionContext.VerifyBarcode = writeParams.Verify.Value;
                        }
                    }
                }

                // Manual feeding turns multi-ticket feeding off, whichever object requested it.
                if (productionContext.ManualFeeding)
                    {
                    productionContext.MultiTicketFeeding = false;
                    }

            AssignNewProductionContext (productionContext);
            }

        /// <summary>
        /// Requires a context from InitializeTicketProduction. When PrintAction includes
        /// PrintTicket, it converts the recorded intensities, applies them to the normal and
        /// metamorphosis strobe times and runs the print. Otherwise it returns with the context
        /// still installed. On the print path, the finally clears the context and restores the
        /// driver's previous erase and print intensities, even on failure.
        /// </summary>
        public void ProduceNow ()
            {
            Trace.Write("Cox70TxDeviceSO.ProduceNow() entered", TraceLevel.Verbose, "Cox70Tx", "CDL");

            Cox70TxProductionContext productionContext = ProductionContext;
            if (productionContext == null)
                {
                throw new DeviceException(DeviceErrorCode.DeviceError, "method 'Cox70TxDevice.InitProduction()' not called!");
                }

            if ((productionContext.PrintAction & TicketPrintAction.PrintTicket) != 0)
                {
                int oldEraseIntensity = _theDevice.EraseIntensity;
                int oldPrintIntensity = _theDevice.PrintIntensity;
                try
                    {
                    int intensity = GetCox70TxEraseIntensity(_productionContext.EraseIntensity);
                    _theDevice.AdjustEraseStrobeTime(intensity);
                    _theDevice.AdjustMetamorphosisEraseStrobeTime(intensity);

                    intensity = GetCox70TxPrintIntensity(_productionContext.PrintIntensity);
                    _theDevice.AdjustPrintStrobeTime(intensity);
                    _theDevice.AdjustMetamorphosisPrintStrobeTime(intensity);

                    ProduceNowImpl(_productionContext);
                    }
                finally
                    {
                    _productionContext = null;
                    _theDevice.AdjustEraseStrobeTime(oldEraseIntensity);
                    _theDevice.AdjustMetamorphosisEraseStrobeTime(oldEraseIntensity);

                    _theDevice.AdjustPrintStrobeTime(oldPrintIntensity);
                    _theDevice.AdjustMetamorphosisPrintStrobeTime(oldPrintIntensity);
                    }
                }
            }

        /// <summary>
        /// A ticket already in print position is printed at once with the recorded settings.
        /// Otherwise, a carrier present at the external antenna makes it return without printing. A
        /// manual or tray feed position, when recorded, is fed and then printed; with no feed
        /// position nothing happens and no error is raised.
        /// </summary>
        private void ProduceNowImpl (Cox70TxProductionContext productionContext)
            {
            bool scanBarcode = productionContext.VerifyBarcode;
            // An Eject of false keeps the ticket inside after printing.
            bool withoutTicketMove = !productionContext.Eject;

            if (_theDevice.IsTicketInPrintPosition())
                {
                // give production data to printer and start 'true' print process
                _theDevice.PrintBWBuffer (productionContext.BarcodeData,
                                          productionContext.MultiTicketFeeding,
                                          productionContext.EraseBeforePrint, // smooth extract
                                          productionContext.Metamorphosis,
                                          scanBarcode,
                                          withoutTicketMove);
                }
            else
                {
                // try positioning a card
                // and in the meantime check if upper keycard / barcode ticket acceptance unit has started.
                // In this case skip this card positioning
                if (_bll4DataCarrierAccess.IsDataCarrierPresent (Bll4.ReadUnit.ExternalAntenna))
                    {
                    return;
                    }

                Cox70Tx.FeedPosition feedPos;
                if (productionContext.FeedPositon != null)
                    {
                    feedPos = productionContext.FeedPositon.Value;
                    if (feedPos == Cox70Tx.FeedPosition.Manual ||
                        feedPos == Cox70Tx.FeedPosition.Tray ||
                        feedPos == Cox70Tx.FeedPosition.Tray1 ||
                        feedPos == Cox70Tx.FeedPosition.Tray2 ||
                        feedPos == Cox70Tx.FeedPosition.Tray3)
                        {
                        _theDevice.FeedTicket (feedPos);

                        _theDevice.PrintBWBuffer (productionContext.BarcodeData,
                                                  productionContext.MultiTicketFeeding,
                                                  productionContext.EraseBeforePrint, // smooth extract
                                                  productionContext.Metamorphosis,
                                                  scanBarcode,
                                                  withoutTicketMove);
                        }
                    }
                }
            }

        /// <summary>
        /// Drops the context without printing, including one that a non-printing ProduceNow left
        /// installed.
        /// </summary>
        public void FinalizeTicketProduction()
            {
            Trace.Write("Cox70TxDeviceSO.FinalizeTicketProduction() entered", TraceLevel.Verbose, "Cox70Tx", "CDL");

            ClearProductionContext();
            }
        #endregion
        #region IThermoPrinter Members
        /// <summary>
        /// Divides the driver value by 10 using integer division, so 555 gives 55.
        /// </summary>
        public int WarmUpState
            {
            get
                {
                int warmupState = _theDevice.GetPreheatState ();
                // alter device values to 0 .. 100
                return (warmupState/10);
                }
            }

        public bool IsWarmUpEnabled ()
            {
            return _theDevice.IsPreheatingEnabled ();
            }

        public void SetWarmUpEnabled(bool enable)
            {
            _theDevice.EnablePrinterWarmUp (enable);
            }

        /// <summary>
        /// Both cleaning overloads pass the same mode to the driver; the feed timeout argument of
        /// the other overload is not used.
        /// </summary>
        public void StartCleaningCycle ()
            {
            _theDevice.StartThermoHeadCleaningCycle (6);
            }

        public void StartCleaningCycle(int feedTimeout)
        {
            // start cleaning cycle always for print head
            _theDevice.StartThermoHeadCleaningCycle(6); // 6 = cleaning for both sides (pi2)
        }

        public int GetPreheatTimeout()
        {
            return _theDevice.GetPreheatTimeout();
        }

        public void SetPreheatTimeout(int timeout)
        {
            _theDevice.SetPreheatTimeout(timeout);
        }

        /// <summary>
        /// Layer reservation and its cancellation go straight to the BLL4 wrapper.
        /// </summary>
        public int ReserveLayer(Bll4.Directory directory, int fixDataBitsCount, int varDataBitsCount, Bll4.WriteFlags writeFlags) => _bll4DataCarrierAccess.ReserveTorvoZoLayer(directory, fixDataBitsCount, varDataBitsCount, writeFlags);
        public void CancelLayerReservation(Bll4.Directory directory, int layerNumber) => _bll4DataCarrierAccess.CancelLayerReservation(directory, layerNumber);
        #endregion
        #region IBll4Configurator Members
        public void ClearPermissionTable()
            {
            _theDevice.Bll4Device.ClearPermissionTable ();
            }

        /// <summary>
        /// Clears the table first so the new one replaces it, whereas ApplyPermissionTable sends
        /// the table without clearing.
        /// </summary>
        public void SetPermissionTable(Bll4PermissionTable table)
            {
            _theDevice.Bll4Device.ClearPermissionTable ();
            _theDevice.Bll4Device.SetPermissionTable (table);
            }

        public void ApplyPermissionTable(Bll4PermissionTable table)
            {
            _theDevice.Bll4Device.SetPermissionTable (table);
            }

        public void ClearChipIds()
            {
            _theDevice.Bll4Device.ClearChipIds ();
            }

        /// <summary>
        /// SetChipIds and ApplyChipIds both call SpecifyChipIds with the same ids, and neither
        /// clears first.
        /// </summary>
        public void SetChipIds(params int [] chipIds)
            {
            _theDevice.Bll4Device.SpecifyChipIds (chipIds);
            }

        public void ApplyChipIds(params int [] chipIds)
            {
            _theDevice.Bll4Device.SpecifyChipIds (chipIds);
            }

        /// <summary>
        /// Config records are not kept: the getter returns a new empty list, and the setter and the
        /// clear method do nothing.
        /// </summary>
        public List<Bll4ConfigRecord> GetConfigRecords()
            {
            return new List<Bll4ConfigRecord> ();
            }

        public void SetConfigRecords(List<Bll4ConfigRecord> configRecords)
            {
            }

        public void ClearConfigRecords()
            {
            }
        #endregion
        #region IBll4Reader Members
        /// <summary>
        /// These reader members pass their arguments straight to the BLL4 wrapper and return its
        /// results unchanged.
        /// </summary>
        public uint GetId()
            {
            return _bll4DataCarrierAccess.GetId ();
            }

        public byte[] SendIsoCommand (byte [] isoCommand)
            {
            return _bll4DataCarrierAccess.SendIsoCommand (isoCommand);
            }

        public Bll4.TransactionCounter ReadTransactionCounter(Bll4.ReadUnit antenna)
            {
            return _bll4DataCarrierAccess.ReadTransactionCounter (antenna);
            }

        public Bll4.OnlineId ReadOnlineId(Bll4.ReadUnit antenna, Bll4.OnlineIdReadFlags options)
            {
            return _bll4DataCarrierAccess.ReadOnlineId (antenna, options);
            }

        public PhysicalCardDataCollection ReadCardData(Bll4.ReadUnit antenna, Bll4.ReadFlags options)
            {
            return _bll4DataCarrierAccess.ReadCardData (antenna, options);
            }

        public PhysicalCardDataCollection ReadCardData(PhysicalCardDataCollection cardDatas)
            {
            return _bll4DataCarrierAccess.ReadCardData (cardDatas);
            }

        public Bll4.FreeSpaceDirectory ReadFreeSpaceDirectory (uint chipId, ulong serialNumber, Bll4.ReadUnit readUnit)
            {
            return _bll4DataCarrierAccess.ReadFreeSpaceDirectory (chipId, serialNumber, readUnit);
            }

        public Bll4.FreeSpaceLayer ReadFreeSpaceLayer (Bll4.FreeSpaceDirectory directory, Bll4.FreeSpaceDirectoryEntry directoryEntry)
            {
            return _bll4DataCarrierAccess.ReadFreeSpaceLayer (directory, directoryEntry);
            }
        #endregion
        #region IBll4Writer Members
        /// <summary>
        /// Free-space layer writes, creation and deletion go straight to the wrapper.
        /// </summary>
        public void WriteLayer (Bll4.FreeSpaceDirectory directory,
                                      byte directoryFlags,
                                      int layerNumber,
                                      Date? expirationDate,
                                      byte[] layerData)
            {
            _bll4DataCarrierAccess.WriteFreeSpaceLayer (directory, directoryFlags, layerNumber, expirationDate, layerData);
            }

        [SuppressMessage ("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Flags")]
        public int CreateLayer (Bll4.FreeSpaceDirectory directory,
                                      byte directoryFlags,
                                      Date? expirationDate,
                                      byte[] layerData)
            {
            return _bll4DataCarrierAccess.CreateFreeSpaceLayer (directory, directoryFlags, expirationDate, layerData);
            }

        public void DeleteLayer(Bll4.FreeSpaceDirectory directory, int layerNumber)
            {
            _bll4DataCarrierAccess.DeleteFreeSpaceLayer (directory, layerNumber);
            }


        #endregion
        #region IBll4DataReader Members
        public Bll4.Directory ReadDirectory(Bll4.ReadUnit antenna)
            {
            return _bll4DataCarrierAccess.ReadDirectory (antenna);
            }

        public Bll4.Layer ReadLayer(Bll4.Directory directory, int layerNumber)
            {
            return _bll4DataCarrierAccess.ReadLayer (directory, layerNumber);
            }
        #endregion
        #region IBll4DataWriter Members
        /// <summary>
        /// Layer writes, creation and deletion in this format go straight to the wrapper, together
        /// with the given application and company numbers.
        /// </summary>
        public void WriteLayer(Bll4.Directory directory, int layerNumber, int applicationNumber, int companyNumber, Bll4.LayerData layerData, Bll4.WriteFlags writeFlags)
            {
            _bll4DataCarrierAccess.WriteTorvoZoLayer (directory, layerNumber, applicationNumber, companyNumber, layerData, writeFlags);
            }

        public int CreateLayer(Bll4.Directory directory, int applicationNumber, int companyNumber, Bll4.LayerData layerData, Bll4.WriteFlags writeFlags)
            {
            return _bll4DataCarrierAccess.CreateTorvoZoLayer (directory, applicationNumber, companyNumber, layerData, writeFlags);
            }

        public void DeleteLayer(Bll4.Directory directory, int layerNumber)
            {
            _bll4DataCarrierAccess.DeleteTorvoZoLayer (directory, layerNumber);
            }
        #endregion
        }
    }
