using System;

namespace torvozo.com.tdi.gpc.v1.data
{
    /// <summary>
    /// Version of the TDI interface, e.g. 1.4.2.
    /// </summary>
    public class SystemVersion
    {
        public int MajorVersion { get; set; }
        public int MinorVersion { get; set; }
        public int MicroVersion { get; set; }
    }

    /// <summary>
    /// White-list entry of a permission and/or data carrier: until when its DCC is registered.
    /// </summary>
    public class Whitelist
    {
        public DateTime DccValidUntil { get; set; }
        public bool BelowAgeLimit { get; set; }
        public bool SingleDayRegistrationLimited { get; set; }
    }

    /// <summary>
    /// One piece of DCC configuration data; Data is the content, Base64 encoded (value sets and
    /// business rules: JSON; trust list: JSON list of signer certificates).
    /// </summary>
    public class DccConfigurationDataElement
    {
        public DccConfigurationDataType DataType { get; set; }
        public DateTime Timestamp { get; set; }
        public string Data { get; set; }
    }

    /// <summary>
    /// DCC configuration data of one type, with the country whose rules it holds.
    /// </summary>
    public class DccConfigurationData
    {
        public string CountryCode { get; set; }
        public DccConfigurationDataElement DataElement { get; set; }
    }

    /// <summary>
    /// Result of registering a DCC code.
    /// </summary>
    public class RegisterDccCodeResult
    {
        public RegisterDccCodeStatus Status { get; set; }
        public DateTime DccValidUntil { get; set; }
    }
}
