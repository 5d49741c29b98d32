/*
 * Reader sub-device on the BLL4 message channel. It parses the reader's version string into an
 * ApplicationVersionInfo, reports fixed type information, tests for a tag by trying a directory
 * read, and downloads firmware. The download calls EnterBoot once and then streams the file line
 * by line through LoadBootData. LoadBootData frames each line, sends it under the Synchronizer
 * lock and checks the reply with CheckRawResponse. Progress goes out through
 * FirmwareUpdateChanged. ApplyApplicationVersionInfo stores the externally supplied version info
 * in one field and ResetApplicationVersionInfo clears it.
 */
using System;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Communications;
using System.Globalization;
using TorvoZo.Oss.Common;
using System.Collections.ObjectModel;
using TorvoZo.Common.Trace;
using System.Threading;
using System.IO;
using System.Diagnostics;
using Trace = TorvoZo.Common.Trace.Trace;

namespace TorvoZo.Oss.Devices
{
  #region SD905Bll4SubDevice

  public class SD905Bll4SubDevice : Bll4BaseDevice
  {
    #region Overridden Methods

    #region CreateFirmwareFilePrefix

    /// <summary>
    /// Compares the device type case-insensitively against three known type strings and returns the
    /// matching two-letter prefix. Any other type, including one with extra characters, yields an
    /// empty string. A null argument throws ArgumentNullException.
    /// </summary>
    public override string CreateFirmwareFilePrefix(ExtendedVersionInfo extVersionInfo)
    {
      if (extVersionInfo == null)
        throw new ArgumentNullException("versionInfo");

      string prefix = String.Empty;
      if (extVersionInfo.DeviceType.Equals("SD605", StringComparison.OrdinalIgnoreCase))
        prefix = "KM";
      else if (extVersionInfo.DeviceType.Equals("SD705", StringComparison.OrdinalIgnoreCase))
        prefix = "KX";
      else if (extVersionInfo.DeviceType.Equals("SD805", StringComparison.OrdinalIgnoreCase))
        prefix = "KD";

      return prefix;
    }

    #endregion CreateFirmwareFilePrefix

    #region FindExactFirmwareUpdate

    public override FirmwareUpdate FindExactFirmwareUpdate(Collection<FirmwareUpdate> fus, string filePrefix,
      string fileExtension, Version version)
    {
      FirmwareUpdate update = null;

      foreach (FirmwareUpdate fu in fus)
      {

      }

      return update;
    }

    #endregion FindExactFirmwareUpdate

    #endregion Overridden Methods

    #region Private Fields

    /// <summary>
    /// Null until ApplyApplicationVersionInfo is called and again after
    /// ResetApplicationVersionInfo; the ApplicationVersionInfo property returns it as is.
    /// </summary>
    private ApplicationVersionInfo _applVersionInfo;

    #endregion Private Fields

    #region Protected Constructors

    protected SD905Bll4SubDevice()
    {
    }

    #endregion Protected Constructors

    #region Public Constructors

    public SD905Bll4SubDevice(IBll4MessageCommunication msgComm, object synchronizer) : base(msgComm, synchronizer)
    {
    }

    #endregion Public Constructors
    #region Public Methods

    public void ApplyApplicationVersionInfo(ApplicationVersionInfo applVersionInfo)
    {
      if (applVersionInfo == null)
        throw new ArgumentNullException("applVersionInfo");

      _applVersionInfo = applVersionInfo;
    }

    #endregion Public Methods

    #region Internal Methods

