using System.Threading.Tasks;
using torvozo.com.tdi.gpc.v1.data;

namespace Torvozo.cnp.dcc
{
    /// <summary>
    /// Interface for COVID certificate check tools and server side of COVID certificate registering.
    /// </summary>
    public interface ICovidCertificateServiceBase
    {
        /// <summary>
        /// Get the configured age limit in the past.
        /// </summary>
        AgeLimit AgeLimit { get; }

        /// <summary>
        /// Get the version of the TDI interface.
        /// </summary>
        /// <returns>Returns the TDI interface version.</returns>
        Task<string> GetTdiVersion();

        /// <summary>
        /// Get whitelist for a given permission id and a given data carrier id.
        /// </summary>
        /// <param name="permissionId">Permission id to be used for request.</param>
        /// <param name="dataCarrierId">Data carrier id to be used for request.</param>
        /// <returns>Return whitelist information for given input parameters, if successful. Null in case of an error.</returns>
        Task<Whitelist> GetTicketStatus(string permissionId, string dataCarrierId);
    }
}
