namespace TorvoZo.Oss.Devices
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Threading;

	using TorvoZo.Common;
	using TorvoZo.Communications;

	using TorvoZo.Oss.Common;
    using System.Diagnostics;
    using TorvoZo.Common.Trace;
    using Trace = TorvoZo.Common.Trace.Trace;
	/// <summary>
	/// Class implements an thermo ticket printer supervision object for Opos/70xTDM printers
	/// </summary>
	public class Cox70TDM : Opos
	{
        /// <summary>
        /// Hidden so an instance can only be built with a Communication.
        /// </summary>
        private Cox70TDM() { }
        /// <summary>
        /// Constructor
        /// </summary>
        public Cox70TDM(Communication comm)
            : base(comm)
        {
        }

        #region Opos, SiDevice/2 Adaption

        /// <summary>
        /// Tracegroup
        /// </summary>
        public override string TraceGroup { get { return "Cox70TDM"; } }

        /// <summary>
        /// type is allways the same: Cox70TDM
        /// </summary>
        protected override DeviceTypeInformation CreateTypeInformation()
        {
            return new DeviceTypeInformation("Cox70TDM", "Main", "Opos");
        }

        /// <summary>
        /// version application
        /// </summary>
        protected override IList<VersionInfo> CreateVersionInfoCollection()
        {
            List<VersionInfo> lst = new List<VersionInfo>();
            // A version of 0.0.0 counts as not read, so the list stays empty and no application
            // version is reported.
            if (Version != new Version(0,0,0))
                lst.Add(new VersionInfo("Cox70TDM", "Main", BoardId,"Appl",Version,"TM","x70"));
            return lst;
        }

        /// <summary>
        /// Serial number of printer
        /// </summary>
        protected override IList<SerialNumberInfo> CreateSerialNumberInfoCollection()
        {
            // Each serial number is added only when it is non-empty, so the list may hold 0, 1 or
            // 2 entries: the printer itself ("Main") and the RFID part ("RFID").
            List<SerialNumberInfo> lst = new List<SerialNumberInfo>();
            if (!string.IsNullOrEmpty(SerialNumber)) lst.Add(new SerialNumberInfo("Cox70TDM", "Main", SerialNumber));
            if (!string.IsNullOrEmpty(Bll4Device.SerialNumber)) lst.Add(new SerialNumberInfo("Cox70TDM", "RFID", Bll4Device.SerialNumber));
            return lst;
        }

        #endregion Opos, SiDevice/2 Adaption

        #region command oriented methods

        /// <summary>
        /// Not possible for Cox70TDMs: the Printer Name indicates the OPOS Instance
        /// </summary>
        public override string GetPrinterTypeName()
        {
            return "Cox70TDM";
        }

        /// <summary>
        /// Check the OPOS Device Type
        /// </summary>
        protected override void CheckOposDeviceType()
        {
            // check type
            if (OposDeviceType != 2)  // Type online/offline can not checked here because Opos printer is not open at constructor-time
                throw new DeviceException(DeviceErrorCode.DeviceConnectError, "physical device is not a Cox70TDM device!");
        }

        /// <summary>
        /// load bll version, done again at API level, if final version is loaded: BLL version in this SS-Form Object is for evaluation in case of error report
        /// </summary>
        protected override string GetBLLVersion()
        {
            // The BLL version is the printer's program version.
            return GetPrinterVersion(VersionRequest.ProgramVersion);
        }

        /// <summary>
        /// Eject/Dispense a ticket,  also works if printer contains no ticket, method returns immediately, after a short wait
        /// </summary>
        public override void EjectTicket()
        {
            byte[] Command_ = { (byte)'@', (byte)'O' };
            // The wait stays inside the lock, so every other command sent through Synchronizer is
            // held off for the same 1500 ms. The caller is also blocked for that time.
            lock (Synchronizer)
            {
                Command(Command_);
                // you can not send a command after this command directly
                Thread.Sleep(1500);
            }
        }

        /// <summary>
        /// Sends the single boot command under the lock. Unlike EjectTicket, there is no wait
        /// afterwards.
        /// </summary>
        public override void EnterBoot()
        {
            Trace.Write("Cox70TDM.EnterBoot() entered", TraceLevel.Verbose, "Cox70TDM", "CDL");
            byte[] command = { 0x64/*d*/ };
            lock (Synchronizer) Command(command);
            Trace.Write("Cox70TDM.EnterBoot() finished", TraceLevel.Verbose, "Cox70TDM", "CDL");
        }
        #endregion command oriented methods
    }
}