    /// <summary>
    /// Reads fixed character positions of the version string: two-digit release, update and
    /// revision at offsets 2, 4 and 6, a boot-kernel flag at offset 9, and year, month and day
    /// fields of four, two and two digits. The string must be long enough for every Substring call,
    /// at least 45 characters when it lacks Bootkernel, or ArgumentOutOfRangeException is thrown.
    /// Non-numeric fields make Parse throw FormatException.
    /// </summary>
    internal ApplicationVersionInfo CreateExtendedVersionInfo(string bll4VersionString, string bll4SerialNumber)
    {
      if (String.IsNullOrEmpty(bll4VersionString))
        throw new ArgumentNullException("bll4VersionString");

      ApplicationVersionInfo extVersionInfo = new ApplicationVersionInfo();
      extVersionInfo.DeviceType = "unknown";
      extVersionInfo.BootKernel = false;

      string boardType = bll4VersionString.Substring(15, 3);

      const string DEVICE_TYPE = "SD905";

      extVersionInfo.DeviceType = DEVICE_TYPE;
      extVersionInfo.BoardId = DEVICE_TYPE;

      extVersionInfo.SerialNumber = bll4SerialNumber;

      // Example: characters 2 to 7 reading 030112 give Release 3, Update 1, Revision 12.
      extVersionInfo.Release = Byte.Parse(bll4VersionString.Substring(2, 2), CultureInfo.InvariantCulture);
      extVersionInfo.Update = Byte.Parse(bll4VersionString.Substring(4, 2), CultureInfo.InvariantCulture);
      extVersionInfo.Revision = Byte.Parse(bll4VersionString.Substring(6, 2), CultureInfo.InvariantCulture);
      // Der Hardwareindex wird an der 1. Stelle codiert
      extVersionInfo.HwVersion = extVersionInfo.Release;
      // Gibt es einen Bootkernel ?
      extVersionInfo.BootKernel = (bll4VersionString.Substring(9, 1) != "O");

      extVersionInfo.VersionString = bll4VersionString;

      // Contains is case-sensitive, and the date fields start one character earlier (34, 39, 42)
      // when the word is present. An impossible month or day makes the DateTime constructor throw.
      if (bll4VersionString.Contains("Bootkernel"))
      {
        extVersionInfo.VersionDate = new DateTime(
          Int32.Parse(bll4VersionString.Substring(34, 4), CultureInfo.InvariantCulture),
          Int32.Parse(bll4VersionString.Substring(39, 2), CultureInfo.InvariantCulture),
          Int32.Parse(bll4VersionString.Substring(42, 2), CultureInfo.InvariantCulture));
      }
      else
      {
        extVersionInfo.VersionDate = new DateTime(
          Int32.Parse(bll4VersionString.Substring(35, 4), CultureInfo.InvariantCulture),
          Int32.Parse(bll4VersionString.Substring(40, 2), CultureInfo.InvariantCulture),
          Int32.Parse(bll4VersionString.Substring(43, 2), CultureInfo.InvariantCulture));
      }

      return extVersionInfo;
    }

    #endregion Internal Methods

    #region Public Properties

    public override ApplicationVersionInfo ApplicationVersionInfo
    {
      get
      {
        return _applVersionInfo;
      }
    }

    #endregion Public Properties

    #region Public Methods

    public void ResetApplicationVersionInfo()
    {
      _applVersionInfo = null;
    }

    #endregion Public Methods

    #region Internal Methods

    /// <summary>
    /// Returns the same type information for every input; the version string is not read.
    /// </summary>
    internal override DeviceTypeInformation CreateTypeInformation(string bll4VersionString)
    {
      // dzt. ist die Produktfamilie immer BLL4
      string productFamily = "BLL4";
      string productName = "KDDuo";

      return new DeviceTypeInformation("SD905", productFamily, productName);
    }

    #endregion Internal Methods

    #region Public Methods

    /// <summary>
    /// A successful directory read means a tag is present. A Bll4DeviceException with ReadError is
    /// taken as no tag and yields false. Other error codes are rethrown, and other exception types
    /// pass through.
    /// </summary>
    public override bool IsDataCarrierPresent(Bll4.ReadUnit readUnit)
    {
      bool tagOk = false;

      try
      {
        // einfach das ID Directory lesen
        ReadDirectory(readUnit, Bll4.ReadFlags.None);
        tagOk = true;
      }
      catch (Bll4DeviceException ex)
      {
        if (ex.Bll4ErrorCode != Bll4ErrorCode.ReadError)
          throw;
      }

      return tagOk;
    }

    #region UpdateFirmware

