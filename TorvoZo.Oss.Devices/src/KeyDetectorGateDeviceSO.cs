using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Threading;

using TorvoZo.Communications;
using static TorvoZo.Oss.Devices.Bll4;
using TorvoZo.Oss.Common.Time;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.Devices.Properties;
using Trace = TorvoZo.Common.Trace.Trace;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// DeviceSO for KeyDetector.Gate devices
    /// </summary>
    public class KeyDetectorGateDeviceSO : TicketReaderFamilyDeviceSO, IIOPortProvider
    {
        /// <summary>
        /// Initializes a new instance of the KeyDetectorGateDeviceSO class
        /// </summary>
        protected KeyDetectorGateDeviceSO()
        {
        }

        /// <summary>
        /// Initializes a new instance of the KeyDetectorGateDeviceSO class
        /// </summary>
        /// <param name="comm">communication object</param>
        public KeyDetectorGateDeviceSO(Communication comm)
        {
            // create the base device
            _theDevice = new KeyDetectorGate(comm);
            // create the chip card access (as shared resource)
            _bll4DataCarrierAccess = new StandardBll4DataCarrierAccess(_theDevice.Bll4Device);
            // ensure initialized properties
            if (Settings.Default.KeyDetectorGateProperties == null)
            {
                // Makes sure the settings dictionary exists so later reads need no null check.
                Settings.Default.KeyDetectorGateProperties = new System.Collections.Specialized.StringDictionary();
            }
        } // KeyDetectorGateDeviceSO

        /// <summary>
        /// Initializes a new instance of the KeyDetectorGateDeviceSO class
        /// </summary>
        /// <param name="config">device configuration</param>
        public KeyDetectorGateDeviceSO(DeviceConfig config)
        {
            // create the base device
            _theDevice = new KeyDetectorGate(config);
            // ensure initialized properties
            if (Settings.Default.KeyDetectorGateProperties == null)
            {
                Settings.Default.KeyDetectorGateProperties = new System.Collections.Specialized.StringDictionary();
            }
        } // KeyDetectorGateDeviceSO

        private KeyDetectorGateConfig MyActiveConfig
        {
            get
            {
                return (KeyDetectorGateConfig)ActiveConfig;
            }
        } // MyActiveConfig

        #region called by TicketReaderFamilyDeviceSO

        /// <summary>
        /// Override this method if some actions must be done after device initialization.
        /// </summary>
        protected override void OnDeviceInitialized()
        {
            base.OnDeviceInitialized();
        } // OnDeviceInitialized

        /// <summary>
        /// Determines whether the specified COMM is valid.
        /// </summary>
        /// <param name="comm">The COMM.</param>
        /// <returns>
        /// 	<c>true</c> if the specified COMM is valid; otherwise, <c>false</c>.
        /// </returns>
        public override bool IsValidDeviceComm(Communication comm)
        {
            return comm != null;
        } // IsValidDeviceComm


        #endregion called by TicketReaderFamilyDeviceSO

        #region called by DeviceSO

        /// <summary>
        /// Connects to the physical device. This method is called by Connect not by the thread dispatcher.
        /// </summary>
        protected override void BaseDeviceConnect()
        {
            Trace.Write("KeyDetectorGateDeviceSO.BaseDeviceConnect() entered", TraceLevel.Verbose, "KDGate", "CDL");
            _theDevice.Connect();
            // The data carrier access is recreated after every connect so it refers to the newly
            // connected Bll4 device; the config constructor leaves it unset until then.
            _bll4DataCarrierAccess = new StandardBll4DataCarrierAccess(_theDevice.Bll4Device);
            Trace.Write("KeyDetectorGateDeviceSO.BaseDeviceConnect() finished", TraceLevel.Verbose, "KDGate", "CDL");
        }// BaseDeviceConnect


        #endregion called by DeviceSO

        #region commands overrides from deviceservice object

        /// <summary>
        /// applies the specified configuration
        /// </summary>
        /// <param name="config">device configuration</param>
        protected override void ApplyConfig(DeviceConfig config)
        {
            if (config == null)
            {
                throw new ArgumentNullException("config", "config must not be a null instance");
            }
            if (!(config is KeyDetectorGateConfig))
            {
                throw new ArgumentException("Specified configuration must be of type KeyDetectorGateConfig", "config");
            }
            base.ApplyConfig(config);
        }// ApplyConfig


        /// <summary>
        /// Reads the device keyboard input buffer.
        /// </summary>
        /// <param name="termination">termination character</param>
        /// <param name="timeout">time out in milli secs</param>
        /// <returns>received characters</returns>
        /// <exception cref="DeviceException">if an error occurs while calling this function. 
        /// Property <see cref="DeviceException.Error">DeviceException.Error</see> specifies the cause of error, 
        /// which refects the error occurred in <see cref="KeyDetectorGate.ReadKeyboardBuffer">KeyDetectorGate.ReadKeyboardDevice</see> method, 
        /// because this method uses the ReadKeyboardDevice of the physical base device.
        /// </exception>
        public byte[] ReadKeyboardBuffer(char termination, int timeout)
        {
            byte[] buffer = new byte[0];
            try
            {
                ((KeyDetectorGate)BaseDevice).EnableKeyboardInput();
                List<byte> readBuffer = new List<byte>();
                DateTime time = DateTime.Now;
                do
                {
                    byte[] buffer2 = ((KeyDetectorGate)BaseDevice).ReadKeyboardBuffer();
                    if (buffer2.Length != 0)
                    {
                        for (int i = 0; i < buffer2.Length; i++)
                        {
                            readBuffer.Add(buffer2[i]);
                            // Stops at the first terminator; key bytes after it in the same chunk
                            // are discarded.
                            if (buffer2[i] == ((byte)termination))
                            {
                                break;
                            }
                        }
                        // Keeps polling immediately, without the 125 ms sleep, until the last
                        // collected byte is the terminator or time runs out.
                        if (readBuffer[readBuffer.Count - 1] != ((byte)termination))
                        {
                            continue;
                        }
                        break;
                    }
                    // Poll every 125 ms while nothing arrives; on timeout whatever was collected
                    // so far is returned, which may lack the terminator.
                    Thread.Sleep(125);
                }
                while (!TimeHelper.IsTimeExpired(time, timeout));
                buffer = readBuffer.ToArray();
            }
            finally
            {
                ((KeyDetectorGate)BaseDevice).DisableKeyboardInput();
            }
            return buffer;
        }// ReadKeyboardBuffer

        /// <summary>
        /// Reads the digital input port
        /// </summary>
        /// <returns>input port status</returns>
        /// <exception cref="DeviceException">if an error occurs while calling this function. 
        /// Property <see cref="DeviceException.Error">DeviceException.Error</see> specifies the cause of error, 
        /// which refects the error occurred in <see cref="KeyDetectorGate.GetInputPortStatus">KeyDetectorGate.GetInputPortStatus</see> method, 
        /// because this method uses the GetInputPortStatus of the physical base device.
        /// </exception>
        public InputPortStatus GetInputPortStatus()
        {
            return _theDevice.GetInputPortStatus();
        }

        /// <summary>
        /// Sets the digital output port
        /// </summary>
        /// <param name="port">port index. Valid values are 0..3</param>
        /// <param name="onOff">if true switch (on), otherwise switch (off)</param>
        /// <param name="duration">switching duration in ms. valid values are 0..65535</param>
        /// <exception cref="DeviceException">if an error occurs while calling this function. 
        /// Property <see cref="DeviceException.Error">DeviceException.Error</see> specifies the cause of error, 
        /// which refects the error occurred in <see cref="KeyDetectorGate.SetOutputPort">KeyDetectorGate.SetOutputPort</see> method, 
        /// because this method uses the SetOutputPort of the physical base device.
        /// </exception>
        public void SetOutputPort(int port, bool onOff, int duration)
        {
            _theDevice.SetOutputPort(port, onOff, duration);
        }

        #endregion commands overrides from deviceservice object

        #region firmware update

        /// <summary>Creates the firmware file name filter for the file selection dialog.</summary>
        /// <returns>firmware file name pattern for all files that can be applied to this device via firmware update.
        /// </returns>
        public override FileFilterCollection CreateFirmwareFileNameFilter()
        {
            return new FileFilterCollection(
                new FileFilter("KeyDetector.Gate firmware (KC*.o70)", "KC??????.o70"),
                new FileFilter("KeyDetector.Gate bootloader (KC*.b70)", "KC??????.b70"),
                new FileFilter("KeyDetector.Gate script (*.p70)", "????????????.p70")
            );
        } // CreateFirmwareFileNameFilter

        /// <summary>Determine whether the specified firmware file name can be applied to this device family.</summary>
        /// <param name="fileName">name of firmware file.</param>
        /// <returns>true if the file name specification is correct, otherwise false</returns>
        public override bool IsFirmwareFileNameCorrect(string fileName)
        {
            bool result = false;
            string fileSpec = Path.GetFileName(fileName);
            if (fileSpec.StartsWith("KC", StringComparison.OrdinalIgnoreCase) && fileSpec.EndsWith("b70", StringComparison.OrdinalIgnoreCase))
            {
                result = true;
            }
            else if (fileSpec.StartsWith("KC", StringComparison.OrdinalIgnoreCase) && fileSpec.EndsWith("o70", StringComparison.OrdinalIgnoreCase))
            {
                result = true;
            }
            else if (fileSpec.EndsWith("p70", StringComparison.OrdinalIgnoreCase))
            {
                // Any name ending in p70 is accepted, with no prefix check.
                result = true;
            }
            return result;
        } // IsFirmwareFileNameCorrect

        /// <summary>
        /// Determines whether this device can handle the specified firmware file, 
        /// this method does not check the filename validity
        /// </summary>
        /// <param name="fileName">name of firmware file</param>
        /// <returns>
        /// true or false
        /// </returns>
        /// <remarks>applicable only for a KeyDetector.Gate</remarks>
        public override bool CanHandleFirmwareFile(string fileName)
        {
            return CanHandleFirmwareFileSD804(fileName);
        } // CanHandleFirmwareFile


        /// <summary>
        /// Determines whether this device can handle the specified firmware file, 
        /// this method does not check the filename validity
        /// </summary>
        /// <param name="fileName">name of firmware file</param>
        /// <returns>
        /// true or false
        /// </returns>
        /// <remarks>applicable only for a KeyDetector.Gate</remarks>
        private bool CanHandleFirmwareFileSD804(string fileName)
        {
            bool result = false;
            string fileSpec = Path.GetFileName(fileName);
            // b70 = Bootloader
            if (fileSpec.EndsWith("b70", StringComparison.OrdinalIgnoreCase))
            {
                result = true;
            }
            // o70 = Firmware
            else if (fileSpec.EndsWith("o70", StringComparison.OrdinalIgnoreCase))
            {
                result = true;
            }
            // p70 = KeyDetector.Gate script
            else if (fileSpec.EndsWith("p70", StringComparison.OrdinalIgnoreCase) && _theDevice.BootloaderVersionInfo != null && (_theDevice.BootloaderVersionInfo.FwVersion >= new Version(2, 0, 6)))
            {
                result = true;
            }
            return result;
        } // CanHandleFirmwareFileSD804

        /// <summary>
        /// Collects the firmware updates for bootloader, application and script package
        /// </summary>
        /// <param name="directoryName">root name of all update files for all types of devices.</param>
        /// <param name="searchOption">the searchOption parameter can be used to specify if the query includes all subdirectories or only the current path except subdirectories.</param>
        /// <returns> all additional firmware updates that are available for KeyDetector.Gate 
        /// that are based on the latest version at directory or subdirectories.</returns>
        public override Collection<FirmwareUpdate> CollectFirmwareUpdate(string directoryName, SearchOption searchOption)
        {
            // validate arguments
            if (String.IsNullOrEmpty(directoryName))
            {
                throw new ArgumentNullException("directoryName");
            }
            if (!System.IO.Directory.Exists(directoryName))
            {
                throw new ArgumentException("directoryName");
            }
            Collection<FirmwareUpdate> result = new Collection<FirmwareUpdate>();
            Collection<FirmwareUpdate> bootLoaderUpdates = new Collection<FirmwareUpdate>();
            if (_theDevice.BootloaderVersionInfo != null)
            {
                // bootloader
                Version bootVersion = _theDevice.BootloaderVersionInfo.FwVersion;
                // KeyDetector.Gate bootloader has now swapped version numbers. Build devs decided that 2.0.6 version was imagined as 2.0.15
                bootVersion = new Version(bootVersion.Major, bootVersion.Minor + 9, bootVersion.Build);
                bootLoaderUpdates = DeviceHelper.CollectFirmwareUpdate(
                    "KeyDetector.Gate Boot",    // device type
                    "KC",                       // file name prefix
                    "??????",                   // configured version specification
                    ".b70",                     // file name extension 
                    directoryName,              // firmware update file directory
                    searchOption,               // search option
                    bootVersion                 // installed firmware version
                );
            }
            // collect updates
            Collection<FirmwareUpdate> applUpdates = new Collection<FirmwareUpdate>();
            if (_theDevice.ApplicationVersionInfo != null)
            {
                // application
                Version applVersion = _theDevice.ApplicationVersionInfo.FwVersion;
                applUpdates = DeviceHelper.CollectFirmwareUpdate(
                    "KeyGetector.Gate Appl",    // device type
                    "KC",                       // file name prefix
                    "??????",                   // configured version specification
                    ".o70",                     // file name extension 
                    directoryName,              // firmware update file directory
                    searchOption,               // search option
                    applVersion                 // installed firmware version
                );
            }
            Collection<FirmwareUpdate> scriptUpdates = new Collection<FirmwareUpdate>();
            // The script check uses the unadjusted bootloader version, the same 2.0.6 threshold as
            // CanHandleFirmwareFileSD804.
            if (_theDevice.BootloaderVersionInfo != null && _theDevice.BootloaderVersionInfo.FwVersion >= new Version(2, 0, 6))
            {
                // script package
                Version installedScriptVersion = new Version(0, 0, 0);
                if (_theDevice.ScriptPackageVersionInfo != null)
                {
                    installedScriptVersion = _theDevice.ScriptPackageVersionInfo.PackageVersion;
                }
                scriptUpdates = DeviceHelper.CollectFirmwareUpdate(
                    "KeyDetector.Gate Script",  // device type
                    "??????",                   // file name prefix
                    "??????",                   // configured version specification
                    ".p70",                     // file name extension 
                    directoryName,              // firmware update file directory
                    searchOption,               // search option
                    installedScriptVersion      // installed script firmware version
                );
            }

            // return collected file names
            foreach (FirmwareUpdate fwuBoot in bootLoaderUpdates)
            {
                result.Add(fwuBoot);
            }
            foreach (FirmwareUpdate fwuAppl in applUpdates)
            {
                result.Add(fwuAppl);
            }
            foreach (FirmwareUpdate fwuScript in scriptUpdates)
            {
                result.Add(fwuScript);
            }
            return result;
        } // CollectFirmwareUpdate

        /// <summary>Checks the firmware update.</summary>
        /// <param name="directoryName">The firmware update files directory.</param>
        /// <param name="searchOption">the searchOption parameter can be used to specify if the query includes all subdirectories or only the current path except subdirectories.</param>
        /// <param name="useDirectoryVersion">if set to <c>true</c> [use directory version].</param>
        /// <returns>
        /// Collection of FirmwareUpdateData  medium firmware update version for KeyDetector.Gate
        /// that is based on the lastest version at directory or subdirectories.
        /// </returns>
        public override Collection<FirmwareUpdate> CheckFirmwareUpdate(string directoryName, SearchOption searchOption, bool useDirectoryVersion)
        {
            return CheckFirmwareUpdateSD80x(directoryName, searchOption, useDirectoryVersion);
        } // CheckFirmwareUpdate


        #endregion firmware update
    } // KeyDetectorGateDeviceSO
} // TorvoZo.Oss.Devices
