using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using TorvoZo.Oss.Common;
using TorvoZo.Communications;

namespace TorvoZo.Oss.Devices
{
  #region class CoderSimulator

  /// <summary>
  /// Base class for the simulation of a CO460
  /// </summary>
  internal class CoderSimulator : BaseDevice
  {
    #region Construction

    /// <summary>
    /// The private parameterless constructor blocks creating a simulator without a communication
    /// object.
    /// </summary>
    CoderSimulator() { }


    /// <summary>
    /// Create an instance of a CO460 simulation with an already existing
    /// communication  interface.
    /// </summary>
    /// <param name="comm">
    /// Communication <see cref="Communication"/> object over which to attach to
    /// the CO460 simulation
    /// </param>
    public CoderSimulator(Communication comm)
      : base(comm) {

      // Version informaion
      Version assemblyVersion = Assembly.GetExecutingAssembly().GetName().Version;
      Version deviceVersion = new Version(
        assemblyVersion.Major,
        assemblyVersion.Minor,
        assemblyVersion.Build);
      string serialNumber = "47110815";
      // This runs after base(comm), so a serial number the base already holds replaces the fixed
      // one. The fixed value is used only when that number is null or empty.
      if(string.IsNullOrEmpty(SerialNumber) == false) {
        serialNumber = SerialNumber;
      }
      DateTime prodTimestamp = new DateTime(2011, 4, 1);
      // The result has the form "2.3.4 / " plus the production date. The date part follows the
      // current culture's short date pattern, so the text differs between machines.
      string fileDescription = deviceVersion.ToString() + " / " + prodTimestamp.ToShortDateString();

      DeviceTypeInformation tpi = CreateTypeInformation();
      ApplyVersionInformation("CoderSimulator", "SD007", serialNumber, deviceVersion, prodTimestamp,
        fileDescription, tpi, false);
    }
    #endregion

    #region methods
    /// <summary>
    /// Trace group to separate the traces a little bit more
    /// </summary>
    public override string TraceGroup {
      get { return "CoderSimulator"; }
    }
    protected override DeviceTypeInformation CreateTypeInformation() {
      return new DeviceTypeInformation("CoderSimulator", "Main", "CO460");
    }

    /// <summary>
    /// Only the Main entry follows SerialNumber; the RFID, barcode and magnet serial numbers are
    /// fixed.
    /// </summary>
    protected override IList<SerialNumberInfo> CreateSerialNumberInfoCollection() {
      return new List<SerialNumberInfo>(new[]
      {
        new SerialNumberInfo("CoderSimulator", "Main", SerialNumber),
        new SerialNumberInfo("CoderSimulator", "RFID", "4711"),
        new SerialNumberInfo("CoderSimulator", "Barcode", "0815"),
        new SerialNumberInfo("CoderSimulator", "Magnet", "1234")
      });
    }
    /// <summary>
    /// Only the Main entry follows the Version property; every other version is fixed.
    /// </summary>
    protected override IList<VersionInfo> CreateVersionInfoCollection() {
      return new List<VersionInfo>(new[]
      {
        new VersionInfo("CoderSimulator", "Main", "SD007", "Appl", Version, "CS", "p70"),
        new VersionInfo("CoderSimulator", "RFID", "SD805", "Boot", new Version(1, 0, 6), "KD", "b70"),
        new VersionInfo("CoderSimulator", "RFID", "SD805", "Appl", new Version(1, 2, 14), "KD", "p70"),
        new VersionInfo("CoderSimulator", "RFID", "SD805", "Script", new Version(1, 2, 3), "__INVA", "p70"),
        new VersionInfo("CoderSimulator", "Barcode", "", "Appl", new Version(1, 1, 0), "BC", "p70"),
        new VersionInfo("CoderSimulator", "Magnet", "", "Appl", new Version(2, 2, 0), "MG", "p70")
      });
    }

    /// <summary>
    /// Every simulator instance returns the same ID, so this cannot tell two simulators apart.
    /// </summary>
    public override ulong CreateUniqueID() {
      return 314159265358UL;
    }

    /// <summary>
    /// This always reports alive, without checking the communication.
    /// </summary>
    public override bool IsAlive() {
      return true;
    }