    /// <summary>
    /// The file is validated first, and then EnterBoot switches the reader to its loader. If
    /// EnterBoot fails, the failure is only traced and followed by a 100 ms pause, and the download
    /// goes ahead. On final failure, listeners get Inactive at 0 percent and the caller gets a
    /// DeviceException with FirmwareDownloadFailed wrapping the cause. The finally block sleeps 15
    /// seconds on success and on failure, so the method never returns or throws sooner.
    /// </summary>
    [Obsolete("do not use any more!")]
    public bool UpdateFirmware(string fileName)
    {
      if (String.IsNullOrEmpty(fileName))
        throw new ArgumentNullException("fileName");

      if (!File.Exists(fileName))
        throw new FileNotFoundException("firmware file not found", fileName);

      if (!HexFile.FileIsValid(fileName, 128))
        throw new FileNotFoundException("firmware file not found", fileName);

      Trace.Write("SD905Bll4Device.UpdateFirmware() entered", TraceLevel.Verbose, "BLL4", "CDL");

      try
      {
        try
        {
          // AutoBoot starten
          EnterBoot();
        }
        catch (Exception ex)
        {
          Trace.Write("SD905Bll4Device.EnterBoot() failed - " + ex.Message, TraceLevel.Error, "BLL4", "CDL");
          Thread.Sleep(100);
        }

        OnFirmwareUpdateChanged(new FirmwareUpdateChangedEventArgs(FirmwareUpdateState.Active, 0));

        // i counts 3, 2, 1. Each pass reopens the file from its first line, so lines accepted in a
        // failed pass are sent again.
        for (int i = 3; i > 0; i--)
        {
          bool success = true;
          try
          {
            using (StreamReader sr = new StreamReader(fileName))
            {
              int processedPercent = 0;
              Thread.Sleep(5);

              string line;
              while ((line = sr.ReadLine()) != null)
              {
                // nur die 'richtigen' Zeilen verarbeiten!!
                if ((line != null) && (line.Length > 8))
                {
                  // Only lines longer than eight characters reach here; shorter ones are neither
                  // sent nor counted for progress.
                  LoadBootData(line);

                  // Byte position over file length, rounded to whole percent: position 1024 of
                  // 4096 gives 25. The position counts bytes StreamReader has already buffered, so
                  // the value advances in jumps rather than per line.
                  int tempPercent = Convert.ToInt32(
                    Math.Round(Convert.ToDecimal(sr.BaseStream.Position) /
                    Convert.ToDecimal(sr.BaseStream.Length) * 100, 0));

                  if (tempPercent != processedPercent)
                  {
                    processedPercent = tempPercent;

                    // An event fires only when the rounded percentage changes, and 100 is reported
                    // as Inactive.
                    FirmwareUpdateState updateState = (processedPercent == 100) ?
                      FirmwareUpdateState.Inactive : FirmwareUpdateState.Active;

                    OnFirmwareUpdateChanged(new FirmwareUpdateChangedEventArgs(updateState, tempPercent));
                  }
                }
              }
            }
          }
          catch
          {
            // Any exception ends the pass, not only device errors; only the pass with i equal to 1
            // rethrows.
            success = false;
            if (i <= 1)
              throw;
          }

          // if all passed successfull, leave the loop
          if (success)
            break;
        }
      }
      catch (Exception e)
      {
        OnFirmwareUpdateChanged(new FirmwareUpdateChangedEventArgs(FirmwareUpdateState.Inactive, 0));

        Trace.WriteException("SD905Bll4Device.UpdateFirmware() - Error during download: " + e.Message,
          e, "SD905", "CDL");
        throw new DeviceException(DeviceErrorCode.FirmwareDownloadFailed, e);
      }
      finally
      {
        Thread.Sleep(15000);
      }

      Trace.Write("SD905Bll4Device.UpdateFirmware() finished - Firmware update OK!",
        TraceLevel.Verbose, "BLL4", "CDL");

      Trace.Write("Firmware update OK!", TraceLevel.Info, "BLL4", "CDL");
      Trace.Write(VersionString, TraceLevel.Info, "BLL4", "CDL");

      return true;
    }

