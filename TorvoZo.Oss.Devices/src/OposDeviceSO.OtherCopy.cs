/*
 * Drives an OPOS-style ticket printer/eraser that has a Bll4 data carrier unit, turning ticket,
 * print, erase, feed, eject and data carrier requests into calls on _theDevice and
 * _bll4DataCarrierAccess. Firmware handling, the automatic antenna scan and Bll4 config records
 * are left to derived classes. A production context held in _productionContext switches printing
 * into a deferred mode. InitializeTicketProduction creates it. PrintTicket, UpdatePrintBuffer and
 * WriteDataCarrier then load the buffer and record the imprint, barcode blocks and parameters.
 * ProduceNow prints, and FinalizeTicketProduction discards the context.
 */
using TorvoZo.Common.Trace;
using TorvoZo.Communications;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.Common.Time;
using TorvoZo.Oss.DataCarriers;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Trace = TorvoZo.Common.Trace.Trace;

namespace TorvoZo.Oss.Devices
{
  /// <summary>
  /// Neither _theDevice nor _bll4DataCarrierAccess is assigned in this class, and most members
  /// dereference them without a null check, so both must be set before any device operation runs.
  /// </summary>
  [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
  public abstract class OposDeviceSO : DeviceSO, IThermoPrinter, ITicketPrinter, IThermoEraser, ITicketEraser,
                                       IThermoHead, ITicketPositioner, ITicketProducer, ITicketPrinterDevice, IDataCarrierReader,
                                       IDataCarrierWriter, ITicketPrinter2, IUpdatable, IRFIDReader, IBll4Configurator
  {
    #region UPDATING
    
    #region FIELDS
    /// <summary>
    /// Hands back the inherited SerialNumber unchanged.
    /// </summary>
    public string DeviceSerialNumber
    {
      get
      {
        return SerialNumber;
      }
    }

    /// <summary>
    /// Built again on every read from SerialNumberInfo by DeviceHelper; nothing is cached.
    /// </summary>
    public string DeviceId
    {
      get
      {
        return DeviceHelper.CreateCompleteDeviceSerialNumber(SerialNumberInfo);
      }
    }
    #endregion

    #region EVENTS
    [Obsolete("do not use this event")]
    public event EventHandler<FirmwareUpdateChangedEventArgs> FirmwareUpdateChanged;
    #endregion

    #region METHODS
    /// <summary>
    /// Searches all subdirectories and passes useDirectoryVersion as false to the abstract
    /// three-argument overload.
    /// </summary>
    public Collection<FirmwareUpdate> CheckFirmwareUpdate(string directory)
    {
      return CheckFirmwareUpdate(directory, SearchOption.AllDirectories, false);
    }

    /// <summary>
    /// Same as the one-argument form, except the caller chooses the search depth;
    /// useDirectoryVersion is still false.
    /// </summary>
    public Collection<FirmwareUpdate> CheckFirmwareUpdate(string directory, SearchOption searchOption)
    {
      return CheckFirmwareUpdate(directory, searchOption, false);
    }
    #endregion
    #endregion  UPDATING

    #region METHODS (abstract)
    public abstract bool IsWirelessConnection();
    public abstract FileFilterCollection CreateFirmwareFileNameFilter();
    public abstract bool IsFirmwareFileNameCorrect(string fileName);
    public abstract bool CanHandleFirmwareFile(string fileName);
    public abstract Collection<FirmwareUpdate> CollectFirmwareUpdate(string directoryName, SearchOption searchOption);
    /// <summary>
    /// Both convenience overloads above end up here.
    /// </summary>
    public abstract Collection<FirmwareUpdate> CheckFirmwareUpdate(string directory, SearchOption searchOption,
                                                                   bool useDirectoryVersion);
    public abstract void UpdateFirmware(FirmwareUpdate firmwareUpdate);
    public abstract void UpdateFirmware(string fileName);
    public abstract void UpdateFirmware(string fileName, int subDeviceId);
    /// <summary>
    /// ReadDataCarrier calls this with the requested antennas and a timeout. A result of
    /// Bll4.ReadUnit.None is read as "nothing found" and becomes DeviceErrorCode.NoTicket; any
    /// other result is the unit used for the actual read.
    /// </summary>
    protected abstract Bll4.ReadUnit AutoScan3(Bll4.ReadUnit readUnit, int scanTimeout);

    public abstract List<Bll4ConfigRecord> GetConfigRecords();
    public abstract void SetConfigRecords(List<Bll4ConfigRecord> configRecords);
    public abstract void ClearConfigRecords();

    #endregion  METHODS (abstract)

    /// <summary>
    /// Device behind every print, erase, feed, eject and Bll4 configuration call. BaseDevice also
    /// returns it, and Dispose disposes it and sets it to null.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
    protected Opos _theDevice;
    /// <summary>
    /// Every data carrier read and write and every raw Bll4 command in this class passes through
    /// this object.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
    protected Bll4DataCarrierAccess _bll4DataCarrierAccess;
    /// <summary>
    /// Non-null exactly while a production runs, from InitializeTicketProduction until
    /// FinalizeTicketProduction. InProductionMode tests this, and several methods switch from
    /// immediate printing to recording when it is set.
    /// </summary>
    private OposProductionContext _productionContext;
    /// <summary>
    /// AvailablePositions returns this array itself, so a caller that changes an element changes
    /// what later callers see.
    /// </summary>
    private TicketPosition[] _availableTicketPositions = { TicketPosition.Manual, TicketPosition.Internal };
    /// <summary>
    /// Only the reference is readonly. SupportedTicketPositions hands out the array itself, so its
    /// single Internal entry can still be overwritten through it.
    /// </summary>
    private readonly TicketPosition[] _supportedTicketPositions = { TicketPosition.Internal };
    /// <summary>
    /// Lock object for reading, replacing and clearing _productionContext and for its imprint and
    /// barcode list.
    /// </summary>
    private Synchronizer _productionContextSynchronizer = new Synchronizer();

    #region METHODS (IThermoPrinter)
    /// <summary>
    /// Raised through OnDataCarrierRead, which fires it asynchronously.
    /// </summary>
    public event EventHandler<DataCarrierReadEventArgs> DataCarrierRead;
    #endregion

    #region MEMBERS [OVERRIDE]
    /// <summary>
    /// Runs Shutdown and releases the device only on the first explicit dispose. The finally makes
    /// sure base.Dispose still runs if Shutdown or the device's Dispose throws. Once the field is
    /// nulled, BaseDevice returns null.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      try
      {
        if (!Disposed)
        {
          if (disposing)
          {
            Shutdown();
            if (_theDevice != null)
            {
              _theDevice.Dispose();
              _theDevice = null;
            }
          }
        }
      }
      finally
      {
        base.Dispose(disposing);
      }
    }

    /// <summary>
    /// Returns null after disposal, because Dispose clears _theDevice.
    /// </summary>
    protected override BaseDevice BaseDevice
    {
      get
      {
        return _theDevice;
      }
    }

    /// <summary>
    /// The direct cast throws InvalidCastException when ActiveConfig holds a config of another
    /// type; a null ActiveConfig passes through as null.
    /// </summary>
    protected OposConfig MyActiveConfig
    {
      get
      {
        return (OposConfig)ActiveConfig;
      }
    }
    #endregion MEMBERS [OVERRIDE]



    #region METHODS [abstract]
    /// <summary>
    /// Accepts serial communication objects only, including any derived from SerialCommunication.
    /// </summary>
    public override bool IsValidDeviceComm(Communication comm)
    {
      return comm is SerialCommunication;
    }

    /// <summary>
    /// Checks that the config is an OposConfig, then applies the base settings. It then brings the
    /// Bll4 permission table and chip id list in line, and finally the print and erase intensities.
    /// Every exception in that sequence is traced and rethrown unchanged, so callers see the
    /// original type.
    /// </summary>
    protected override void ApplyConfig(DeviceConfig config)
    {
      if (config == null)
      {
        throw new ArgumentNullException("config", "config must not be a null instance");
      }
      var oposConfig = config as OposConfig;
      if (oposConfig == null)
      {
        throw new ArgumentException("Specified configuration must be of type OposConfig", "config");
      }

      #region TRACE
      Trace.Write("OposDeviceSO.ApplyConfig() entered", TraceLevel.Verbose, TraceGroup, "CDL");
      #endregion TRACE

      // In the Download state nothing is applied, not even base.ApplyConfig; the method only
      // traces a warning and returns normally.
      if (_theDevice.DeviceState == DeviceState.Download)
      {
        #region TRACE
        Trace.Write("OposDeviceSO.ApplyConfig() is in boot kernel mode!", TraceLevel.Warning, TraceGroup, "CDL");
        #endregion TRACE
        return;
      }

      try
      {
        base.ApplyConfig(config);
        DeviceHelper.CheckAndUpdatePermissionTable(oposConfig, _theDevice.Bll4Device, _theDevice.SerialNumber, "Opos");
        DeviceHelper.CheckAndUpdateChipIdCollection(oposConfig, _theDevice.Bll4Device, "Opos");

        #region INTENSITY

        // Read-compare-write: with the device at 100 and the config at 120, SetPrintIntensity(120)
        // is called; when both are equal, no set call is sent. Erase intensity follows the same
        // rule below.
        int intensity = _theDevice.GetPrintIntensity();

        if (intensity != oposConfig.PrintIntensityPercent)
        {
          _theDevice.SetPrintIntensity(oposConfig.PrintIntensityPercent);
        }

        intensity = _theDevice.GetEraseIntensity();

        if (intensity != oposConfig.EraseIntensityPercent)
        {
          _theDevice.SetEraseIntensity(oposConfig.EraseIntensityPercent);
        }
        #endregion
      }
      catch (Exception ex)
      {
        #region TRACE
        Trace.WriteException("OposDeviceSO.ApplyConfig()", ex, TraceGroup, "CDL");
        #endregion TRACE
        throw;
      }

      #region TRACE
      Trace.Write("OposDeviceSO.ApplyConfig() finished", TraceLevel.Verbose, TraceGroup, "CDL");
      #endregion TRACE
    }

    /// <summary>
    /// Bll4 and printer initialisation are skipped in the Download state. Otherwise the Bll4 unit
    /// is initialised before the printer.
    /// </summary>
    protected override void OnDeviceConnected()
    {
      base.OnDeviceConnected();

      if (_theDevice.DeviceState != DeviceState.Download)
      {
        _theDevice.InitBll4();
        _theDevice.InitPrinter();
      }
    }

    /// <summary>
    /// Any ticket left inside after initialisation is ejected, so the device starts with an empty
    /// slot.
    /// </summary>
    protected override void OnDeviceInitialized()
    {
      base.OnDeviceInitialized();
      if (_theDevice.IsTicketInserted())
      {
        _theDevice.EjectTicket();
      }
    }
    #endregion METHODS [abstract]

    /// <summary>
    /// Maps a media type to the antenna that can read it, based on the equipment flags. Cr80 and
    /// Credit give Internal if a keycard reader is fitted; Wristband gives External if a swatch
    /// reader is fitted. Any other type, or missing equipment, gives an empty array, never null.
    /// </summary>
    public DataCarrierReadWritePosition[] DetermineSingleReadPosition(TicketMediaType ticketMediaType)
    {
      var result = new DataCarrierReadWritePosition[0];
      switch (ticketMediaType)
      {
        case TicketMediaType.Cr80:
        case TicketMediaType.Credit:
          if ((Capabilities.Equipment & DeviceEquipment.KeycardReader) != 0)
          {
            result = new[] {DataCarrierReadWritePosition.Internal};
          }
          break;
        case TicketMediaType.Wristband:
          if ((Capabilities.Equipment & DeviceEquipment.SwatchReader) != 0)
          {
            result = new[] {DataCarrierReadWritePosition.External};
          }
          break;
      }
      return result;
    }

    /// <summary>
    /// The XML is traced only when a carrier is attached. args itself must not be null, because
    /// args.DataCarrier is read before the event fires.
    /// </summary>
    protected virtual void OnDataCarrierRead(DataCarrierReadEventArgs args)
    {
      #region TRACE
      if (args.DataCarrier != null)
      {
        Trace.Write("OposDeviceSO.OnDataCarrierRead: " + args.DataCarrier.Xml, TraceLevel.Verbose, TraceGroup, "CDL");
      }
      #endregion TRACE
      EventsHelper.FireAsync(DataCarrierRead, this, args);
    }

    /// <summary>
    /// Combines the antenna trigger with the ticket sensor. External is true only when triggered
    /// with no ticket inside; Internal is true only when triggered with a ticket inside. Any other
    /// position value, such as both flags combined, leaves the result false even though the read
    /// unit was queried.
    /// </summary>
    public bool IsDataCarrierPresent(DataCarrierReadWritePosition antenna)
    {
      bool result = false;
      Bll4.ReadUnit readUnit = GetBll4ReadUnit(new[] { antenna });
      bool triggered = _bll4DataCarrierAccess.IsDataCarrierPresent(readUnit);
      bool ticketPresent = _theDevice.IsTicketInserted();
      if (antenna == DataCarrierReadWritePosition.External)
      {
        result = triggered && !ticketPresent;
      }
      else if (antenna == DataCarrierReadWritePosition.Internal)
      {
        result = triggered ? ticketPresent : false;
      }
      return result;
    }

    /// <summary>
    /// feedParams is ignored; reading goes straight to the two-argument overload.
    /// </summary>
    public DataCarrierReadResult ReadDataCarrier(TicketFeedParams feedParams, DataCarrierReadParams readParams, int timeout)
    {
      return ReadDataCarrier(readParams, timeout);
    }

    /// <summary>
    /// Scans the requested antennas for up to timeout and reads from whichever unit responded. The
    /// NoTicket exception is thrown before the try block, so it is not wrapped. The
    /// NoDataCarrierRead DeviceException inside the try is not one of the caught types either, so
    /// it also propagates unchanged. Only OposDeviceException and Bll4DeviceException become
    /// DataCarrierReadError.
    /// </summary>
    public DataCarrierReadResult ReadDataCarrier(DataCarrierReadParams readParams, int timeout)
    {
      if (readParams == null)
      {
        throw new ArgumentNullException("readParams");
      }
      if (readParams.Technology == DataCarrierTechnology.None)
      {
        throw new ArgumentException("The read technology in the readParams must not be 0!", "readParams");
      }

      var result = new DataCarrierReadResult();
      Bll4.ReadUnit readUnit = GetBll4ReadUnit(readParams.ReadPositions);
      // inserted can be narrower than readUnit, for example InternalAntenna only when both
      // antennas were requested, and it is what the read below targets.
      Bll4.ReadUnit inserted = AutoScan3(readUnit, timeout);
      if (inserted == Bll4.ReadUnit.None)
      {
        throw new DeviceException(DeviceErrorCode.NoTicket);
      }

      try
      {
        DataCarrier dataCarrier = null;
        int nrOfRetries = readParams.RetriesOnError;
        // The serial-number-only path uses the secure flags and the ISO 14443A UID option, but no
        // technology or read flags.
        if (readParams.ReadOption == DataCarrierReadOption.SerialNumberOnly)
        {
          Bll4.SecureFlags secureReadFlags = Bll4DataCarrierAccess.CreateBll4SecureFlags(readParams.SecureReadOptions);
          bool iso14443AUidStandard = readParams.Iso14443AUidStandard;
          dataCarrier = _bll4DataCarrierAccess.ReadDataCarrierSerialNumberOnly(inserted, secureReadFlags, iso14443AUidStandard,
                                                                               nrOfRetries);
        }
        else
        {
          Bll4.Technology bll4Technology = GetBll4Technology(readParams.Technology);
          Bll4.ReadFlags bll4ReadFlags = GetBll4ReadFlags(readParams);
          Bll4.SecureFlags bll4SecureFlags = Bll4DataCarrierAccess.CreateBll4SecureFlags(readParams.SecureReadOptions);
          dataCarrier = _bll4DataCarrierAccess.ReadDataCarrierStandard(bll4Technology, inserted, bll4ReadFlags,
                                                                       bll4SecureFlags, nrOfRetries);
        }

        if (dataCarrier == null)
        {
          throw new DeviceException(DeviceErrorCode.NoDataCarrierRead);
        }

        result.AssignDataCarrier(dataCarrier);
        // Ejects only when asked and a ticket is sensed inside. An eject failure arrives as the
        // TicketEjectError DeviceException from Eject, which is not one of the caught types, so it
        // is not turned into DataCarrierReadError.
        if (readParams.Eject && IsTicketInPosition(TicketPosition.Internal))
        {
          Eject();
        }
      }
      catch (OposDeviceException ex)
      {
        throw new DeviceException(DeviceErrorCode.DataCarrierReadError, ex);
      }
      catch (Bll4DeviceException ex)
      {
        throw new DeviceException(DeviceErrorCode.DataCarrierReadError, ex);
      }
      return result;
    }

    /// <summary>
    /// ORs the antenna bits of every position together. [Internal, External] and a single combined
    /// Internal|External entry both give InternalAntenna|ExternalAntenna. Positions with neither
    /// bit add nothing, so an all-unknown list gives ReadUnit.None rather than an exception.
    /// </summary>
    private static Bll4.ReadUnit GetBll4ReadUnit(DataCarrierReadWritePosition[] positions)
    {
      if (positions == null)
      {
        throw new ArgumentNullException("positions", "read/write position instance must not be a null instance!");
      }
      if (positions.Length == 0)
      {
        throw new ArgumentException("list of read/write positions must not be ean empty list!", "positions");
      }

      var readUnit = Bll4.ReadUnit.None;
      foreach (var pos in positions)
      {
        if ((pos & DataCarrierReadWritePosition.Internal) != 0)
        {
          readUnit |= Bll4.ReadUnit.InternalAntenna;
        }
        if ((pos & DataCarrierReadWritePosition.External) != 0)
        {
          readUnit |= Bll4.ReadUnit.ExternalAntenna;
        }
      }
      return readUnit;
    }

    /// <summary>
    /// Starts from default write params and uses the production context's WriteParams instead only
    /// while a production runs and those params are non-null. The context is taken once as a locked
    /// snapshot.
    /// </summary>
    public void WriteDataCarrier(DataCarrier dataCarrier)
    {
      var dataCarrierWriteParams = new DataCarrierWriteParams();
      if (InProductionMode())
      {
        OposProductionContext context = ProductionContext;
        if (context.WriteParams != null)
        {
          dataCarrierWriteParams = context.WriteParams;
        }
      }
      WriteDataCarrier(dataCarrier, dataCarrierWriteParams);
    }

    /// <summary>
    /// Verification defaults to the config's VerifyBll, and writeParams.Verify overrides it when
    /// set. The chip is written only when the RF, free space or Mifare layers have pending updates
    /// and the identification is a DataCarrierDescriptor; other identifications only cause a
    /// warning trace, not an exception. Barcode layers are printed afterwards in every case.
    /// </summary>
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
      bool verifyWrite = MyActiveConfig.VerifyBll;
      if (writeParams.Verify.HasValue)
      {
        verifyWrite = writeParams.Verify.Value;
      }

      if (dataCarrier.HasPendingLayerUpdates(typeof (RFLayer), typeof (FreeSpaceLayer), typeof (MifareLayer)))
      {
        // cannot write other identifications than the DataCarrierDescriptor
        if (dataCarrier.Identification is DataCarrierDescriptor)
        {
          _bll4DataCarrierAccess.Write(dataCarrier, verifyWrite);
        }
        else
        {
          #region TRACE
          Trace.Write("OposDeviceSO.WriteDataCarrier() - pending updates detected that cannot be written to the data carrier!!!", TraceLevel.Warning, TraceGroup, "CDL");
          #endregion TRACE
        }
      }

      SendBarcodeLayer(dataCarrier);
    }

