using System.Threading.Tasks;
using torvozo.com.tdi.gpc.v1.data;

namespace Torvozo.cnp.dcc
{
    /// <summary>
    /// Interface for server to offer COVID certificate check functions.
    /// </summary>
    public interface ICovidCertificateServerCheck : ICovidCertificateServiceBase
    {
        /// <summary>
        /// Perform update of age limit.
        /// </summary>
        /// <returns>Returns true if successful otherwise false.</returns>
        Task<bool> UpdateAgeLimit();

        /// <summary>
        /// Register a DCC code (e.g. in a back end system).
        /// </summary>
        /// <param name="permissionId">The permission id which the DCC code is from.</param>
        /// <param name="dataCarrierId">The data carrier id to identify the ticket of the DCC code.</param>
        /// <param name="belowAgeLimit">Flag if the DCC is below the age limit.</param>
        /// <param name="qrCodeData">The complete QR code data of the DCC.</param>
        /// <returns>Returns the registering result.</returns>
        Task<RegisterDccCodeResult> RegisterDccCode(string permissionId, string dataCarrierId, bool belowAgeLimit, string qrCodeData);
    }
}
