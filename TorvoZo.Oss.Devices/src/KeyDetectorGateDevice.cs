using System;


using static TorvoZo.Oss.Devices.Bll4;
using TorvoZo.Communications;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Common.Trace;
using TorvoZo.Oss.Common.Time;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Represents a KeyDetector.Gate device (full-featured RFID device reader).
    /// </summary>
    public class KeyDetectorGateDevice : TicketReaderFamilyDevice, IKeyDetectorGateDevice
    {
        /// <summary>Default constructor. Use <see cref="BaseDevice.Configuration" /> to set specific configuration, before the physical
        /// connection is set up by <see cref="BaseDevice.Connect()" />.</summary>
        public KeyDetectorGateDevice()
        {
        }

        /// <summary>Initializes a new instance of the <see cref="KeyDetectorGateDevice"/> class.</summary>
        /// <param name="config">Specific configuration for this device. Before calling
        /// this constructor, used <see cref="KeyDetectorGateConfig">KeyDetectorGateConfig</see>
        /// to build a specific configuration for the KeyDetector.Gate device.</param>
        public KeyDetectorGateDevice(KeyDetectorGateConfig config)
        {
            if (config == null)
            {
                throw new ArgumentNullException("config");
            }
            // Configuration is assigned before Name so the device name comes from the given
            // config.
            Configuration = config;
            Name = config.Name;
        }

        /// <summary>
        /// default device config
        /// </summary>
        protected override DeviceConfig CreateDefaultConfig()
        {
            return new KeyDetectorGateConfig();
        } // CreateDefaultConfig

        /// <summary>
        /// Create a service object instance for specified communication object.
        /// </summary>
        /// <remarks>
        /// This method is called back from the OpenService method. The serivce object returned from this method belongs to the caller of the OpenService method.
        /// This is typically the device management.
        /// </remarks>
        public override DeviceSO CreateServiceObject(Communication comm, DeviceConfig config)
        {
            // The comm argument is ignored; the service object is built from the config alone.
            return new KeyDetectorGateDeviceSO(config);
        } // CreateServiceObject

        /// <summary>Gets the device service object for device operation.</summary>
        private KeyDetectorGateDeviceSO SO
        {
            get
            {
                return (KeyDetectorGateDeviceSO)DeviceSO;
            }
        } // SO


        /// <summary>
        /// Overridden: Handle notfication that a device service object was attached
        /// </summary>
        /// <param name="deviceSO">specific device object to use</param>
        protected override void OnDeviceAttach(DeviceSO deviceSO)
        {
            if (deviceSO == null)
            {
                throw new ArgumentNullException("deviceSO");
            }
            if (!(deviceSO is KeyDetectorGateDeviceSO))
            {
                throw new ArgumentException("Wrong device type, must be of type KeyDetectorGateDeviceSO", "deviceSO");
            }
            base.OnDeviceAttach(deviceSO);
        } // OnDeviceAttach

        /// <summary>
        /// Overridden: Handle notfication that a device service object was detached.
        /// </summary>
        /// <param name="deviceSO">specific device object to use</param>
        protected override void OnDeviceDetach(DeviceSO deviceSO)
        {
            if (deviceSO == null)
            {
                throw new ArgumentNullException("deviceSO");
            }
            if (!(deviceSO is KeyDetectorGateDeviceSO))
            {
                throw new ArgumentException("Wrong device type, must be of type KeyDetectorGateDeviceSO", "deviceSO");
            }
            base.OnDeviceDetach(deviceSO);
        } // OnDeviceDetach

        /// <summary>
        /// Invoked when the device was successfully claimed
        /// </summary>
        protected override void OnDeviceClaimed()
        {
            base.OnDeviceClaimed();
        } // OnDeviceClaimed

        /// <summary>
        /// Invoked whenever the device was successfully released
        /// </summary>
        protected override void OnDeviceReleased()
        {
            base.OnDeviceReleased();
        } // OnDeviceReleased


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
            // Every public operation first requires the device to be claimed.
            CheckClaimed();
            return SO.ReadKeyboardBuffer(termination, timeout);
        }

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
            CheckClaimed();
            return SO.GetInputPortStatus();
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
            CheckClaimed();
            // Port and duration ranges are not checked here and are passed on unchanged.
            SO.SetOutputPort(port, onOff, duration);
        } // SetOutputPort
    } // KeyDetectorGateDevice
} // TorvoZo.Oss.Devices
