/*
 * Handles firmware updates for the KeyDetector DUO. It recognises firmware files by a KM…o70 name
 * pattern, collects and filters candidate updates from a directory through DeviceHelper, and
 * downloads a chosen file to the device line by line. UpdateFirmware holds the device's
 * Synchronizer lock for its whole sequence: enter boot, switch communication, download with up to
 * five attempts, then switch back. It reports each phase to the caller's callback, which is
 * invoked synchronously on the calling thread while the lock is held.
 */
#region Using Directives
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Threading;
using TorvoZo.Communications;
using TorvoZo.Common.Trace;
using Trace = TorvoZo.Common.Trace.Trace;
#endregion

namespace TorvoZo.Oss.Devices
{
    public static class KeyDetectorDuoFirmwareUpdateHelper
    {
        #region Firmwareupdate
        public static FileFilterCollection CreateFirmwareFileNameFilter()
        {
            var filters = new FileFilterCollection();
            // The pattern accepts KM followed by exactly six characters and .o70, while the
            // description text shows the looser KM*.o70.
            filters.Add(new FileFilter("KeyDetector DUO firmware (KM*.o70)", "KM??????.o70"));
            return filters;
        }

        public static Boolean IsFirmwareFileNameCorrect(String fileName)
        {
            var result = false;
            var name = Path.GetFileName(fileName);
            // This check is looser than the filter: any name that starts with KM and ends with o70
            // passes, such as "KM1.o70" or even "KMo70" with no dot. UpdateFirmware rules out a
            // null or empty name before calling this.
            if (name.StartsWith("KM", StringComparison.OrdinalIgnoreCase) &&
               name.EndsWith("o70", StringComparison.OrdinalIgnoreCase))
            {
                result = true;
            }
            return result;
        }

        public static Boolean CanHandleFirmwareFile(String fileName)
        {
            return true;
        }

        /// <summary>
        /// Collects the firmware updates from the specified directory.
        /// </summary>
        public static Collection<FirmwareUpdate> CollectFirmwareUpdate(String directoryName, SearchOption searchOption, Version installedFirmwareVersion)
        {
            if (String.IsNullOrEmpty(directoryName))
            {
                // A null or empty name raises ArgumentNullException, and a path that does not
                // exist raises ArgumentException, both before any scanning starts.
                throw new ArgumentNullException("directoryName");
            }
            if (!Directory.Exists(directoryName))
            {
                throw new ArgumentException("directoryName");
            }

            var result = new Collection<FirmwareUpdate>();

            // The search goes to DeviceHelper using the same prefix, six-character wildcard and
            // extension as the file filter, and its collection replaces the empty one created
            // above.
            result = DeviceHelper.CollectFirmwareUpdate(
                "KeyDetector DUO",
                "KM", "??????",
                ".o70", directoryName,
                searchOption, installedFirmwareVersion
                );

            return result;
        }

        public static Collection<FirmwareUpdate> CheckFirmwareUpdate(
            String directory,
            SearchOption searchOption,            
            Boolean useDirectoryVersion,
            Version installedFirmwareVersion)
        {
            var result = new Collection<FirmwareUpdate>();
            // Errors from directory validation pass straight up to the caller; the collected list
            // is then narrowed by DeviceHelper, with useDirectoryVersion passed through unchanged.
            var firmwareUpdateDetectionList = CollectFirmwareUpdate(directory, searchOption, installedFirmwareVersion);
            result = DeviceHelper.FilterFirmwareUpdates(firmwareUpdateDetectionList, useDirectoryVersion);
            return result;
        }