    /// <summary>
    /// Only barcode layers marked LayerAction.ToWrite with non-empty data are passed on, because
    /// the single-layer overload throws on empty data.
    /// </summary>
    private void SendBarcodeLayer(DataCarrier dataCarrier)
    {
      IList<BarcodeLayer> barcodeLayers = dataCarrier.RetrieveLayers<BarcodeLayer>(LayerAction.ToWrite);
      foreach (BarcodeLayer barcodeLayer in barcodeLayers)
      {
        if (barcodeLayer.GetData().Length != 0)
        {
          SendBarcodeLayer(barcodeLayer);
        }
      }
    }

    /// <summary>
    /// Only ITF symbology is accepted. The block is drawn at once, and in production mode it is
    /// also recorded, so ProduceNowImpl can draw it again after a warm-up retry. A null block, for
    /// an Inactive print direction, draws and records nothing.
    /// </summary>
    private void SendBarcodeLayer(BarcodeLayer barcodeLayer)
    {
      if (barcodeLayer == null)
      {
        throw new ArgumentException("no barcode data found", "barcodeBlock");
      }
      if (barcodeLayer.BarcodeSymbology != BarcodeSymbology.ITF)
      {
        throw new ArgumentException("invalid barcode symbology", "barcodeBlock");
      }
      if (barcodeLayer.GetData().Length == 0)
      {
        throw new ArgumentException("invalid barcode length", "barcodeBlock");
      }

      // determine data to print
      TicketPrinterCapabilities caps = Capabilities.PrintingCaps;
      var barcodeBlock = GetOposBarcodeBlock(barcodeLayer.GetData(), barcodeLayer.WritePosition, caps);
      if (barcodeBlock != null)
      {
        _theDevice.DrawBarcode(barcodeBlock);
        if (InProductionMode())
        {
          lock (_productionContextSynchronizer)
          {
            _productionContext.BarcodeBlocks.Add(barcodeBlock);
          }
        }
      }
    }

