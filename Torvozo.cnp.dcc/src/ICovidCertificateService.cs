using System;
using System.Threading.Tasks;
using torvozo.com.tdi.gpc.v1.data;

namespace Torvozo.cnp.dcc
{
    /// <summary>
    /// Description of the check result of a COVID certificate. 
    /// </summary>
    public enum CovidCertificateStatus
    {
        /// <summary> Unchecked (Not used yet.) </summary>
        Unchecked = 0,
        /// <summary> Valid COVID certificate. </summary>
        Valid,
        /// <summary> COVID certificate has invalid signature. </summary>
        InvalidSignature,
        /// <summary> COVID certificate is expired. </summary>
        Expired,
        /// <summary> COVID certificate is invalid according to business rules. </summary>
        InvalidAccordingToRules
    }

    /// <summary>
    /// Interface for COVID certificate check tools.
    /// </summary>
    public interface ICovidCertificateService : ICovidCertificateServiceBase
    {
        /// <summary>
        /// Directory of DCC configuration data cache.
        /// </summary>
        string DccConfigurationDataCacheDirectory { get; set; }

        /// <summary>
        /// Get the maximum number of registration days.
        /// </summary>
        int DccMaxRegistrationDays { get; }

        /// <summary>
        /// Get DCC configuration data cache.
        /// </summary>
        DccConfigurationDataCache DccConfigurationData { get; }

        /// <summary>
        /// Perform an update of the DCC configuration data.
        /// </summary>
        /// <returns>Returns true if successful otherwise false.</returns>
        Task<bool> UpdateDccConfigurationData();

        /// <summary>
        /// Perform a check of the COVID certificate (DCC).
        /// </summary>
        /// <param name="qrCodeData">QR code data of the DCC.</param>
        /// <param name="verificationDate">Optional: Specifies the verification date which should be used.</param>
        /// <param name="limitCheckToSingleDay">Optional: Limit checking of the limit period to a single day, e.g. prevent checks later than 00:00:00 till last second of the day of the limit period.</param>
        /// <returns>Returns an object with the result of the check.</returns>
        Task<CovidCertificateCheckResult> CheckCovidCertificate(string qrCodeData, DateTime? verificationDate = null, bool limitCheckToSingleDay = false);

        /// <summary>
        /// Register ticket status to permission provider system.
        /// </summary>
        /// <param name="permissionId">ID of permission to register to.</param>
        /// <param name="dataCarrierId">ID of the data carrier (ticket) to register to.</param>
        /// <param name="dccValidUntil">Valid-until date of the DCC to register.</param>
        /// <param name="belowAgeLimit">Flag if the DCC is below the age limit.</param>
        /// <param name="qrCodeData">The complete QR code data.</param>
        /// <returns>Returns the registering result.</returns>
        Task<OperationResult> RegisterTicketStatus(string permissionId, string dataCarrierId, DateTime dccValidUntil, bool belowAgeLimit, string qrCodeData);

        /// <summary>
        /// Create a hash over DCC check data and current user information for usage in the next DCC check which is needed for an update of both.
        /// </summary>
        /// <param name="qrCodeData">QR code data.</param>
        /// <returns>Returns hash of the input parameters.</returns>
        string CreateDccHash(string qrCodeData);
    }
}
