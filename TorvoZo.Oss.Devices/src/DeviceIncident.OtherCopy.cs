/*
 * Wraps device fault and warning codes in the shared Fault and Warning types by storing each enum
 * as an int code. A typed property casts that code back, and the message is either the given text
 * or built from the enum member's name.
 */
namespace TorvoZo.Oss.Devices
{
    public class DeviceFault : Fault
    {
        /// <summary>
        /// A value with no named member prints as its number, so a code of 42 gives "Fault: 42".
        /// </summary>
        private static string CreateMessage(DeviceFaultCode code)
        {
            return "Fault: " + code.ToString();
        }

        public DeviceFault(DeviceFaultCode code) : base((int)code, CreateMessage(code)) { }
        public DeviceFault(DeviceFaultCode code, SubDeviceCode subDevice) : base((int)code, CreateMessage(code)) { }
        public DeviceFault(DeviceFaultCode code, string info) : base((int)code, info) { }
        /// <summary>
        /// A raw int can hold values that are not enum members, and FaultCode then returns them
        /// unchanged.
        /// </summary>
        public DeviceFault(int code, string info) : base(code, info) { }

        public DeviceFaultCode FaultCode
        {
            get { return (DeviceFaultCode)Code; }
        }
    }

    public class DeviceWarning : Warning
    {
        private static string CreateMessage(DeviceWarningCode warningCode)
        {
            return "Warning: " + warningCode.ToString();
        }

        public DeviceWarning(DeviceWarningCode warningCode) : base((int)warningCode, CreateMessage(warningCode)) { }
        public DeviceWarning(DeviceWarningCode warningCode, SubDeviceCode subDevice) : base((int)warningCode, CreateMessage(warningCode)) { }
        public DeviceWarning(DeviceWarningCode warningCode, string info) : base((int)warningCode, info) { }
        public DeviceWarning(int warningCode, string info) : base(warningCode, info) { }

        /// <summary>
        /// The cast back from the stored int never checks that the value is a defined member.
        /// </summary>
        public DeviceWarningCode WarningCode
        {
            get { return (DeviceWarningCode)Code; }
        }
    }
}
