/*
 * Plain data contracts: each request class is paired with a class named like it plus Response.
 * Every request carries an AuthenticationHeader, and the whitelist query and both registrations
 * name their subject by PermissionId together with DatacarrierId. No class holds logic.
 */
using System;
using System.Collections.Generic;
using torvozo.com.tdi.common.v1.data;
using torvozo.com.tdi.gpc.v1.data;

namespace torvozo.com.tdi.gpc.v1.msgs
{
    // Requests and responses of the TDI green-pass interface, posted as JSON to json/<request name>.

    public class GetVersion
    {
        public AuthenticationHeader AuthenticationHeader { get; set; }
    }

    public class GetVersionResponse
    {
        public SystemVersion SystemVersion { get; set; }
    }

    public class GetWhiteList
    {
        public AuthenticationHeader AuthenticationHeader { get; set; }
        /// <summary>
        /// PermissionId and DatacarrierId together name the entry, as they do in both registration
        /// requests.
        /// </summary>
        public string PermissionId { get; set; }
        public string DatacarrierId { get; set; }
    }

    public class GetWhiteListResponse
    {
        /// <summary>
        /// Starts as an empty list, so code that builds a response can add entries without creating
        /// the list first.
        /// </summary>
        public List<Whitelist> WhiteListEntries { get; set; } = new List<Whitelist>();
    }

    /// <summary>
    /// Carries the validity end and the name of the rule as values, where RegisterDccCode carries
    /// the QrCode text in their place; the other fields are the same in both.
    /// </summary>
    public class RegisterDccDate
    {
        public AuthenticationHeader AuthenticationHeader { get; set; }
        public string PermissionId { get; set; }
        public string DatacarrierId { get; set; }
        public DateTime DccValidUntil { get; set; }
        public string DccValidatedByRule { get; set; }
        public bool BelowAgeLimit { get; set; }
        public RegisteringDeviceType RegisteringDeviceType { get; set; }
        public string RegisteringDeviceIdentificator { get; set; }
        public string CheckHash { get; set; }
    }

    public class RegisterDccDateResponse
    {
        public OperationResult OperationStatus { get; set; }
    }

    public class GetAgeLimit
    {
        public AuthenticationHeader AuthenticationHeader { get; set; }
    }

    public class GetAgeLimitResponse
    {
        public int Age { get; set; }
        public DateTime BirtdateLimit { get; set; }
    }

    public class GetDccConfigurationData
    {
        public AuthenticationHeader AuthenticationHeader { get; set; }
        /// <summary>
        /// Selects the one configuration element that comes back in Data of the response.
        /// </summary>
        public DccConfigurationDataType DataType { get; set; }
    }

    public class GetDccConfigurationDataResponse
    {
        public OperationResult OperationStatus { get; set; }
        public DccConfigurationData Data { get; set; }
    }

    public class GetAllDccConfigurationData
    {
        public AuthenticationHeader AuthenticationHeader { get; set; }
    }

    public class GetAllDccConfigurationDataResponse
    {
        /// <summary>
        /// All configuration elements in one list, where GetDccConfigurationData asks for one
        /// DataType at a time.
        /// </summary>
        public List<DccConfigurationDataElement> Data { get; set; } = new List<DccConfigurationDataElement>();
    }

    public class GetMaxRegistrationDays
    {
        public AuthenticationHeader AuthenticationHeader { get; set; }
    }

    public class GetMaxRegistrationDaysResponse
    {
        public int MaxDays { get; set; }
    }

    public class GetAllDccConfigurationDataTimestamps
    {
        public AuthenticationHeader AuthenticationHeader { get; set; }
    }

    /// <summary>
    /// Data holds one element a type, with DataType and Timestamp only.
    /// </summary>
    public class GetAllDccConfigurationDataTimestampsResponse
    {
        public List<DccConfigurationDataElement> Data { get; set; } = new List<DccConfigurationDataElement>();
    }

    public class RegisterDccCode
    {
        public AuthenticationHeader AuthenticationHeader { get; set; }
        public string PermissionId { get; set; }
        public string DatacarrierId { get; set; }
        public bool BelowAgeLimit { get; set; }
        public RegisteringDeviceType RegisteringDeviceType { get; set; }
        public string RegisteringDeviceIdentificator { get; set; }
        public string QrCode { get; set; }
    }

    public class RegisterDccCodeResponse
    {
        public RegisterDccCodeResult Result { get; set; }
    }
}