    /// <summary>
    /// Saves the current print intensity and applies the requested one, truncated to int, so 120.7
    /// becomes 120. It then clears the buffer, dithers and loads the bitmap, and prints. The
    /// finally restores the saved intensity even when printing throws.
    /// </summary>
    private void PrintTicketUncovered(Bitmap imprint, TicketPrintParams printParams)
    {
      if (imprint == null)
      {
        throw new ArgumentNullException("imprint");
      }
      if (printParams == null)
      {
        throw new ArgumentNullException("printParams");
      }

      // remember old settings
      int intensity = _theDevice.GetPrintIntensity();
      try
      {
        if (printParams.PrintIntensity != null)
        {
          var oposIntensity = (int) printParams.PrintIntensity.Value;
          _theDevice.SetPrintIntensity(oposIntensity);
        }
        _theDevice.ClearBWBuffer();
        DeviceHelper.DitherBitmap(imprint, "Opos");
        _theDevice.UpdateBWBuffer(imprint);
        _theDevice.PrintBWBuffer();
      }
      finally
      {
        _theDevice.SetPrintIntensity(intensity);
      }
    }

    /// <summary>
    /// In production mode the dithered bitmap is loaded into the buffer without clearing it first
    /// and without printing, and the params and imprint are kept for ProduceNow. Outside production
    /// it prints immediately.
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