    public event EventHandler<FirmwareUpdateChangedEventArgs> FirmwareUpdateChanged;

    protected virtual void OnFirmwareUpdateChanged(FirmwareUpdateChangedEventArgs args)
    {
      EventsHelper.Fire(FirmwareUpdateChanged, this, args);
    }

    #endregion UpdateFirmware

    #endregion Public Methods

    #region Private Methods

    /// <summary>
    /// Sends the two-byte enter-loader command and then waits two seconds while still holding
    /// Synchronizer, so nothing else locking that object can send during the switch. The reply from
    /// SendMessage is not inspected.
    /// </summary>
    private void EnterBoot()
    {
      Trace.Write("SD905Bll4Device.EnterBoot() entered", TraceLevel.Verbose, "BLL4", "CDL");

      const byte CMD_ENTER_LOADER = (byte)'a';
      const byte SUB_CMD_ENTER_LOADER = 0x04;

      // Send EnterBoot
      byte[] enterBootCommand = new byte[2];
      enterBootCommand[0] = CMD_ENTER_LOADER;
      enterBootCommand[1] = SUB_CMD_ENTER_LOADER;

      lock (Synchronizer)
      {
        MsgCommunication.SendMessage(enterBootCommand, enterBootCommand.Length, 3500);
        Thread.Sleep(2000);
      }

      Trace.Write("SD905Bll4Device.EnterBoot() finished", TraceLevel.Verbose, "BLL4", "CDL");
    }

    /// <summary>
    /// Frames a line as STX, each character as one byte, CR, LF and ETX, so a 10-character line
    /// becomes 14 bytes. A character above code 255 makes Convert.ToByte throw OverflowException
    /// before anything is sent. The lock is held across up to three attempts. Only DeviceException,
    /// which CheckRawResponse raises, triggers a retry; the third one is rethrown and other
    /// exception types leave at once.
    /// </summary>
    private void LoadBootData(string data)
    {
      if (String.IsNullOrEmpty(data))
        throw new ArgumentNullException("data");

      const byte CMD_STX_ID = 0x1f;
      const byte CMD_ETX_ID = 0x04;

      byte[] cmdLoadBootData = new byte[data.Length + 4];
      cmdLoadBootData[0] = CMD_STX_ID;
      for (int i = 0; i < data.Length; i++)
      {
        cmdLoadBootData[i + 1] = Convert.ToByte(data[i]);
      }
      cmdLoadBootData[data.Length + 1] = 0x0D;
      cmdLoadBootData[data.Length + 2] = 0x0A;
      cmdLoadBootData[data.Length + 3] = CMD_ETX_ID;

      lock (Synchronizer)
      {
        // three retries
        for (int i = 3; i > 0; i--)
        {
          try
          {
            byte[] rawResp = MsgCommunication.SendMessage(cmdLoadBootData, cmdLoadBootData.Length, 3500);
            CheckRawResponse(rawResp);

            // everythings OK exit method
            return;
          }
          catch (DeviceException)
          {
            if (i == 1)
              throw;
          }
        }
      }
    }

    /// <summary>
    /// Accepts two reply shapes: the single byte 0x51, or six bytes whose second to fifth bytes
    /// match OK, CR, LF, with the first and last bytes unchecked. Null or empty replies raise
    /// MessageNoResponse and anything else raises MessageError. Both are DeviceException, so
    /// LoadBootData retries them.
    /// </summary>
    private void CheckRawResponse(byte[] response)
    {
      if ((response == null) || (response.Length == 0))
        throw new DeviceException(DeviceErrorCode.MessageNoResponse);

      // OK Antwort: 0x51
      else if ((response.Length == 1) && (response[0] == 0x51))
        return;

      // OK Antwort: <STX>OK<CR><LF>
      else if ((response.Length == 6) && (response[1] == 0x4F) &&
        (response[2] == 0x4B) && (response[3] == 0x0D) && (response[4] == 0x0A))
        return;

      // else error
      throw new DeviceException(DeviceErrorCode.MessageError, "no OK from BLL subdevice");
    }

    #endregion Private Methods
  }

  #endregion SD905Bll4SubDevice
}
