/*
 * Simulates a coder device on top of BaseDevice, with no real hardware behind it. The constructors
 * derive version and serial data from the running assembly, and the Create… overrides report fixed
 * serials and versions for each component. Whenever a CoderSimulatorConfig is present, connecting
 * builds a new communication stack from a dummy communication config. That stack replaces the old
 * one under the shared Synchronizer lock, then it is connected and the device and connection
 * states are set. A failure during connect is traced, the device is disconnected, and the error is
 * rethrown as a DeviceException. Disconnect swallows its own errors so that it can run from that
 * failure path.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using TorvoZo.Common.Trace;
using TorvoZo.Communications;
using TorvoZo.Oss.DataCarriers;
using Trace = TorvoZo.Common.Trace;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Identity data (type, serials, versions, unique ID) is fixed, apart from the main serial
    /// number and the version taken from the assembly.
    /// </summary>
    internal class CoderSimulator : BaseDevice
    {
        #region Constructors

        /// <summary>
        /// Not callable from outside, so other code must supply either a communication or a config.
        /// </summary>
        private CoderSimulator()
        {
        }

        /// <summary>
        /// Sets up version data the same way as the config constructor; only the base
        /// initialization differs.
        /// </summary>
        public CoderSimulator(Communication comm)
            : base(comm)
        {
            var versionFull = Assembly.GetExecutingAssembly().GetName().Version;
            var version = new Version(versionFull.Major, versionFull.Minor, versionFull.Build);
            string serialNumber = @"47110815";
            // SerialNumber is whatever the base constructor left in place; only a null or empty
            // value falls back to the fixed default.
            if (!string.IsNullOrEmpty(SerialNumber))
            {
                serialNumber = SerialNumber;
            }
            DateTime date = new DateTime(2011, 4, 1);
            // Joins the three-part version with the release date in the current culture's short
            // date pattern, so this text depends on the machine's culture settings.
            string versionString = version.ToString() + " / " + date.ToShortDateString();

            DeviceTypeInformation typeInfo = CreateTypeInformation();
            // Hands name, serial number, version, date, version text and type information to the
            // base in one call.
            ApplyVersionInformation("CoderSimulator", "SD007", serialNumber, version, date, versionString, typeInfo, false);
        }

        /// <summary>
        /// Same version setup as the communication constructor, starting from a device config
        /// instead.
        /// </summary>
        public CoderSimulator(DeviceConfig config)
            : base(config)
        {
            var versionFull = Assembly.GetExecutingAssembly().GetName().Version;
            var version = new Version(versionFull.Major, versionFull.Minor, versionFull.Build);
            string serialNumber = @"47110815";
            if (!string.IsNullOrEmpty(SerialNumber))
            {
                serialNumber = SerialNumber;
            }
            DateTime date = new DateTime(2011, 4, 1);
            string versionString = version.ToString() + " / " + date.ToShortDateString();

            DeviceTypeInformation typeInfo = CreateTypeInformation();
            ApplyVersionInformation("CoderSimulator", "SD007", serialNumber, version, date, versionString, typeInfo, false);
        }
        #endregion

        #region Properties

        /// <summary>
        /// A null DeviceConfig casts to null, which ConnectImpl checks for. A config of any other
        /// type makes this cast throw InvalidCastException, which the type check in ApplyConfig
        /// guards against.
        /// </summary>
        private CoderSimulatorConfig MyConfig => (CoderSimulatorConfig)DeviceConfig;

        #endregion

        #region BaseDevice-Implementation

        /// <summary>
        /// Validates before delegating, so a rejected config never reaches the base. Null gives
        /// ArgumentNullException, and a config that is not a CoderSimulatorConfig (or subclass of
        /// it) gives InvalidOperationException.
        /// </summary>
        public override void ApplyConfig(DeviceConfig config)
        {
            if (config == null)
                throw new ArgumentNullException("config", "config must not be a null instance");

            if ((config is CoderSimulatorConfig) == false)
                throw new InvalidOperationException("no appropriate device config");

            base.ApplyConfig(config);
        }

        /// <inheritdoc/>
        public override string TraceGroup { get { return "CoderSimulator"; } }

        protected override DeviceTypeInformation CreateTypeInformation()
        {
            // Returns a new type description on each call, describing only the main component.
            return new DeviceTypeInformation("CoderSimulator", "Main", "CO460");
        }

        protected override IList<SerialNumberInfo> CreateSerialNumberInfoCollection()
        {
            // Four entries, one per component; only the main entry follows the device's
            // SerialNumber, and the other three are fixed strings.
            var serialNumber = new List<SerialNumberInfo>()
            {
                new SerialNumberInfo("CoderSimulator", "Main", SerialNumber),
                new SerialNumberInfo("CoderSimulator", "RFID", "4711"),
                new SerialNumberInfo("CoderSimulator", "Barcode", "0815"),
                new SerialNumberInfo("CoderSimulator", "Magnet", "1234"),
            };

            return serialNumber;
        }

        protected override IList<VersionInfo> CreateVersionInfoCollection()
        {
            // Six entries: RFID lists boot, application and script versions separately. Only the
            // main application entry takes its version from the Version property; the rest are
            // fixed.
            var versionInfo = new List<VersionInfo>()
            {
                new VersionInfo("CoderSimulator", "Main", "SD007", "Appl", Version, "CS", "p70"),
                new VersionInfo("CoderSimulator", "RFID", "SD805", "Boot", new Version(1, 0, 6), "KD", "b70"),
                new VersionInfo("CoderSimulator", "RFID", "SD805", "Appl", new Version(1, 2,14), "KD", "p70"),
                new VersionInfo("CoderSimulator", "RFID", "SD805", "Script", new Version(1, 2, 3), "__INVA", "p70"),
                new VersionInfo("CoderSimulator", "Barcode", String.Empty, "Appl", new Version(1, 1, 0), "BC", "p70"),
                new VersionInfo("CoderSimulator", "Magnet", String.Empty, "Appl", new Version(2, 2, 0), "MG", "p70"),
            };

            return versionInfo;
        }

        public override ulong CreateUniqueID()
        {
            // The ID depends only on the machine name, so it stays the same across restarts on one
            // machine and differs between machines with different names.
            var coderSimulatorIndentification = "TorvoZo.CoderSimulator " + Environment.MachineName;
            // Encoding.ASCII turns each non-ASCII character into '?', so machine names that differ
            // only in such characters hash to the same 64-bit value.
            return CRC64.Compute(System.Text.Encoding.ASCII.GetBytes(coderSimulatorIndentification));
        }

        #endregion


        /// <summary>
        /// Reports alive without touching the communication stack.
        /// </summary>
        public override bool IsAlive()
        {
            return true;
        }


        #region Connections

        /// <summary>
        /// Wraps a single dummy communication config, identified by the device ID, in a collection
        /// for the factory.
        /// </summary>
        private static CommunicationConfigCollection CreateCommConfigCollection(string deviceId)
        {
            var configs = new CommunicationConfigCollection();

            var cfg = new DummyCommunicationConfig();
            cfg.Identification = deviceId;

            configs.Add(cfg);

            return configs;
        }

        /// <summary>
        /// A null config throws ArgumentNullException before the factory is called.
        /// </summary>
        protected static Communication CreateCommunicationStack(CoderSimulatorConfig config)
        {
            if (config == null)
                throw new ArgumentNullException("config");

            return CommunicationFactory.CreateCommunicationStack(CreateCommConfigCollection(config.DeviceId));
        }

        /// <summary>
        /// Disposes and clears the old stack before storing the new one, all under Synchronizer, so
        /// no other caller holding that lock sees a disposed stack in between.
        /// </summary>
        protected void ApplyNewCommunicationStack(Communication comm)
        {
            if (comm == null)
                throw new ArgumentNullException("comm");

            lock (Synchronizer)
            {
                if (Communication != null)
                {
                    Communication.Dispose();
                    Communication = null;
                }

                // Apply the new communication stack
                Communication = comm;
            }
        }

        /// <summary>
        /// Adds an info-level trace with the version text around ConnectImpl. ConnectImpl takes the
        /// same lock again, which C#'s Monitor-based lock allows on the same thread.
        /// </summary>
        public override void Connect()
        {
            lock (Synchronizer)
            {
                ConnectImpl();
                // Reached only when ConnectImpl returns normally, since its failures propagate as
                // DeviceException.
                Trace.Trace.Write("CoderSimulator.Connect() finished - " + VersionString, TraceLevel.Info, TraceGroup, "CDL");
            }
        }

        public override void ConnectImpl()
        {
            lock (Synchronizer)
            {
                Trace.Trace.Write(@"CoderSimulator.Connect() entered", TraceLevel.Verbose, "CoderSimulator", "CDL");

                try
                {
                    // Each connect with a config builds and swaps in a new stack, so repeated
                    // connects never reuse the previous one.
                    if (MyConfig != null)
                    {
                        var comm = CreateCommunicationStack(MyConfig);
                        ApplyNewCommunicationStack(comm);
                    }

                    // Device state becomes Normal and connection state Connected only after
                    // Communication.Connect returns without throwing.
                    Communication.Connect();
                    SetDeviceState(DeviceState.Normal);
                    SetConnectionState(ConnectionState.Connected);
                }
                catch (Exception ex)
                {
                    Trace.Trace.WriteException(@"CoderSimulator.Connect(): " + @"Error when connecting to CoderSimulator", ex, "CoderSimulator", "CDL");
                    // Disconnect catches everything it raises, so the DeviceConnectError below is
                    // what leaves this method, carrying the original failure as its inner
                    // exception.
                    Disconnect();
                    throw new DeviceException(DeviceErrorCode.DeviceConnectError, ex);
                }

                Trace.Trace.Write(@"CoderSimulator.Connect() finished", TraceLevel.Verbose, "CoderSimulator", "CDL");
            }
        }

        /// <summary>
        /// If Communication.Disconnect throws, the state updates are skipped and nothing propagates
        /// to the caller.
        /// </summary>
        public override void Disconnect()
        {
            lock (Synchronizer)
            {
                try
                {
                    Communication.Disconnect();
                    SetDeviceState(DeviceState.Unknown);
                    SetConnectionState(ConnectionState.Disconnected);
                }
                catch
                {
                    // nothing to do...
                }
            }
        }

        #endregion
    }
}
