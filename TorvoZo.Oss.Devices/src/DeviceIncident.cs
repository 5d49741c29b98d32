/*
 * Wraps device fault and warning codes as Incident subclasses. Each constructor stores the enum's
 * integer value as the incident code, with either caller-supplied info or text built from the enum
 * name. FaultCode and WarningCode cast the stored integer back to the enum.
 */
namespace TorvoZo.Oss.Devices
{
    #region DeviceFault
    /// <summary>
    /// Represents faults of any device.
    /// </summary>
    public class DeviceFault : Fault
    {
        /// <summary>
        /// Default info text: "Fault: " followed by the enum member's name, used by the
        /// constructors that take no info string.
        /// </summary>
        private static string CreateMessage(DeviceFaultCode code)
        {
            return "Fault: " + code;
        }


        public DeviceFault(DeviceFaultCode code)
            : base((int)code, CreateMessage(code))
        { }
        public DeviceFault(DeviceFaultCode code, SubDeviceCode subDevcie)
            : base((int)code, CreateMessage(code))
        {}
        public DeviceFault(DeviceFaultCode code, string info)
            : base((int)code, info)
        { }
        public DeviceFault(int code, string info)
            : base(code, info)
        { }


        /// <summary>
        /// A fault built through the int constructor from a number with no matching enum member
        /// casts back to an unnamed enum value.
        /// </summary>
        public DeviceFaultCode FaultCode
        {
            get { return (DeviceFaultCode)this.Code; }
        }
    }

    #endregion



    #region DeviceWarning
    /// <summary>
    /// Represents warnings of any device.
    /// </summary>
    public class DeviceWarning : Warning
    {
        /// <summary>
        /// Same scheme as the fault text, with the "Warning: " prefix.
        /// </summary>
        private static string CreateMessage(DeviceWarningCode code)
        {
            return "Warning: " + code;
        }


        public DeviceWarning(DeviceWarningCode code)
            : base((int)code, CreateMessage(code))
        { }
        public DeviceWarning(DeviceWarningCode code, SubDeviceCode subDevcie)
            : base((int)code, CreateMessage(code))
        {}
        public DeviceWarning(DeviceWarningCode code, string info)
            : base((int)code, info)
        { }
        public DeviceWarning(int code, string info)
            : base(code, info)
        { }


        public DeviceWarningCode WarningCode
        {
            get { return (DeviceWarningCode)this.Code; }
        }
    }
    #endregion
}
