using System;
using System.Diagnostics;
using System.IO;
using TorvoZo.Common.Trace;
using TorvoZo.Communications;
using System.Threading;
using System.Collections.ObjectModel;
using Trace = TorvoZo.Common.Trace.Trace;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Firmware update helper for KeyDetector DUO devices
    /// </summary>
    public static class KeyDetectorDuoFirmwareUpdateHelper
    {
        /// <summary>
        /// Creates the firmware filename filter.
        /// </summary>
        /// <returns></returns>
        public static FileFilterCollection CreateFirmwareFileNameFilter()
        {
            // The "?" wildcards in the dialog pattern match exactly one character each, so only
            // names of the form KM plus six characters plus .o70 are listed.
            return new FileFilterCollection(new FileFilter("KeyDetector DUO firmware (KM*.o70)", "KM??????.o70"));
        } // CreateFirmwareFileNameFilter

        /// <summary>
        /// Determines whether the specified file name is correct.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <returns>True if filename is correct, otherwise false</returns>
        public static bool IsFirmwareFileNameCorrect(string fileName)
        {
            bool result = false;
            string fileSpec = Path.GetFileName(fileName);
            // Looser than the dialog filter: any name starting with KM and ending in o70 passes,
            // whatever its length, and the extension dot is not checked, so "KMxo70" is accepted.
            if (fileSpec.StartsWith("KM", StringComparison.OrdinalIgnoreCase) && fileSpec.EndsWith("o70", StringComparison.OrdinalIgnoreCase))
            {
                result = true;
            }
            return result;
        } // IsFirmwareFileNameCorrect

        /// <summary>
        /// Determines whether this specified firmware file can be handled by this device family.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <returns>True if filename is handled by this implementation, otherwise false</returns>
        public static bool CanHandleFirmwareFile(string fileName)
        {
            // any KD-Duo firmware file is accepted
            return true;
        } // CanHandleFirmwareFile

        /// <summary>
        /// Collects all available firmware updates based on the specified installed firmware versions
        /// </summary>
        /// <param name="directoryName">Name of the directory where all firmware files are located</param>
        /// <param name="searchOption">the searchOption parameter can be used to specify if the query includes all subdirectories or only the current path except subdirectories.</param>
        /// <param name="installedFirmwareVersion">installed firmware version</param>
        /// <returns>Firmware updates, never null, if no updates were found, the returned collection is empty</returns>
        /// <remarks>Only FirmwareUpdate instances are added where a new firmware is available. If none is found, an empty collection is returned.</remarks>
        public static Collection<FirmwareUpdate> CollectFirmwareUpdate(string directoryName, SearchOption searchOption, Version installedFirmwareVersion)
        {
            // An empty name is reported as ArgumentNullException as well, so callers cannot tell
            // null and empty apart by exception type.
            if (String.IsNullOrEmpty(directoryName))
            {
                throw new ArgumentNullException("directoryName");
            }
            if (!Directory.Exists(directoryName))
            {
                throw new ArgumentException("directoryName");
            }
            // The "??????" version part matches the six-character span the dialog filter uses; the
            // shared helper decides which files count as newer than the installed version.
            return DeviceHelper.CollectFirmwareUpdate("KeyDetector DUO", "KM", "??????", ".o70",
                directoryName, searchOption, installedFirmwareVersion);
        } // CollectFirmwareUpdate


        /// <summary>
        /// Checks the firmware update of the KD-Duo device.
        /// </summary>
        /// <param name="directory">The firmware update files directory.</param>
        /// <param name="searchOption">the searchOption parameter can be used to specify if the query includes all subdirectories or only the current path except subdirectories.</param>
        /// <param name="useDirectoryVersion">if set to <c>true</c> [use directory version], otherwise version is determined from firmware file itself.</param>
        /// <param name="installedFirmwareVersion">installed firmware version</param>
        /// <returns>collection of available firmware updates - empty collecction if no update is available</returns>
        public static Collection<FirmwareUpdate> CheckFirmwareUpdate(string directory, SearchOption searchOption, bool useDirectoryVersion, Version installedFirmwareVersion)
        {
            // Filtering happens after collection, so directory validation and its exceptions come
            // from CollectFirmwareUpdate before any filtering is applied.
            return DeviceHelper.FilterFirmwareUpdates(CollectFirmwareUpdate(directory, searchOption, installedFirmwareVersion),
                                                              useDirectoryVersion);
        } // CheckFirmwareUpdate

        /// <summary>
        /// Updates the firmware of the specified KeyDetectorDuo device.
        /// </summary>
        /// <param name="theDeviceSO">The device service object.</param>
        /// <param name="theDevice">The KeyDetectorDuo device.</param>
        /// <param name="fileName">Name of the firmware file.</param>
        /// <param name="notificationCallback">The notification callback.</param>
        public static void UpdateFirmware(DeviceSO theDeviceSO, KeyDetectorDuo theDevice, string fileName, FirmwareUpdateNotificationCallback notificationCallback)
        {
            // theDeviceSO is not validated here because nothing in this method reads it.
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
            // check file extension
            if (!KeyDetectorDuoFirmwareUpdateHelper.IsFirmwareFileNameCorrect(fileName))
            {
                throw new DeviceException(DeviceErrorCode.FirmwareDownloadInvalidFileName);
            }
            // check if file specifies the 'correct' firmware of this device
            if (!KeyDetectorDuoFirmwareUpdateHelper.CanHandleFirmwareFile(fileName))
            {
                throw new DeviceException(DeviceErrorCode.FirmwareDownloadInvalidFileName);
            }
            Trace.Write("KeyDetectorDuoDeviceSO.FirmwareUpdate() entered", TraceLevel.Verbose, "KDDuo", "CDL");
            DeviceHelper.TraceDeviceVersionInfo((BaseDevice)theDevice, TraceLevel.Info, "KDDuo", "CDL");
            Trace.Write("Applying firmware file " + Path.GetFileName(fileName), TraceLevel.Info, "KDDuo", "CDL");
            // The whole sequence holds the device synchronizer so no other command can reach the
            // device while it is in boot mode or switching communication.
            lock (theDevice.Synchronizer)
            {
                try
                {
                    // Enter is reported first; the finally block below always pairs it with Exit,
                    // even when a later step throws.
                    notificationCallback(new DownloadNotifyEventArgs(theDevice, DownloadNotifyEventArgs.State.Enter, 100D));
                    Thread.Sleep(100);
                    // switch into boot
                    try
                    {
                        // A failure to enter boot is only traced and the download is still
                        // attempted, so a device that is already in boot mode can still be
                        // updated.
                        theDevice.EnterBoot();
                    }
                    catch (Exception exception)
                    { // in case of error
                        Trace.WriteException("Ignoring error during 'EnterBoot' of firmware update!", exception, "KDDuo", "CDL");
                    }
                    // download firmware
                    try
                    {
                        theDevice.SwitchCommunication(true);
                        notificationCallback(new DownloadNotifyEventArgs(theDevice, DownloadNotifyEventArgs.State.Download, 0));
                        // Five attempts in total; each retry reopens the file and resends it from
                        // the first line, so progress can fall back to a low value.
                        int retries = 5;
                        do
                        {
                            Boolean succeeded = true;
                            try
                            {
                                // Reset on each attempt so the first progress value of a new pass
                                // is always reported.
                                Int32 oldProgress = -1;
                                using (StreamReader sr = new StreamReader(fileName))
                                {
                                    // The file length in bytes is the basis of the percentage; an
                                    // empty file sends nothing and reports no progress.
                                    long size = sr.BaseStream.Length;
                                    Thread.Sleep(5);
                                    string data;
                                    while ((data = sr.ReadLine()) != null)
                                    {
                                        // The file is sent line by line, with line terminators
                                        // stripped by ReadLine.
                                        theDevice.LoadBootData(data);
                                        // notify progress
                                        Int32 progress = Convert.ToInt32(Math.Round(Convert.ToDecimal(sr.BaseStream.Position) / Convert.ToDecimal(size) * 100));
                                        if (progress != oldProgress)
                                        {
                                            oldProgress = progress;
                                            notificationCallback(new DownloadNotifyEventArgs(theDevice, DownloadNotifyEventArgs.State.Download, oldProgress));
                                        }
                                    }
                                }
                            }
                            catch
                            {
                                succeeded = false;
                                // On the last attempt the original exception is rethrown and
                                // wrapped below as FirmwareDownloadFailed.
                                if (retries <= 1)
                                {
                                    throw;
                                }
                            }
                            if (succeeded)
                            {
                                break;
                            }
                        }
                        while (--retries > 0);
                    }
                    catch (Exception fuex)
                    {
                        Trace.WriteException("Error during firmware update!", fuex, "KDDuo", "CDL");
                        throw new DeviceException(DeviceErrorCode.FirmwareDownloadFailed, fuex);
                    }
                    finally
                    {
                        // Download is always closed at 100 so a progress display completes even
                        // after a failure.
                        notificationCallback(new DownloadNotifyEventArgs(theDevice, DownloadNotifyEventArgs.State.Download, 100));
                    }
                    // leave boot
                    try
                    {
                        notificationCallback(new DownloadNotifyEventArgs(theDevice, DownloadNotifyEventArgs.State.Reconnect, 0));
                        // Switching back to normal communication is done even without an explicit
                        // leave-boot command; the 500 ms pause gives the device time before it is
                        // used again.
                        theDevice.SwitchCommunication(false);
                        Thread.Sleep(500);
                    }
                    catch (Exception relex)
                    {
                        Trace.WriteException("Error during reconnect after firmware update!", relex, "KDDuo", "CDL");
                        throw new DeviceException(DeviceErrorCode.FirmwareDownloadFailed, relex);
                    }
                    finally
                    {
                        notificationCallback(new DownloadNotifyEventArgs(theDevice, DownloadNotifyEventArgs.State.Reconnect, 100));
                    }
                }
                finally
                {
                    notificationCallback(new DownloadNotifyEventArgs(theDevice, DownloadNotifyEventArgs.State.Exit, 100));
                    // Short pause after Exit before the lock is released and other commands may
                    // reach the device.
                    Thread.Sleep(100);
                }
            }
            Trace.Write("Firmware update OK!", TraceLevel.Info, "KDDuo", "CDL");
            // Version info is traced again after the update so the log shows the before and after
            // state.
            DeviceHelper.TraceDeviceVersionInfo((BaseDevice)theDevice, TraceLevel.Info, "KDDuo", "CDL");
            Trace.Write("KeyDetectorDuoDeviceSO.UpdateFirmware() finished", TraceLevel.Verbose, "KDDuo", "CDL");
        } // UpdateFirmware
    } // KeyDetectorDuoFirmwareUpdateHelper
} // TorvoZo.Oss.Devices
