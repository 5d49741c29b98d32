using System;
using System.Threading.Tasks;
using torvozo.com.tdi.gpc.v1.data;
using torvozo.com.tdi.gpc.v1.msgs;

namespace Torvozo.cnp.dcc
{
    /// <summary>
    /// Interface of TDI service referring to the following document:
    /// Technical description of interface WP72 
    /// Verification of individual DCC 
    /// COVID-19 greenpass certificate 
    /// </summary>
    public interface ITdiService
    {
        /// <summary>
        /// TDI specification:
        /// "Use this method to request for current interface version."
        /// </summary>
        /// <returns>
        /// The object which contains the interface version.
        /// </returns>
        Task<GetVersionResponse> GetVersion();

        /// <summary>
        /// TDI specification:
        /// "This call is used to receive the points of access internal data identifier which currently is in use for
        /// all green pass related request."
        /// </summary>
        /// <param name="permissionId">identifier of an access control</param>
        /// <param name="dataCarrierId">identifier for target</param>
        /// <returns>
        /// The object which contains the information about the white-listing of the DCC.
        /// </returns>
        Task<GetWhiteListResponse> GetWhiteList(string permissionId, string dataCarrierId);

        /// <summary>
        /// TDI specification:
        /// "This method is used to write the date on the token linked to the internal data identifier until whom the DCC is valid.
        ///  The Token needs to support the green pass use case."
        /// </summary>
        /// <param name="permissionId">Access control that should be granted for this ticket.</param>
        /// <param name="dataCarrierId">Identifier of target e.g. ticket.</param>
        /// <param name="validUntil">Date until whom this DCC is valid.</param>
        /// <param name="belowAgeLimit">If true then exception flag below age is of was set.</param>
        /// <param name="deviceType">Type of device this device is.</param>
        /// <param name="deviceId">Device id. Will be stored in backend for evidence of the device which performed the operation.</param>
        /// <param name="checkHash">Hash over relevant request data in order to check that the corresponding DCC check was before calling.</param>
        /// <returns>
        /// Object that contains the operation result.
        /// </returns>
        Task<RegisterDccDateResponse> RegisterDccDate(string permissionId, string dataCarrierId, DateTime validUntil, bool belowAgeLimit, RegisteringDeviceType deviceType, string deviceId, string checkHash);

        /// <summary>
        /// TDI specification:
        /// "Dynamically query AgeLimit."
        /// </summary>
        /// <returns>
        /// The object which has age limit.
        /// </returns>
        Task<GetAgeLimitResponse> GetAgeLimit();

        /// <summary>
        /// TDI specification:
        /// "This method is only supported by the TDI server. If a TDI client calls the method no action is to perform.
        ///  This method is used to retrieve the up to date dynamic configuration data."
        /// "The TDI server adds only entries which do not exist yet. Directly available operation status 'ERROR' is returned in event of faults (e.g. database access fault)."
        /// "Human readable information code is not used."
        /// </summary>
        /// <param name="dataType">Type of configuration data.</param>
        /// <returns>Returns the configuration data from the remote TDI service.</returns>
        Task<GetDccConfigurationDataResponse> GetDccConfigurationData(DccConfigurationDataType dataType);

        /// <summary>
        /// Request all configuration data from the remote TDI service on one batch.
        /// </summary>
        /// <returns>Returns all configuration data from the remote TDI service.</returns>
        Task<GetAllDccConfigurationDataResponse> GetAllDccConfigurationData();

        /// <summary>
        /// Request maximum value of registration days from remote TDI service.
        /// </summary>
        /// <returns>Returns maximum number of registration days.</returns>
        Task<GetMaxRegistrationDaysResponse> GetMaxRegistrationDays();

        /// <summary>
        /// Request all timestamps of configuration data from the remote TDI service.
        /// </summary>
        /// <returns>Returns all timestamps of configuration data from the remote TDI service.</returns>
        Task<GetAllDccConfigurationDataTimestampsResponse> GetAllDccConfigurationDataTimestamps();

        /// <summary>
        /// Sets the device id and software version sent along with later requests to the remote TDI
        /// service; call it before the registration calls so the backend can record which device
        /// acted. The device id here is the same kind of value passed as deviceId to
        /// RegisterDccDate and RegisterDccCode, and the backend stores it as evidence of the device
        /// that performed the operation. The software version identifies the build of this client
        /// to the remote side. Neither value is checked by this interface, so an empty or null id
        /// or version is passed on as given.
        /// </summary>
        void ApplyUserAgentData(string deviceId, string swVersion);

        /// <summary>
        /// TDI Speicification:
        /// "This method is used to write ticket status to backend to inform permission issuer system that it is used by specified device."
        /// </summary>
        /// <param name="permissionId">Access control that should be granted for this ticket.</param>
        /// <param name="dataCarrierId">Identifier of target e.g. ticket.</param>
        /// <param name="belowAgeLimit">If true then exception flag below age is of was set.</param>
        /// <param name="deviceType">Type of device this device is.</param>
        /// <param name="deviceId">Device id. Will be stored in backend for evidence of the device which performed the operation.</param>
        /// <param name="qrCodeData">The complete QR code data of the DCC.</param>
        /// <returns>Returns the register DCC result.</returns>
        Task<RegisterDccCodeResponse> RegisterDccCode(string permissionId, string dataCarrierId, bool belowAgeLimit, RegisteringDeviceType deviceType, string deviceId, string qrCodeData);
    }
}
