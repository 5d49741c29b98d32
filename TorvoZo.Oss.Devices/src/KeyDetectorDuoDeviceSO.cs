/*
 * Adapts a KeyDetectorDuo hardware object to the generic device interfaces for reading and writing
 * RFID data carriers, lights, sounds, I/O ports, Bll4 permission tables and firmware updates. Most
 * members forward either to the wrapped device or to a Bll4DataCarrierAccess built on that
 * device's Bll4Device. The static helpers near the end translate the generic enums (read
 * positions, technologies, light colours) into the device's own values. Connecting rebuilds the
 * data carrier access object, and applying a configuration refreshes version, permission table and
 * chip ids while holding the device's Synchronizer lock. A firmware update takes the same lock,
 * switches the device into its boot kernel, streams the file line by line with up to five
 * attempts, then switches back, reconnects and reapplies the active config, raising progress
 * notifications throughout.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;

using TorvoZo.Communications;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Common.Trace;
using TraceLevel = System.Diagnostics.TraceLevel;

namespace TorvoZo.Oss.Devices
{
	/// <summary>
	/// Holds two pieces of state, the wrapped device and the data carrier access object built on
	/// it; the base class reaches the device only through the BaseDevice property.
	/// </summary>
	public class KeyDetectorDuoDeviceSO : 
		DeviceSO, 
		IDataCarrierReader, 
		IDataCarrierWriter, 
		ILight,
		ISound,
		IUpdatable,
		IBll4Configurator,
		IRFIDReader,
		IIOPortProvider
  {
    #region ctors

		/// <summary>
		/// The hardware object every call goes through; set by either public constructor and set to
		/// null in Dispose.
		/// </summary>
		private KeyDetectorDuo _theDevice = null;
		/// <summary>
		/// Built in the Communication constructor and rebuilt on every BaseDeviceConnect, so it
		/// wraps the Bll4Device as it is after the latest connect; the DeviceConfig constructor
		/// leaves it null until the first connect.
		/// </summary>
		private Bll4DataCarrierAccess _bll4DataCarrierAccess;

		private KeyDetectorDuoDeviceSO ()
		{
		}

		public KeyDetectorDuoDeviceSO (Communication comm)
		{
		  _theDevice = new KeyDetectorDuo (comm);
			_bll4DataCarrierAccess = new StandardBll4DataCarrierAccess (_theDevice.Bll4Device);

			// Both constructors make sure the shared application setting holds a dictionary, so
			// the properties store is not null once an instance exists.
			if (Properties.Settings.Default.KeyDetectorDuoProperties == null)
			{
				Properties.Settings.Default.KeyDetectorDuoProperties = new StringDictionary ();
			}
		}

		public KeyDetectorDuoDeviceSO (DeviceConfig config)
		{
      _theDevice = new KeyDetectorDuo (config);

			if (Properties.Settings.Default.KeyDetectorDuoProperties == null)
			{
				Properties.Settings.Default.KeyDetectorDuoProperties = new StringDictionary ();
			}
		}

		/// <summary>
		/// Shutdown runs before the device is disposed; base.Dispose sits in finally so base
		/// cleanup still happens if either of them throws, and the Disposed check makes a second
		/// call skip the device work.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			try
			{
				if (!Disposed)
				{
					if (disposing)
					{
						Shutdown ();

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
		#endregion ctors

		#region Properties

		protected override BaseDevice BaseDevice 
		{
			get
			{
				return _theDevice;
			}
		}

    /// <summary>
    /// Casts the base ActiveConfig; gives null when no config is active and throws
    /// InvalidCastException when the active config is another type.
    /// </summary>
    private KeyDetectorDuoConfig MyActiveConfig
    {
      get { return (KeyDetectorDuoConfig) this.ActiveConfig; }
    }

		#endregion Properties

		#region Common Device Stuff

		/// <summary>
		/// Accepts only the key detector protocol type; any other Communication, including null,
		/// gives false.
		/// </summary>
		public override bool IsValidDeviceComm (Communication comm)
		{
			return (comm is TorvoZoKeyDetectorProtocol);
		}

		protected override void BaseDeviceConnect ()
		{
		  Trace.Write ("KeyDetectorDuoDeviceSO.BaseDeviceConnect() entered", TraceLevel.Verbose, "KDDuo", "CDL");

      _theDevice.Connect ();
			// Recreated after Connect so reads and writes use the Bll4Device that the connect has
			// just set up.
			_bll4DataCarrierAccess = new StandardBll4DataCarrierAccess (_theDevice.Bll4Device);

			Trace.Write ("KeyDetectorDuoDeviceSO.BaseDeviceConnect() finished", TraceLevel.Verbose, "KDDuo", "CDL");
    }

		/// <summary>
		/// Rejects a null or wrongly typed config before any tracing; in Download state it returns
		/// early without calling the base, so the config is not stored, and the finished trace is
		/// not written in that case.
		/// </summary>
		protected override void ApplyConfig (DeviceConfig config)
		{
			if (config == null)
			{
				throw new ArgumentNullException ("config", "config must not be a null instance");
			}

      KeyDetectorDuoConfig c = config as KeyDetectorDuoConfig;
      if (c == null)
      {
        throw new ArgumentException ("Specified configuration must be of type KeyDetectorDuoConfig", "config");
      }

      Trace.Write ("KeyDetectorDuoDeviceSO.ApplyConfig() entered", TraceLevel.Verbose, "KDDuo", "CDL");

			if (this._theDevice.DeviceState == DeviceState.Download)
			{
				Trace.Write ("KeyDetectorDuoDeviceSO.ApplyConfig() is in boot kernel mode!", TraceLevel.Warning, "KDDuo", "CDL");
				return;
			}

      try
      {
				lock (this._theDevice.Synchronizer)
        {
					// The base call comes first, then GetVersion, so the serial number passed to
					// the permission table check is fresh; all three steps run under the
					// Synchronizer lock that UpdateFirmware also holds.
					base.ApplyConfig (config);
				
					this._theDevice.GetVersion ();
					DeviceHelper.CheckAndUpdatePermissionTable (c, this._theDevice.Bll4Device, this._theDevice.SerialNumber, "KDDuo");
          DeviceHelper.CheckAndUpdateChipIdCollection (c, this._theDevice.Bll4Device, "KDDuo");
        }
      }
      catch (Exception e)
      {
        Trace.WriteException ("KeyDetectorDuoDeviceSO.ApplyConfig()", e, "KDDuo", "CDL");
        // Any failure is traced and rethrown unchanged; the finally block writes the finished
        // trace on both paths.
        throw;
      }
      finally
      {
        Trace.Write ("KeyDetectorDuoDeviceSO.ApplyConfig() finished", TraceLevel.Verbose, "KDDuo", "CDL");
      }
    }

		/// <summary>
		/// Bll4 initialisation is skipped while the device reports Download state; UpdateFirmware
		/// also calls this after switching back from the boot kernel.
		/// </summary>
		protected override void OnDeviceConnected()
		{
			base.OnDeviceConnected ();

			if (this._theDevice.DeviceState != DeviceState.Download)
			{
        this._theDevice.InitBll4 ();
			}
    }

    /// <summary>
    /// Returns empty capabilities when the device is not alive or is in Download state; otherwise
    /// it lists produce and read for keycard, keyticket and magnetic media, manual feeding only,
    /// and the reader, sound and light equipment flags.
    /// </summary>
    protected override DeviceCapabilities CreateDeviceCapabilities()
    {
      DeviceCapabilities cap = new DeviceCapabilities ();
			if (this._theDevice.IsAlive () && this._theDevice.DeviceState != DeviceState.Download)
      {
        cap.AddDeviceFunctionality(DeviceFunction.ProduceTicket, TicketMediaType.Keycard);
        cap.AddDeviceFunctionality(DeviceFunction.ProduceTicket, TicketMediaType.Keyticket);
        cap.AddDeviceFunctionality(DeviceFunction.ProduceTicket, TicketMediaType.Magnetic);

        cap.AddDeviceFunctionality(DeviceFunction.ReadTicket, TicketMediaType.Keycard);
        cap.AddDeviceFunctionality(DeviceFunction.ReadTicket, TicketMediaType.Keyticket);
        cap.AddDeviceFunctionality(DeviceFunction.ReadTicket, TicketMediaType.Magnetic);

        // komplette Liste an Positionen und Zustaenden erstellen...
        List<TicketPosition> lstPositions = new List<TicketPosition> ();
        lstPositions.Add (TicketPosition.Manual);

        cap.TicketFeedPositions = lstPositions;

        DeviceEquipment equipment = DeviceEquipment.None;
        equipment |= DeviceEquipment.KeycardReader;
        equipment |= DeviceEquipment.SwatchReader;
        equipment |= DeviceEquipment.Sound;
        equipment |= DeviceEquipment.Light;

        cap.Equipment = equipment;
      }

      return cap;
    }

		public override string RetrieveXmlData ()
		{
			return this._theDevice.GetXmlData ();
		}

		#endregion Common Device Stuff

		#region IDataCarrierReader Members
		
    /// <summary>
    /// The feed parameters are not used; the call goes straight to the two-argument overload.
    /// </summary>
    public DataCarrierReadResult ReadDataCarrier(TicketFeedParams feedParams, DataCarrierReadParams readParams, int timeout)
    {
      return ReadDataCarrier (readParams, timeout);
    }

		/// <summary>
		/// Scans the requested antennas first, then reads either the serial number alone or the
		/// full carrier from the antenna where a card was found, and wraps the result in a
		/// DataCarrierReadResult.
		/// </summary>
		public DataCarrierReadResult ReadDataCarrier (DataCarrierReadParams readParams, int timeout)
		{
      if (readParams == null)
      {
        throw new ArgumentNullException ("readParams");
      }

      if (readParams.Technology == DataCarrierTechnology.None)
      {
        throw new ArgumentException ("The read technology in the readParams must not be 0!", "readParams");
      }

			DataCarrierReadResult readResult = new DataCarrierReadResult ();

			// Throws ArgumentException when ReadPositions is empty and ArgumentNullException when
			// it is null, before any device access.
			Bll4.ReadUnit readUnits = KeyDetectorDuoDeviceSO.GetBll4ReadUnit (readParams.ReadPositions);
			Bll4.ReadUnit hasCardAt = this._bll4DataCarrierAccess.ScanAntennas (readUnits, timeout);

      // NoTicket is thrown outside the try block, so it reaches the caller as it is and is not
      // wrapped as a read error.
      if (hasCardAt == Bll4.ReadUnit.None)
      {
        throw new DeviceException (DeviceErrorCode.NoTicket);
      }
      
      try
      {
        DataCarrier dataCarrier = null;

				int retriesOnError = readParams.RetriesOnError;
        if (readParams.ReadOption == DataCarrierReadOption.SerialNumberOnly)
        {
					Bll4.SecureFlags readScertOptions = Bll4DataCarrierAccess.CreateBll4SecureFlags (readParams.SecureReadOptions);
					bool iso14443AUidStandard = readParams.Iso14443AUidStandard;
					// The serial-number path always asks for ejector autodetection; the standard
					// path has no such option.
					bool autodetectEjector = true;
					dataCarrier = this._bll4DataCarrierAccess.ReadDataCarrierSerialNumberOnly (hasCardAt, readScertOptions, iso14443AUidStandard, autodetectEjector, retriesOnError);
				}
				else
				{
					// Technology, read flags and secure flags are all derived from readParams
					// through Bll4DataCarrierAccess's static converters.
					Bll4.Technology bll4Technology = KeyDetectorDuoDeviceSO.GetBll4Technology (readParams.Technology);
					Bll4.ReadFlags readOptions = KeyDetectorDuoDeviceSO.GetBll4ReadFlags (readParams);
					Bll4.SecureFlags readScertOptions = Bll4DataCarrierAccess.CreateBll4SecureFlags (readParams.SecureReadOptions);

          dataCarrier = this._bll4DataCarrierAccess.ReadDataCarrierStandard(bll4Technology, hasCardAt, readOptions, readScertOptions, retriesOnError);               
        }    

        // A null result from either read path becomes NoDataCarrierRead rather than an empty read
        // result.
        if (dataCarrier == null)
        {
          throw new DeviceException(DeviceErrorCode.NoDataCarrierRead);
        }

        // read result erzeugen...
        readResult.AssignDataCarrier(dataCarrier);

        // ...und liefern
        return readResult;
			}
			catch (Bll4DeviceException e)
			{
				// Bll4DeviceException from either read path becomes DataCarrierReadError with the
				// original as inner exception.
				throw new DeviceException (DeviceErrorCode.DataCarrierReadError, e); 
      
			} // try ... catch Bll4DeviceException
		} // ReadDataCarrier

		/// <summary>
		/// A single position is wrapped in an array for GetBll4ReadUnit; a position with neither
		/// antenna bit maps to ReadUnit.None, which is passed on as it is.
		/// </summary>
		public bool IsDataCarrierPresent (DataCarrierReadWritePosition antenna)
		{
			Bll4.ReadUnit readUnit = KeyDetectorDuoDeviceSO.GetBll4ReadUnit (new DataCarrierReadWritePosition[] { antenna });
			return this._bll4DataCarrierAccess.IsDataCarrierPresent (readUnit);
		} // IsDataCarrierPresent

		#endregion IDataCarrierReader Members
		
    #region IDataCarrierWriter Members
		
    public void WriteDataCarrier(DataCarrier dataCarrier)
    {
			// Uses freshly constructed write params, so verification follows their Verify default,
			// falling back to the config's VerifyBll when that is null.
			WriteDataCarrier (dataCarrier, new DataCarrierWriteParams ());
		} // WriteDataCarrier
		
    public void WriteDataCarrier (DataCarrier dataCarrier, DataCarrierWriteParams writeParams)
    {
      if (dataCarrier == null)
      {
        throw new ArgumentNullException("dataCarrier");
      }

			if (writeParams == null)
			{
				throw new ArgumentNullException ("writeParams");
			}

			// An explicit Verify in writeParams overrides the config value; MyActiveConfig must be
			// a KeyDetectorDuoConfig here, or the cast throws.
			bool doVerify = this.MyActiveConfig.VerifyBll;
			if (writeParams.Verify != null)
			{
				doVerify = writeParams.Verify.Value;
			}

      // We write if and only if there are some LayerUpdates pending
		  if (dataCarrier.HasPendingLayerUpdates(new Type[] { typeof(RFLayer), typeof(FreeSpaceLayer), typeof(MifareLayer) }))
			{
				// Only carriers identified by a DataCarrierDescriptor are written; otherwise the
				// pending updates are only traced as a warning and the caller gets no exception.
				if (dataCarrier.Identification is DataCarrierDescriptor)
				{
					this._bll4DataCarrierAccess.Write (dataCarrier, doVerify);
				}
				else
				{
					Trace.Write ("KeyDetetcorDuoDeviceSO.WriteDataCarrier() - pending updates detected that cannot be written to the data carrier!!!", TraceLevel.Warning, "KDDuo", "CDL");
				}
			} 
    } // WriteDataCarrier

    #endregion IDataCarrierWriter Members

    #region Methods

		/// <summary>
		/// Gives InternalAntenna for the three supported media types; any other type gives an empty
		/// array, which GetBll4ReadUnit rejects with ArgumentException if it is passed on.
		/// </summary>
		public DataCarrierReadWritePosition[] DetermineSingleReadPosition (TicketMediaType ticketMediaType)
		{
			DataCarrierReadWritePosition[] antennas = new DataCarrierReadWritePosition[0];

      switch (ticketMediaType)
      {
				case TicketMediaType.Keycard:
				case TicketMediaType.Keyticket:
				case TicketMediaType.Magnetic:
					antennas = new DataCarrierReadWritePosition[] { DataCarrierReadWritePosition.InternalAntenna };
					break;
			} // switch

			return antennas;
		} // DetermineSingleReadPosition

		#endregion Methods

		#region ISound members

		public void Beep ()
		{
			this._theDevice.SetSound (250);
		} // Beep

		public void Jingle ()
		{
			// Sounds for 450 in total, switching 100 on and 50 off, in the same argument order as
			// the three-argument Sound overload.
			this._theDevice.SetSound (450, 100, 50);
		} // jingle

		public void Sound (int duration, int on, int off)
		{
			this._theDevice.SetSound (duration, on, off);
		} // Sound

		public void Sound (int frequency, int duration)
		{
			this._theDevice.SetSound (duration);
		} // Sound

		/// <summary>
		/// Zero-frequency entries act as pauses by sleeping the calling thread for Duration
		/// milliseconds; other entries send only their duration to the device; a null collection
		/// throws NullReferenceException from the foreach.
		/// </summary>
		public void Sound (SoundEntryCollection sounds)
		{
			foreach (SoundEntry entry in sounds)
			{
				if ( entry.Frequency == 0 )
					System.Threading.Thread.Sleep( entry.Duration );
				else
					this._theDevice.SetSound ( entry.Duration );
			} // foreach
		} // Sound

		#endregion ISound members

		#region ILight Members

		public void LightOn (LightColor color)
		{
			// Yellow maps to the device's Orange; None and any unlisted colour switch the light
			// off.
			KeyDetectorDuo.LightColor lightColor = KeyDetectorDuoDeviceSO.DetermineLightColor (color);
			this._theDevice.SetLight (lightColor);
		}

		public void LightOn (LightColor color1, LightColor color2)
		{
			KeyDetectorDuo.LightControl lightControl = KeyDetectorDuoDeviceSO.DetermineLightControl (color1, color2);
			// Two colours are shown as a flashing pair at 333 on and 333 off, the same timing used
			// by the other two-colour light methods.
			this._theDevice.SetLightFlashing (lightControl, 333, 333);
		}

		public void LightOff () 
		{
			this._theDevice.SetLight (KeyDetectorDuo.LightColor.Off); 
		}

		public void LightBlink (LightColor color)
		{
			// A single colour becomes an OffGreen, OffRed or OffOrange control, so the light
			// alternates between off and that colour.
			KeyDetectorDuo.LightControl lightControl = KeyDetectorDuoDeviceSO.DetermineLightControl (color);
			this._theDevice.SetLightFlashing (lightControl, 333, 333);
		}

		public void LightBlink (LightColor color1, LightColor color2)
		{
			KeyDetectorDuo.LightControl lightControl = KeyDetectorDuoDeviceSO.DetermineLightControl (color1, color2);
			this._theDevice.SetLightFlashing (lightControl, 333, 333);
		}

		/// <summary>
		/// Swaps the on times when the control value orders the colours differently from the
		/// caller; e.g. Red 200 with Green 100 gives GreenRed, the swap rule returns true, so the
		/// device gets 100 then 200, and Red 200 with None gives OffRed, swapped so Off gets 0-side
		/// time onTime2 and red gets 200.
		/// </summary>
		public void LightBlink (LightColor color1, int onTime1, LightColor color2, int onTime2)
		{
			KeyDetectorDuo.LightControl lightControl = KeyDetectorDuoDeviceSO.DetermineLightControl (color1, color2);
			bool exchangeOnTimes = KeyDetectorDuoDeviceSO.DetermineOnTimeExchange (color1, lightControl);

			if ( exchangeOnTimes )
				this._theDevice.SetLightFlashing (lightControl, onTime2, onTime1);
			else
				this._theDevice.SetLightFlashing (lightControl, onTime1, onTime2);
		}

		public void LightBlinkAlternate(LightColor color1, LightColor color2)
		{
			KeyDetectorDuo.LightControl lightControl = KeyDetectorDuoDeviceSO.DetermineLightControl (color1, color2);
			this._theDevice.SetLightFlashing (lightControl, 333, 333);
		}

		public void LightBlinkSynchronous(LightColor color1, LightColor color2)
		{
			KeyDetectorDuo.LightControl lightControl = KeyDetectorDuoDeviceSO.DetermineLightControl (color1, color2);
			this._theDevice.SetLightFlashing (lightControl, 333, 333);
		}
		#endregion ILight Members
		#region IBll4Configurator

		public void ClearPermissionTable()
		{
			this._theDevice.Bll4Device.ClearPermissionTable ();
		}

		/// <summary>
		/// Clears before setting, so the new table replaces the old one; ApplyPermissionTable below
		/// sets without clearing first.
		/// </summary>
		public void SetPermissionTable(Bll4PermissionTable table)
		{
			this._theDevice.Bll4Device.ClearPermissionTable ();
			this._theDevice.Bll4Device.SetPermissionTable (table);
		}

		public void ApplyPermissionTable(Bll4PermissionTable table)
		{
			this._theDevice.Bll4Device.SetPermissionTable (table);
		}

		public void ClearChipIds()
		{
			this._theDevice.Bll4Device.ClearChipIds ();
		}

		/// <summary>
		/// Both SetChipIds and ApplyChipIds pass the ids to SpecifyChipIds without clearing first.
		/// </summary>
		public void SetChipIds(params int[] chipIds)
		{
			this._theDevice.Bll4Device.SpecifyChipIds (chipIds);
		}

		public void ApplyChipIds(params int[] chipIds)
		{
			this._theDevice.Bll4Device.SpecifyChipIds (chipIds);
		}
		public List<Bll4ConfigRecord> GetConfigRecords()
		{
			return new List<Bll4ConfigRecord>();
		}

		public void SetConfigRecords(List<Bll4ConfigRecord> configRecords)
		{
		}
		public void ClearConfigRecords()
		{
		}
		#endregion IBll4Configurator
		#region IRFIDReader

		/// <summary>
		/// All IRFIDReader members forward to the data carrier access object, so on an instance
		/// built from a DeviceConfig they need a prior connect.
		/// </summary>
		public uint GetId ()
    {
			return this._bll4DataCarrierAccess.GetId ();
		} // GetId

		public byte[] SendIsoCommand(byte[] isoCommand)
		{
			return this._bll4DataCarrierAccess.SendIsoCommand (isoCommand);
		} // SendIsoCommand

		public Bll4.TransactionCounter ReadTransactionCounter (Bll4.ReadUnit antenna)
		{
			return this._bll4DataCarrierAccess.ReadTransactionCounter (antenna);
		} // ReadTransactionCounter

		public Bll4.OnlineId ReadOnlineId (Bll4.ReadUnit antenna, Bll4.OnlineIdReadFlags options)
		{
			return this._bll4DataCarrierAccess.ReadOnlineId (antenna, options);
		} // ReadOnlineId
		
		public PhysicalCardDataCollection ReadCardData (Bll4.ReadUnit antenna, Bll4.ReadFlags options)
		{
			return this._bll4DataCarrierAccess.ReadCardData (antenna, options);
		} // ReadCardData
		
		public PhysicalCardDataCollection ReadCardData (PhysicalCardDataCollection cardDatas)
		{
			return this._bll4DataCarrierAccess.ReadCardData (cardDatas);
		} // ReadCardData

		public Bll4.FreeSpaceDirectory ReadFreeSpaceDirectory (uint chipId, ulong serialNumber, Bll4.ReadUnit readUnit)
		{
			return this._bll4DataCarrierAccess.ReadFreeSpaceDirectory (chipId, serialNumber, readUnit);
		} // ReadFreeSpaceDirectory

		public Bll4.FreeSpaceLayer ReadFreeSpaceLayer(Bll4.FreeSpaceDirectory directory, Bll4.FreeSpaceDirectoryEntry directoryEntry)
		{
			return this._bll4DataCarrierAccess.ReadFreeSpaceLayer (directory, directoryEntry);
		} // ReadFreeSpaceLayer
		
		/// <summary>
		/// The overloads of WriteLayer, CreateLayer and DeleteLayer are told apart by the directory
		/// type: FreeSpaceDirectory goes to the free-space calls, Directory to the layer calls that
		/// take application and company numbers.
		/// </summary>
		public void WriteLayer (Bll4.FreeSpaceDirectory directory, byte directoryFlags, int layerNumber, Date? expirationDate, byte[] layerData)
		{
			this._bll4DataCarrierAccess.WriteFreeSpaceLayer (directory, directoryFlags, layerNumber, expirationDate, layerData);
		} // WriteLayer

		public int CreateLayer(Bll4.FreeSpaceDirectory directory, byte directoryFlags, Date? expirationDate, byte[] layerData)
		{
			return this._bll4DataCarrierAccess.CreateFreeSpaceLayer (directory, directoryFlags, expirationDate, layerData);
		} // CreateLayer

		public void DeleteLayer(Bll4.FreeSpaceDirectory directory, int layerNumber)
		{
			this._bll4DataCarrierAccess.DeleteFreeSpaceLayer (directory, layerNumber);
		} // DeleteLayer

		public Bll4.Directory ReadDirectory(Bll4.ReadUnit antenna)
		{
			return this._bll4DataCarrierAccess.ReadDirectory (antenna);
		} // ReadDirectory

		public Bll4.Layer ReadLayer(Bll4.Directory directory, int layerNumber)
		{
			return this._bll4DataCarrierAccess.ReadLayer (directory, layerNumber);
		} // ReadLayer

		public void WriteLayer(Bll4.Directory directory, int layerNumber, int applicationNumber, int companyNumber, Bll4.LayerData layerData, Bll4.WriteFlags writeFlags)
		{
			this._bll4DataCarrierAccess.WriteTorvoZoLayer (directory, layerNumber, applicationNumber, companyNumber, layerData, writeFlags);
		} // WriteLayer

		public int CreateLayer(Bll4.Directory directory, int applicationNumber, int companyNumber, Bll4.LayerData layerData, Bll4.WriteFlags writeFlags)
		{
			return this._bll4DataCarrierAccess.CreateTorvoZoLayer (directory, applicationNumber, companyNumber, layerData, writeFlags);
		} // CreateLayer

		public void DeleteLayer(Bll4.Directory directory, int layerNumber)
		{
			this._bll4DataCarrierAccess.DeleteTorvoZoLayer (directory, layerNumber);
		} // DeleteLayer

		public int ReserveLayer (Bll4.Directory directory, int fixDataBitsCount, int varDataBitsCount, Bll4.WriteFlags writeFlags)
		{
			return this._bll4DataCarrierAccess.ReserveTorvoZoLayer (directory, fixDataBitsCount, varDataBitsCount, writeFlags);
		} // ReserveLayer

		public void CancelLayerReservation(Bll4.Directory directory, int layerNumber)
		{
			this._bll4DataCarrierAccess.CancelLayerReservation (directory, layerNumber);
		} // CancelLayerReservation
		#endregion IRFIDReader

		#region IIOPortProvider

		/// <summary>
		/// Input and output port calls go straight to the device, not through the Bll4 access
		/// object.
		/// </summary>
		public InputPortStatus GetInputPortStatus ()
		{
			return this._theDevice.GetInputPortStatus ();
		}

		public void SetOutputPort (int port, bool onOff, int duration)
		{
			this._theDevice.SetOutputPort (port, onOff, duration);
		}

		#endregion IIOPortProvider

		#region Hilfsroutinen

		/// <summary>
		/// ORs the antenna bits of all positions together; e.g. { InternalAntenna, ExternalAntenna
		/// } gives InternalAntenna | ExternalAntenna, and positions carrying neither bit add
		/// nothing, so the result can be None.
		/// </summary>
		public static Bll4.ReadUnit GetBll4ReadUnit (DataCarrierReadWritePosition[] positions)
		{
			if (positions == null)
			{
				throw new ArgumentNullException ("positions", "read/write position instance must not be a null instance!");
			}

			if (positions.Length == 0)
			{
				throw new ArgumentException ("list of read/write positions must not be an empty list!", "positions");
			}

			Bll4.ReadUnit bllReadUnit = Bll4.ReadUnit.None;

			foreach (DataCarrierReadWritePosition position in positions)
			{
				if ( (position & DataCarrierReadWritePosition.InternalAntenna) != 0 )
				{
					bllReadUnit |= Bll4.ReadUnit.InternalAntenna;
				}

				if ( (position & DataCarrierReadWritePosition.ExternalAntenna) != 0 )
				{
					bllReadUnit |= Bll4.ReadUnit.ExternalAntenna;
				}
			} // foreach

			return bllReadUnit;
		} // GetBll4ReadUnit

		private static Bll4.ReadFlags GetBll4ReadFlags (DataCarrierReadParams readParams)
		{
			Bll4.ReadFlags bllReadFlags = Bll4DataCarrierAccess.CreateBll4ReadFlags (readParams);
		  return bllReadFlags;
    } // GetBll4ReadOptions
    
    private static Bll4.Technology GetBll4Technology (DataCarrierTechnology technology)
		{
			Bll4.Technology bll4Technology = Bll4DataCarrierAccess.CreateBll4TechnologyFlags (technology);
			return bll4Technology;
		} // GetBll4Technology

		/// <summary>
		/// Only Green, Red and Yellow produce a lit colour; Yellow is shown as the device's Orange.
		/// </summary>
		private static KeyDetectorDuo.LightColor DetermineLightColor (LightColor color)
		{
			KeyDetectorDuo.LightColor lightColor = KeyDetectorDuo.LightColor.Off;

			switch ( color )
			{
				case LightColor.Green:
					lightColor = KeyDetectorDuo.LightColor.Green;
					break;

				case LightColor.Red:
					lightColor = KeyDetectorDuo.LightColor.Red;
					break;

				case LightColor.Yellow:
					lightColor = KeyDetectorDuo.LightColor.Orange;
					break;

				case LightColor.None:
				default:
					lightColor = KeyDetectorDuo.LightColor.Off;
					break;
			} // switch ( color1 )

			return lightColor;
		} // DetermineLightColor

		/// <summary>
		/// Order of the two colours does not matter: Red with Green and Green with Red both give
		/// GreenRed, because the control values name green before red before orange; if either
		/// colour is None the single-colour mapping is used, and any combination not listed stays
		/// Off.
		/// </summary>
		private static KeyDetectorDuo.LightControl DetermineLightControl (LightColor color1, LightColor color2)
		{
			KeyDetectorDuo.LightControl lightControl = KeyDetectorDuo.LightControl.Off;

			if ( color1 == LightColor.None && color2 == LightColor.None )
			{
				lightControl = KeyDetectorDuo.LightControl.Off;
			}
			else if ( color1 == LightColor.None )
			{
				lightControl = KeyDetectorDuoDeviceSO.DetermineLightControl (color2);
			}
			else if ( color2 == LightColor.None )
			{
				lightControl = KeyDetectorDuoDeviceSO.DetermineLightControl (color1);
			}
			else if ( color1 == LightColor.Green )
			{
				if ( color2 == LightColor.Green )
				{
					lightControl = KeyDetectorDuo.LightControl.GreenGreen;
				}
				else if ( color2 == LightColor.Red )
				{
					lightControl = KeyDetectorDuo.LightControl.GreenRed;
				}
				else if ( color2 == LightColor.Yellow )
				{
					lightControl = KeyDetectorDuo.LightControl.GreenOrange;
				}
			}
			else if ( color1 == LightColor.Red )
			{
				if ( color2 == LightColor.Green )
				{
					lightControl = KeyDetectorDuo.LightControl.GreenRed;
				}
				else if ( color2 == LightColor.Red )
				{
					lightControl = KeyDetectorDuo.LightControl.RedRed;
				}
				else if ( color2 == LightColor.Yellow )
				{
					lightControl = KeyDetectorDuo.LightControl.RedOrange;
				}
			}
			else if ( color1 == LightColor.Yellow )
			{
				if ( color2 == LightColor.Green )
				{
					lightControl = KeyDetectorDuo.LightControl.GreenOrange;
				}
				else if ( color2 == LightColor.Red )
				{
					lightControl = KeyDetectorDuo.LightControl.RedOrange;
				}
				else if ( color2 == LightColor.Yellow )
				{
					lightControl = KeyDetectorDuo.LightControl.OrangeOrange;
				}
			}

			return lightControl;
		} // DetermineLightControl

		/// <summary>
		/// Pairs the colour with Off, giving OffGreen, OffRed or OffOrange; None and unlisted
		/// colours give Off.
		/// </summary>
		private static KeyDetectorDuo.LightControl DetermineLightControl (LightColor color)
		{
			KeyDetectorDuo.LightControl lightControl = KeyDetectorDuo.LightControl.Off;

			switch ( color )
			{
				case LightColor.Green:
					lightControl = KeyDetectorDuo.LightControl.OffGreen;
					break;

				case LightColor.Red:
					lightControl = KeyDetectorDuo.LightControl.OffRed;
					break;

				case LightColor.Yellow:
					lightControl = KeyDetectorDuo.LightControl.OffOrange;
					break;

				case LightColor.None:
				default:
					lightControl = KeyDetectorDuo.LightControl.Off;
					break;
			} // switch ( color1 )

			return lightControl;
		} // DetermineLightControl

		/// <summary>
		/// Returns true when color1 is not the first colour named by the control value: green only
		/// for OffGreen, red for OffRed and GreenRed, yellow for OffOrange, GreenOrange and
		/// RedOrange.
		/// </summary>
		private static bool DetermineOnTimeExchange (LightColor color1, KeyDetectorDuo.LightControl lightControl)
		{
			bool doExchange = false;

			// Bei HW-Ansteuerung aendert sich die Reihenfolge der Farben,
			// also muessen in bestimmten Faellen auch die Einschaltzeiten getauscht werden
			// Vgl. Datei "Ansteuerung_Signalisation_LED_KeyDetectorMulti.doc"
			if ( color1 == LightColor.Green )
			{
				if ( lightControl == KeyDetectorDuo.LightControl.OffGreen )
				{
					doExchange = true;
				}
			}
			else if ( color1 == LightColor.Red )
			{
				if (    lightControl == KeyDetectorDuo.LightControl.OffRed 
					|| lightControl == KeyDetectorDuo.LightControl.GreenRed )
				{
					doExchange = true;
				}
			}
			else if ( color1 == LightColor.Yellow )
			{
				if (    lightControl == KeyDetectorDuo.LightControl.OffOrange
					|| lightControl == KeyDetectorDuo.LightControl.GreenOrange
					|| lightControl == KeyDetectorDuo.LightControl.RedOrange )
				{
					doExchange = true;
				}
			} // if ( color1 == LightColor.Yellow )

			return doExchange;
		} // DetermineOnTimeExchange

		#endregion Hilfsroutinen
		#region IUpdatable
		/// <summary>
		/// Always false for this device.
		/// </summary>
		public bool IsWirelessConnection()
		{
			return false;
		}

		public string DeviceSerialNumber
		{
			get
			{
				return this.SerialNumber;
			}
		}

		/// <summary>
		/// Built from SerialNumberInfo through DeviceHelper, whereas DeviceSerialNumber returns the
		/// base SerialNumber as it is.
		/// </summary>
		public string DeviceId
		{
			get
			{
				return DeviceHelper.CreateCompleteDeviceSerialNumber (this.SerialNumberInfo);
			}
		}

		public FileFilterCollection CreateFirmwareFileNameFilter ()
		{
			return KeyDetectorDuoFirmwareUpdateHelper.CreateFirmwareFileNameFilter ();
		}

		public bool IsFirmwareFileNameCorrect (string fileName)
		{
			return KeyDetectorDuoFirmwareUpdateHelper.IsFirmwareFileNameCorrect (fileName);
		}

		public bool CanHandleFirmwareFile (string fileName)
		{
			return KeyDetectorDuoFirmwareUpdateHelper.CanHandleFirmwareFile (fileName);
		}

		/// <summary>
		/// The current firmware version is passed along so the helper can compare the files it
		/// finds against it.
		/// </summary>
		public Collection<FirmwareUpdate> CollectFirmwareUpdate (string directoryName, SearchOption searchOption)
		{
			return KeyDetectorDuoFirmwareUpdateHelper.CollectFirmwareUpdate (directoryName, searchOption, this.Version);
		}

		/// <summary>
		/// Defaults to searching all subdirectories, and the next overload defaults
		/// useDirectoryVersion to false.
		/// </summary>
		public Collection<FirmwareUpdate> CheckFirmwareUpdate (string directory)
		{
			return ((IUpdatable)this).CheckFirmwareUpdate (directory, SearchOption.AllDirectories);
		}

		public Collection<FirmwareUpdate> CheckFirmwareUpdate (string directory, SearchOption searchOption)
		{
			return ((IUpdatable)this).CheckFirmwareUpdate (directory, searchOption, false);
		}

		public Collection<FirmwareUpdate> CheckFirmwareUpdate (string directory, SearchOption searchOption, bool useDirectoryVersion)
		{
			return KeyDetectorDuoFirmwareUpdateHelper.CheckFirmwareUpdate (directory, searchOption, useDirectoryVersion, this.Version);
		}

		/// <summary>
		/// Uses the update's full file name and runs the file-based update.
		/// </summary>
		public void UpdateFirmware (FirmwareUpdate firmwareUpdate)
		{
			if (firmwareUpdate == null)
			{
				throw new ArgumentNullException("firmwareUpdate");
			}
			((IUpdatable)this).UpdateFirmware (firmwareUpdate.FullFileName);
		}

    /// <summary>
    /// The sub-device id is not used; the file goes to the single-argument overload.
    /// </summary>
    public void UpdateFirmware (string fileName, int subDeviceId)
    {
      ((IUpdatable)this).UpdateFirmware (fileName);
    }

		/// <summary>
		/// Re-raises the given arguments through the base notification event.
		/// </summary>
		public void FirmwareUpdateNotification (DownloadNotifyEventArgs args)
		{
			OnNotifySent (args);
		}

    /// <summary>
    /// Validates the file before any device access: an empty name throws ArgumentNullException, a
    /// missing file FileNotFoundException, and both name checks raise the same
    /// FirmwareDownloadInvalidFileName error.
    /// </summary>
    public void UpdateFirmware(string fileName)
    {
      if (string.IsNullOrEmpty (fileName))
      {
        throw new ArgumentNullException ("fileName");
      }
      if (!File.Exists (fileName))
      {
        throw new FileNotFoundException ("Firmware file not found", fileName);
      }

      if (!((IUpdatable) this).IsFirmwareFileNameCorrect (fileName))
      {
        throw new DeviceException (DeviceErrorCode.FirmwareDownloadInvalidFileName);
      }

      if (!((IUpdatable) this).CanHandleFirmwareFile (fileName))
      {
        throw new DeviceException (DeviceErrorCode.FirmwareDownloadInvalidFileName);
      }

      Trace.Write ("KeyDetectorDuoDeviceSO.FirmwareUpdate() entered", TraceLevel.Verbose, "KDDuo", "CDL");

      DeviceHelper.TraceDeviceVersionInfo (this._theDevice, TraceLevel.Info, "KDDuo", "CDL");
      Trace.Write ("Applying firmware file " + Path.GetFileName (fileName), TraceLevel.Info, "KDDuo", "CDL");

      // The whole update holds the Synchronizer lock; because C# lock is re-entrant for the same
      // thread, the ApplyConfig call during reconnect can take it again without blocking.
      lock (this._theDevice.Synchronizer)
      {
        try
        {
				  // Enter is reported at 100, followed by a short pause before the device is asked
				  // to enter boot mode.
				  OnNotifySent (new DownloadNotifyEventArgs (this, DownloadNotifyEventArgs.State.Enter, 100));
          Thread.Sleep (100);

          try
          {
						this._theDevice.EnterBoot ();
					}
					catch (Exception e)
					{
						// A failed EnterBoot is only traced, and the switch to kernel
						// communication and the download are still attempted.
						Trace.WriteException ("Ignoring error during 'EnterBoot' of firmware update!", e, "KDDuo", "CDL");
					}

          try
					{
						// change communication to the kernel mode
					  this._theDevice.SwitchCommunication (true);

            OnNotifySent (new DownloadNotifyEventArgs (this, DownloadNotifyEventArgs.State.Download, 0));

						// Up to five attempts; each attempt opens the file again and restarts from
						// its first line, and a failure on the last attempt is rethrown and
						// wrapped as FirmwareDownloadFailed below.
						for ( int nRetry = 5; nRetry > 0; nRetry-- )
						{
							bool downloadSucceeded = true;

              try
              {
                int lastPercent = -1;
                using (StreamReader sr = new StreamReader (fileName))
                {
                  sr.BaseStream.Length.ToString ();

                  Thread.Sleep (5);
                  string line;
                  while ((line = sr.ReadLine ()) != null)
                  {
                    this._theDevice.LoadBootData (line);

                    // Progress is bytes consumed from the stream over its length, e.g. 512 of 2048
                    // gives 25; BaseStream.Position counts what the reader has buffered, so it
                    // moves in buffer-sized steps, and an empty file never reaches this line
                    // because it has no lines.
                    int percent = Convert.ToInt32 (Math.Round (Convert.ToDecimal (sr.BaseStream.Position) / Convert.ToDecimal (sr.BaseStream.Length) * 100, 0));
                    // Only a changed percentage raises a notification, so each value from 0 to 100
                    // is reported at most once per attempt.
                    if (percent != lastPercent)
                    {
                      lastPercent = percent;
                      OnNotifySent (new DownloadNotifyEventArgs (this, DownloadNotifyEventArgs.State.Download, (double) lastPercent));
                    }
                  } // while readline
                } // using
              } // try
              catch
              {
								downloadSucceeded = false;
                if (nRetry <= 1)
                {
                  throw;
                }
              } // try ... catch

							if ( downloadSucceeded )
							{
								break;
							}
						} // for ( for each retry )
          }
          catch (Exception e)
          {
            Trace.WriteException ("Error during firmware update!", e, "KDDuo", "CDL");
            throw new DeviceException (DeviceErrorCode.FirmwareDownloadFailed, e);
          }
				  finally
				  {
            // A final download notification at 100 is sent even when the download failed; if it
            // failed, the reconnect block is skipped and only the Exit notification follows.
            OnNotifySent (new DownloadNotifyEventArgs (this, DownloadNotifyEventArgs.State.Download, 100));
				  }

          try
          {
            // Switches back to normal communication, waits a second, runs the connect handling
            // again and reapplies the active config, so Bll4 setup, permission table and chip ids
            // are restored.
            OnNotifySent (new DownloadNotifyEventArgs (this, DownloadNotifyEventArgs.State.Reconnect, 0));
            // reconnect
            this._theDevice.SwitchCommunication (false);
            Thread.Sleep (1000);

            this.OnDeviceConnected ();
            if (this.ActiveConfig != null)
            {
						  this.ApplyConfig (this.ActiveConfig);
            }
          }
          catch (Exception e)
          {
            Trace.WriteException ("Error during reconnect after firmware update!", e, "KDDuo", "CDL");
            throw new DeviceException (DeviceErrorCode.FirmwareDownloadFailed, e);
          }
          finally
          {
            OnNotifySent (new DownloadNotifyEventArgs (this, DownloadNotifyEventArgs.State.Reconnect, 100));
          }
        }
        finally
        {
          // Exit is reported whether the update succeeded or failed.
          OnNotifySent (new DownloadNotifyEventArgs (this, DownloadNotifyEventArgs.State.Exit, 100));
          Thread.Sleep (100);
        }

        // The state setters run only when no exception escaped the update above.
        SetDeviceState (this._theDevice.DeviceState);
        SetPowerState (Oss.Devices.PowerState.Online);
        SetDeviceBusyState (Oss.Devices.DeviceBusyState.Idle);

				// When the config asks for it, the power state is set offline and back online so
				// listeners see a power state change after the update.
				if ( this.ActiveConfig != null && this.ActiveConfig.RaisePowerStateChangedEventAfterFirmwareUpdate )
				{
					SetPowerState (Oss.Devices.PowerState.OffOrOffline);
					Thread.Sleep (100);
					SetPowerState (Oss.Devices.PowerState.Online);
				}
      }

      Trace.Write ("Firmware update OK!", TraceLevel.Info, "KDDuo", "CDL");
      // Version info is traced again so the log shows the versions before and after the update.
      DeviceHelper.TraceDeviceVersionInfo (this._theDevice, TraceLevel.Info, "KDDuo", "CDL");

      Trace.Write ("KeyDetectorDuoDeviceSO.UpdateFirmware() finished", TraceLevel.Verbose, "KDDuo", "CDL");
    } // FirmwareUpdate

		#endregion IUpdatable
  }
}
