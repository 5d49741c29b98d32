/*
 * Drives a CoderLight device over the OPOS protocol and reports version and serial data for
 * entries labelled "Main" and "RFID". Connect holds the Synchronizer lock while it builds a
 * communication stack from the CoderLightConfig, applies it and then opens the OPOS device via
 * ConnectImpl. An "(auto)" port is resolved through a USB lookup. ApplyConfig admits only
 * CoderLightConfig, which the MyConfig cast depends on. The version and serial collections merge
 * this device's own data with data from Bll4Device, and every device command is sent while
 * Synchronizer is held.
 */
namespace TorvoZo.Oss.Devices
{
  using System;
  using System.Collections.Generic;
  using System.Diagnostics;

  using TorvoZo.Communications;
  using TorvoZo.Common;
  using Trace = TorvoZo.Common.Trace.Trace;

  /// <summary>
  /// Type class for OPOS devices (extended by "classic/diamond" coder).
  /// </summary>
  public class CoderLight : Opos
  {
    #region Ctor
    /// <summary>
    /// Being private, this blocks outside construction without a communication stack or config.
    /// </summary>
    private CoderLight()
    {
    }

    public CoderLight(Communication comm)
      : base(comm)
    {
    }

    public CoderLight(DeviceConfig config)
      : base(config)
    {
    }
    #endregion


    public enum ComponentId
    {
      Main = 0,
      Keydetector = 31
    }

    /// <summary>
    /// A direct cast: it is null when DeviceConfig is null and throws InvalidCastException for any
    /// other config type.
    /// </summary>
    private CoderLightConfig MyConfig
    {
      get
      {
        return (CoderLightConfig)DeviceConfig;
      }
    }

    public override void ApplyConfig(DeviceConfig config)
    {
      if (config == null)
      {
        throw new System.ArgumentNullException("config", "config must not be a null instance");
      }

      // The type is checked before base.ApplyConfig, so a config of another type is never stored
      // for MyConfig to cast.
      if (!(config is CoderLightConfig))
      {
        throw new System.InvalidOperationException("no appropriate device config");
      }

      base.ApplyConfig(config);
    }

    /// <summary>
    /// "(auto)" is matched case-insensitively; a null PortName throws NullReferenceException at
    /// Equals.
    /// </summary>
    private static Communication CreateCommunicationStack(CoderLightConfig config)
    {
      if (config == null)
      {
        throw new ArgumentNullException("config");
      }

      Communication comm = null;

      if (config.PortName.Equals("(auto)", StringComparison.OrdinalIgnoreCase))
      {
        // Try to find the VCPContainer on vendor ID 1411 and product ID 19
        string com = UsbDeviceEnumerator.FindConnectedComPortNameByID("VID_1411&PID_0019", true);

        if (!String.IsNullOrEmpty(com))
        {
          comm = CreateCommunicationStack(com);
        }
      }

      // This fallback runs when the port is not "(auto)" or when the USB lookup finds nothing. For
      // example, with "(auto)" and no matching device, the literal "(auto)" is passed on as the
      // port name.
      if (comm == null)
      {
        comm = CreateCommunicationStack(config.PortName);
      }

      return comm;
    }

    public override void Connect()
    {
      // The lock spans stack replacement and connect, so no other synchronized command can run in
      // between. When MyConfig is null, the current stack is kept.
      lock (Synchronizer)
      {
        if (MyConfig != null)
        {
          Communication comm = CreateCommunicationStack(MyConfig);
          ApplyNewCommunicationStack(comm);
        }

        ConnectImpl();
        Trace.Write("CoderLight.Connect() finished - " + VersionString, TraceLevel.Info, TraceGroup, "CDL");
      }
    }

    /// <summary>
    /// Connect calls this only after the new communication stack is applied.
    /// </summary>
    public override void ConnectImpl()
    {
      // Connect creates an underlying OposDevice and opens it and does it.
      ConnectToOposDevice();
    }

    public override string TraceGroup
    {
      get
      {
        return "CoderLight";
      }
    }


    //------------------------------------------------------------------------
    // protected methods
    //------------------------------------------------------------------------

    protected override DeviceTypeInformation CreateTypeInformation()
    {
      return new DeviceTypeInformation("CoderLight", "Main", "Opos");
    }

