/*
 * Drives one family of card devices over a message channel: it maps a version string to a device
 * type, picks a firmware file for it, and downloads that firmware line by line. UpdateFirmware is
 * the main path. It first sends a boot-entry command, then frames each line of the hex file and
 * sends it. Each response must pass CheckRawResponse, and progress is reported through the
 * FirmwareUpdateChanged event. Device I/O is done under the Synchronizer lock shared with the base
 * class. Parsed version data only becomes visible through ApplicationVersionInfo after
 * ApplyApplicationVersionInfo is called.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.Common;
using Trace = TorvoZo.Common.Trace;

namespace TorvoZo.Oss.Devices
{
    public class Co460Bll4Device : Bll4BaseDevice
    {
        #region Private Members

        /// <summary>
        /// Null until ApplyApplicationVersionInfo is called, and null again after
        /// ResetApplicationVersionInfo.
        /// </summary>
        private ApplicationVersionInfo _applVersionInfo;

        #endregion

        #region Constructors

        protected Co460Bll4Device()
        {
        }
        /// <summary>
        /// The channel and the lock object go to the base class, which exposes them as
        /// MsgCommunication and Synchronizer for all sends here.
        /// </summary>
        public Co460Bll4Device(IBll4MessageCommunication msgComm, Object synchronizer)
            : base(msgComm, synchronizer)
        {
        }

        #endregion

        #region Firmware specific stuff
        /// <summary>
        /// Maps a device type, compared without regard to case, to a two-letter file prefix. Any
        /// other type gives an empty string. Because StartsWith with an empty prefix matches every
        /// name, FindExactFirmwareUpdate would then filter only on sub-device, extension and
        /// version.
        /// </summary>
        public override string CreateFirmwareFilePrefix(ExtendedVersionInfo extVersionInfo)
        {
            if (extVersionInfo == null)
            {
                throw new ArgumentNullException("versionInfo");
            }
            string filePreFix = String.Empty;
            if (extVersionInfo.DeviceType.Equals("SD605", StringComparison.OrdinalIgnoreCase))
            {
                filePreFix = "KM";
            }
            else if (extVersionInfo.DeviceType.Equals("SD705", StringComparison.OrdinalIgnoreCase))
            {
                filePreFix = "KX";
            }
            else if (extVersionInfo.DeviceType.Equals("SD805", StringComparison.OrdinalIgnoreCase))
            {
                filePreFix = "KD";
            }
            return filePreFix;
        }

        /// <summary>
        /// Returns the first entry whose SubDeviceId is 11 and whose name has the given prefix and
        /// extension, ignoring case, and whose FileVersion equals the version by value. Entries
        /// without a SubDeviceId are skipped. If nothing matches, the result is null.
        /// </summary>
        public override FirmwareUpdate FindExactFirmwareUpdate(Collection<FirmwareUpdate> fus,
                                                                string filePrefix, string fileExtension,
                                                                Version version)
        {
            FirmwareUpdate fu = null;

            foreach (FirmwareUpdate fu2 in fus)
            {
                if (fu2.SubDeviceId.HasValue)
                {
                    if (fu2.SubDeviceId.Value == 11
                        && fu2.FileName.StartsWith(filePrefix, StringComparison.OrdinalIgnoreCase)
                        && fu2.FileName.EndsWith(fileExtension, StringComparison.OrdinalIgnoreCase)
                        && fu2.FileVersion == version)
                    {
                        fu = fu2;
                        break;
                    }
                }
            }
            return fu;
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Parses a fixed-position version string. Release, Update and Revision come from
        /// characters 1-2, 4-5 and 7-8, the type code from 11-13, and the kernel flag from 21. A
        /// date in year-month-day order is read from 25-28, 30-31 and 33-34 only when the string is
        /// longer than 25 characters. For example, "03" at positions 1-2 gives Release 3, so
        /// HwVersion is also 3.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:AvoidTypeNamesInParameters",
            MessageId = "0#")]
        internal ApplicationVersionInfo CreateExtendedVersionInfo(string bll4VersionString, string bll4SerialNumber)
        {
            if (String.IsNullOrEmpty(bll4VersionString))
            {
                throw new ArgumentNullException(bll4VersionString);
            }

            ApplicationVersionInfo applVersionInfo = new ApplicationVersionInfo();
            applVersionInfo.DeviceType = "unknown";
            applVersionInfo.BootKernel = false; // application kernel

            string typeInfo = bll4VersionString.Substring(11, 3);
            // An unrecognised type code leaves this empty, so DeviceType and BoardId end up empty
            // and the earlier "unknown" value is overwritten.
            string deviceType = String.Empty;
            if (typeInfo == "VKM")
            {
                deviceType = "SD605";
            }
            else if (typeInfo == "VKX")
            {
                deviceType = "SD705";
            }
            else if (typeInfo == "VKD")
            {
                deviceType = "SD805";
            }
            applVersionInfo.DeviceType = deviceType;
            applVersionInfo.BoardId = deviceType;
            applVersionInfo.SerialNumber = bll4SerialNumber;

            applVersionInfo.Release = Byte.Parse(bll4VersionString.Substring(1, 2), CultureInfo.InvariantCulture);
            applVersionInfo.Update = Byte.Parse(bll4VersionString.Substring(4, 2), CultureInfo.InvariantCulture);
            applVersionInfo.Revision = Byte.Parse(bll4VersionString.Substring(7, 2), CultureInfo.InvariantCulture);

            applVersionInfo.HwVersion = applVersionInfo.Release;   // 0 based
            // Any character other than 'O' at this position counts as a boot kernel.
            applVersionInfo.BootKernel = bll4VersionString.Substring(21, 1) != "O"; // 'Z' = Boot Kernel, 'O' = Application Kernel

            applVersionInfo.VersionString = bll4VersionString;

            // The date substrings reach position 34, so a string that has a date part must be at
            // least 35 characters long.
            if (bll4VersionString.Length > 25)
            {
                applVersionInfo.VersionDate =
                    new DateTime(Int32.Parse(bll4VersionString.Substring(25, 4), CultureInfo.InvariantCulture),   // 4 digit year
                                Int32.Parse(bll4VersionString.Substring(30, 2), CultureInfo.InvariantCulture),   // English style, means month, day, year
                                Int32.Parse(bll4VersionString.Substring(33, 2), CultureInfo.InvariantCulture));
            }
            return applVersionInfo;
        }

        /// <summary>
        /// Stores the caller's object as-is, and the ApplicationVersionInfo property returns it
        /// from then on. Null is rejected, so ResetApplicationVersionInfo is the only way to clear
        /// it.
        /// </summary>
        public void ApplyApplicationVersionInfo(ApplicationVersionInfo applVersionInfo)
        {
            if (applVersionInfo == null)
            {
                throw new ArgumentNullException("applVersionInfo");
            }

            this._applVersionInfo = applVersionInfo;
        }

        public override ApplicationVersionInfo ApplicationVersionInfo
        {
            get { return _applVersionInfo; }
        }

        public void ResetApplicationVersionInfo()
        {
            this._applVersionInfo = null;
        }

        /// <summary>
        /// Uses the same three-letter code at positions 11-13 as CreateExtendedVersionInfo. An
        /// unrecognised code gives a DeviceTypeInformation built by its parameterless constructor.
        /// </summary>
        internal override DeviceTypeInformation CreateTypeInformation(string bll4VersionString)
        {
            string typeInfo = bll4VersionString.Substring(11, 3);
            if (typeInfo == "VKM")
            {
                return new DeviceTypeInformation("SD605","BLL4", "KDDuo");
            }
            else if (typeInfo == "VKX")
            {
                return new DeviceTypeInformation("SD705", "BLL4", "KDDuo");
            }
            else if (typeInfo == "VKD")
            {
                return new DeviceTypeInformation("SD805", "BLL4", "KDDuo");
            }
            else
            {
                return new DeviceTypeInformation();
            }
        }

        /// <summary>
        /// Treats a successful directory read as proof that a carrier is present. A
        /// Bll4DeviceException with ReadError means absent. Any other error code is rethrown, and
        /// other exception types are not caught.
        /// </summary>
        public override bool IsDataCarrierPresent(Bll4.ReadUnit readUnit)
        {
            bool present = false;
            try
            {
                // NOTE: do not use isPresent flag, as it is only an indication for IC card read devices.
                ReadDirectory(readUnit, Bll4.ReadFlags.None);
                present = true;
            }
            catch (Bll4DeviceException exc)
            {
                if (exc.Bll4ErrorCode != Bll4ErrorCode.ReadError)
                {
                    throw;
                }
            }
            return present;
        }
        #endregion
        #region Firmware update

        /// <summary>
        /// Returns true only after the whole file has been sent. Every failure ends in a
        /// DeviceException with FirmwareDownloadFailed. The finally block waits 15 seconds on both
        /// success and failure, so callers block for at least that long.
        /// </summary>
        public bool UpdateFirmware(string fileName)
        {
            string data;
            int iTry;

            if (String.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("fileName");
            }

            if (!File.Exists(fileName))
            {
                throw new FileNotFoundException("firmware file not found", fileName);
            }

            // check HEX file ok ?
            if (!HexFile.FileIsValid(fileName, 128))
            {
                throw new FileNotFoundException("firmware file not found", fileName);
            }

            Trace.Trace.Write("Co460Bll4Device.UpdateFirmware() entered", TraceLevel.Verbose, "BLL4", "CDL");
            try
            {
                try
                {
                    // A failed boot entry is only traced, and the download still goes ahead.
                    this.EnterBoot();
                }
                catch (Exception exc)
                {
                    string msg = "Co460Bll4Device.EnterBoot() failed - " + exc.Message;
                    Trace.Trace.Write(msg, TraceLevel.Error, "BLL4", "CDL");
                    Thread.Sleep(100);	// ?? necessary in case of Buffer full errors
                }
                OnFirmwareUpdateChanged(new FirmwareUpdateChangedEventArgs(FirmwareUpdateState.Active, 0));

                // Each attempt reopens the file and starts at its first line, so lines already
                // sent in a failed attempt are sent again. A failure on the third attempt is
                // rethrown to the outer handler.
                for (iTry = 3; iTry > 0; iTry--)  // could not read the complete file, try once more
                {
                    bool fileLoaded = true;
                    try
                    {
                        using (StreamReader sr = new StreamReader(fileName))
                        {
                            int percent = 0;
                            Thread.Sleep(5);
                            while ((data = sr.ReadLine()) != null)
                            {
                                // Lines of 8 characters or fewer, including empty ones, are
                                // skipped.
                                if (data.Length > 8)
                                {
                                    LoadBootData(data);
                                    // Progress is the base stream position as a share of file
                                    // length, rounded to a whole percent. The reader fills its
                                    // buffer ahead of the lines returned, so the value moves in
                                    // buffer-sized steps. For example, position 2500 of 10000
                                    // bytes gives 25.
                                    int percent2 = Convert.ToInt32(Math.Round((Convert.ToDecimal(sr.BaseStream.Position) / Convert.ToDecimal(sr.BaseStream.Length)) * 100, 0));
                                    if (percent2 != percent)
                                    {
                                        percent = percent2;
                                        // Events fire only when the percentage changes. Reaching
                                        // 100 reports Inactive instead of Update.
                                        FirmwareUpdateState state = percent == 100 ? FirmwareUpdateState.Inactive : FirmwareUpdateState.Update;
                                        OnFirmwareUpdateChanged(new FirmwareUpdateChangedEventArgs(state, percent));
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                        fileLoaded = false;
                        if (iTry <= 1)
                        {
                            throw;
                        }
                    }
                    if (fileLoaded)
                    {
                        break;
                    }
                }
            }
            catch (Exception exc)
            {
                // Reports the download as stopped at 0 before the error is traced and wrapped.
                OnFirmwareUpdateChanged(new FirmwareUpdateChangedEventArgs(FirmwareUpdateState.Inactive, 0));
                string msg = "Co460Bll4Device.UpdateFirmware() - Error during download: " + exc.Message;
                Trace.Trace.WriteException(msg, exc, "Co460", "CDL");
                throw new DeviceException(DeviceErrorCode.FirmwareDownloadFailed, exc);
            }
            finally
            {
                Thread.Sleep(15000);
            }

            Trace.Trace.Write("Co460Bll4Device.UpdateFirmware() finished - Firmware update OK!",
                        TraceLevel.Verbose, "BLL4", "CDL");

            Trace.Trace.Write("Firmware update OK!", TraceLevel.Info, "BLL4", "CDL");
            Trace.Trace.Write(this.VersionString, TraceLevel.Info, "BLL4", "CDL");
            return true;

        }

        /// <summary>
        /// Sends a fixed two-byte command with a timeout of 3500 and ignores the reply. The
        /// 2-second pause happens while the lock is still held, so other users of the same
        /// synchronizer wait through it.
        /// </summary>
        private void EnterBoot()
        {
            Trace.Trace.Write("Co460Bll4Device.EnterBoot() entered", TraceLevel.Verbose, "BLL4", "CDL");

            byte[] msg = new byte[2];
            msg[0] = 0x61; msg[1] = 0x04;

            lock (this.Synchronizer)
            {
                this.MsgCommunication.SendMessage(msg, msg.Length, 3500);
                Thread.Sleep(2000);
            }
            Trace.Trace.Write("Co460Bll4Device.EnterBoot() finished", TraceLevel.Verbose, "BLL4", "CDL");
        }

        private void LoadBootData(string data)
        {
            if (String.IsNullOrEmpty(data))
            {
                throw new ArgumentNullException("data");
            }
            // The frame is the 0x1F byte, one byte per character, then CR LF EOT. For example,
            // "ABC" becomes 7 bytes. Convert.ToByte throws OverflowException for any character
            // above 255.
            byte[] bootData = new byte[data.Length + 4];
            bootData[0] = 0x1F;
            int i;
            for (i = 0; i < data.Length; i++)
            {
                bootData[i + 1] = Convert.ToByte(data[i]);
            }
            // CR LF EOT
            bootData[data.Length + 1] = 0x0D; bootData[data.Length + 2] = 0x0A; bootData[data.Length + 3] = 0x04;

            lock (this.Synchronizer)
            {
                // Up to three sends, all under one lock hold. Only a DeviceException, including
                // one from CheckRawResponse, leads to a retry. Other exceptions leave at once.
                for (int iTry = 3; iTry > 0; iTry--)
                {
                    try
                    {
                        byte[] response = this.MsgCommunication.SendMessage(bootData, bootData.Length, 3500);
                        this.CheckRawResponse(response);
                        return;
                    }
                    catch (DeviceException)
                    {
                        if (iTry == 1)
                        {
                            throw;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Accepts two reply shapes: the single byte 0x51, or six bytes with O, K, CR, LF at
        /// indexes 1 to 4. Bytes 0 and 5 are not checked. An empty or null reply and every other
        /// shape throw a DeviceException.
        /// </summary>
        private void CheckRawResponse(byte[] response)
        {
            if (response == null || response.Length == 0)
            {
                throw new DeviceException(DeviceErrorCode.MessageNoResponse);
            }
            if (response.Length == 1 && response[0] == 0x51)
            {
                return;
            }

            // STX O K CR LF ETX
            if (response.Length == 6 && response[1] == 0x4F && response[2] == 0x4B
                && response[3] == 0x0D && response[4] == 0x0A)       // OK + CR + LF + ETX
            {
                return;																			// positive response
            }
            else
            {
                throw new DeviceException(DeviceErrorCode.MessageError, "no OK from BLL subdevice");
            }
        }

        #endregion
        #region Event FirmwareUpdateChanged

        /// <summary>
        /// Raises FirmwareUpdateChanged on the thread that is running UpdateFirmware.
        /// </summary>
        protected virtual void OnFirmwareUpdateChanged(FirmwareUpdateChangedEventArgs args)
        {
            EventsHelper.Fire(FirmwareUpdateChanged, this, args);
        }

        public event EventHandler<FirmwareUpdateChangedEventArgs> FirmwareUpdateChanged;
        #endregion
    }
}
