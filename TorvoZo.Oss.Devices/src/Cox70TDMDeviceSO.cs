/*
 * Drives a Cox70TDM ticket device through the OposDeviceSO base class. The constructor wraps a
 * Communication in a Cox70TDM and in a StandardBll4DataCarrierAccess built on its Bll4Device, and
 * the overrides handle connecting, configuring, reporting capabilities, polling the antennas and
 * downloading firmware. Connecting first resolves an empty or "(auto)" serial port by detection. A
 * firmware download holds the device's Synchronizer lock for its whole length. It puts the device
 * in boot mode, streams the file line by line as S-record frames and ends with a fixed end frame,
 * then reconnects and reapplies the active configuration. Every phase reports progress through
 * OnNotifySent.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using TorvoZo.Communications;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Time;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.Devices.Properties;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.IO.Ports;
using Trace = TorvoZo.Common.Trace;

namespace TorvoZo.Oss.Devices
{
    public class Cox70TDMDeviceSO : OposDeviceSO
    {
        /// <summary>
        /// Parameterless and private, so outside code can only build an instance by passing a
        /// Communication to the public constructor.
        /// </summary>
        private Cox70TDMDeviceSO()
            :base()
        {
        }

        /// <summary>
        /// Creates the device wrapper before the data carrier access, because the access object is
        /// built from that wrapper's Bll4Device; later calls such as AutoScan3 rely on both.
        /// </summary>
        public Cox70TDMDeviceSO(Communication comm)
            : base()
        {
            _theDevice = new Cox70TDM(comm);
            _bll4DataCarrierAccess = new StandardBll4DataCarrierAccess(_theDevice.Bll4Device);

            // Guarantees the shared settings entry is an empty StringDictionary rather than null,
            // so code that reads it after construction does not need its own null check.
            if (Settings.Default.Cox70TDMProperties == null)
            {
                Settings.Default.Cox70TDMProperties = new StringDictionary();
            }
        }
             
        /// <summary>
        /// Opens the device connection and picks a serial port automatically when none is
        /// configured.
        /// </summary>
        protected override void BaseDeviceConnect()
        {
            Trace.Trace.Write("Cox70TDMDeviceSO.BaseDeviceConnect() entered", TraceLevel.Verbose, "Cox70TDM", "CDL");

            // The cast yields null for a non-serial communication, which skips port detection and
            // the parameter trace; Connect is still called.
            SerialProperties serialProperties = _theDevice.InnermostCommunication.GetProperties() as SerialProperties;
            if (serialProperties != null)
            {
                // An empty port name or "(auto)", compared case-insensitively, triggers detection.
                // Any other name is used exactly as configured.
                if (string.IsNullOrEmpty(serialProperties.PortName) || serialProperties.PortName.Equals("(auto)", StringComparison.OrdinalIgnoreCase))
                {
                    string[] serialPorts = SerialPort.GetPortNames();
                    string cox70PortName = DeviceDetector.DetectCox70TDMDevicePort(serialPorts);
                    // If detection finds no port, the properties are left unchanged and Connect is
                    // attempted with the original setting.
                    if (!string.IsNullOrEmpty(cox70PortName))
                    {
                        serialProperties.PortName = cox70PortName;
                        // The new port name is applied to the innermost communication before
                        // Connect, so the connection opens on the detected port.
                        _theDevice.InnermostCommunication.ApplyProperties(serialProperties);
                    }
                }
            }

            if (serialProperties != null)
            {
                 Trace.Trace.Write("Cox70TDMDeviceSO.BaseDeviceConnect() - connection params: " + serialProperties, TraceLevel.Verbose, "Cox70TDM", "CDL");
            }
            
            _theDevice.Connect();

            Trace.Trace.Write("Cox70TDMDeviceSO.BaseDeviceConnect() finished", TraceLevel.Verbose, "Cox70TDM", "CDL");
        }

        /// <summary>
        /// Checks the configuration's type, adjusts the permission-table option for older firmware
        /// and then passes the same object to the base implementation.
        /// </summary>
        protected override void ApplyConfig(DeviceConfig config) {
            if (config == null) {
                throw new ArgumentNullException("config", "config must not be a null instance");
            }
            Cox70TDMConfig cox70Config = config as Cox70TDMConfig;
            if (cox70Config == null) {
                throw new ArgumentException("Specified configuration must be of type Cox70TDMConfig", "config");
            }
            Trace.Trace.Write("Cox70TDMDeviceSO.ApplyConfig() entered", TraceLevel.Verbose, "Cox70TDM", "CDL");

            // In Download (boot kernel) state the configuration is skipped with only a warning, so
            // nothing is sent to the device while it is in that state.
            if (_theDevice.DeviceState == DeviceState.Download)
            {
                Trace.Trace.Write("Cox70TDMDeviceSO.ApplyConfig() is in boot kernel mode!", TraceLevel.Warning, "Cox70TDM", "CDL");
                return;
            }

            // For firmware versions below 2.1.70, a requested permission-table change also gets
            // the Clear flag whenever an access system is on or the table has entries. For
            // example, with version 2.1.60, option Add and one entry, the option becomes Add |
            // Clear. At NoChange, or on version 2.1.70 and later, the option is left as it is.
            if (Version < (new Version(2, 1, 70)) && config.PermissionTableUpdateOption != PermissionTableUpdateOption.NoChange) {
                if (config.AccessSystemConfig != AccessSystemConfig.Off ||
                    config.PermissionTable.GetEntries().Count > 0) {
                    // cox70Config is the same object as config, so the added Clear flag is what
                    // base.ApplyConfig sees on the next step.
                    cox70Config.PermissionTableUpdateOption |= PermissionTableUpdateOption.Clear;
                }
            }

            base.ApplyConfig(config);

            Trace.Trace.Write("Cox70TDMDeviceSO.ApplyConfig() entered", TraceLevel.Verbose, "Cox70TDM", "CDL");
        }
        
        /// <summary>
        /// Builds the capability set for the current device state. An unreachable device, or one in
        /// Download state, gets an empty DeviceCapabilities with no functions, equipment or
        /// positions.
        /// </summary>
        protected override DeviceCapabilities CreateDeviceCapabilities()
        {
            DeviceCapabilities result = new DeviceCapabilities();

            if (_theDevice.IsAlive())
            {
                if (_theDevice.DeviceState != DeviceState.Download)
                {
                    result.AddDeviceFunctionality(DeviceFunction.ProduceTicket, TicketMediaType.Barcode);
                    result.AddDeviceFunctionality(DeviceFunction.ProduceTicket, TicketMediaType.Keycard);
                    result.AddDeviceFunctionality(DeviceFunction.ProduceTicket, TicketMediaType.Keycard);
                    result.AddDeviceFunctionality(DeviceFunction.ProduceTicket, TicketMediaType.Keyticket);

                    result.AddDeviceFunctionality(DeviceFunction.EraseTicket, TicketMediaType.Barcode);

                    result.AddDeviceFunctionality(DeviceFunction.ReadTicket, TicketMediaType.Barcode);
                    result.AddDeviceFunctionality(DeviceFunction.ReadTicket, TicketMediaType.Keycard);
                    result.AddDeviceFunctionality(DeviceFunction.ReadTicket, TicketMediaType.Keycard);

                    // Equipment is a flag set built by OR-ing in each reader and the print head.
                    DeviceEquipment equipment = DeviceEquipment.None;

                    equipment |= DeviceEquipment.PrintHead;
                    equipment |= DeviceEquipment.KeycardReader;
                    equipment |= DeviceEquipment.SwatchReader;

                    result.Equipment = equipment;

                    // Tickets are fed by hand only and ejected at the front only; each list holds
                    // exactly one position.
                    List<TicketPosition> ticketFeedPositions = new List<TicketPosition>();
                    ticketFeedPositions.Add(TicketPosition.Manual);
                    result.TicketFeedPositions = ticketFeedPositions;

                    List<TicketPosition> ticketEjectPositions = new List<TicketPosition>();
                    ticketEjectPositions.Add(TicketPosition.Front);
                    result.TicketEjectPositions = ticketEjectPositions;

                    result.PrintingCaps = CreateTicketPrinterCapabilities();
                }
            }

            return result;
        }

        /// <summary>
        /// Polls the requested read units every 33 ms until one reports a ticket or scanTimeout
        /// expires, and returns the unit found or ReadUnit.None.
        /// </summary>
        protected override Bll4.ReadUnit AutoScan3(Bll4.ReadUnit readUnit, int scanTimeout) {
            Bll4.ReadUnit foundUnit = Bll4.ReadUnit.None;
            DateTime startTime = DateTime.Now;

            // A do-while runs the checks once before the timeout is tested, so even a zero timeout
            // polls at least once.
            do {
                // The external antenna is checked first, so if both units are requested and both
                // have a ticket, ExternalAntenna is returned.
                if ((readUnit & Bll4.ReadUnit.ExternalAntenna) != 0 && _bll4DataCarrierAccess.IsDataCarrierPresent(Bll4.ReadUnit.ExternalAntenna)) {
                    foundUnit = Bll4.ReadUnit.ExternalAntenna;
                    break;
                }

                // The internal antenna counts as found when the device reports an inserted ticket,
                // not through the data carrier access.
                if ((readUnit & Bll4.ReadUnit.InternalAntenna) != 0 && _theDevice.IsTicketInserted()) {
                    foundUnit = Bll4.ReadUnit.InternalAntenna;
                    break;
                }

                Thread.Sleep(33);

            } while (!TimeHelper.IsTimeExpired(startTime, scanTimeout));

            return foundUnit;
        }

        /// <summary>
        /// Returns a new empty list on every call; together with the empty Set and Clear overrides,
        /// no config records are kept for this device.
        /// </summary>
        public override List<Bll4ConfigRecord> GetConfigRecords()
        {
            return new List<Bll4ConfigRecord>();
        }

        public override void SetConfigRecords(List<Bll4ConfigRecord> configRecords)
        {
        }

        public override void ClearConfigRecords()
        {
        }
        
        public override bool IsWirelessConnection() {
            return false;
        }

        #region firmware

            /// <summary>
            /// Offers one file dialog filter that matches names like TM123456.x70, with exactly six
            /// characters between "TM" and ".x70".
            /// </summary>
            public override FileFilterCollection CreateFirmwareFileNameFilter()
            {
                FileFilterCollection coll = new FileFilterCollection();

                FileFilter filter = new FileFilter("Cox70TDM firmware (TM*.x70)", "TM??????.x70");
                coll.Add(filter);

                return coll;
            }

            /// <summary>
            /// Only the "TM" prefix and the "x70" ending are tested, both case-insensitively, on
            /// the file name without its directory. The length and the middle characters are not
            /// checked.
            /// </summary>
            public override bool IsFirmwareFileNameCorrect(string fileName)
            {
                bool isCorrect = false;
                string curFileName = Path.GetFileName(fileName);

                if (curFileName.StartsWith("TM", StringComparison.OrdinalIgnoreCase) && curFileName.EndsWith("x70", StringComparison.OrdinalIgnoreCase))
                {
                    isCorrect = true;
                }

                return isCorrect;
            }

            public override bool CanHandleFirmwareFile(string fileName)
            {
                return true;
            }

            /// <summary>
            /// An empty or null directory name raises ArgumentNullException and a missing directory
            /// raises ArgumentException; the search itself is passed to DeviceHelper with the name
            /// parts and the current Version.
            /// </summary>
            public override Collection<FirmwareUpdate> CollectFirmwareUpdate(string directoryName, SearchOption searchOption)
            {
                if (string.IsNullOrEmpty(directoryName))
                {
                    throw new ArgumentNullException("directoryName");
                }
                if (!Directory.Exists(directoryName))
                {
                    throw new ArgumentException("directoryName");
                }
                Collection<FirmwareUpdate> result = DeviceHelper.CollectFirmwareUpdate("Cox70TDM", "TM", "??????", ".x70", directoryName, searchOption, Version);
                return result;
            }

            /// <summary>
            /// Collects the candidate files and lets DeviceHelper filter them, with
            /// useDirectoryVersion passed through to decide which version the filter uses.
            /// </summary>
            public override Collection<FirmwareUpdate> CheckFirmwareUpdate(string directory, SearchOption searchOption, bool useDirectoryVersion)
            {
                Collection<FirmwareUpdate> fwUpdates = new Collection<FirmwareUpdate>();

                Collection<FirmwareUpdate> backupFirmwares = CollectFirmwareUpdate(directory, searchOption);

                fwUpdates = DeviceHelper.FilterFirmwareUpdates(backupFirmwares, useDirectoryVersion);

                return fwUpdates;
            }

            /// <summary>
            /// Downloads the file named by the update's FullFileName, after a null check.
            /// </summary>
            public override void UpdateFirmware(FirmwareUpdate firmwareUpdate)
            {
                if (firmwareUpdate == null)
                {
                    throw new ArgumentNullException("firmwareUpdate");
                }

                UpdateFirmware(firmwareUpdate.FullFileName);
            }

            public override void UpdateFirmware(string fileName, int subDeviceId)
            {
                UpdateFirmware(fileName);
            }

            /// <summary>
            /// Before anything is sent, the file must exist, its name must pass
            /// IsFirmwareFileNameCorrect and CanHandleFirmwareFile must accept it.
            /// </summary>
            public override void UpdateFirmware(string fileName)
            {
                if (string.IsNullOrEmpty(fileName))
                {
                    throw new ArgumentNullException("fileName");
                }

                if (!File.Exists(fileName))
                {
                    throw new FileNotFoundException("Firmware file not found", fileName);
                }

                if (!IsFirmwareFileNameCorrect(fileName))
                {
                    throw new DeviceException(DeviceErrorCode.FirmwareDownloadInvalidFileName);
                }

                if (!CanHandleFirmwareFile(fileName))
                {
                    throw new DeviceException(DeviceErrorCode.FirmwareDownloadInvalidFileName);
                }

                Trace.Trace.Write("Cox70TDMDeviceSO.FirmwareUpdate() entered", TraceLevel.Verbose, "Cox70TDM", "CDL");

                DeviceHelper.TraceDeviceVersionInfo(_theDevice, TraceLevel.Info, "Cox70TDM", "CDL");

                Trace.Trace.Write("Applying firmware file " + System.IO.Path.GetFileName(fileName), TraceLevel.Info, "Cox70TDM", "CDL");

                // The lock is held from boot entry through reconnect and state updates, so other
                // code locking on the same Synchronizer waits until the whole download has
                // finished.
                lock (_theDevice.Synchronizer)
                {
                    NotifySentEventArgs progressArgs;

                    progressArgs = new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Enter, 100);
                    OnNotifySent(progressArgs);
                    try
                    {
                        Thread.Sleep(100);
                        try
                        {
                            // Errors from entering boot mode are ignored; the 2.5 s pause that
                            // follows gives the device time to switch before data is sent.
                            _theDevice.EnterBoot();
                        }
                        catch
                        {
                        }
                        Thread.Sleep(2500);
                        try
                        {
                            try
                            {
                                using (StreamReader sr = new StreamReader(fileName))
                                {
                                    int oldPercent = -1;

                                    String line;
                                    while ((line = sr.ReadLine()) != null)
                                    {
                                        // The record type is the digit after the leading 'S'. A
                                        // line shorter than two characters raises an exception
                                        // here, which the catch below turns into
                                        // FirmwareDownloadFailed.
                                        int lineType = (line[1] - '0');

                                        byte[] buffer = new byte[0];
                                        // S0 header: the hex from index 8 onward is converted,
                                        // after the type, count byte and 16-bit address. For 5
                                        // data bytes, size is 9: buffer holds 'S', '0', 6, the 5
                                        // bytes at 3..7, and 0 at index 8.
                                        if (lineType == 0)
                                        {
                                            byte[] byteData;
                                            byteData = OposDeviceSO.ConvertHexStringToByteArray(line.Substring(8));
                                            int size = byteData.Length + 4;
                                            buffer = new byte[size];
                                            buffer[0] = (byte) 'S';
                                            buffer[1] = (byte) '0';
                                            buffer[2] = (byte) (byteData.Length + 1);
                                            byteData.CopyTo(buffer, 3);
                                            buffer[size - 1] = 0;
                                        }
                                        else if (lineType == 2)
                                        {
                                            byte[] buf2 = OposDeviceSO.ConvertHexStringToByteArray(line.Substring(2));
                                            buffer = new byte[buf2.Length + 2];
                                            buffer[0] = (byte) 'S';
                                            buffer[1] = (byte) '2';
                                            buf2.CopyTo(buffer, 2);
                                            buffer[buffer.Length - 1] = 0;
                                        }
                                        else if (lineType != 8)
                                        {
                                            throw new InvalidDataException("Cox70TDMDeviceSO.FirmwareUpdate() - Unknown type in download file.");
                                        }

                                        if ((buffer != null) && (buffer.Length > 0))
                                        {
                                            _theDevice.LoadBootData(buffer);
                                        }

                                        // Progress is the stream position as a rounded share of
                                        // the file length, for example 2048 of 8192 bytes gives
                                        // 25. Because StreamReader reads ahead in blocks, the
                                        // position moves in block-sized jumps rather than per
                                        // line.
                                        int percent = Convert.ToInt32(
                                            Math.Round((
                                                           (
                                                               (
                                                                   Convert.ToDecimal(
                                                                       sr.BaseStream.Position))/
                                                               Convert.ToDecimal(
                                                                   sr.BaseStream.Length))*
                                                           100), 0));
                                        // An event is raised only when the rounded percent
                                        // changes, so at most about 101 Download events are sent
                                        // however many lines the file has.
                                        if (percent != oldPercent)
                                        {
                                            oldPercent = percent;
                                            progressArgs = new DownloadNotifyEventArgs(
                                                this, DownloadNotifyEventArgs.State.Download, oldPercent);
                                            OnNotifySent(progressArgs);
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                Trace.Trace.WriteException("Error during firmware update!", ex, "Cox70TDM", "CDL");
                                throw new DeviceException(DeviceErrorCode.FirmwareDownloadFailed, ex);
                            }
                        }
                        finally
                        {
                            // Download is always reported at 100, even after an error, so
                            // listeners see the phase close.
                            OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Download, 100));
                        }

                        // A fixed four-byte end frame ('S', '9', 1, 0) closes the transfer; errors
                        // while sending it are ignored.
                        byte[] buf3 = new byte[4];
                        buf3[0] = (byte) 'S';
                        buf3[1] = (byte) '9';
                        buf3[2] = (byte) 1;
                        buf3[3] = 0;
                        try
                        {
                            _theDevice.LoadBootData(buf3);
                        }
                        catch
                        {
                        }

                        try
                        {
                            try
                            {
                                OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Reconnect,
                                                                         0));

                                // Up to five reconnect attempts. The progress value j is 0, 20,
                                // 40, 60 and 80, and the trial count logged on success is 6 - i,
                                // from 1 to 5.
                                for (int i = 5; i > 0; i--)
                                {
                                    try
                                    {
                                        int j = (5 - i) * 20;
                                        OnNotifySent(new DownloadNotifyEventArgs(
                                                         this, DownloadNotifyEventArgs.State.Reconnect, j));

                                        // Each attempt disconnects and reconnects with a 3 s pause
                                        // after each step, then raises the connected notification
                                        // before the configuration is reapplied.
                                        BaseDevice.Disconnect();
                                        Thread.Sleep(3000);

                                        BaseDevice.Connect();
                                        Thread.Sleep(3000);

                                        OnDeviceConnected();

                                        // The active configuration is reapplied through this
                                        // class's ApplyConfig, so the version check there runs
                                        // against the device's state after the update.
                                        DeviceConfig savedConfig = ActiveConfig;
                                        if (savedConfig != null)
                                        {
                                            ApplyConfig(savedConfig);
                                        }

                                        Trace.Trace.Write(
                                            "Cox70TDMDeviceSO.FirmwareUpdate() - Reconnect success, trial count is " +
                                            (6 - i), TraceLevel.Verbose, "Cox70TDM", "CDL");
                                        break;
                                    }
                                    catch (Exception)
                                    {
                                        // Failures are swallowed until the last attempt, whose
                                        // exception is rethrown and then wrapped as
                                        // FirmwareDownloadFailed by the outer catch.
                                        if (i <= 1)
                                        {
                                            throw;
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                Trace.Trace.WriteException("Error during reconnect after firmware update!", ex, "Cox70TDM", "CDL");
                                throw new DeviceException(DeviceErrorCode.FirmwareDownloadFailed, ex);
                            }
                        }
                        finally
                        {
                            OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Reconnect, 100));
                        }
                    }
                    finally
                    {
                        progressArgs = new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Exit, 100);
                        OnNotifySent(progressArgs);
                        System.Threading.Thread.Sleep(100);
                    }

                    // These state updates run only when no exception escaped; they take the device
                    // state from the device and mark it online and idle.
                    SetDeviceState(_theDevice.DeviceState);
                    SetPowerState(PowerState.Online);
                    SetDeviceBusyState(DeviceBusyState.Idle);

                    // When the configuration asks for it, a short off-then-on power change is
                    // raised so listeners also get a power state event after the update.
                    if (ActiveConfig != null && ActiveConfig.RaisePowerStateChangedEventAfterFirmwareUpdate)
                    {
                        SetPowerState(PowerState.OffOrOffline);
                        Thread.Sleep(100);
                        SetPowerState(PowerState.Online);
                    }
                }

                Trace.Trace.Write("Firmware update OK!", TraceLevel.Info, "Cox70TDM", "CDL");

                DeviceHelper.TraceDeviceVersionInfo(_theDevice, TraceLevel.Info, "Cox70TDM", "CDL");

                Trace.Trace.Write("Cox70TDMDeviceSO.FirmwareUpdate() finished", TraceLevel.Verbose, "Cox70TDM", "CDL");
            }

        #endregion
    }
}