    /// <summary>
    /// Builds up to four entries, in the order main application, RFID bootloader, RFID application,
    /// script package. Each is added only when its info object is non-null, so the list can be
    /// empty. The main entry uses the fixed prefix "CL", the RFID entries derive their prefix from
    /// CreateFirmwareFilePrefix, and the script entry uses PackagePrefix.
    /// </summary>
    protected override IList<VersionInfo> CreateVersionInfoCollection()
    {
      List<VersionInfo> list = new List<VersionInfo>();

      if (ApplicationVersionInfo != null)
      {
        list.Add(new VersionInfo(
          "CoderLight", "Main",
          ApplicationVersionInfo.BoardId,
          "Appl",
          ApplicationVersionInfo.FwVersion,
          "CL",
          "o60"));
      }

      if (Bll4Device.BootloaderVersionInfo != null)
      {
        string prefix = Bll4Device.CreateFirmwareFilePrefix(Bll4Device.BootloaderVersionInfo);

        list.Add(new VersionInfo(
          "CoderLight", "RFID",
          Bll4Device.BootloaderVersionInfo.BoardId,
          "Boot",
          Bll4Device.BootloaderVersionInfo.FwVersion,
          prefix,
          "b70"));
      }

      if (Bll4Device.ApplicationVersionInfo != null)
      {
        string prefix = Bll4Device.CreateFirmwareFilePrefix(Bll4Device.ApplicationVersionInfo);

        list.Add(new VersionInfo(
          "CoderLight", "RFID",
          Bll4Device.ApplicationVersionInfo.BoardId,
          "Appl",
          Bll4Device.ApplicationVersionInfo.FwVersion,
          prefix,
          "o70"));
      }

      if (Bll4Device.ScriptPackageVersionInfo != null)
      {
        string name = Bll4Device.ScriptPackageVersionInfo.PackagePrefix;

        list.Add(new VersionInfo(
          "CoderLight", "RFID",
          Bll4Device.ScriptPackageVersionInfo.BoardId,
          "Script",
          Bll4Device.ScriptPackageVersionInfo.PackageVersion,
          name,
          "p70"));
      }

      return list;
    }

    /// <summary>
    /// Yields at most two entries, main first, then RFID; null or empty serial numbers are skipped.
    /// </summary>
    protected override IList<SerialNumberInfo> CreateSerialNumberInfoCollection()
    {
      List<SerialNumberInfo> list = new List<SerialNumberInfo>();

      if (!String.IsNullOrEmpty(SerialNumber))
      {
        list.Add(new SerialNumberInfo(
          "CoderLight", "Main",
          SerialNumber));
      }


      if (!String.IsNullOrEmpty(Bll4Device.SerialNumber))
      {
        list.Add(new SerialNumberInfo(
          "CoderLight", "RFID",
          Bll4Device.SerialNumber));

      }
      
      return list;
    }

    public override string GetPrinterTypeName()
    {
      return "Coder Light";
    }

    protected override void CheckOposDeviceType()
    {
      // Any OposDeviceType other than 1 aborts with DeviceConnectError.
      if (OposDeviceType != 1)
      {
        throw new DeviceException(DeviceErrorCode.DeviceConnectError, "Physical device is not a CoderLight device!");
      }
    }

    protected override string GetBLLVersion()
    {
      return GetPrinterVersion(VersionRequest.BllVersion);
    }

    /// <summary>
    /// Eject a valid ticket from the ticket chute.
    /// </summary>
    public override void EjectTicket()
    {
      //                        Opcode    ObjId    
      byte[] command = new byte[] { (byte)'@', (byte)'O' };

      lock (Synchronizer)
      {
        Command(command);
      }
    }

    /// <summary>
    /// activates boot mode
    /// </summary>
    public override void EnterBoot()
    {
      Trace.Write("CoderLight.EnterBoot() entered", TraceLevel.Verbose, "CoderLight", "CDL");

      //                        Opcode     
      byte[] command = new byte[] { (byte)'d' };

      // Unlike the other commands, this bypasses Command and writes the framed message straight to
      // _msgComm with a 3000 ms write and 1000 ms read timeout.
      lock (Synchronizer)
      {
        byte[] message = OposIO.CreateProtocolMessage(command, false);
        _msgComm.WriteCommunication(message, message.Length, 3000);
        byte[] recData = _msgComm.ReadCommunication(1000);

        // Only an empty reply fails; the content of a non-empty reply is not checked.
        if (recData.Length == 0)
        {
          throw new DeviceException(DeviceErrorCode.MessageNoResponse);
        }
      }

      Trace.Write("CoderLight.EnterBoot() finished", TraceLevel.Verbose, "CoderLight", "CDL");
    }

    /// <summary>
    /// activates/deactivates boot mode of CT
    /// </summary>
    /// <param name="exit">
    /// false: should reboot into BootLoader
    /// true:  boot loader should start application 
    /// </param>
    public override void SubdeviceBoot(bool exit)
    {
      Trace.Write("CoderLight.SubDeviceBoot() enterd - " + (exit ? "Exit" : "Enter"), TraceLevel.Verbose, "CoderLight", "CDL");

      //                        Opcode     Start mode
      byte[] command = new byte[] { 0x05, (byte)(exit ? 0x02 : 0x00) };

      // With exit true the command is {0x05, 0x02}; with exit false it is {0x05, 0x00}.
      lock (Synchronizer)
      {
        Command(command);
      }

      Trace.Write("CoderLight.SubDeviceBoot() finished", TraceLevel.Verbose, "CoderLight", "CDL");
    }

    /// <summary>
    /// send firmware package to CT
    /// </summary>
    /// <param name="data">package to send</param>
    public override void SubdeviceDownload(byte[] data)
    {
      if (data == null)
      {
        throw new ArgumentNullException("data");
      }

      // Two header bytes precede the package: a 100-byte package gives a 102-byte command with the
      // data at indexes 2 to 101. Empty data still sends the 2-byte header.
      byte[] command = new byte[data.Length + 2];

      //                 Opcode     Subop      Data
      command[0] = 0x05;
      command[1] = 0x01;
      Array.Copy(data, 0, command, 2, data.Length);

      lock (Synchronizer)
      {
        Command(command);
      }
    }
  }
}
