/*
 * Describes a Bll4 sub-device of sub-device type 11 and supports firmware work for it. A
 * three-character product code is read from a fixed-layout Bll4 version string and mapped to one
 * of the SD605, SD705, SD805 or SD905 device types, and from there to firmware file prefixes and
 * firmware entries. Application version info is stored only when a caller supplies it. The older
 * firmware download runs EnterBoot first, then sends each hex-file line through LoadBootData, and
 * CheckRawResponse validates each reply. Progress is reported through FirmwareUpdateChanged. Every
 * device exchange goes through MsgCommunication while holding the Synchronizer lock, which other
 * users of that object share.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;
using System.IO.Ports;
using System.Threading;
using TorvoZo.Oss.Common;
using Trace = TorvoZo.Common.Trace;


// ReSharper disable once CheckNamespace
namespace TorvoZo.Oss.Devices
{
#region Class Co460Bll4SubDevice

    /// <summary>
    /// Co460 - Class for Bll4 Sub-device with CDL boards (BLL-Type 11)
    /// </summary>
    public class Co460Bll4SubDevice :
        Bll4BaseDevice,
        ICo460SubDevice
    {
        /// <summary>
        /// Set only by ApplyApplicationVersionInfo, cleared by ResetApplicationVersionInfo and
        /// returned by the ApplicationVersionInfo property; CreateExtendedVersionInfo builds a
        /// value but does not store it here, so the property stays null until a caller applies one.
        /// </summary>
        private ApplicationVersionInfo _applVersionInfo;

        #region Constructors

        /// <summary>
        /// for yaxi only!
        /// </summary>
        protected Co460Bll4SubDevice() {}

        /// <summary>
        /// Class Constructor with initialization for message communication
        /// and device description.
        /// </summary>
        /// <param name="msgComm"></param>
        /// <param name="synchronizer"></param>
        public Co460Bll4SubDevice(IBll4MessageCommunication msgComm, object synchronizer)
            : base(msgComm, synchronizer) {}

        #endregion Constructors

        /// <summary>
        /// Creates the file prefix for firmware updates, to get the matching firmware file.
        /// Derived classes have to apply implementations here to create proper results!
        /// </summary>
        /// <param name="extVersionInfo">full version information - never null</param>
        /// <returns>firmware prefix</returns>
        /// <exception cref="System.ArgumentNullException">versionInfo</exception>
        public override string CreateFirmwareFilePrefix(ExtendedVersionInfo extVersionInfo)
        {
            if (extVersionInfo == null)
            {
                throw new ArgumentNullException("versionInfo");
            }

            // Stays empty for any device type not matched below, so an unrecognised type yields an
            // empty prefix rather than an exception.
            string idString = string.Empty;

            // Comparisons ignore case, so a device type of "sd705" still yields "KX"; the pairs
            // mirror the product-code table in CreateExtendedVersionInfo and
            // CreateTypeInformation.
            if (extVersionInfo.DeviceType.Equals("SD605", StringComparison.OrdinalIgnoreCase))
            {
                idString = "KM";        // KM
            }
            else if (extVersionInfo.DeviceType.Equals("SD705", StringComparison.OrdinalIgnoreCase))
            {
                idString = "KX";        // KX
            }
            else if (extVersionInfo.DeviceType.Equals("SD805", StringComparison.OrdinalIgnoreCase))
            {
                idString = "KD";        // KD
            }
            else if (extVersionInfo.DeviceType.Equals("SD905", StringComparison.OrdinalIgnoreCase))
            {
                idString = "LD";        // LD
            }
            return idString;
        }

        /// <summary>
        /// Finds the matching firmware based on id, file version, file type, hardware version.
        /// </summary>
        /// <param name="fus">available firmware updates to check - null is not allowed!</param>
        /// <param name="filePrefix">given device type file prefix</param>
        /// <param name="fileExtension">given device type file extension</param>
        /// <param name="version">given device version</param>
        /// <returns>exact matching firmware update data, otherwise null</returns>
        public override FirmwareUpdate FindExactFirmwareUpdate(Collection<FirmwareUpdate> fus, string filePrefix,
            string fileExtension, Version version)
        {
            // The first matching entry in collection order wins, and null is returned when nothing
            // matches.
            FirmwareUpdate result = null;
            foreach (FirmwareUpdate fu in fus)
            {
                // Entries without a sub-device id are skipped, as are entries whose id is not 11,
                // so only this sub-device's firmware is considered.
                if (fu.SubDeviceId.HasValue == false)
                {
                    continue;
                }

                if (fu.SubDeviceId.Value == 11)
                {
                    // Prefix and extension are compared without regard to case, while the version
                    // must be equal under Version equality, including any build and revision
                    // parts; for example, 1.2 does not equal 1.2.0.
                    if (fu.FileName.StartsWith(filePrefix, StringComparison.OrdinalIgnoreCase) &&
                        fu.FileName.EndsWith(fileExtension, StringComparison.OrdinalIgnoreCase) &&
                        fu.FileVersion == version)
                    {
                        result = fu;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Parses a fixed-position version string. Characters 1-2 hold the release, 4-5 the update,
        /// 7-8 the revision, 11-13 the product code and 21 the boot flag, and 25-28, 30-31 and
        /// 33-34 hold year, month and day. The string must be at least 22 characters long or
        /// Substring throws. A string longer than 25 characters must reach 35 characters and hold a
        /// valid date, and the numeric fields must be digits that byte.Parse accepts.
        /// </summary>
        internal ApplicationVersionInfo CreateExtendedVersionInfo(string bll4VersionString, string bll4SerialNumber)
        {
            if (string.IsNullOrEmpty(bll4VersionString))
            {
                throw new ArgumentNullException("bll4VersionString");
            }

            ApplicationVersionInfo exVersInfo = new ApplicationVersionInfo();
            // This placeholder is always overwritten at the assignment below, so an unrecognised
            // product code ends up as an empty DeviceType, not "unknown".
            exVersInfo.DeviceType = "unknown";
            exVersInfo.BootKernel = false;

            string prodVer = bll4VersionString.Substring(11, 3);

            string devType = string.Empty;
            if (prodVer == "VKM")
            {
                devType = "SD605";
            }
            else if (prodVer == "VKX")
            {
                devType = "SD705";
            }
            else if (prodVer == "VKD")
            {
                devType = "SD805";
            }
            else if (prodVer == "VLD")
            {
                devType = "SD905";
            }

            exVersInfo.DeviceType = devType;
            exVersInfo.BoardId = devType;
            exVersInfo.SerialNumber = bll4SerialNumber;
            // For example, if characters 1-2 are "03", Release becomes 3, and the hardware version
            // below copies that same value.
            exVersInfo.Release = byte.Parse(bll4VersionString.Substring(1, 2), CultureInfo.InvariantCulture);
            exVersInfo.Update = byte.Parse(bll4VersionString.Substring(4, 2), CultureInfo.InvariantCulture);
            exVersInfo.Revision = byte.Parse(bll4VersionString.Substring(7, 2), CultureInfo.InvariantCulture);
            exVersInfo.HwVersion = exVersInfo.Release;
            // BootKernel is true for any character at index 21 other than "O".
            exVersInfo.BootKernel = bll4VersionString.Substring(21, 1) != "O";
            exVersInfo.VersionString = bll4VersionString;
            // Strings of 25 characters or fewer leave VersionDate at whatever
            // ApplicationVersionInfo sets by default.
            if (bll4VersionString.Length > 25)
            {
                exVersInfo.VersionDate = new DateTime(int.Parse(bll4VersionString.Substring(25, 4), CultureInfo.InvariantCulture),
                    int.Parse(bll4VersionString.Substring(30, 2), CultureInfo.InvariantCulture),
                    int.Parse(bll4VersionString.Substring(33, 2), CultureInfo.InvariantCulture));
            }
            return exVersInfo;
        }

        /// <summary>
        /// Applies the given applVersionInfo.
        /// </summary>
        /// <param name="applVersionInfo">given application version info</param>
        public void ApplyApplicationVersionInfo(ApplicationVersionInfo applVersionInfo)
        {
            if (applVersionInfo == null)
            {
                throw new ArgumentNullException("applVersionInfo");
            }
            _applVersionInfo = applVersionInfo;
        }

        /// <summary>
        /// Gets the application version info.
        /// </summary>
        /// <value>The application version info.</value>
        public override ApplicationVersionInfo ApplicationVersionInfo
        {
            get { return _applVersionInfo; }
        }

        /// <summary>
        /// Resets the application version info.
        /// </summary>
        public void ResetApplicationVersionInfo()
        {
            _applVersionInfo = null;
        }

        /// <summary>
        /// Uses the same product-code positions as CreateExtendedVersionInfo but does no null or
        /// length check first; an unknown code falls through to a default DeviceTypeInformation.
        /// </summary>
        internal override DeviceTypeInformation CreateTypeInformation(string bll4VersionString)
        {
            string prodVer = bll4VersionString.Substring(11, 3);

            if (prodVer == "VKM")
            {
                return new DeviceTypeInformation("SD605", "BLL4", "KDDuo");
            }

            if (prodVer == "VKX")
            {
                return new DeviceTypeInformation("SD705", "BLL4", "KDDuo");
            }

            if (prodVer == "VKD")
            {
                return new DeviceTypeInformation("SD805", "BLL4", "KDDuo");
            }

            if (prodVer == "VLD")
            {
                return new DeviceTypeInformation("SD905", "BLL4", "KDDuo");
            }

            return new DeviceTypeInformation();
        }

        /// <summary>
        /// Implements an command call sequence to test if a data carrier is still present.
        /// This is mainly usefull in routines that had to wait for the presence of data carrier
        /// and don't want to lose the context.
        /// </summary>
        /// <param name="readUnit">modul</param>
        /// <returns>true if a data carrier is present otherwise false</returns>
        public override bool IsDataCarrierPresent(Bll4.ReadUnit readUnit)
        {
            bool result = false;

            // A successful directory read counts as proof that a carrier is present.
            try
            {
                ReadDirectory(readUnit, Bll4.ReadFlags.None);

                result = true;
            }
            catch (Bll4DeviceException bll4Exception)
            {
                // Only a Bll4 ReadError is taken to mean no carrier. Any other Bll4 code is
                // rethrown, and other exception types are not caught here.
                if (bll4Exception.Bll4ErrorCode != Bll4ErrorCode.ReadError)
                {
                    throw;
                }
            }
            return result;
        }

        [Obsolete("do not use any more!")]
        public bool UpdateFirmware(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("fileName");
            }
            // check file exists? 
            if (System.IO.File.Exists(fileName) == false)
            {
                throw new System.IO.FileNotFoundException("firmware file not found", fileName);
            }

            // A file that fails the hex check raises the same not-found exception as a missing
            // file.
            if (HexFile.FileIsValid(fileName, 128) == false)
            {
                throw new System.IO.FileNotFoundException("firmware file not found", fileName);
            }

            Trace.Trace.Write("Co460Bll4Device.UpdateFirmware() entered", TraceLevel.Verbose, "BLL4", "CDL");

            try
            {
                // A failed switch to download mode is only logged; after a short pause the
                // download is still attempted.
                try
                {
                    // send message for switching to the download mode
                    EnterBoot();
                }
                catch (Exception e)
                {
                    Trace.Trace.Write("Co460Bll4Device.EnterBoot() failed - " + e.Message, TraceLevel.Error, "BLL4", "CDL");
                    Thread.Sleep(100);
                }  

                    OnFirmwareUpdateChanged(new FirmwareUpdateChangedEventArgs(FirmwareUpdateState.Active, 0));              

                    // Each pass reopens the file and sends it again from the first line, so a
                    // failed pass is retried from the start, up to three passes in total.
                    for (int retry = 3; retry > 0; retry--)
                    {
                        bool result = true;
                        try
                        {
                            using (System.IO.StreamReader Sr = new System.IO.StreamReader(fileName))
                            {
                                int pct = 0;
                                Thread.Sleep(5);
                                string line;
                                while ((line = Sr.ReadLine()) != null)
                                {
                                    
                                    // Lines of eight characters or fewer are skipped and never
                                    // sent.
                                    if (line.Length > 8)
                                    {
                                        // Read 1 line frame and send it to target
                                        LoadBootData(line);    
                                        
                                        // Progress comes from the byte position of the underlying
                                        // stream. Because StreamReader reads ahead in buffered
                                        // blocks, the value moves in block-sized steps and can
                                        // reach 100 before the last lines are sent; for example,
                                        // position 512 of 2048 gives 25.
                                        int percentage = Convert.ToInt32(Math.Round((Convert.ToDecimal(
                                                                               Sr.BaseStream.Position)/
                                                                           Convert.ToDecimal(Sr.BaseStream.Length)*
                                                                           100), 0));

                                        // An event is raised only when the rounded percentage
                                        // changes, and reaching 100 reports the Inactive state.
                                        if (percentage != pct)
                                        {
                                            pct = percentage;
                                            FirmwareUpdateState upState = pct == 100
                                                                      ? FirmwareUpdateState.Inactive
                                                                      : FirmwareUpdateState.Active;
                                        
                                            OnFirmwareUpdateChanged(new FirmwareUpdateChangedEventArgs(upState, percentage));
                                        }
                                    }
                                }
                            }
                        }
                        catch
                        {
                            result = false;
                            // An error on the last pass propagates to the outer handler, which
                            // reports Inactive at 0 and wraps the error as FirmwareDownloadFailed.
                            if (retry <= 1)
                            {
                                throw;
                            }
                        }
                        if (result)
                        {
                            break;
                        }
                    }
            }
            catch (Exception e)
            {
                OnFirmwareUpdateChanged(new FirmwareUpdateChangedEventArgs(FirmwareUpdateState.Inactive, 0));
                Trace.Trace.WriteException("Co460Bll4Device.UpdateFirmware() - Error during download: " + e.Message, e, "Co460", "CDL");
                throw new DeviceException(DeviceErrorCode.FirmwareDownloadFailed, e);
            }
            finally
            {
                // This wait runs after both success and failure, so every call blocks for it
                // before returning or throwing.
                Thread.Sleep(15000);
            }
            Trace.Trace.Write("Co460Bll4Device.UpdateFirmware() finished - Firmware update OK!", TraceLevel.Verbose, "BLL4", "CDL");
            Trace.Trace.Write("Firmware update OK!", TraceLevel.Info, "BLL4", "CDL");
            // The version text comes from the base device and is written to the trace as it stands
            // at that moment.
            Trace.Trace.Write(VersionString, TraceLevel.Info, "BLL4", "CDL");
            return true;
            
        }

        void EnterBoot()
        {
            Trace.Trace.Write("Co460Bll4Device.EnterBoot() entered", TraceLevel.Verbose, "BLL4", "CDL");
            
            // enter boot by: <usa> <eot> - (0x61, 0x4) 
            byte[] testData = new byte[2];
            testData[0] = 0x61;
            testData[1] = 0x04;

            // The two-second wait stays inside the lock, so other users of the same synchronizer
            // cannot talk to the device while it switches mode.
            lock (Synchronizer)
            {
                MsgCommunication.SendMessage(testData, testData.Length, 3500);
                
                Thread.Sleep(2000);
            }
            Trace.Trace.Write("Co460Bll4Device.EnterBoot() finished", TraceLevel.Verbose, "BLL4", "CDL");
        }

       

        /// <summary>
        /// Wraps one text line as unit separator, the line's characters, CR, LF and EOT, so an
        /// 11-character line becomes a 15-byte frame. Each character is converted to a single byte,
        /// and characters above 255 make Convert.ToByte throw.
        /// </summary>
        void LoadBootData(string data)
        {
            if (string.IsNullOrEmpty(data))
            {
                throw new ArgumentNullException("data");
            }
            // Build searching string containing the 1-line frame
            byte[] sendData = new byte[data.Length+4];
            sendData[0] = (byte)Bll4ControlCode.Unitseparator;
            for (int i = 0; i < data.Length; i++)
            {
                sendData[i+1] = Convert.ToByte(data[i]);
            }
            // Add separators
            sendData[data.Length+1] = (byte) Bll4ControlCode.CarriageReturn;
            sendData[data.Length + 2] = (byte) Bll4ControlCode.LineFeed;
            sendData[data.Length + 3] = (byte) Bll4ControlCode.EndOfTransmission;

            lock (Synchronizer)
            {
                // The lock is held across all three attempts, and only DeviceException leads to a
                // retry; any other exception leaves at once.
                for (int retry = 3; retry > 0; retry--)
                {
                    try
                    {
                        byte[] result = MsgCommunication.SendMessage(sendData, sendData.Length, 3500);
                        // An empty or unaccepted reply throws a DeviceException, which feeds the
                        // retry loop above.
                        CheckRawResponse(result);
                        return;
                    }
                    catch (DeviceException)
                    {
                        if (retry == 1)
                        {
                            throw;
                        }
                    }
                }
            }
        }

        private void CheckRawResponse(byte[] response)
        {
            // A missing reply is reported as MessageNoResponse, distinct from the MessageError
            // raised for a wrong reply.
            if (response == null || response.Length == 0)
            {
                throw new DeviceException(DeviceErrorCode.MessageNoResponse);
            }
            // A lone 'Q' byte is accepted as a valid reply.
            if ((response.Length == 1) && response[0] == 'Q')
            {
                return;
            }
            // A six-byte reply passes when bytes 1 to 4 are 'O', 'K', CR and LF; the first and
            // last bytes are not inspected.
            if ((response.Length == 6) &&
                response[1] == 'O' && response[2] == 'K' && response[3] == 13 && response[4] == 10)
            {
                return;
            }
            throw new DeviceException(DeviceErrorCode.MessageError, "no OK from BLL subdevice");
        }
        #region Event FirmwareUpdateChanged

        /// <summary>
        /// event occurs, when update state changes
        /// </summary>
        public event EventHandler<FirmwareUpdateChangedEventArgs> FirmwareUpdateChanged;

        /// <summary>
        /// Raises the <see cref="FirmwareUpdateChanged"/> event.
        /// </summary>
        /// <param name="args">The event data.</param>
        protected virtual void OnFirmwareUpdateChanged(FirmwareUpdateChangedEventArgs args)
        {
            FirmwareUpdateChanged.Fire(this, args);
        }

        #endregion Event FirmwareUpdateChanged

    }

    #endregion Class Co460Bll4SubDevice
}