      if (InProductionMode())
      {
        DeviceHelper.DitherBitmap(imprint, "Opos");            
        _theDevice.UpdateBWBuffer(imprint);
        lock (_productionContextSynchronizer)
        {
          _productionContext.PrintParams = printParams;
          _productionContext.Imprint = imprint;
        }
      }else
      {
        PrintTicketUncovered(imprint, printParams);
      }
    }

    public void PrintTestCard(TicketTestCardParams printParams)
    {
        
    }

    /// <summary>
    /// Forwards straight to the device buffer; production context state is left as is.
    /// </summary>
    public void ClearPrintBuffer()
    {
      _theDevice.ClearBWBuffer();
    }

    /// <summary>
    /// Loads without printing. In production mode the imprint is also remembered, so ProduceNowImpl
    /// can reload it after a warm-up retry.
    /// </summary>
    public void UpdatePrintBuffer(Bitmap imprint)
    {
      if (imprint == null)
      {
        throw new ArgumentNullException("imprint", "bitmap must not be null");
      }

      DeviceHelper.DitherBitmap(imprint, "Opos");
      _theDevice.UpdateBWBuffer(imprint);

      if (InProductionMode())
      {
        lock (_productionContextSynchronizer)
        {
          _productionContext.Imprint = imprint;
        }
      }
    }

    /// <summary>
    /// In production mode only the params are stored, outside the lock, and Ejected stays false.
    /// Otherwise whatever the buffer already holds is printed and Ejected is reported true;
    /// printParams is not used on that path.
    /// </summary>
    public TicketPrintResult PrintTicket(TicketPrintParams printParams)
    {
      var result = new TicketPrintResult();
      if (InProductionMode())
      {
        _productionContext.PrintParams = printParams;
      }
      else
      {
        _theDevice.PrintBWBuffer();
        result.Ejected = true;
      }
      return result;
    }

    /// <summary>
    /// Comes from the device capabilities, not from CreateTicketPrinterCapabilities directly.
    /// </summary>
    public TicketPrinterCapabilities TicketPrinterCapabilities
    {
      get
      {
        return Capabilities.PrintingCaps;
      }
    }

    /// <summary>
    /// Takes size and resolution from the device and uses fixed offsets and an intensity range of
    /// 50 to 150 for both print and erase. GetOposBarcodeBlock treats HorizontalOffset as
    /// millimetres.
    /// </summary>
    protected TicketPrinterCapabilities CreateTicketPrinterCapabilities()
    {
      return new TicketPrinterCapabilities
               {
                 BitsPerPixel = _theDevice.BitsPerPixel,
                 Width = _theDevice.Width,
                 Height = _theDevice.Height,
                 HorizontalResolution = _theDevice.HorizontalResolution,
                 VerticalResolution = _theDevice.VerticalResolution,
                 HorizontalOffset = -3,
                 VerticalOffset = -35,
                 ValidPrintIntensities = new Range<float>(50, 150),
                 ValidEraseIntensities = new Range<float>(50, 150),
               };
    }

    /// <summary>
    /// Runs the erase and reports the ticket as ejected. On PrintingModuleError it reads the
    /// preheat temperature: 60 or less is reported as ThermoHeadOverheated, otherwise the original
    /// exception is rethrown. Every other OposDeviceException is rethrown unchanged.
    /// </summary>
    public TicketEraseResult EraseTicketImpl(TicketEraseParams eraseParams)
    {
      if (eraseParams == null)
      {
        throw new ArgumentNullException("eraseParams", "The specified erase params must not be a null reference!");
      }
      var result = new TicketEraseResult();
      try
      {
        if (_productionContext != null)
        {
          EraseTicketUncovered(eraseParams);
          result.Ejected = true;
        }
        else
        {
          EraseTicketUncovered(eraseParams);
          result.Ejected = true;
        }
      }
      catch (OposDeviceException ex)
      {
        if (ex.OposErrorCode == OposErrorCode.PrintingModuleError)
        {
          #region CHECK FOR OVERHEATED THERMO HEAD
          int currentTemperature = _theDevice.GetCurrentPreheatTemp();
          if (currentTemperature <= 60)
          {
            throw new OposDeviceException(OposErrorCode.ThermoHeadOverheated);
          }
          #endregion CHECK FOR OVERHEATED THERMO HEAD
          throw;
        }
        else
        {
          throw;
        }
      }
      return result;
    }

    /// <summary>
    /// Same save, override and restore pattern as printing: the erase intensity in force before the
    /// call is restored in the finally, even when the erase fails.
    /// </summary>
    private void EraseTicketUncovered(TicketEraseParams eraseParams)
    {
      int intensity = _theDevice.GetEraseIntensity();
      try
      {
        if (eraseParams.EraseIntensity != null)
        {
          var oposIntensity = (int) eraseParams.EraseIntensity.Value;
          _theDevice.SetEraseIntensity(oposIntensity);
        }
        _theDevice.EraseTicketImpl();
      }
      finally
      {
        _theDevice.SetEraseIntensity(intensity);
      }
    }

    /// <summary>
    /// Retries on ThermoHeadWarmingUp. It enables warm-up, raises ErrorDetected with Retry/Cancel
    /// buttons, and for either Retry or Cancel waits via WaitUntilTemperatureStabilized(3500) and
    /// tries again. Any other dialog result rethrows. The preheating state seen at entry is
    /// restored in the finally whichever way the loop ends.
    /// </summary>
    public TicketEraseResult EraseTicket(TicketEraseParams eraseParams)
    {
      var result = new TicketEraseResult();
      bool enabledState = _theDevice.IsPreheatingEnabled();
      try
      {
        bool retry = false;
        do
        {
          try
          {
            retry = false;
            result = EraseTicketImpl(eraseParams);
          }
          catch (OposDeviceException ex)
          {
            if (ex.OposErrorCode == OposErrorCode.ThermoHeadWarmingUp)
            {
              _theDevice.EnablePrinterWarmUp(true);
              var deviceException = new DeviceException(DeviceErrorCode.DeviceWarmingUp, ex);
              var args = new ErrorDetectedEventArgs(this, deviceException, MessageBoxButtons.RetryCancel);
              OnErrorDetected(args);
              if (args.DialogResult == DialogResult.Cancel || args.DialogResult == DialogResult.Retry)
              {
                _theDevice.WaitUntilTemperatureStabilized(3500);
                retry = true;
                // In a do-while, continue jumps to the while test, which is true here, so the
                // erase runs again.
                continue;
              }
            }
            throw;
          }
        } while (retry);
      }
      finally
      {
        _theDevice.EnablePrinterWarmUp(enabledState);
      }
      return result;
    }

    public TicketPosition[] AvailablePositions
    {
      get
      {
        return _availableTicketPositions;
      }
    }

    /// <summary>
    /// Manual is reported as the default, while the parameterless Eject uses Front; both reach the
    /// same EjectTicket call.
    /// </summary>
    public TicketPosition DefaultEjectPosition
    {
      get
      {
        return TicketPosition.Manual;
      }
    }

    /// <summary>
    /// Uses the configured manual feed timeout.
    /// </summary>
    public void Feed(TicketPosition source)
    {
      int feedTimeout = MyActiveConfig.ManualFeedTimeout;
      Feed(source, feedTimeout);
    }

    /// <summary>
    /// source is not used; this only waits for a ticket to appear inside. The internal sensor is
    /// polled every 44 ms until a ticket is found or TimeHelper reports the timeout expired. The
    /// do-while checks at least once even with a zero timeout, and NoTicket is thrown if no ticket
    /// was seen.
    /// </summary>
    public void Feed(TicketPosition source, int timeout)
    {
      bool ticketPresent = false;
      DateTime startTime = DateTime.Now;
      do
      {
        if (IsTicketInPosition(TicketPosition.Internal))
        {
          ticketPresent = true;
          break;
        }
        Thread.Sleep(44);
      } while (!TimeHelper.IsTimeExpired(startTime, timeout));

      if (!ticketPresent)
      {
        throw new DeviceException(DeviceErrorCode.NoTicket);
      }
    }

    /// <summary>
    /// A timeout in feedParams overrides the configured one; FeedPosition is passed on, but the
    /// two-argument Feed does not use it.
    /// </summary>
    public void Feed(TicketFeedParams feedParams)
    {
      int feedTimeout = MyActiveConfig.ManualFeedTimeout;
      if (feedParams.FeedTimeout.HasValue)
      {
        feedTimeout = feedParams.FeedTimeout.Value;
      }
      Feed(feedParams.FeedPosition, feedTimeout);
    }

    public void Eject()
    {
      Eject(TicketPosition.Front);
    }

    /// <summary>
    /// Falls back to Front when no eject position is given.
    /// </summary>
    public void Eject(TicketEjectParams ejectParams)
    {
      if (ejectParams == null)
      {
        throw new ArgumentNullException("ejectParams");
      }
      if (ejectParams.EjectPosition.HasValue)
      {
        Eject(ejectParams.EjectPosition.Value);
      }
      else
      {
        Eject(TicketPosition.Front);
      }
    }


    /// <summary>
    /// Front and Manual both eject the same way; any other destination throws
    /// MessageInvalidParameter. That exception is caught by the DeviceException handler below, so
    /// callers always see TicketEjectError wrapping either the parameter error or the device error.
    /// </summary>
    public void Eject(TicketPosition destination)
    {
      try
      {
        switch (destination)
        {
          case TicketPosition.Front:
          case TicketPosition.Manual:
            _theDevice.EjectTicket();
            break;
          default:
            throw new DeviceException(DeviceErrorCode.MessageInvalidParameter,
                                      string.Format(CultureInfo.InvariantCulture,
                                                    "Eject ticket: invalid destination ({0})",
                                                    destination));
        }
      }
      catch (OposDeviceException ex)
      {
        throw new DeviceException(DeviceErrorCode.TicketEjectError, ex);
      }
      catch (DeviceException ex)
      {
        throw new DeviceException(DeviceErrorCode.TicketEjectError, ex);
      }
    }

    /// <summary>
    /// Only the Internal position has a sensor here; every other position reports false without
    /// touching the device.
    /// </summary>
    public bool IsTicketInPosition(TicketPosition position)
    {
      bool ticketInPosition = false;
      if (position == TicketPosition.Internal)
      {
        ticketInPosition = _theDevice.IsTicketInserted();
      }
      return ticketInPosition;
    }

    /// <summary>
    /// With suppressException set, a DeviceException yields false; other exception types always
    /// propagate.
    /// </summary>
    public bool IsTicketInPosition(TicketPosition position, bool suppressException)
    {
      bool result = false;
      try
      {
        result = IsTicketInPosition(position);
      }
      catch (DeviceException)
      {
        if (!suppressException)
        {
          throw;
        }
      }
      return result;
    }

    /// <summary>
    /// Stops at the first position holding a ticket. An empty list gives false. With a null list
    /// the foreach throws NullReferenceException.
    /// </summary>
    public bool IsTicketInPosition(IList<TicketPosition> positionList, bool suppressException)
    {
      bool result = false;
      foreach (var position in positionList)
      {
        result = IsTicketInPosition(position, suppressException);
        if (result)
        {
          break;
        }
      }
      return result;
    }

    public TicketPosition[] SupportedTicketPositions
    {
      get
      {
        return _supportedTicketPositions;
      }
    }

    /// <summary>
    /// Integer division truncates toward zero: 57 gives 5, 9 gives 0.
    /// </summary>
    public int WarmUpState
    {
      get
      {
        int temperature = _theDevice.GetPreheatState();
        return temperature / 10;
      }
    }

    public bool IsWarmUpEnabled()
    {
      return _theDevice.IsPreheatingEnabled();
    }

    public void SetWarmUpEnabled(bool enable)
    {
      _theDevice.EnablePrinterWarmUp(enable);
    }


    public void ClearPermissionTable()
    {
      _theDevice.Bll4Device.ClearPermissionTable();
    }

    #region METHODS [IBll4Configurator]
    /// <summary>
    /// Clears before setting, whereas ApplyPermissionTable below sets without clearing first.
    /// </summary>
    public void SetPermissionTable(Bll4PermissionTable table)
    {
      _theDevice.Bll4Device.ClearPermissionTable();
      _theDevice.Bll4Device.SetPermissionTable(table);
    }

    public void ApplyPermissionTable(Bll4PermissionTable table)
    {
      _theDevice.Bll4Device.SetPermissionTable(table);
    }

    public void ClearChipIds()
    {
      _theDevice.Bll4Device.ClearChipIds();
    }

    /// <summary>
    /// SetChipIds and ApplyChipIds both pass the array straight to SpecifyChipIds, and neither
    /// clears the existing ids first.
    /// </summary>
    public void SetChipIds(params int[] chipIds)
    {
      _theDevice.Bll4Device.SpecifyChipIds(chipIds);
    }

    public void ApplyChipIds(params int[] chipIds)
    {
      _theDevice.Bll4Device.SpecifyChipIds(chipIds);
    }
    #endregion METHODS [IBll4Configurator]

    #region METHODS [Bll4Commands]
    /// <summary>
    /// Raw Bll4 commands below are direct pass-throughs, with no argument checks or exception
    /// wrapping.
    /// </summary>
    public uint GetId()
    {
      return _bll4DataCarrierAccess.GetId();
    }

    public byte[] SendIsoCommand(byte[] isoCommand)
    {
      return _bll4DataCarrierAccess.SendIsoCommand(isoCommand);
    }

    public Bll4.TransactionCounter ReadTransactionCounter(Bll4.ReadUnit antenna)
    {
      return _bll4DataCarrierAccess.ReadTransactionCounter(antenna);
    }

    public Bll4.OnlineId ReadOnlineId(Bll4.ReadUnit antenna, Bll4.OnlineIdReadFlags options)
    {
      return _bll4DataCarrierAccess.ReadOnlineId(antenna, options);
    }

    public PhysicalCardDataCollection ReadCardData(Bll4.ReadUnit antenna, Bll4.ReadFlags options)
    {
      return _bll4DataCarrierAccess.ReadCardData(antenna, options);
    }

    public PhysicalCardDataCollection ReadCardData(PhysicalCardDataCollection cardDatas)
    {
      return _bll4DataCarrierAccess.ReadCardData(cardDatas);
    }

    #region  METHODS [FREESPACE LAYER]
    /// <summary>
    /// Free-space directory and layer calls go straight to the data carrier access object.
    /// </summary>
    public Bll4.FreeSpaceDirectory ReadFreeSpaceDirectory(uint chipId, ulong serialNumber, Bll4.ReadUnit readUnit)
    {
      return _bll4DataCarrierAccess.ReadFreeSpaceDirectory(chipId, serialNumber, readUnit);
    }

    public Bll4.FreeSpaceLayer ReadFreeSpaceLayer(Bll4.FreeSpaceDirectory directory,
                                                  Bll4.FreeSpaceDirectoryEntry directoryEntry)
    {
      return _bll4DataCarrierAccess.ReadFreeSpaceLayer(directory, directoryEntry);
    }

    public void WriteLayer(Bll4.FreeSpaceDirectory directory, byte directoryFlags, int layerNumber, Date? expirationDate,
                           byte[] layerData)
    {
      _bll4DataCarrierAccess.WriteFreeSpaceLayer(directory, directoryFlags, layerNumber, expirationDate, layerData);
    }
    
    [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId="Flags")]
    public int CreateLayer(Bll4.FreeSpaceDirectory directory, byte directoryFlags, Date? expirationDate, byte[] layerData)
    {
      return _bll4DataCarrierAccess.CreateFreeSpaceLayer(directory, directoryFlags, expirationDate, layerData);
    }

    public void DeleteLayer(Bll4.FreeSpaceDirectory directory, int layerNumber)
    {
      _bll4DataCarrierAccess.DeleteFreeSpaceLayer(directory, layerNumber);
    }
    #endregion  METHODS [FREESPACE LAYER]

    #region METHODS [NATIVE LAYER]
    /// <summary>
    /// Native layer calls go straight to the data carrier access object.
    /// </summary>
    public Bll4.Directory ReadDirectory(Bll4.ReadUnit antenna)
    {
      return _bll4DataCarrierAccess.ReadDirectory(antenna);
    }

    public Bll4.Layer ReadLayer(Bll4.Directory directory, int layerNumber)
    {
      return _bll4DataCarrierAccess.ReadLayer(directory, layerNumber);
    }

    public void WriteLayer(Bll4.Directory directory, int layerNumber, int applicationNumber, int companyNumber, Bll4.LayerData layerData, Bll4.WriteFlags writeFlags)
    {
      _bll4DataCarrierAccess.WriteTorvoZoLayer(directory, layerNumber, applicationNumber, companyNumber, layerData,
                                               writeFlags);
    }

    public int CreateLayer(Bll4.Directory directory, int applicationNumber, int companyNumber, Bll4.LayerData layerData,
                           Bll4.WriteFlags writeFlags)
    {
      return _bll4DataCarrierAccess.CreateTorvoZoLayer(directory, applicationNumber, companyNumber, layerData, writeFlags);
    }

    public void DeleteLayer(Bll4.Directory directory, int layerNumber)
    {
      _bll4DataCarrierAccess.DeleteTorvoZoLayer(directory, layerNumber);
    }

    #endregion METHODS [NATIVE LAYER]
    #endregion METHODS [Bll4Commands]

    #region METHODS

    /// <summary>
    /// Conversion of read params into Bll4 flags is left entirely to Bll4DataCarrierAccess.
    /// </summary>
    private static Bll4.ReadFlags GetBll4ReadFlags(DataCarrierReadParams readParams)
    {
      return Bll4DataCarrierAccess.CreateBll4ReadFlags(readParams);
    }

    private static Bll4.Technology GetBll4Technology(DataCarrierTechnology technology)
    {
      return Bll4DataCarrierAccess.CreateBll4TechnologyFlags(technology);
    }

    /// <summary>
    /// Reads two hex digits per byte, case-insensitive: "0aFF" gives {0x0A, 0xFF}. Null or empty
    /// input throws ArgumentNullException and an odd length throws ArgumentOutOfRangeException. A
    /// non-hex pair makes Convert.ToByte throw FormatException.
    /// </summary>
    protected static byte[] ConvertHexStringToByteArray(string str)
    {
      if (string.IsNullOrEmpty(str))
      {
        throw new ArgumentNullException("str");
      }
      if ((str.Length % 2) != 0)
      {
        throw new ArgumentOutOfRangeException("str", "String length must be a multiple of 2!");
      }

      var result = new byte[str.Length / 2];
      for (var i = 0; i < str.Length / 2; i++)
      {
        result[i] = Convert.ToByte(str.Substring(i * 2, 2), 16);
      }
      return result;
    }

    /// <summary>
    /// Uses only the file name part. It requires a "TM" prefix and the text after the first dot
    /// from index 2 on to be "x70", both case-insensitive, and that dot at index 7 or later. The
    /// version is taken as two-digit pairs at indexes 2, 4 and 6: "TM010203.x70" gives 1.2.3.
    /// Failed checks return null. Non-digit characters in those pairs make Int32.Parse throw.
    /// </summary>
    private static Version GetVersionFromFirmwareFileName(string pathName)
    {
      const int FirmwareVersionBeginPos = 2;
      string fileName = Path.GetFileName(pathName);
      int dotIndex = fileName.IndexOf('.', FirmwareVersionBeginPos);
      if (dotIndex == -1 || dotIndex < 7)
      {
        return null;
      }

      if (String.Compare(fileName.Substring(0, 2), "TM", StringComparison.OrdinalIgnoreCase) != 0)
      {
        return null;
      }
      if (String.Compare(fileName.Substring(dotIndex + 1), "x70", StringComparison.OrdinalIgnoreCase) != 0)
      {
        return null;
      }

      string major = fileName.Substring(FirmwareVersionBeginPos, 2);
      string minor = fileName.Substring(FirmwareVersionBeginPos + 2, 2);
      string rev = fileName.Substring(FirmwareVersionBeginPos + 4, 2);

      return new Version(Int32.Parse(major, CultureInfo.InvariantCulture), Int32.Parse(minor, CultureInfo.InvariantCulture),
                         Int32.Parse(rev, CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// Turns barcode data and an optional placement in millimetres into a printer block in dots,
    /// using resolution divided by 25.4 (millimetres per inch). The total barcode width in
    /// millimetres comes from the data length.
    /// </summary>
    private static OposBarcodeBlock GetOposBarcodeBlock(byte[] barcodeData, BarcodePosition barcodePos,
                                                        TicketPrinterCapabilities caps)
    {
      if (barcodeData == null)
      {
        throw new ArgumentNullException("barcodeData");
      }
      if (caps == null)
      {
        throw new ArgumentNullException("caps");
      }


      OposBarcodeBlock result = null;

      // total width is in [mm]
      float barcodeWidth = DataCarrierHelper.CalculateI2Of5BarcodeWidth(barcodeData.Length, 0.254F, 2.5F);

      if (barcodePos == null)
      {
        // With no placement, the barcode is centred on X = 192 dots. At a resolution of 203, a 30
        // mm barcode is about 239.8 dots wide, so posX = 192 - 119.9 = 72.1, rounded to 72. Y is
        // 68 and height 80 dots.
        float width = barcodeWidth * caps.HorizontalResolution / 25.4F;
        const Opos.BarcodeDirection direction = Opos.BarcodeDirection.LeftToRight;
        float posX = 192F - width / 2;
        float posY = 68F;
        const float height = 80F;

        result = new OposBarcodeBlock
                   {
                     BlockData = barcodeData,
                     PositionX = (int)Math.Round(posX),
                     PositionY = (int)Math.Round(posY),
                     Height = (int)Math.Round(height),
                     PrintDirection = direction
                   };
      }
      else
      {
        // An Inactive direction leaves result null, so nothing is drawn.
        if (barcodePos.PrintDirection != DataCarriers.BarcodeDirection.Inactive)
        {
          float posX = barcodePos.X;
          float posY = barcodePos.Y;

          // Near keeps X/Y as given. Center moves the start by half the spare width and Far by all
          // of it, along the print direction. With a 40 mm slot and a 30 mm barcode, Center
          // LeftToRight adds 5 mm to X and Far adds 10 mm; RightToLeft subtracts instead, and
          // TopDown/BottomUp shift Y.
          if (barcodePos.Alignment != StringAlignment.Near)
          {
            // move 'barcodePos' so that it is aligned at 'posX'
            if (barcodePos.Alignment == StringAlignment.Center)
            {
              if (barcodePos.PrintDirection == DataCarriers.BarcodeDirection.LeftToRight)
              {
                posX += (barcodePos.Width - barcodeWidth) / 2;
              }
              else if (barcodePos.PrintDirection == DataCarriers.BarcodeDirection.RightToLeft)
              {
                posX -= (barcodePos.Width - barcodeWidth) / 2;
              }
              else if (barcodePos.PrintDirection == DataCarriers.BarcodeDirection.TopDown)
              {
                posY += (barcodePos.Width - barcodeWidth)/2;
              }
              else if (barcodePos.PrintDirection == DataCarriers.BarcodeDirection.BottomUp)
              {
                posY -= (barcodePos.Width - barcodeWidth)/2;
              }
            }
            else if (barcodePos.Alignment == StringAlignment.Far)
            {
              if (barcodePos.PrintDirection == DataCarriers.BarcodeDirection.LeftToRight)
              {
                posX += barcodePos.Width - barcodeWidth;
              }
              else if (barcodePos.PrintDirection == DataCarriers.BarcodeDirection.RightToLeft)
              {
                posX -= barcodePos.Width - barcodeWidth;
              }
              else if (barcodePos.PrintDirection == DataCarriers.BarcodeDirection.TopDown)
              {
                posY += barcodePos.Width - barcodeWidth;
              }
              else if (barcodePos.PrintDirection == DataCarriers.BarcodeDirection.BottomUp)
              {
                posY -= barcodePos.Width - barcodeWidth;
              }
            }
          }

          // Example at a resolution of 203, posY 20 and height 10: (85.725 - 20) * 203 / 25.4
          // gives 525.28. Subtracting the 79.92-dot height leaves 445.36, and the base vertical
          // offset further down lowers it by 23 to 422.
          float height = barcodePos.Height;
          float barcodeHeightInPixel = height * caps.VerticalResolution / 25.4F;
          float printPosX = posX * caps.HorizontalResolution / 25.4F;
          float printPosY = (85.725F - posY) * caps.VerticalResolution / 25.4F - barcodeHeightInPixel;

          // TopDown and BottomUp keep LeftToRight and the generic coordinates computed above,
          // because only the two horizontal directions are handled below.
          Opos.BarcodeDirection dir = Opos.BarcodeDirection.LeftToRight;

          // The printer's drawing origin is always at the outer left corner.
          // The printDirection defines the drawing direction (from this origin)
          if (barcodePos.PrintDirection == DataCarriers.BarcodeDirection.LeftToRight)
          {
            dir = Opos.BarcodeDirection.LeftToRight;
            printPosX = posX * caps.HorizontalResolution / 25.4F;
            printPosY = (85.725F - posY) * caps.VerticalResolution / 25.4F - barcodeHeightInPixel;
          }
          else if (barcodePos.PrintDirection == DataCarriers.BarcodeDirection.RightToLeft)
          {
            dir = Opos.BarcodeDirection.RightToLeft;
            printPosX = posX * caps.HorizontalResolution / 25.4F;
            printPosY = (85.725F - posY) * caps.VerticalResolution / 25.4F + barcodeHeightInPixel;
          }

          // absolute horizontal print offset
          printPosX += (int)(caps.HorizontalOffset * caps.HorizontalResolution / 25.4F);

          // base vertical offset
          printPosY += (int)(-3 * caps.VerticalResolution / 25.4F);

          // convert height from [mm] to [pixel]
          // (8 pixel per 1 mm)
          float printHeight = height / 0.125F;

          result = new OposBarcodeBlock
                     {
                       BlockData = barcodeData,
                       PositionX = (int)Math.Round(printPosX),
                       PositionY = (int)Math.Round(printPosY),
                       Height = (int)Math.Round(printHeight),
                       PrintDirection = dir
                     };
        }
      }
      return result;
    }

    /// <summary>
    /// The context is replaced under the lock, so InProductionMode and ProductionContext never
    /// observe a partial update.
    /// </summary>
    private void AssignNewProductionContext(OposProductionContext productionContext)
    {
      lock (_productionContextSynchronizer)
      {
        _productionContext = productionContext;
      }
    }

    /// <summary>
    /// Empties the imprint and barcode list before dropping the context. The context must exist,
    /// because it is dereferenced without a null check.
    /// </summary>
    private void ClearProductionContext()
    {
      lock (_productionContextSynchronizer)
      {
        _productionContext.Imprint = null;
        _productionContext.BarcodeBlocks.Clear();
        _productionContext = null;
      }
    }

    /// <summary>
    /// The lock gives a consistent read of the field, but production mode can still begin or end
    /// right after this returns.
    /// </summary>
    public bool InProductionMode()
    {
      bool result;
      lock (_productionContextSynchronizer)
      {
        result = (_productionContext != null);
      }
      return result;
    }

    /// <summary>
    /// Returns a snapshot taken under the lock; callers work on that reference even if the field
    /// changes afterwards.
    /// </summary>
    private OposProductionContext ProductionContext
    {
      get
      {
        OposProductionContext result;
        lock (_productionContextSynchronizer)
        {
          result = _productionContext;
        }
        return result;
      }
    }

    /// <summary>
    /// Sorts the parameters by runtime type. A later entry of the same type replaces an earlier
    /// one, null or unrecognised entries are skipped, and missing kinds get fresh default
    /// instances. The InvalidOperationException blocks starting a second production while one is
    /// active.
    /// </summary>
    public void InitializeTicketProduction(params ProductionParamsBase[] prodParamsList)
    {
      if (prodParamsList == null)
      {
        throw new ArgumentNullException("prodParamsList", "production params must not be a null reference!");
      }
      if (InProductionMode())
      {
        throw new InvalidOperationException("a ticket production is still running!");
      }

      var prodParams = new ProductionParams();
      var writeParams = new DataCarrierWriteParams();
      var printParams = new TicketPrintParams();
      var eraseParams = new TicketEraseParams();
      for (int i = 0; i < prodParamsList.Length; i++)
      {
        if (prodParamsList[i] is ProductionParams)
        {
          prodParams = (ProductionParams)prodParamsList[i];
        }
        else if (prodParamsList[i] is DataCarrierWriteParams)
        {
          writeParams = (DataCarrierWriteParams)prodParamsList[i];
        }
        else if (prodParamsList[i] is TicketPrintParams)
        {
          printParams = (TicketPrintParams)prodParamsList[i];
        }
        else if (prodParamsList[i] is TicketEraseParams)
        {
          eraseParams = (TicketEraseParams)prodParamsList[i];
        }
      }

      var prodContext = new OposProductionContext(prodParams, writeParams, printParams, eraseParams);
      AssignNewProductionContext(prodContext);
    }

    /// <summary>
    /// Prints only when the stored print params include PrintTicket and a ticket is inside.
    /// Otherwise it returns quietly without error. The print intensity is overridden for the run
    /// and restored in the finally, but the context is left in place for FinalizeTicketProduction
    /// to clear.
    /// </summary>
    public void ProduceNow()
    {
      OposProductionContext context = ProductionContext;
      if (context == null)
      {
        throw new DeviceException(DeviceErrorCode.DeviceError, @"method 'OposDevcie.InitProduction()' not called!");
      }

      if (context.PrintParams != null &&
          ((context.PrintParams.PrintAction & TicketPrintAction.PrintTicket) != 0))
      {
        bool ticketPresent = IsTicketInPosition(TicketPosition.Internal);
        if (ticketPresent)
        {
          // remember old settings
          int intensity = _theDevice.GetPrintIntensity();
          try
          {
            if (context.PrintParams != null)
            {
              if (context.PrintParams.PrintIntensity != null)
              {
                var oposIntensity = (int) context.PrintParams.PrintIntensity.Value;
                _theDevice.SetPrintIntensity(oposIntensity);
              }
            }

            ProduceNowImpl(context);
          }
          finally
          {
            _theDevice.SetPrintIntensity(intensity);
          }
        }
      }
    }

    /// <summary>
    /// Prints the prepared buffer. On ThermoHeadWarmingUp it raises ErrorDetected; for Retry or
    /// Cancel it reloads the stored imprint, redraws every recorded barcode block, disables warm-up
    /// and prints again, and any other answer rethrows. The preheating state from entry is restored
    /// in the finally.
    /// </summary>
    private void ProduceNowImpl(OposProductionContext context)
    {
      bool enabledState = _theDevice.IsPreheatingEnabled();
      try
      {
        bool retry = false;
        do
        {
          try
          {
            retry = false;
            _theDevice.PrintBWBufferImpl();
          }
          catch (OposDeviceException ex)
          {
            if (ex.OposErrorCode == OposErrorCode.ThermoHeadWarmingUp)
            {
              var deviceException = new DeviceException(DeviceErrorCode.DeviceWarmingUp, ex);
              // if the ticket is not ejected we have to feed a new one inside before retrying
              var args = new ErrorDetectedEventArgs(this, deviceException, MessageBoxButtons.RetryCancel);
              OnErrorDetected(args);
              if (args.DialogResult == DialogResult.Retry || args.DialogResult == DialogResult.Cancel)
              {
                if (_productionContext.Imprint != null)
                {
                  _theDevice.UpdateBWBuffer(_productionContext.Imprint);
                }

                if (_productionContext.BarcodeBlocks.Count > 0)
                {
                  foreach (var barcodeBlock in _productionContext.BarcodeBlocks)
                  {
                    _theDevice.DrawBarcode(barcodeBlock);
                  }
                }
                // do not retry for 'warm-up error'
                _theDevice.EnablePrinterWarmUp(false);
                retry = true;
                continue;
              }
            }
            throw;
          }
        } while (retry);
      }
      finally
      {
        _theDevice.EnablePrinterWarmUp(enabledState);
      }
    }

    /// <summary>
    /// Ends production mode. It must follow InitializeTicketProduction, because clearing
    /// dereferences the current context.
    /// </summary>
    public void FinalizeTicketProduction()
    {
      ClearProductionContext();
    }
    #endregion METHODS
  }
}