    public override void Connect() {
      // Connect and Disconnect share this lock. Disconnect is called from inside it on failure,
      // which works because C# lock is re-entrant on the same thread.
      lock(Synchronizer) {
        TorvoZo.Common.Trace.Trace.Write("CoderSimulator.Connect() entered",
          TraceLevel.Verbose, "CoderSimulator", "CDL");
        try {
          Communication.Connect();
          // State changes only after Communication.Connect succeeds. If that call throws, the
          // states are left to Disconnect below.
          SetDeviceState(DeviceState.Normal);
          SetConnectionState(ConnectionState.Connected);
        }
        catch (Exception ex) {
          TorvoZo.Common.Trace.Trace.WriteException(
            "CoderSimulator.Connect(): Error when connecting to CoderSimulator",
            ex, "CoderSimulator", "CDL");
          // Ensure that various stuff is cleaned up
          Disconnect();
          // Disconnect swallows its own errors, so the wrapped exception is always the original
          // connect failure.
          throw new DeviceException(DeviceErrorCode.DeviceConnectError, ex);
        }
        TorvoZo.Common.Trace.Trace.Write("CoderSimulator.Connect() finished",
          TraceLevel.Verbose, "CoderSimulator", "CDL");
      }
    }
    public override void Disconnect() {
      lock(Synchronizer) {
        TorvoZo.Common.Trace.Trace.Write("CoderSimulator.Disconnect() entered",
          TraceLevel.Verbose, "CoderSimulator", "CDL");
        try {
          // If this throws, the state setters below are skipped and the previous states remain.
          Communication.Disconnect();
          SetDeviceState(DeviceState.Unknown);
          SetConnectionState(ConnectionState.Disconnected);
        }
        catch { }
        TorvoZo.Common.Trace.Trace.Write("CoderSimulator.Disconnect() finished",
          TraceLevel.Verbose, "CoderSimulator", "CDL");
      }
    }

    #endregion
  }
  #endregion

  #region class CoderSimulatorConsole

  /// <summary>
  /// CO sim to print what cards would be encoded.
  /// </summary>
  public class CoderSimulatorConsole : CoderSimulatorDevice
  {
    /// <summary>
    /// Creates an instance of this class.
    /// </summary>
    public CoderSimulatorConsole() {
      // intentionally empty
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="CoderSimulatorConsole"/> class.
    /// </summary>
    /// <param name="config">The configuration.</param>
    public CoderSimulatorConsole(CoderSimulatorConsoleConfig config) : base(config) {
      // intentionally empty
    }

    /// <summary>
    /// Creates a default configuration instance
    /// </summary>
    protected override DeviceConfig CreateDefaultConfig() {
      return new CoderSimulatorConsoleConfig();
    }

    /// <summary>
    /// Begins the device initialize.
    /// </summary>
    /// <param name="deviceInitOptions">The <see cref="Oss.Devices.DeviceInitializeOptions"/> instance
    /// containing the event data.</param>
    /// <param name="finishedCallback">The <see cref="System.AsyncCallback"/> instance
    /// containing the event data.</param>
    /// <returns>
    /// The <see cref="System.IAsyncResult"/> instance.
    /// </returns>
    public override IAsyncResult BeginInitialize(DeviceInitializeOptions deviceInitOptions, AsyncCallback finishedCallback) {
      return base.BeginInitialize(deviceInitOptions, finishedCallback);
    }

    /// <summary>
    /// Initialize the device using the specified device init options.
    /// </summary>
    /// <param name="deviceInitOptions">The device init options.</param>
    public override void Initialize(DeviceInitializeOptions deviceInitOptions) {
      base.Initialize(deviceInitOptions);
    }

    /// <summary>
    /// Shuts down this instance.
    /// </summary>
    public override void Shutdown() {
      base.Shutdown();
    }

    /// <summary>
    /// Allow working on device
    /// </summary>
    protected override void OnDeviceClaimed() {
      base.OnDeviceClaimed();
    }

    /// <summary>
    /// Disallow working on device
    /// </summary>
    protected override void OnDeviceReleased() {
      base.OnDeviceReleased();
    }

    protected override void WriteDataCarrierImpl(TorvoZo.Oss.DataCarriers.DataCarrier dataCarrier) {
      // The null check comes before the base write. The console line is printed only after the
      // base write returns without throwing.
      if (dataCarrier == null) {
        throw new ArgumentNullException("dataCarrier");
      }
      base.WriteDataCarrierImpl(dataCarrier);
      Console.WriteLine("Write DataCarrier " + dataCarrier.Identification.ToString());
    }
  }
  #endregion
}
