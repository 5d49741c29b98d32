#define CODE_ANALYSIS

using System;
using System.Collections.Generic;
using System.IO;
using System.Collections.ObjectModel;
using System.Security.Permissions;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using TorvoZo.Common;
using TorvoZo.Common.Trace;
using TorvoZo.Communications;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.DataCarriers;
using Trace = TorvoZo.Common.Trace.Trace;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Base type for torvoZo ticket reader family devices
    /// </summary>
    public abstract class TicketReaderFamilyDeviceSO : DeviceSO, IDataCarrierReader, IDataCarrierReaderAsync, IDataCarrierWriter,
        ISound, ILight, IUpdatable, IRFIDReader, IBll4Configurator
    {
		#region declarations
        /// <summary>
        /// Owned by this instance and disposed in Dispose. This class never assigns it, so a
        /// derived type must set it before any device call.
        /// </summary>
        protected TicketReaderFamily _theDevice;
        /// <summary>
        /// Every data carrier, ISO and layer call goes through this object. This class never
        /// assigns it, so a derived type must set it as well.
        /// </summary>
        protected Bll4DataCarrierAccess _bll4DataCarrierAccess;
		#endregion

        #region Construction and destruction

        /// <summary>
        /// Constructor
        /// </summary>
        protected TicketReaderFamilyDeviceSO()
        {
        }

        /// <summary>
        /// releases all allocated (external) resources and disposes all managed objects
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // base.Dispose runs in finally, so the base class releases its resources even if
            // Shutdown or disposing the device throws.
            try
            {
                // Once Disposed reports true, repeated calls skip this block.
                if (!this.Disposed)
                {
                    if (disposing)
                    {
                        // release/dispose managed and unmanaged objects

                        // this device
                        Shutdown();

                        // Shutdown runs before the device object is disposed. Afterwards
                        // _theDevice is null, and BaseDevice returns null.
                        if (_theDevice != null)
                            _theDevice.Dispose();
                        _theDevice = null;
                    }
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
		#endregion

        #region override

        protected override BaseDevice BaseDevice
        {
            get
            {
                return _theDevice;
            }
        }
        /// <summary>
        /// Compares two communication objects 
        /// </summary>
        /// <param name="comm">the communication object to be validated</param>
        /// <returns></returns>
        public override bool IsValidDeviceComm(Communication comm)
        {
            // The "is" check also accepts types derived from TorvoZoSIO450SimpleProtocol. A null
            // comm gives false.
            bool valid = (comm is TorvoZoSIO450SimpleProtocol);

            return valid;
        }


        #region IDataCarrierReader

        /// <summary>
        /// Returns the data carrier read/write positions for the specified media type
        /// </summary>
        /// <param name="ticketMediaType"></param>
        /// <returns></returns>
        public DataCarrierReadWritePosition[] DetermineSingleReadPosition(TicketMediaType ticketMediaType)
        {
            // Media types not listed below return this empty array, never null.
            DataCarrierReadWritePosition[] rdwp = new DataCarrierReadWritePosition[] { };

            switch (ticketMediaType)
            {
                case TicketMediaType.Swatch:
                case TicketMediaType.Keycard:
                case TicketMediaType.Keyticket:
                    rdwp = new DataCarrierReadWritePosition[] { DataCarrierReadWritePosition.InternalAntenna };
                    break;
            }

            return rdwp;
        }
        #endregion
		#endregion

        #region properties for internal usage

        /// <summary>
        /// This is a direct cast: an active configuration of another type throws
        /// InvalidCastException, and a null configuration stays null.
        /// </summary>
        TicketReaderFamilyConfig MyActiveConfig { get { return (TicketReaderFamilyConfig)ActiveConfig; } }

        #endregion

        #region delegation to type specific implementation

        /// <summary>
        /// Applies the specified configuration to this device
        /// </summary>
        /// <param name="config">configuration object</param>
        /// <exception cref="DeviceException">in case of an anvalid argument or an I/O error</exception>
        /// <remarks>Checks if the device is able to find and configure the serial number. If the serial number from the configuration does not match to the serial number
        /// at the device a DeviceException is thrown.</remarks>
        protected override void ApplyConfig(DeviceConfig config)
        {
            // Both argument checks throw before anything is traced or sent to the device.
            if (config == null)
            {
                throw new ArgumentNullException("config", "config must not be a null instance");
            }

            // check type of config
            TicketReaderFamilyConfig tticConfig = config as TicketReaderFamilyConfig;

            if (tticConfig == null)
                throw new ArgumentException("Specified configuration must be of type TicketReaderFamilyConfig", "config");

            Trace.Write("TicketReaderFamilyDeviceSO.ApplyConfig() entered", TraceLevel.Verbose, this.TraceGroup, "CDL");

            // can configuration be applied (depends heavily on the internal state of the Device)
            if (_theDevice.DeviceState == DeviceState.Download)
            {
                // In Download state nothing is applied and no error is raised. Even
                // base.ApplyConfig is skipped, so the caller cannot tell the configuration was not
                // applied.
                Trace.Write("TicketReaderFamilyDeviceSO.ApplyConfig() is in boot kernel mode!", TraceLevel.Warning, this.TraceGroup, "CDL");
                return;
            }

            // Order matters: the base configuration goes first, then the permission table, chip
            // ids and config records, each handed to DeviceHelper together with the BLL4 device.
            // Any failure stops the remaining steps, is traced, and is rethrown unchanged.
            try
            {
                // check serial number in firmware with the serial number expected by the configuration
                // load the base configurations
                base.ApplyConfig(config);


                DeviceHelper.CheckAndUpdatePermissionTable(tticConfig, _theDevice.Bll4Device, _theDevice.SerialNumber, "TicketReader");
                DeviceHelper.CheckAndUpdateChipIdCollection(tticConfig, _theDevice.Bll4Device, "TicketReader");
                DeviceHelper.CheckAndUpdateConfigRecordCollection(tticConfig, _theDevice.Bll4Device, "TicketReader");
            }
            catch (Exception ex)
            {
                Trace.WriteException("TicketReaderFamilyDeviceSO.ApplyConfig()", ex, this.TraceGroup, "CDL");
                throw;
            }

            Trace.Write("TicketReaderFamilyDeviceSO.ApplyConfig() finished", TraceLevel.Verbose, this.TraceGroup, "CDL");
        }

        protected override void OnDeviceConnected()
        {
            base.OnDeviceConnected();

            // In Download state the boot kernel is running, so BLL4 initialisation is skipped.
            if (_theDevice.DeviceState != DeviceState.Download)
            {
                // init the BLL4 device
                _theDevice.InitBll4();
            }
        }


        protected override void OnDeviceInitialized()
        {
            base.OnDeviceInitialized();
        }
        #endregion

        #region device capabilities

        /// <summary>
        /// Creates a device capabilities object which reflects current device state and coniguration.
        /// </summary>
        /// <returns>The device capabilities.</returns>
        protected override DeviceCapabilities CreateDeviceCapabilities()
        {
            // The object stays empty when the device is not alive or is in Download state, so
            // callers then see no functions, feed positions or equipment. The media types added
            // below are the same ones DetermineSingleReadPosition maps to the internal antenna.
            DeviceCapabilities devicecapabilities = new DeviceCapabilities();

            // When the TicketReaderFamilyDevice is in Download mode, it appears to be unavailable,
            // but no physical ticket related actions can be taken in that case - otherwise an exception would be expected.
            if (_theDevice.IsAlive() && _theDevice.DeviceState != DeviceState.Download)
            {

                // ticketMedia and device functionalities
                devicecapabilities.AddDeviceFunctionality(DeviceFunction.ProduceTicket, TicketMediaType.Swatch);
                devicecapabilities.AddDeviceFunctionality(DeviceFunction.ProduceTicket, TicketMediaType.Keyticket);
                devicecapabilities.AddDeviceFunctionality(DeviceFunction.ProduceTicket, TicketMediaType.Keycard);
                devicecapabilities.AddDeviceFunctionality(DeviceFunction.ReadTicket, TicketMediaType.Swatch);
                devicecapabilities.AddDeviceFunctionality(DeviceFunction.ReadTicket, TicketMediaType.Keyticket);
                devicecapabilities.AddDeviceFunctionality(DeviceFunction.ReadTicket, TicketMediaType.Keycard);

                // ticket feed positions
                var feedPositions = new System.Collections.Generic.List<TicketPosition>();
                // Manual is the only feed position offered.
                feedPositions.Add(TicketPosition.Manual);
                devicecapabilities.TicketFeedPositions = feedPositions;

                // equipment
                DeviceEquipment equipment = DeviceEquipment.None;
                equipment |= DeviceEquipment.KeycardReader;
                equipment |= DeviceEquipment.SwatchReader;
                equipment |= DeviceEquipment.Sound;
                devicecapabilities.Equipment = equipment;
            }

            return devicecapabilities;
        }
        #endregion

        #region conversion between TorvoZo Bll and Bll4 flags

        /// <summary>
        /// Each position may combine flags, and their internal and external bits are OR-ed into one
        /// read unit. Example: {InternalAntenna, ExternalAntenna} gives InternalAntenna |
        /// ExternalAntenna. A position carrying neither bit adds nothing, so a non-empty array can
        /// still yield None.
        /// </summary>
        static Bll4.ReadUnit GetBll4ReadUnit(DataCarrierReadWritePosition[] positions)
        {
            if (positions == null)
            {
                throw new ArgumentNullException("positions", "read/write position instance must not be a null instance!");
            }

            if (positions.Length == 0)
            {
                throw new ArgumentException("list of read/write positions must not be an empty list!", "positions");
            }

            Bll4.ReadUnit result = Bll4.ReadUnit.None;
            foreach (var rwPos in positions)
            {
                if (((rwPos & DataCarrierReadWritePosition.InternalAntenna) != 0))
                {
                    result |= Bll4.ReadUnit.InternalAntenna;
                }
                if (((rwPos & DataCarrierReadWritePosition.ExternalAntenna) != 0))
                {
                    result |= Bll4.ReadUnit.ExternalAntenna;
                }
            }

            return result;
        }

        static Bll4.ReadFlags GetBll4ReadFlags(DataCarrierReadParams readParams)
        {
            return Bll4DataCarrierAccess.CreateBll4ReadFlags(readParams);
        }

        static Bll4.Technology GetBll4Technology(DataCarrierTechnology technology)
        {
            return Bll4DataCarrierAccess.CreateBll4TechnologyFlags(technology);
        }

        #endregion

        #region IDataCarrierReader
        public bool IsDataCarrierPresent(DataCarrierReadWritePosition antenna)
        {
            Bll4.ReadUnit redaUnit = GetBll4ReadUnit(new DataCarrierReadWritePosition[]{antenna}); 

            bool isPresennt = _bll4DataCarrierAccess.IsDataCarrierPresent(redaUnit);
            return isPresennt;
        }

        public DataCarrierReadResult ReadDataCarrier(TicketFeedParams feedParams, DataCarrierReadParams readParams, int timeout)
        {
            // the feedParams are ignored as this feature is not available in case of a BLL4 device !
            // the feedPrams are available to support device polymothism
            return ReadDataCarrier(readParams, timeout);
        }

        public DataCarrierReadResult ReadDataCarrier(DataCarrierReadParams readParams, int timeout)
        {
            if (readParams == null)
            {
                throw new ArgumentNullException("readParams");
            }
            // This is checked even for SerialNumberOnly reads, which do not use Technology.
            if (readParams.Technology == DataCarrierTechnology.None)
            {
                throw new ArgumentException("The read technology in the readParams must not be 0!", "readParams");
            }

            DataCarrierReadResult readResult = new DataCarrierReadResult();
            Bll4.ReadUnit redaUnit = GetBll4ReadUnit(readParams.ReadPositions);

            // The read units returned by the scan are used from here on, not the requested ones;
            // None means no ticket.
            Bll4.ReadUnit antennas = _bll4DataCarrierAccess.ScanAntennas(redaUnit, timeout);
            if (antennas == Bll4.ReadUnit.None)
            {
                // Thrown outside the try, so it is not wrapped as DataCarrierReadError.
                throw (new DeviceException(DeviceErrorCode.NoTicket));
            }

            try
            {
                DataCarrier dataCarrier = null;
                int retries = readParams.RetriesOnError;
                // A serial-number-only read uses the scanned antennas, secure flags, UID standard
                // and retries. Technology and ReadFlags are not used.
                if (readParams.ReadOption == DataCarrierReadOption.SerialNumberOnly)
                {
                    Bll4.SecureFlags secureFlags = Bll4DataCarrierAccess.CreateBll4SecureFlags(readParams.SecureReadOptions);
                    bool iso14443AUidStandard = readParams.Iso14443AUidStandard;
                    dataCarrier = _bll4DataCarrierAccess.ReadDataCarrierSerialNumberOnly(antennas, secureFlags, iso14443AUidStandard, retries);
                }
                else
                {
                    Bll4.Technology technology = GetBll4Technology(readParams.Technology);
                    Bll4.ReadFlags readFlags = GetBll4ReadFlags(readParams);
                    Bll4.SecureFlags secureFlags = Bll4DataCarrierAccess.CreateBll4SecureFlags(readParams.SecureReadOptions);

                    dataCarrier = _bll4DataCarrierAccess.ReadDataCarrierStandard(technology, antennas, readFlags, secureFlags, retries);
                }

                // A null result from either read path is reported as NoDataCarrierRead.
                if (dataCarrier == null)
                {
                    throw (new DeviceException(DeviceErrorCode.NoDataCarrierRead));
                }

                readResult.AssignDataCarrier(dataCarrier);
            }
            catch (Bll4DeviceException required)
            {
                // The original Bll4DeviceException is kept as the inner exception.
                throw new DeviceException(DeviceErrorCode.DataCarrierReadError, required);
            }

            return readResult;
        }
		
        /// <summary>
        /// handler to be called when a ticket has been read
        /// </summary>
        public event EventHandler<DataCarrierReadEventArgs> DataCarrierRead;

        protected virtual void OnDataCarrierRead(DataCarrierReadEventArgs args)
        {
            EventsHelper.FireAsync(DataCarrierRead, this, args);

        }
        #endregion

        #region IDataCarrierWriter
        public void WriteDataCarrier(DataCarrier dataCarrier)
        {
            this.WriteDataCarrier(dataCarrier, new DataCarrierWriteParams());
        }

        public void WriteDataCarrier(DataCarrier dataCarrier, DataCarrierWriteParams writeParams)
        {
            if (dataCarrier == null)
            {
                throw new ArgumentNullException("dataCarrier");
            }

            if (writeParams == null)
            {
                throw new ArgumentNullException("writeParams");
            }

            // writeParams.Verify, when set, overrides the configured VerifyBll default.
            bool verify = MyActiveConfig.VerifyBll;
            if (writeParams.Verify != null)
            {
                verify = writeParams.Verify.Value;
            }

            // Only pending RF, free-space or Mifare layer updates trigger a write. When none are
            // pending, the call does nothing.
            if(dataCarrier.HasPendingLayerUpdates(typeof(RFLayer), typeof(FreeSpaceLayer), typeof(MifareLayer)))
            {
                // check media type - only TorvoZo compatible media are writable
                if(dataCarrier.Identification is DataCarrierDescriptor)
                {
                    // train TorvoZo DataCarrier to hardware
                    _bll4DataCarrierAccess.Write(dataCarrier, verify);
                }
                else
                {
                    // The caller gets no exception; the pending updates are only traced.
                    Trace.Write("TicketReaderFamilyDeviceSO.WriteDataCarrie() - pending updates detected that cannot be written to the data carrier!!!", TraceLevel.Warning, this.TraceGroup, "CDL");
                }
            }
        }
        #endregion

        #region ISound

        public void Beep()
        {
            // SetSound takes the duration first, then the frequency: 150 at 440 here.
            _theDevice.SetSound(150, 440);
        }

        public void Jingle()
        {
            // Four steps of 100 each, rising from 1000 to 4000.
            _theDevice.SetSound(100, 1000);
            _theDevice.SetSound(100, 2000);
            _theDevice.SetSound(100, 3000);
            _theDevice.SetSound(100, 4000);
        }

        public void Sound(int frequency, int duration)
        {
            // The arguments are swapped to match SetSound's duration-first order.
            _theDevice.SetSound(duration, frequency);
        }

        public void Sound(SoundEntryCollection sounds)
        {
            foreach (SoundEntry entry in sounds)
            {
                // A frequency of 0 is a pause: the calling thread sleeps for Duration milliseconds
                // and no tone is sent. Duration must not be negative here. Thread.Sleep treats -1
                // as infinite and throws for other negative values.
                if (entry.Frequency == 0)
                {
                    System.Threading.Thread.Sleep(entry.Duration);
                    continue;
                }
                _theDevice.SetSound(entry.Duration, entry.Frequency);
            }
        }

        #endregion

        #region ILight
        public void LightOff()
        {
            _theDevice.SetLight(TicketReaderFamily.LightColor.Off);
        }

        public void LightOn(LightColor color)
        {
            TicketReaderFamily.LightColor ticReadFamLightColor = DetermineLightColor(color);
            _theDevice.SetLight(ticReadFamLightColor);
        }

        public void LightBlink(LightColor color)
        {
            // A single colour uses the OffX control, so the light alternates between the colour
            // and dark.
            TicketReaderFamily.LightControl ticReadFamControl = DetermineLightControl(color);
            _theDevice.SetLightFlashing(ticReadFamControl, 333, 333);
        }
        public void LightBlink(LightColor color1, LightColor color2)
        {
            TicketReaderFamily.LightControl ticReadFamControl = DetermineLightControl(color1, color2);
            _theDevice.SetLightFlashing(ticReadFamControl, 333, 333);
        }
        public void LightBlink(LightColor color1, Int32 onTime1, LightColor color2, Int32 onTime2)
        {
            TicketReaderFamily.LightControl ticReadFamControl = DetermineLightControl(color1, color2);
            // The hardware pair always lists its colours in a fixed order: green, then red, then
            // orange, with Off first for a single colour. When color1 sits in the second slot, its
            // on-time must be sent second. Example: LightBlink(Red, 200, Green, 800) maps to
            // GreenRed and is sent as (800, 200), so green is on for 800 and red for 200.
            if (DetermineOnTimeExchange(color1, ticReadFamControl))
            {
                _theDevice.SetLightFlashing(ticReadFamControl, onTime2, onTime1);
            }
            else
            {
                _theDevice.SetLightFlashing(ticReadFamControl, onTime1, onTime2);
            }
        }

        protected static TicketReaderFamily.LightColor DetermineLightColor(LightColor color)
        {
            TicketReaderFamily.LightColor ticReadFamLightColor = TicketReaderFamily.LightColor.Off;

            switch (color)
            {
                case LightColor.Green:
                    ticReadFamLightColor = TicketReaderFamily.LightColor.Green;
                    break;
                case LightColor.Red:
                    ticReadFamLightColor = TicketReaderFamily.LightColor.Red;
                    break;
                case LightColor.Yellow:
                    // Yellow has no hardware equivalent and is shown as orange.
                    ticReadFamLightColor = TicketReaderFamily.LightColor.Orange;
                    break;
                case LightColor.None:
                    ticReadFamLightColor = TicketReaderFamily.LightColor.Off;
                    break;
                // Unknown colours switch the light off rather than throw.
                default:
                    ticReadFamLightColor = TicketReaderFamily.LightColor.Off;
                    break;
            }
            return ticReadFamLightColor;
        }

        /// <summary>
        /// Colour order is normalised: Green/Red and Red/Green both give GreenRed, and Yellow is
        /// shown as Orange. A single None falls back to the one-colour OffX control of the other
        /// colour. Any pair not listed, including an unrecognised colour, leaves Off.
        /// </summary>
        protected static TicketReaderFamily.LightControl DetermineLightControl(LightColor color1, LightColor color2)
        {
            TicketReaderFamily.LightControl ticReadFamControl = TicketReaderFamily.LightControl.Off;

            if (color1 == LightColor.None && color2 == LightColor.None)
            {
                ticReadFamControl = TicketReaderFamily.LightControl.Off;
            }
            else if (color1 == LightColor.None)
            {
                ticReadFamControl = DetermineLightControl(color2);
            }
            else if (color2 == LightColor.None)
            {
                ticReadFamControl = DetermineLightControl(color1);
            }
            else if (color1 == LightColor.Green)
            {
                if (color2 == LightColor.Green)
                {
                    ticReadFamControl = TicketReaderFamily.LightControl.GreenGreen;
                }
                else if (color2 == LightColor.Red)
                {
                    ticReadFamControl = TicketReaderFamily.LightControl.GreenRed;
                }
                else if (color2 == LightColor.Yellow)
                {
                    ticReadFamControl = TicketReaderFamily.LightControl.GreenOrange;
                }
            }
            else if (color1 == LightColor.Red)
            {
                if (color2 == LightColor.Green)
                {
                    ticReadFamControl = TicketReaderFamily.LightControl.GreenRed;
                }
                else if (color2 == LightColor.Red)
                {
                    ticReadFamControl = TicketReaderFamily.LightControl.RedRed;
                }
                else if (color2 == LightColor.Yellow)
                {
                    ticReadFamControl = TicketReaderFamily.LightControl.RedOrange;
                }
            }
            else if (color1 == LightColor.Yellow)
            {
                if (color2 == LightColor.Green)
                {
                    ticReadFamControl = TicketReaderFamily.LightControl.GreenOrange;
                }
                else if (color2 == LightColor.Red)
                {
                    ticReadFamControl = TicketReaderFamily.LightControl.RedOrange;
                }
                else if (color2 == LightColor.Yellow)
                {
                    ticReadFamControl = TicketReaderFamily.LightControl.OrangeOrange;
                }
            }
            // DetermineOnTimeExchange must be updated in case that new colors (orange) have to be supported
            return ticReadFamControl;
        }

        protected static TicketReaderFamily.LightControl DetermineLightControl(LightColor color)
        {
            TicketReaderFamily.LightControl ticReadFamControl = TicketReaderFamily.LightControl.Off;

            switch (color)
            {
                case LightColor.Green:
                    ticReadFamControl = TicketReaderFamily.LightControl.OffGreen;
                    break;
                case LightColor.Red:
                    ticReadFamControl = TicketReaderFamily.LightControl.OffRed;
                    break;
                case LightColor.Yellow:
                    ticReadFamControl = TicketReaderFamily.LightControl.OffOrange;
                    break;
                case LightColor.None:
                    ticReadFamControl = TicketReaderFamily.LightControl.Off;
                    break;
                default:
                    // Unknown colours give Off rather than an exception.
                    ticReadFamControl = TicketReaderFamily.LightControl.Off;
                    break;
            }
            return ticReadFamControl;
        }

        /// <summary>
        /// Returns true when color1 occupies the second slot of lightControl. Green is second only
        /// in OffGreen. Red is second in OffRed and GreenRed. Orange is second in OffOrange,
        /// GreenOrange and RedOrange. Same-colour pairs and a None or unknown color1 never swap.
        /// Example: LightBlink(Green, 300, None, 700) gives OffGreen and true, so (700, 300) is
        /// sent: dark for 700, green for 300.
        /// </summary>
        protected static bool DetermineOnTimeExchange(LightColor color1, TicketReaderFamily.LightControl lightControl)
        {
            bool exchangedOntime = false;
            if (color1 == LightColor.Green)
            {
                if (lightControl == TicketReaderFamily.LightControl.OffGreen)
                {
                    exchangedOntime = true;
                }
            }
            else if (color1 == LightColor.Red)
            {
                if (lightControl == TicketReaderFamily.LightControl.OffRed ||
                    lightControl == TicketReaderFamily.LightControl.GreenRed)
                {
                    exchangedOntime = true;
                }            
            }
            else if (color1 == LightColor.Yellow)
            {
                if (lightControl == TicketReaderFamily.LightControl.OffOrange ||
                    lightControl == TicketReaderFamily.LightControl.GreenOrange ||
                    lightControl == TicketReaderFamily.LightControl.RedOrange)
                {
                    exchangedOntime = true;
                }            
            }
            return exchangedOntime;
        }
        #endregion

        #region permission table
        public void ClearPermissionTable()
        {
            _theDevice.Bll4Device.ClearPermissionTable();
        }
        public void SetPermissionTable(Bll4PermissionTable table)
        {
            // The table is cleared first, so the new one replaces whatever the device held.
            _theDevice.Bll4Device.ClearPermissionTable();
            _theDevice.Bll4Device.SetPermissionTable(table);
        }

        public void ApplyPermissionTable(Bll4PermissionTable table)
        {
            // There is no clear step; the table is sent on top of what the device already holds.
            _theDevice.Bll4Device.SetPermissionTable(table);
        }
        #endregion

        #region chip configuration
        public void ClearChipIds()
        {
            _theDevice.Bll4Device.ClearChipIds();
        }

        public void SetChipIds(params int[] chipIds)
        {
            _theDevice.Bll4Device.SpecifyChipIds(chipIds);
        }

        public void ApplyChipIds(params int[] chipIds)
        {
            // Issues the same call as SetChipIds.
            _theDevice.Bll4Device.SpecifyChipIds(chipIds);
        }
        #endregion

        #region config record configuration
        public List<Bll4ConfigRecord> GetConfigRecords()
        {
            return Bll4.GetConfigRecordsFromBll4Device(_theDevice.Bll4Device);
        }

        public void SetConfigRecords(List<Bll4ConfigRecord> configRecords)
        {
            Bll4.SetConfigRecordsToBll4Device(_theDevice.Bll4Device, configRecords);
        }

        public void ClearConfigRecords()
        {
            _theDevice.Bll4Device.ClearConfigRecords();
        }
        #endregion

        #region Iso commands
        public uint GetId()
        {
            return _bll4DataCarrierAccess.GetId();
        }

        public byte[] SendIsoCommand(byte[] isoCommand)
        {
            return _bll4DataCarrierAccess.SendIsoCommand(isoCommand);
        }

        #endregion

        #region transaction counter

        /// <summary>
        /// Read the transaction counter
        /// </summary>
        /// <param name="antenna">specifies the antenna(s) to use</param>
        /// <returns></returns>
        public Bll4.TransactionCounter ReadTransactionCounter(Bll4.ReadUnit antenna)
        {
            return _bll4DataCarrierAccess.ReadTransactionCounter(antenna);
        }
        #endregion

        #region online id

        /// <summary>
        /// Read online id from data carrier
        /// </summary>
        /// <param name="antenna">specifies the antenna(s) to use</param>
        /// <param name="options">read flags</param>
        /// <returns></returns>
        public Bll4.OnlineId ReadOnlineId(Bll4.ReadUnit antenna, Bll4.OnlineIdReadFlags options)
        {
            return _bll4DataCarrierAccess.ReadOnlineId(antenna, options);
        }
        #endregion

        #region card data

        /// <summary>
        /// Reads all available card data/serial numbers 
        /// </summary>
        /// <param name="antenna">the read unit to use for reading</param>
        /// <param name="options">data carrier types to scan for, indicator to return external IC or not, stop at first to speed up the communication</param>
        /// <returns></returns>
        public PhysicalCardDataCollection ReadCardData(Bll4.ReadUnit antenna, Bll4.ReadFlags options)
        {
            return _bll4DataCarrierAccess.ReadCardData(antenna, options);
        }

        /// <summary>
        /// Reads all available card data/serial numbers from the underlying BLL4 device ( depends on BLL4 configruation of BLL4 device !)
        /// </summary>
        /// <param name="cardDatas">the card data to read serial numbers for</param>
        /// <returns>all available card data/serial numbers</returns>
        public PhysicalCardDataCollection ReadCardData(PhysicalCardDataCollection cardDatas)
        {
            return _bll4DataCarrierAccess.ReadCardData(cardDatas);
        }
        #endregion

        #region FreeSpaceDirectory and layer

        /// <summary>
        /// Reads FreeSpaceLayers from DataCarrier - reads a directory - the layers noted at the directory must be read separately using <see cref="ReadFreeSpaceLayer"/>
        /// </summary>
        /// <param name="chipId">the expected BLL4 chipId of a FreeSpaceLayer at the DataCarrier</param>
        /// <param name="serialNumber">the resp.serial number of the DataCarrier companied by the FreeSpaceLayer</param>
        /// <param name="readUnit">specifies the read unit, indicating the read unit the <paramref name="serialNumber"/> has been detected at</param>
        /// <returns></returns>
        public Bll4.FreeSpaceDirectory ReadFreeSpaceDirectory(uint chipId, UInt64 serialNumber, Bll4.ReadUnit readUnit)
        {
            return _bll4DataCarrierAccess.ReadFreeSpaceDirectory(chipId, serialNumber, readUnit);
        }

        /// <summary>
        /// Reads FreeSpaceLayer from datacarrier - must be called after <see cref="ReadFreeSpaceDirectory"/> - to read the directory entries available at the specified <paramref name="directory"/>
        /// </summary>
        /// <param name="directory">a valid <see cref="Bll4.FreeSpaceDirectory"/>read from a data carrier via <see cref="ReadFreeSpaceDirectory"/></param>
        /// <param name="directoryEntry">a vlid <see cref="Bll4.FreeSpaceDirectoryEntry"/> read from the <paramref name="directory"/> - specifies which layer to be read</param>
        /// <returns></returns>
        public Bll4.FreeSpaceLayer ReadFreeSpaceLayer(Bll4.FreeSpaceDirectory directory, Bll4.FreeSpaceDirectoryEntry directoryEntry)
        {
            return _bll4DataCarrierAccess.ReadFreeSpaceLayer(directory, directoryEntry);
        }

        /// <summary>
        /// Write data to a FreeSpaceLayer
        /// </summary>
        /// <param name="directory">a valid <see cref="Bll4.FreeSpaceDirectory"/>read from a data carrier via <see cref="ReadFreeSpaceDirectory"/> or <see cref="Bll4.FreeSpaceDirectory.CreateDefault"/> to create an initial directory for writing a new FreeSpaceLayer</param>
        /// <param name="directoryFlags">the <see cref="Bll4.FreeSpaceDirectory"/> flags to be set for the FreeSpaceLayer to be written</param>
        /// <param name="layerNumber">the absolute layer number at the data carrier to store the FreeSpaceLayer at - to update an existing FreeSpaceLayer this number must be within the number range of the <see cref="Bll4.FreeSpaceDirectoryEntry.LayerNumber"/>s within the supplied <paramref name="directory"/></param>
        /// <param name="expirationDate">the optional expiration date to be written (set to null for no expiry)</param>
        /// <param name="layerData">the FreeSpaceLayer data</param>
        /// <remarks>The existing free space layer will be deleted first and than the new layer with directory informations will be written to the card.</remarks>
        public void WriteLayer(Bll4.FreeSpaceDirectory directory, byte directoryFlags, int layerNumber, Date? expirationDate, byte[] layerData)
        {
            _bll4DataCarrierAccess.WriteFreeSpaceLayer(directory, directoryFlags, layerNumber, expirationDate, layerData);
        }

        /// <summary>
        /// Creates a new FreeSpaceLayer at the data carrier
        /// </summary>
        /// <param name="directory">a valid <see cref="Bll4.FreeSpaceDirectory"/>read from a data carrier via <see cref="ReadFreeSpaceDirectory"/> or <see cref="Bll4.FreeSpaceDirectory.CreateDefault"/> to create an initial directory for writing a new FreeSpaceLayer</param>
        /// <param name="directoryFlags">the <see cref="Bll4.FreeSpaceDirectory"/> flags to be set for the FreeSpaceLayer to be written</param>
        /// <param name="expirationDate">the optional expiration date to be written (set to null for no expiry)</param>
        /// <param name="layerData">the FreeSpaceLayer data</param>
        /// <returns>the absolute layer number of the FreeSpaceLayer</returns>
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Flags")]
        public int CreateLayer(Bll4.FreeSpaceDirectory directory, byte directoryFlags, Date? expirationDate, byte[] layerData)
        {
            return _bll4DataCarrierAccess.CreateFreeSpaceLayer(directory, directoryFlags, expirationDate, layerData);
        }

        /// <summary>
        /// Deletes the FreeSpaceLayer from the data carrier
        /// </summary>
        /// <param name="directory">a valid <see cref="Bll4.FreeSpaceDirectory"/>read from a data carrier via <see cref="ReadFreeSpaceDirectory"/> or <see cref="Bll4.FreeSpaceDirectory.CreateDefault"/> to create an initial directory for writing a new FreeSpaceLayer</param>
        /// <param name="layerNumber">the absolute layer number of the FreeSpaceLayer available at the data carrier - you can retrieve this number via <see cref="Bll4.FreeSpaceLayer.LayerNumber"/> at <see cref="Bll4.FreeSpaceLayer"/>s read via <see cref="Bll4DataCarrierAccess.ReadFreeSpaceLayer"/></param>
        public void DeleteLayer(Bll4.FreeSpaceDirectory directory, int layerNumber)
        {
            _bll4DataCarrierAccess.DeleteFreeSpaceLayer(directory, layerNumber);
        }
        #endregion

        #region TorvoZo Directory and layer

        /// <summary>
        /// Read the directory available at the data carrier currently detected by the read unit specified by <paramref name="antenna"/>. To read the layers available at the returned directory use <see cref="ReadLayer"/>.
        /// </summary>
        /// <param name="antenna">specifies the antenna for reading</param>
        /// <returns></returns>
        public Bll4.Directory ReadDirectory(Bll4.ReadUnit antenna)
        {
            return _bll4DataCarrierAccess.ReadDirectory(antenna);
        }

        /// <summary>
        /// Reads a layer from a <see cref="Directory"/> retrieved via <see cref="ReadDirectory"/> - the <see cref="Directory"/> is evaluated to detect the layer to read from the data carrier.
        /// </summary>
        /// <param name="directory">the <see cref="Directory"/> available at a TorvoZo compatible data carrier</param>
        /// <param name="layerNumber">the number of layer to read from the data carrier</param>
        /// <returns></returns>
        public Bll4.Layer ReadLayer(Bll4.Directory directory, int layerNumber)
        {
            return _bll4DataCarrierAccess.ReadLayer(directory, layerNumber);
        }

        /// <summary>
        /// Write the contents of a  layer to the specified data carrier
        /// </summary>
        /// <param name="directory">a valid <see cref="Directory"/> read from the data carrier currently present in the read unit</param>
        /// <param name="layerNumber">the absolute layer number - zerobased index of the layer to be written</param>
        /// <param name="applicationNumber">the application number of the layer</param>
        /// <param name="companyNumber">thec ompany number of the layer</param>
        /// <param name="layerData">the data to be stored at the layer</param>
        /// <param name="writeFlags">defines some aspects how to write the layers contents to the data carrier e.g. read-only layer</param>
        public void WriteLayer(Bll4.Directory directory, int layerNumber, int applicationNumber, int companyNumber, Bll4.LayerData layerData, Bll4.WriteFlags writeFlags)
        {
            _bll4DataCarrierAccess.WriteTorvoZoLayer(directory, layerNumber, applicationNumber, companyNumber, layerData, writeFlags);
        }

        /// <summary>
        /// Create new contents in the next available ( unused) layer
        /// </summary>
        /// <param name="directory">a valid <see cref="Directory"/> read from the data carrier currently present in the read unit</param>
        /// <param name="applicationNumber">the application number of the layer</param>
        /// <param name="companyNumber">thec ompany number of the layer</param>
        /// <param name="layerData">the data to be stored at the layer</param>
        /// <param name="writeFlags">defines some aspects how to write the layers contents to the data carrier e.g. read-only layer</param>
        /// <returns>the absolute layer number of the layer created</returns>
        public int CreateLayer(Bll4.Directory directory, int applicationNumber, int companyNumber, Bll4.LayerData layerData, Bll4.WriteFlags writeFlags)
        {
            return _bll4DataCarrierAccess.CreateTorvoZoLayer(directory, applicationNumber, companyNumber, layerData, writeFlags);
        }

        /// <summary>
        /// Delete the data available in the specified layer - marks the layer as empty
        /// </summary>
        /// <param name="directory">a valid <see cref="Directory"/> read from the data carrier currently present in the read unit</param>
        /// <param name="layerNumber">the absolute layer number of the layer to be deleted</param>
        public void DeleteLayer(Bll4.Directory directory, int layerNumber)
        {
            _bll4DataCarrierAccess.DeleteTorvoZoLayer(directory, layerNumber);
        }
        #endregion
		
        #region IDataCarrierReaderAsync

        public IAsyncResult StartReadTicket(TicketFeedParams feedParams, DataCarrierReadParams readParams)
        {
            return this.StartReadTicketImpl(feedParams, readParams, OnDataCarrierRead);
        }

        public void StopReadTicket()
        {
            this.StopReadTicketImpl();
        }

        public IAsyncResult ReadTicketAsyncOperation
        {
            get { return this.ReadTicketAsyncOperationImpl; }
        }
        #endregion

        #region implementation of detecting tickets at device activation 

        /// <summary>
        /// handler to be called when a ticket has been detected
        /// </summary>
        public event EventHandler<TicketDetectedEventArgs> TicketDetected;
        
        /// <summary>
        /// helper method to fire events
        /// </summary>
        /// <param name="args"></param>
        protected virtual void OnTicketDetected(TicketDetectedEventArgs args)
        {
            EventsHelper.FireAsync(TicketDetected, this, args);
        }


        /// <summary>
        /// synchronizer for instances managed by this class
        /// </summary>
        Synchronizer _ticketDetectionOperSynchronizer = new Synchronizer();

        /// <summary>
        /// (internal) resets our tichet detection operation instance. 
        /// </summary>
        void ResetTicketDetectionOperation()
        {
            // Errors from EndOperation are ignored, so the operation is always disposed and
            // cleared.
            lock (_ticketDetectionOperSynchronizer)
            {
                if (_ticketDetectionOper != null)
                {
                    try
                    {
                        _ticketDetectionOper.EndOperation();
                    }
                    catch { }

                    _ticketDetectionOper.Dispose();
                    _ticketDetectionOper = null;
                }
            }
        }

        /// <summary>
        /// implementation of ticket detection methods
        /// </summary>
        TicketDetectionAsyncOperation _ticketDetectionOper;

        #endregion

        #region IActivation (part of the IDataCarrierReaderAsync interface definition)

        /// <summary>
        /// Activation/deactivation is required because only one IAsyncResult can be pending at the
        /// underlying communication object. Thus the active BLL behavior has to know about this fact
        /// to behave correct.
        /// After deactivation StartTicketDetection and StopTicketDetection can be used to simulate
        /// asynchronous ticket detection.
        /// </summary>
        public void Activate()
        {
            Trace.Write("TicketReaderFamilyDeviceSO.Activate() entered", TraceLevel.Verbose, this.TraceGroup, "CDL");
            lock (_ticketDetectionOperSynchronizer)
            {
                // A finished operation is replaced, and a running one is left alone. Repeated
                // Activate calls therefore never start a second detection while one is pending.
                if (_ticketDetectionOper != null && _ticketDetectionOper.IsCompleted)
                {
                    _ticketDetectionOper.Dispose();
                    _ticketDetectionOper = null;
                }
                if (_ticketDetectionOper == null)
                {
                    _ticketDetectionOper = new TicketDetectionAsyncOperation(this, new AsyncCallback(TicketDetectionOperation_Completed));
                    _ticketDetectionOper.BeginOperation();
                }
            }
            Trace.Write("TicketReaderFamilyDeviceSO.Activate() finished", TraceLevel.Verbose, this.TraceGroup, "CDL");
        }

        public void Deactivate()
        {
            Trace.Write("TicketReaderFamilyDeviceSO.Deactivate() entered", TraceLevel.Verbose, this.TraceGroup, "CDL");
            lock (_ticketDetectionOperSynchronizer)
            {
                if (_ticketDetectionOper != null)
                {
                    try
                    {
                        // Errors from ending the operation are ignored, so it is always disposed
                        // and the field cleared.
                        _ticketDetectionOper.EndOperation();
                    }
                    catch { }

                    _ticketDetectionOper.Dispose();
                    _ticketDetectionOper = null;
                }
            }
            Trace.Write("TicketReaderFamilyDeviceSO.Deactivate() finished", TraceLevel.Verbose, this.TraceGroup, "CDL");
        }

        public bool IsActivated()
        {
            bool activated = false;

            lock (_ticketDetectionOperSynchronizer)
            {
                // A completed operation counts as not activated, even before Deactivate or the
                // next Activate clears it.
                activated = (_ticketDetectionOper != null) && (!_ticketDetectionOper.IsCompleted);
            }

            return activated;
        }

        public List<TicketPosition> GetInsertedTickets()
        {
            List<TicketPosition> insertedTickets = new List<TicketPosition>();

            // Both antennas map to Manual, so a carrier on each antenna gives Manual twice, and no
            // carrier gives an empty list. Each check queries the device.
            if (this.IsDataCarrierPresent(DataCarrierReadWritePosition.InternalAntenna))
            {
                insertedTickets.Add(TicketPosition.Manual);
            }

            if (this.IsDataCarrierPresent(DataCarrierReadWritePosition.ExternalAntenna))
            {
                insertedTickets.Add(TicketPosition.Manual);
            }

            return insertedTickets;
        }

        private void TicketDetectionOperation_Completed(IAsyncResult ar)
        {
            Trace.Write("TicketReaderFamilyDeviceSO.TicketDetectionOperation_Completed() entered", TraceLevel.Verbose, this.TraceGroup, "CDL");

            TicketDetectionAsyncOperation oper = ar as TicketDetectionAsyncOperation;

            // Thrown before the try, so this type error is not swallowed.
            if (oper == null)
            {
                throw new InvalidOperationException("wrong type");
            }

            try
            {
                // Any exception from ending the operation is swallowed and no event is raised; a
                // null result raises none either. This callback does not start a new detection, so
                // Activate must be called again for the next ticket.
                TicketDetectedEventArgs args = oper.EndOperation();

                if (args != null)
                {
                    Trace.Write("**** Ticket detected at a TicketReaderFamily-Device!", TraceLevel.Info, this.TraceGroup, "CDL");

                    // forward eventargs to the BLL event consumer 
                    OnTicketDetected(args);
                }
            }
            catch
            {
            }
            Trace.Write("TicketReaderFamilyDeviceSO.TicketDetectionOperation_Completed() finished", TraceLevel.Verbose, this.TraceGroup, "CDL");
        }
        #endregion

        #region Wireless connection

        /// <summary>
        /// Detects if the device is connected via a wireless or via a wire based connection descriptor
        /// </summary>
        /// <returns></returns>
        public new bool IsWirelessConnection()
        {
            // The "new" modifier hides the base member, so calls made through a base-class
            // reference use the base implementation.
            return _theDevice.IsWirelessConnection();
        }

        #endregion

        #region IUpdatable

        /// <summary>
        /// New device independent interface method. Returns the device serial number
        /// </summary>
        /// <exception cref="System.ObjectDisposedException">Might be thrown from derived instances
        /// if the serial number has been requested while the object has already been disposed.</exception>
        public string DeviceSerialNumber
        {
            get
            {
                return this.SerialNumber;
            }
        }

        /// <summary>
        /// New device independent interface method. Returns the device identification.
        /// </summary>
        /// <exception cref="System.ObjectDisposedException">Might be thrown from derived instances
        /// if the device id has been requested while the object has already been disposed.</exception>
        public string DeviceId
        {
            get
            {
                return DeviceHelper.CreateCompleteDeviceSerialNumber(this.SerialNumberInfo);
            }
        }

        /// <summary>
        /// New device independent interface method. Checks if firmware updates are available. Calls <see cref="CheckFirmwareUpdate(string, SearchOption, bool)"/>.
        /// </summary>
        /// <param name="directory">Directory name for firmware files.</param>
        /// <exception cref="IOException">If the directory is an empty string (<see cref="string.Empty"/>),
        /// contains only white space, contains one or more of the invalid characters defined in
        /// <see cref="Path.InvalidPathChars"/>, or references a device that is not ready.</exception>
        /// <exception cref="UnauthorizedAccessException">If the caller does not have the required
        /// permissions.</exception>
        /// <exception cref="ArgumentException"><paramref name="directory"/> is a zero-length string, contains
        /// only white space, or contains one or more invalid characters as defined by
        /// <see cref="Path.InvalidPathChars"/>.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="directory"/> is <see langword="null"/>.</exception>
        /// <exception cref="PathTooLongException">The specified path, file name, or both exceed the
        /// system-defined maximum length.</exception>
        /// <exception cref="DirectoryNotFoundException"><paramref name="directory"/> is invalid, such as
        /// being a mapped to a nonexistent drive.</exception>
        /// <exception cref="NotSupportedException"><paramref name="directory"/> is in an invalid format.</exception>
        /// <exception cref="System.Security.SecurityException">The caller does not have the required
        /// permission.</exception>
        /// <exception cref="ObjectDisposedException">Dispose has already been invoked.</exception>
        /// <exception cref="FileNotFoundException">One of the expected firmware update files had not been found.</exception>
        /// <exception cref="NotFiniteNumberException">One of the firmware version numbers is not valid. May indicate a corrupted
        /// firmware file.</exception>
        /// <exception cref="InvalidOperationException">An I/O error occured during the check. May indicate previous
        /// communication errors with the clearing station.</exception>
        public Collection<FirmwareUpdate> CheckFirmwareUpdate(string directory)
        {
            // Defaults to searching all subdirectories, with useDirectoryVersion false.
            return this.CheckFirmwareUpdate(directory, SearchOption.AllDirectories, false);
        }


        /// <summary>
        /// New device independent interface method. Checks if firmware updates are available. Calls <see cref="CheckFirmwareUpdate(string, SearchOption, bool)"/>.
        /// </summary>
        /// <param name="directory">Directory name for firmware files.</param>
        /// <param name="searchOption">The search operation to search the firmware files in subdirectories or only in the specified folders.</param>
        /// <exception cref="IOException">If the directory is an empty string (<see cref="string.Empty"/>),
        /// contains only white space, contains one or more of the invalid characters defined in
        /// <see cref="Path.InvalidPathChars"/>, or references a device that is not ready.</exception>
        /// <exception cref="UnauthorizedAccessException">If the caller does not have the required
        /// permissions.</exception>
        /// <exception cref="ArgumentException"><paramref name="directory"/> is a zero-length string, contains
        /// only white space, or contains one or more invalid characters as defined by
        /// <see cref="Path.InvalidPathChars"/>.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="directory"/> is <see langword="null"/>.</exception>
        /// <exception cref="PathTooLongException">The specified path, file name, or both exceed the
        /// system-defined maximum length.</exception>
        /// <exception cref="DirectoryNotFoundException"><paramref name="directory"/> is invalid, such as
        /// being a mapped to a nonexistent drive.</exception>
        /// <exception cref="NotSupportedException"><paramref name="directory"/> is in an invalid format.</exception>
        /// <exception cref="System.Security.SecurityException">The caller does not have the required
        /// permission.</exception>
        /// <exception cref="ObjectDisposedException">Dispose has already been invoked.</exception>
        /// <exception cref="FileNotFoundException">One of the expected firmware update files had not been found.</exception>
        /// <exception cref="NotFiniteNumberException">One of the firmware version numbers is not valid. May indicate a corrupted
        /// firmware file.</exception>
        /// <exception cref="InvalidOperationException">An I/O error occured during the check. May indicate previous
        /// communication errors with the clearing station.</exception>
        public Collection<FirmwareUpdate> CheckFirmwareUpdate(string directory, SearchOption searchOption)
        {
            return CheckFirmwareUpdate(directory, searchOption, false);
        }
        /// <summary>
        /// New device independent interface method. Updates the firmware if available.
        /// </summary>
        /// <param name="firmwareUpdate">Firmware update to be installed.</param>
        /// <exception cref="DeviceException">Is thrown if the update could not be installed with
        /// further details.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="firmwareUpdate"/> is <see langword="null"/>.</exception>
        public void UpdateFirmware(FirmwareUpdate firmwareUpdate)
        {
            if (firmwareUpdate == null) throw new ArgumentNullException("firmwareUpdate");
            this.UpdateFirmwareImpl(firmwareUpdate.FullFileName);
        }
        /// <summary>
        /// Updates the firmware of the device.
        /// </summary>
        /// <param name="fileName">the name of the binary file (&quot;.o70&quot;) containing the firmware.</param>
        /// <param name="subDeviceId">ID of subdevice, to be ignored</param>
        /// <exception cref="DeviceException">Is thrown if the update could not be installed.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="fileName"/> is a null string.</exception>
        public void UpdateFirmware(string fileName, int subDeviceId)
        {
            // subDeviceId is not used.
            this.UpdateFirmwareImpl(fileName);
        }
        /// <summary>
        /// New device independent interface method. Updates the firmware if available.
        /// </summary>
        /// <param name="fileName">File name of the firmware.</param>
        /// <exception cref="DeviceException">Is thrown if the update could not be installed with
        /// further details.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="fileName"/> is a null string.</exception>
        public void UpdateFirmware(string fileName)
        {
            this.UpdateFirmwareImpl(fileName);
        }

        private void UpdateFirmwareImpl(string fileName)
        {
            // An empty string also raises ArgumentNullException, not ArgumentException.
            if (String.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("fileName");
            }
            if (!System.IO.File.Exists(fileName))
            {
                throw new FileNotFoundException("firmware file not found", fileName);
            }
            // These checks run before any trace, notification or device access. Both name checks
            // report the same error code, so a caller cannot tell them apart.
            if (!this.IsFirmwareFileNameCorrect(fileName))
            {
                throw new DeviceException(DeviceErrorCode.FirmwareDownloadInvalidFileName);
            }
            if (!this.CanHandleFirmwareFile(fileName))
            {
                throw new DeviceException(DeviceErrorCode.FirmwareDownloadInvalidFileName);
            }

            Trace.Write("TicketReaderFamilyDeviceSO.UpdateFirmwareImpl() entered", TraceLevel.Verbose, this.TraceGroup, "CDL");
            DeviceHelper.TraceDeviceVersionInfo(this._theDevice, TraceLevel.Info, TraceGroup, "CDL");
            Trace.Write("Applying firmware file " + Path.GetFileName(fileName), TraceLevel.Info, TraceGroup, "CDL");

            // The device's Synchronizer is held for the whole update, including every wait, so
            // other code locking the same object blocks until the firmware is written and the
            // device has reconnected. The fixed sleeps inside the lock add up to at least 8.2
            // seconds (100 + 1000 + 1000 + 2000 + 1000 + 1000 + 2000 + 100 ms), not counting
            // reconnect retries.
            lock (_theDevice.Synchronizer)
            {
                // The outer finally sends the Exit notification on success and on failure alike,
                // so a sink that entered download state is always told to leave it.
                try
                {
                    // notify the user interaction notification sink to enter kernelmode
                    OnNotifySent(new DownloadNotifyEventArgs(this,DownloadNotifyEventArgs.State.Enter, 100));
                    System.Threading.Thread.Sleep(100);

                    // prepare for firmware download (open hexfile, etc)
                    FirmwareHexFile firmwareHex = null;
                    try
                    {
                        // The firmware file is parsed before the device is told to enter boot, so
                        // an unreadable file ends the update while the device still runs its
                        // application.
                        firmwareHex = new FirmwareHexFile(fileName);
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteException(String.Format("Error interpreting firmware file: '{0}'", fileName), ex, TraceGroup, "CDL");
                        throw new DeviceException(DeviceErrorCode.FirmwareDownloadFailed, ex);
                    }

                    // enter boot kernel
                    try
                    {
                        // Failures of this first EnterBoot are ignored. Only the second EnterBoot,
                        // after the reconnect, decides whether the update aborts.
                        _theDevice.EnterBoot();
                    }
                    catch (Exception)
                    {
                    }

                    // disconnect and reconnect device - device in boot kernel mode
                    try
                    {
                        System.Threading.Thread.Sleep(1000);
                        _theDevice.Disconnect();
                        // The device gets 1 second before and after the disconnect, and 2 seconds
                        // after the reconnect, before the second EnterBoot.
                        System.Threading.Thread.Sleep(1000);
                        ReconnectForDownload();
                        System.Threading.Thread.Sleep(2000);
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteException("Reconnect error during firmware update!", ex, this.TraceGroup, "CDL");
                        throw new DeviceException(DeviceErrorCode.FirmwareDownloadFailed, ex);
                    }

                    // enter boot kernel
                    try
                    {
                        // From here on, every failure is traced and rethrown as
                        // FirmwareDownloadFailed, with the cause kept as the inner exception.
                        _theDevice.EnterBoot();
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteException("Error during second 'EnterBoot' of firmware update!", ex, this.TraceGroup, "CDL");
                        throw new DeviceException(DeviceErrorCode.FirmwareDownloadFailed, ex);
                    }


                    // download firmware
                    try
                    {
                        OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Download, 0));
                        int lastState = -1;
                        int rest = 128;
                        // Blocks of 128 are sent from StartAddress up to, but not including,
                        // EndAddress. Example: StartAddress 0 and EndAddress 768 give six calls,
                        // at 0, 128, 256, 384, 512 and 640. When the two addresses are equal, the
                        // loop does not run and no block is sent.
                        for (int i = firmwareHex.StartAddress; i < firmwareHex.EndAddress; i += 128)
                        {
                            if (i + rest > firmwareHex.EndAddress)
                            {
                                rest = firmwareHex.EndAddress - i;
                            }
                            bool sent = false;
                            // Each block gets three attempts in total; the counter is decremented
                            // before each attempt.
                            int retries = 3;
                            do
                            {
                                try
                                {
                                    retries--;
                                    _theDevice.LoadBootData(i, firmwareHex.Buffer, rest);
                                    sent = true;

                                    // Progress is measured from the start of the block just sent.
                                    // The ratio is computed in decimal so integer division does
                                    // not truncate it to 0. Example: StartAddress 0, EndAddress
                                    // 1000 and i 640 give 64. Math.Round on a decimal rounds
                                    // halves to even, so 62.5 gives 62. The last block therefore
                                    // never reports 100; the finally block below does that.
                                    int state = Convert.ToInt32(Math.Round(((Convert.ToDecimal(i - firmwareHex.StartAddress) / Convert.ToDecimal(firmwareHex.EndAddress - firmwareHex.StartAddress)) * 100), 0));
                                    // Only changes are reported, so listeners get at most one
                                    // Download event per percent value.
                                    if (state != lastState)
                                    {
                                        lastState = state;
                                        OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Download, lastState));
                                    }
                                }
                                catch
                                {
                                    // A failed attempt retries the same block at once, with no
                                    // delay. After the third failure the exception leaves the loop
                                    // and is wrapped as FirmwareDownloadFailed below.
                                    if (retries <= 0)
                                    {
                                        throw;
                                    }
                                }
                            }
                            while (!sent);
                        }
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteException("Error during firmware update!", ex, this.TraceGroup, "CDL");
                        throw new DeviceException(DeviceErrorCode.FirmwareDownloadFailed, ex);
                    }
                    finally
                    {
                        // Sent in finally, so listeners see the Download phase reach 100 even when
                        // the download failed.
                        OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Download, 100));
                    }


                    // exit boot kernel
                    try
                    {
                        _theDevice.ExitBoot();
                        // Waits 1 second after ExitBoot before disconnecting.
                        System.Threading.Thread.Sleep(1000);
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteException("Error during 'ExitBoot' of firmware update!", ex, this.TraceGroup, "CDL");
                        throw new DeviceException(DeviceErrorCode.FirmwareDownloadFailed, ex);
                    }

                    // wait for reconnect
                    try
                    {
                        OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Reconnect, 0));

                        _theDevice.Disconnect();
                        System.Threading.Thread.Sleep(1000);
                        ReconnectForDownload();
                        System.Threading.Thread.Sleep(2000);

                        // Re-runs connect handling for the new firmware. InitBll4 is skipped if
                        // the device still reports Download state.
                        OnDeviceConnected();

                        // reapply configuration
                        DeviceConfig config = ActiveConfig;
                        if (config != null)
                        {
                            // The permission table, chip ids and config records are written again
                            // from the active configuration. ApplyConfig returns without error if
                            // the device is still in Download state, and nothing is reapplied when
                            // ActiveConfig is null.
                            ApplyConfig(config);
                        }
                    }
                    catch (Exception ex)
                    {
                        Trace.WriteException("Error during reconnect after firmware update!", ex, this.TraceGroup, "CDL");
                        throw new DeviceException(DeviceErrorCode.FirmwareDownloadFailed, ex);
                    }
                    finally
                    {
                        // Sent in finally, so the Reconnect phase also reports 100 whether or not
                        // the reconnect and the reapplied configuration succeeded.
                        OnNotifySent(new DownloadNotifyEventArgs(this, DownloadNotifyEventArgs.State.Reconnect, 100));
                    }
                }
                finally
                {
                    // notify the user interaction notification sink to leave kernelmode
                    OnNotifySent(new DownloadNotifyEventArgs(this,DownloadNotifyEventArgs.State.Exit, 100));
                    System.Threading.Thread.Sleep(100);
                }
                // These state updates run only when every step above succeeded. A failure leaves
                // them untouched, because the exception has already left the lock block.
                SetDeviceState(_theDevice.DeviceState);
                SetPowerState(TorvoZo.Oss.Devices.PowerState.Online);
                SetDeviceBusyState(TorvoZo.Oss.Devices.DeviceBusyState.Idle);

                // simulate power down for 100 ms
                if (this.ActiveConfig != null && this.ActiveConfig.RaisePowerStateChangedEventAfterFirmwareUpdate)
                {
                    // With the option set, listeners see Online, then OffOrOffline, then Online
                    // again.
                    SetPowerState(TorvoZo.Oss.Devices.PowerState.OffOrOffline);
                    System.Threading.Thread.Sleep(100);
                    SetPowerState(TorvoZo.Oss.Devices.PowerState.Online);
                }
            }

            Trace.Write("Firmware update OK!", TraceLevel.Info, this.TraceGroup, "CDL");

            DeviceHelper.TraceDeviceVersionInfo(this._theDevice, TraceLevel.Info, TraceGroup, "CDL");
            Trace.Write("TicketReaderFamilyDeviceSO.UpdateFirmwareImpl() finished", TraceLevel.Verbose, this.TraceGroup, "CDL");
        }

        /// <summary>
        /// try to close and open the device. Can be used to reconnect to the device after
        /// a firmware update
        /// </summary>
        protected virtual void ReconnectForDownload()
        {
            // With newer drivers (Kernel 0x2A, Script 0x2A) the device reappears not within one second of the USB connection.
            // It appears after approximately five seconds instead.
            for (int retry = 20; retry > 0; retry--)
            {
                // Up to 20 connect attempts are made, with a 1 second pause after each failure, so
                // it takes about 20 seconds to give up. Only DeviceException is retried; any other
                // exception leaves at once.
                try
                {
                    _theDevice.Connect();
                    break;
                }
                catch (DeviceException)
                {
                    System.Threading.Thread.Sleep(1000); //try next time
                    // The last failing attempt rethrows its DeviceException after the pause.
                    if (retry <= 1)
                    {
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Handler which has to be called whenever a firmware update has been performed.
        /// This happens if firmware update is processed via <see cref="IUpdatable"/> interface.
        /// </summary>
        [Obsolete("do not use this event")]
        public event EventHandler<FirmwareUpdateChangedEventArgs> FirmwareUpdateChanged;


        /// <summary>
        /// Collects all firmware components (boot, application, script) and
        /// compares them to the installed firmware versions. Only the versions
        /// NOT installed are returned. Use CheckFirmwareUpdate to filter out
        /// the device firmware update conform with all internal device components
        /// </summary>
        /// <param name="deviceType">device type meant for this firmware update</param>
        /// <param name="filePrefix">prefix of the firmware update files for all the components</param>
        /// <param name="directoryName">directory to be scanned for firmware files</param>
        /// <param name="searchOption">directory structure to scan</param>
        /// <returns></returns>
        protected Collection<FirmwareUpdate> CollectFirmwareUpdateSd80x(string deviceType, string filePrefix, Version minimumBootLoaderVersion, Version correctedBootVersionInstalled, string directoryName, SearchOption searchOption)
        {
            // filePrefix and directoryName also reject empty strings with ArgumentNullException. A
            // directory that does not exist gives ArgumentException.
            if (deviceType == null)
            {
                throw new ArgumentNullException("deviceType");
            }
            if (String.IsNullOrEmpty(filePrefix))
            {
                throw new ArgumentNullException("filePrefix");
            }
            if (minimumBootLoaderVersion == null)
            {
                throw new ArgumentNullException("minimumBootLoaderVersion");
            }
            if (correctedBootVersionInstalled == null)
            {
                throw new ArgumentNullException("correctedBootVersionInstalled");
            }
            if (String.IsNullOrEmpty(directoryName))
            {
                throw new ArgumentNullException("directoryName");
            }
            if (!System.IO.Directory.Exists(directoryName))
            {
                throw new ArgumentException("directoryName");
            }
            Collection<FirmwareUpdate> resultFus = new Collection<FirmwareUpdate>();
            Collection<FirmwareUpdate> bootFus = new Collection<FirmwareUpdate>();
            // Boot files are compared with correctedBootVersionInstalled, not with a version read
            // from the device. No boot files are collected when the bootloader version info is
            // missing.
            if (this._theDevice.BootloaderVersionInfo != null)
            {
                // note for more info on .b70 see ticket-reader-family bootloader 4.0 or later
                bootFus = DeviceHelper.CollectFirmwareUpdate(deviceType + " Boot", filePrefix, "??????", ".b70", directoryName, searchOption, correctedBootVersionInstalled);
            }
            Collection<FirmwareUpdate> applFus = new Collection<FirmwareUpdate>();
            if (this._theDevice.ApplicationVersionInfo != null)
            {
                Version boardSpecificAppVersion = this._theDevice.ApplicationVersionInfo.FwVersion;
                applFus = DeviceHelper.CollectFirmwareUpdate(deviceType + " Appl", filePrefix, "??????", ".o70", directoryName, searchOption, boardSpecificAppVersion);
            }
            Collection<FirmwareUpdate> scriptFus = new Collection<FirmwareUpdate>();
            // Script files are searched only when the bootloader is at least
            // minimumBootLoaderVersion. They use the "??????" pattern instead of filePrefix.
            // Missing script info counts as version 0.0.0, so any script file found is newer.
            if (this._theDevice.BootloaderVersionInfo != null && this._theDevice.BootloaderVersionInfo.FwVersion >= minimumBootLoaderVersion)
            {
                Version scriptVersion = new Version(0, 0, 0);
                if (this._theDevice.ScriptPackageVersionInfo != null)
                {
                    scriptVersion = this._theDevice.ScriptPackageVersionInfo.FwVersion;
                }
                scriptFus = DeviceHelper.CollectFirmwareUpdate(deviceType + " Script", "??????", "??????", ".p70", directoryName, searchOption, scriptVersion);
            }

            // The result lists boot updates first, then application, then script.
            foreach (FirmwareUpdate bootFirmwareUpdate in bootFus)
            {
                resultFus.Add(bootFirmwareUpdate);
            }
            foreach (FirmwareUpdate applFirmwareUpdate in applFus)
            {
                resultFus.Add(applFirmwareUpdate);
            }
            foreach (FirmwareUpdate scriptFirmwareUpdate in scriptFus)
            {
                resultFus.Add(scriptFirmwareUpdate);
            }
            return resultFus;
        }

        /// <summary>
        /// Collects all firmware components (boot, application, script) and
        /// compares them to the installed firmware versions. Only the versions
        /// NOT installed are returned. Use CheckFirmwareUpdate to filter out
        /// the device firmware update conform with all internal device components
        /// </summary>
        /// <param name="directoryName">directory to be scanned for firmware files</param>
        /// <param name="searchOption">directory structure to scan</param>
        /// <param name="useDirectoryVersion">use directory firmware version also if it is lower than installed firmware version</param>
        /// <returns></returns>
        protected Collection<FirmwareUpdate> CheckFirmwareUpdateSD80x(string directoryName, SearchOption searchOption, bool useDirectoryVersion)
        {
            Collection<FirmwareUpdate> resultFus = new Collection<FirmwareUpdate>();
            // One candidate per component is chosen here; the final selection is left to
            // FilterFirmwareUpdatesSd80x.
            Collection<FirmwareUpdate> fus = this.CollectFirmwareUpdate(directoryName, searchOption);
            FirmwareUpdate bootFu = FilterFirmwareUpdateBll4(fus, "b70", useDirectoryVersion);
            FirmwareUpdate appFu = FilterFirmwareUpdateBll4(fus, "o70", useDirectoryVersion);
            // Script files are matched by the device's package prefix. Without script info, no
            // script candidate is passed on.
            FirmwareUpdate scriptFu = FilterFirmwareUpdateBll4(fus, this._theDevice.ScriptPackageVersionInfo, useDirectoryVersion);
            ApplicationVersionInfo appVersionInfo = this._theDevice.ApplicationVersionInfo;
            ScriptPackageVersionInfo scriptVersionInfo = this._theDevice.ScriptPackageVersionInfo;
            resultFus = this._theDevice.Bll4Device.FilterFirmwareUpdatesSd80x(appVersionInfo, scriptVersionInfo, bootFu, appFu, scriptFu, fus);
            return resultFus;
        }

        /// <summary>
        /// returns the appropriate update .b70 file - with the file version independently of the NotInstalled or IsBranch
        /// </summary>
        /// <param name="fus"></param>
        /// <param name="fileExtension"></param>
        /// <param name="useDirectoryVersion"></param>
        /// <returns></returns>
        internal static FirmwareUpdate FilterFirmwareUpdateBll4(Collection<FirmwareUpdate> fus, string fileExtension, bool useDirectoryVersion)
        {

            FirmwareUpdate firmwareUpdate = null;
            FirmwareUpdate candidate = null;
            foreach (var fu in fus)
            {
                // Matched case-insensitively against the end of the file name. Callers pass the
                // extension without its dot, e.g. "b70".
                if (fu.FileName.EndsWith(fileExtension, StringComparison.OrdinalIgnoreCase))
                {
                    // With useDirectoryVersion false, only files newer than the installed version
                    // are considered. With true, every matching file is considered, so an older
                    // file can be chosen when nothing newer exists. In both cases the highest
                    // FileVersion wins, and ties keep the first file met.
                    if (!useDirectoryVersion && fu.FileVersion > fu.InstalledFirmwareVersion)
                    {
                        {
                            if (candidate == null)
                            {
                                candidate = fu;
                            }
                            else if (fu.FileVersion > candidate.FileVersion)
                            {
                                candidate = fu;
                            }
                        }
                    }
                    else if (useDirectoryVersion)
                    {
                        if (candidate == null)
                        {
                            candidate = fu;
                        }
                        else if (fu.FileVersion > candidate.FileVersion)
                        {
                            candidate = fu;
                        }
                    }
                }
            }
            // A winner equal to the installed version is dropped, and null means there is nothing
            // to install for this component. Example with 2.1 installed: files 2.0, 2.1 and 2.3
            // give 2.3 either way. Files 1.9 and 2.0 give none when false and 2.0 when true. Files
            // 2.0 and 2.1 give none either way, because 2.1 wins and equals the installed version.
            if (candidate != null && candidate.FileVersion != candidate.InstalledFirmwareVersion)
            {
                firmwareUpdate = candidate;
            }
            return firmwareUpdate;
        }

        internal static FirmwareUpdate FilterFirmwareUpdateBll4(Collection<FirmwareUpdate> fus, ScriptPackageVersionInfo srcriptVersionInfo, bool useDirectoryVersion)
        {
            FirmwareUpdate scriptFu = null;
            // Returns null when the device reports no script package.
            if (srcriptVersionInfo != null)
            {
                scriptFu = FilterFirmwareUpdateBll4(fus, srcriptVersionInfo.PackagePrefix, "p70", useDirectoryVersion);
            }
            return scriptFu;
        }

        internal static FirmwareUpdate FilterFirmwareUpdateBll4(Collection<FirmwareUpdate> fus, string filePrefix, string fileExtension, bool useDirectoryVersion)
        {
            FirmwareUpdate firmwareUpdate = null;
            FirmwareUpdate candidate = null;
            foreach (var fu in fus)
            {
                // Prefix and extension are both matched case-insensitively. The extension is
                // compared without a leading dot.
                if (fu.FileName.StartsWith(filePrefix, StringComparison.OrdinalIgnoreCase) && fu.FileName.EndsWith(fileExtension, StringComparison.OrdinalIgnoreCase))
                {
                    if (!useDirectoryVersion && fu.FileVersion > fu.InstalledFirmwareVersion)
                    {
                        {
                            if (candidate == null)
                            {
                                candidate = fu;
                            }
                            else if (fu.FileVersion > candidate.FileVersion)
                            {
                                candidate = fu;
                            }
                        }
                    }
                    else if (useDirectoryVersion)
                    {
                        if (candidate == null)
                        {
                            candidate = fu;
                        }
                        else if (fu.FileVersion > candidate.FileVersion)
                        {
                            candidate = fu;
                        }
                    }
                }
            }
            // Same rule as the extension-only overload: a winner equal to the installed version
            // yields null.
            if (candidate != null && candidate.FileVersion != candidate.InstalledFirmwareVersion)
            {
                firmwareUpdate = candidate;
            }
            return firmwareUpdate;
        }

        /// <summary>
        /// Creates the file name filter used to find firmware files for the device.
        /// </summary>
        /// <returns>the firmware file name filter</returns>
        public abstract FileFilterCollection CreateFirmwareFileNameFilter();

        /// <summary>
        /// Checks if the firmware file name extension is valid for the device. Valid
        /// extension strings are "*.b53d" or "*.o53d".
        /// </summary>
        /// <param name="fileName">File name to be checked.</param>
        /// <returns><see langword="true"/> if the file name extension is valid for the
        /// specific device.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="fileName"/> is a null string.</exception>
        public abstract bool IsFirmwareFileNameCorrect(string fileName);

        /// <summary>
        /// Checks whether the firmware file can be handled by the specific device or not.
        /// </summary>
        /// <param name="fileName">File name to be checked.</param>
        /// <returns><see langword="true"/> if the file specified can be handled, <see langword="false"/> otherwise.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="fileName"/> is a null string.</exception>
        public abstract bool CanHandleFirmwareFile(string fileName);

        /// <summary>
        /// Collects all compatible firmware available in the specified directory 
        /// </summary>
        /// <param name="directoryName">Directory name for firmware files.</param>
        /// <param name="searchOption">The search operation to search the firmware files in subdirectories or only in the specified folders.</param>
        /// <exception cref="IOException">If the directory is an empty string (<see cref="string.Empty"/>),
        /// contains only white space, contains one or more of the invalid characters defined in
        /// <see cref="Path.InvalidPathChars"/>, or references a device that is not ready.</exception>
        /// <exception cref="UnauthorizedAccessException">If the caller does not have the required
        /// permissions.</exception>
        /// <exception cref="ArgumentException"><paramref name="directory"/> is a zero-length string, contains
        /// only white space, or contains one or more invalid characters as defined by
        /// <see cref="Path.InvalidPathChars"/>.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="directory"/> is <see langword="null"/>.</exception>
        /// <exception cref="PathTooLongException">The specified path, file name, or both exceed the
        /// system-defined maximum length.</exception>
        /// <exception cref="DirectoryNotFoundException">The specified path is invalid, such as being
        /// mapped to a nonexistent drive.</exception>
        /// <exception cref="NotSupportedException"><paramref name="directory"/> is in an invalid format.</exception>
        /// <exception cref="System.Security.SecurityException">The caller does not have the necessary
        /// permissions.</exception>
        public abstract Collection<FirmwareUpdate> CollectFirmwareUpdate(string directoryName, SearchOption searchOption);

        /// <summary>
        /// Checks firmware updates for the device by comparing current firmware version and
        /// available firmware files in the specified directory. The comparison is based on the
        /// firmware file name: A file name "ABCD-0307.o53d" results in a firmware version 3.7 for the
        /// firmware "ABCD". An invalid firmware version (digits are not a number) or a missing
        /// separating dash symbol in the file name would be ignored.
        /// 
        /// 
        /// Note that the firmware file name extension string is device specific.
        /// E.g a TorvoZoHW53 device would expect "*.o53d" whereas a TorvoZoHW50 device would expect
        /// "*.b53d" for the runtime library.
        /// 
        /// Internally this method calls the <see cref="CollectFirmwareUpdate(string, SearchOption)"/> method.
        /// </summary>
        /// <param name="directory">Directory name for firmware files.</param>
        /// <param name="searchOption">The search operation to search the firmware files in subdirectories or only in the specified folders.</param>
        /// <param name="useDirectoryVersion">if set to <c>false</c> check for all firmware updates which
        /// meet the criteria NotInstalled = true || IsBranch = true || FileVersion &gt;
        /// InstalledFirmwareVersion; if set to <c>true</c> no comparison will be done
        /// but collect all from the directory instead.</param>
        /// <returns>Allways returns a collection object - but the collection could be empty.</returns>
        /// <exception cref="IOException">If the directory is an empty string (<see cref="string.Empty"/>),
        /// contains only white space, contains one or more of the invalid characters defined in
        /// <see cref="Path.InvalidPathChars"/>, or references a device that is not ready.</exception>
        /// <exception cref="UnauthorizedAccessException">If the caller does not have the required
        /// permissions.</exception>
        /// <exception cref="ArgumentException"><paramref name="directory"/> is a zero-length string, contains
        /// only white space, or contains one or more invalid characters as defined by
        /// <see cref="Path.InvalidPathChars"/>.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="directory"/> is <see langword="null"/>.</exception>
        /// <exception cref="PathTooLongException">The specified path, file name, or both exceed the
        /// system-defined maximum length.</exception>
        /// <exception cref="DirectoryNotFoundException"><paramref name="directory"/> is invalid, such as
        /// being a mapped to a nonexistent drive.</exception>
        /// <exception cref="NotSupportedException"><paramref name="directory"/> is in an invalid format.</exception>
        /// <exception cref="System.Security.SecurityException">The caller does not have the required
        /// permission.</exception>
        /// <exception cref="ObjectDisposedException">Dispose has already been invoked.</exception>
        /// <exception cref="FileNotFoundException">One of the expected firmware update files had not been found.</exception>
        /// <exception cref="NotFiniteNumberException">One of the firmware version numbers is not valid. May indicate a corrupted
        /// firmware file.</exception>
        /// <exception cref="InvalidOperationException">An I/O error occured during the check. May indicate previous
        /// communication errors with the clearing station.</exception>
        /// <seealso cref="IUpdatable.CheckFirmwareUpdate(string)"/>
        public abstract Collection<FirmwareUpdate> CheckFirmwareUpdate(string directory, SearchOption searchOption, bool useDirectoryVersion);
        #endregion

    }
}