        /// <summary>
        /// downloads the firmware stored in the fileName into the key detector device.
        /// </summary>
        /// <param name="fileName">the full name (path included) of the firmware file to be stored in the key detector device. Shall follow the name schema KM*.o70 or KM??????.o70</param>
        public static void UpdateFirmware(DeviceSO theDeviceSO, KeyDetectorDuo theDevice, String fileName, FirmwareUpdateNotificationCallback notificationCallback)
        {
            // The checks run in this order: device, name, file existence, callback, then name
            // pattern. A bad call therefore fails before any trace output or device access.
            if (theDevice == null)
            {
                throw new ArgumentNullException("theDevice");
            }
            if (String.IsNullOrEmpty(fileName))
            {
                throw new ArgumentNullException("fileName");
            }
            if (!File.Exists(fileName))
            {
                throw new FileNotFoundException("Firmware file not found", fileName);
            }
            if (notificationCallback == null)
            {
                throw new ArgumentNullException("notificationCallback");
            }
            if (!IsFirmwareFileNameCorrect(fileName))
            {
                throw new DeviceException(DeviceErrorCode.FirmwareDownloadInvalidFileName);
            }
            if (!CanHandleFirmwareFile(fileName))
            {
                throw new DeviceException(DeviceErrorCode.FirmwareDownloadInvalidFileName);
            }

            Trace.Write("KeyDetectorDuoDeviceSO.FirmwareUpdate() entered", TraceLevel.Verbose, "KDDuo", "CDL");

            #region Display firmware versions (current and boot)
            // read the current firmware version
            DeviceHelper.TraceDeviceVersionInfo(theDevice, TraceLevel.Info, "KDDuo", "CDL");
            #endregion

            Trace.Write("Applying firmware file " + Path.GetFileName(fileName), TraceLevel.Info, "KDDuo", "CDL");
            // Holding the device's Synchronizer for the whole sequence keeps other code that locks
            // the same object from using the device while it is in boot mode.
            lock (theDevice.Synchronizer)
            {
                try
                {
                    #region Enter boot
                    // notify about new state
                    notificationCallback(new DownloadNotifyEventArgs(theDevice, DownloadNotifyEventArgs.State.Enter, 100.0));
                    // wait if the controller no not react fast enough
                    Thread.Sleep(100);
                    try
                    {
                        theDevice.EnterBoot();
                    }
                    catch (Exception x)
                    {
                        Trace.WriteException("Ignoring error during 'EnterBoot' of firmware update!", x, "KDDuo", "CDL");
                        // allow to continue to allow new download even if something did not work before
                    }
                    #endregion
                    #region Download firmware
                    try
                    {
                        try
                        {
                            // If this call or the download fails, the reconnect phase below never
                            // runs. Control passes through the Download 100 and Exit notifications
                            // and leaves as a DeviceException, so SwitchCommunication(false) is
                            // not called on that path.
                            theDevice.SwitchCommunication(true);

                            notificationCallback(new DownloadNotifyEventArgs(theDevice, DownloadNotifyEventArgs.State.Download, 0.0));

                            #region Loading the hex firmware
                            for (var i = 5; i > 0; i--)
                            {
                                var download = true;
                                try
                                {
                                    // Because this is reset on each pass, progress starts again
                                    // from the first reported value after a retry.
                                    var lastPercentage = -1;
                                    // get the file size
                                    using (var streamReader = new StreamReader(fileName))
                                    {
                                        var strLine = String.Empty;
                                        // This is the byte length of the whole file and serves as
                                        // the divisor. An empty file yields no lines, so the
                                        // division is never reached.
                                        var fileSize = streamReader.BaseStream.Length;
                                        Thread.Sleep(5);
                                        while ((strLine = streamReader.ReadLine()) != null)
                                        {
                                            theDevice.LoadBootData(strLine);
                                            // The base stream position reflects what StreamReader
                                            // has buffered, not the line just sent, so it runs
                                            // ahead and moves in steps. For example, position 2048
                                            // of an 8192-byte file gives 25.
                                            Int32 percentage = Convert.ToInt32(Math.Round((Convert.ToDecimal(streamReader.BaseStream.Position) / Convert.ToDecimal(fileSize)) * 100, 0));
                                            // Only a change in the rounded value triggers a
                                            // callback, so each pass sends at most about 101
                                            // notifications; the starting value of -1 forces the
                                            // first one.
                                            if (percentage != lastPercentage)
                                            {
                                                lastPercentage = percentage;
                                                notificationCallback(new DownloadNotifyEventArgs(theDevice, DownloadNotifyEventArgs.State.Download, lastPercentage));
                                            }
                                        }
                                    }
                                }
                                catch
                                {
                                    // The bare catch takes every exception, so any device or file
                                    // error counts as a failed pass.
                                    download = false;
                                    if (i <= 1)
                                    {
                                        throw;
                                    }
                                }
                                if (download)
                                {
                                    break;
                                }
                            }
                            #endregion
                        }
                        catch (Exception x)
                        {
                            Trace.WriteException("Error during firmware update!", x, "KDDuo", "CDL");
                            // A failure while switching or on the final download pass is traced
                            // and rethrown as FirmwareDownloadFailed, with the original exception
                            // as the inner exception.
                            throw new DeviceException(DeviceErrorCode.FirmwareDownloadFailed, x);
                        }
                    }
                    finally
                    {
                        // Download 100 is reported even when the download failed, so the caller
                        // sees the phase close before the Exit notification.
                        notificationCallback(new DownloadNotifyEventArgs(theDevice, DownloadNotifyEventArgs.State.Download, 100.0));
                    }
                    #endregion
                    #region Reconnecting
                    try
                    {
                        try
                        {
                            // notify about new state
                            notificationCallback(new DownloadNotifyEventArgs(theDevice, DownloadNotifyEventArgs.State.Reconnect, 0.0));
                            theDevice.SwitchCommunication(false);
                            Thread.Sleep(500);
                        }
                        catch (Exception x)
                        {
                            Trace.WriteException("Error during reconnect after firmware update!", x, "KDDuo", "CDL");
                            throw new DeviceException(DeviceErrorCode.FirmwareDownloadFailed, x);
                        }
                    }
                    finally
                    {
                        // notify about end of state
                        notificationCallback(new DownloadNotifyEventArgs(theDevice, DownloadNotifyEventArgs.State.Reconnect, 100.0));
                    }
                    #endregion
                }
                finally
                {
                    // notify about end of state
                    notificationCallback(new DownloadNotifyEventArgs(theDevice, DownloadNotifyEventArgs.State.Exit, 100.0));
                    // This pause happens after Exit is reported and while the lock is still held,
                    // so other users of the Synchronizer wait for it too.
                    Thread.Sleep(100);
                }
            }
            // This line is reached only when no exception left the locked block, and the version
            // trace that follows shows the firmware now running.
            Trace.Write("Firmware update OK!", TraceLevel.Info, "KDDuo", "CDL");
            #region Display firmware versions (current and boot)
            DeviceHelper.TraceDeviceVersionInfo(theDevice, TraceLevel.Info, "KDDuo", "CDL");
            #endregion
            Trace.Write("KeyDetectorDuoDeviceSO.UpdateFirmware() finished", TraceLevel.Verbose, "KDDuo", "CDL");
        }
        #endregion
    }
}
