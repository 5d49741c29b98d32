/*
 * Wraps the TDI service so derived certificate services can read the server version, the age limit
 * and a ticket's whitelist status. The constructor registers a user-agent string on the shared
 * service, and every later call goes through that same instance. GetAgeLimit is protected and
 * stores its result in the public AgeLimit property, so derived classes must call it before
 * AgeLimit holds anything but its defaults. Ticket lookups check their arguments first, then merge
 * all whitelist entries returned for the ticket into a single result.
 */
using Torvozo.cnp.dcc.DgcValidator;
using torvozo.com.tdi.gpc.v1.data;
using torvozo.com.tdi.gpc.v1.msgs;
using System;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

namespace Torvozo.cnp.dcc
{
    public abstract class CovidCertificateServiceBase : ICovidCertificateServiceBase
    {
        /// <summary>
        /// Holds Age 0 and DateTime.MinValue until GetAgeLimit succeeds; a failed refresh keeps the
        /// previous value.
        /// </summary>
        public AgeLimit AgeLimit { get; private set; } = new AgeLimit { Age = 0, BirthDateLimit = DateTime.MinValue };

        protected readonly ITdiService _tdiService;
        protected readonly RegisteringDeviceType _deviceType;
        protected readonly string _deviceId;

        protected CovidCertificateServiceBase(
            ITdiService tdiService,
            RegisteringDeviceType deviceType,
            string deviceId,
            string swVersion
            )
        {
            _tdiService = tdiService;
            _deviceType = deviceType;
            _deviceId = deviceId;
            // The user agent is the device type and id joined by an underscore, followed by the
            // software version passed separately.
            _tdiService.ApplyUserAgentData($"{deviceType}_{deviceId}", swVersion);
        }

        #region Public methods

        public async Task<string> GetTdiVersion()
        {
            TraceWriter.WriteLine("GetTdiVersion() called", System.Diagnostics.TraceLevel.Verbose);

            var version = await _tdiService.GetVersion();
            if (version == null)
            {
                throw new WebException("TDI response could not be deserialized");
            }

            // Joins the three version parts with dots, so major 2, minor 1 and micro 0 give
            // "2.1.0".
            var versionString = version.SystemVersion.MajorVersion + "." + version.SystemVersion.MinorVersion + "." + version.SystemVersion.MicroVersion;
            TraceWriter.WriteLine("GetTdiVersion() current version is " + versionString, System.Diagnostics.TraceLevel.Info);

            return versionString;
        }

        public Task<Whitelist> GetTicketStatus(string permissionId, string dataCarrierId)
        {
            // Only fails when both identifiers are missing; either one alone is enough for the
            // lookup.
            if (string.IsNullOrEmpty(permissionId) && string.IsNullOrEmpty(dataCarrierId))
            {
                throw new ArgumentException("permissionId and/or dataCarrierId must be set");
            }

            // Because this method is not async, the argument check above throws at call time
            // instead of inside the returned task.
            return GetTicketStatusInternal(permissionId, dataCarrierId);
        }
        #endregion

        #region Protected/private methods

        private async Task<Whitelist> GetTicketStatusInternal(string permissionId, string dataCarrierId)
        {
            TraceWriter.WriteLine($"GetTicketStatus() Getting status for PermissionId: '{permissionId}', DataCarrierId: '{dataCarrierId}'", System.Diagnostics.TraceLevel.Info);

            GetWhiteListResponse whiteList = await _tdiService.GetWhiteList(permissionId, dataCarrierId);

            // A null response is reported as a deserialization failure, while an empty entry list
            // below is a normal "no status" result.
            if (whiteList == null)
            {
                throw new WebException("TDI response could not be deserialized");
            }

            if (whiteList.WhiteListEntries.Count == 0)
            {
                // No current entries found
                return null;
            }

            // The entry valid the longest represents the ticket. For entries valid until the 3rd
            // and the 5th, the 5th wins.
            var versWhitelist = whiteList.WhiteListEntries.OrderByDescending(x => x.DccValidUntil).First();

            foreach (var entry in whiteList.WhiteListEntries)
            {
                if (entry.SingleDayRegistrationLimited)
                {
                    // Sets the flag on the chosen entry itself, so a single-day limit on any entry
                    // carries over to the returned result.
                    versWhitelist.SingleDayRegistrationLimited = true;
                    break;
                }
            }

            TraceWriter.WriteLine($"GetTicketStatus() Current status: DccValidUntil: {versWhitelist.DccValidUntil}, BelowAgeLimit: {versWhitelist.BelowAgeLimit}, SingleDayRegistrationLimited: {versWhitelist.SingleDayRegistrationLimited}", System.Diagnostics.TraceLevel.Info);

            return versWhitelist;
        }

        protected async Task<bool> GetAgeLimit()
        {
            TraceWriter.WriteLine("GetAgeLimit() called", System.Diagnostics.TraceLevel.Verbose);

            var resp = await _tdiService.GetAgeLimit();
            if (resp == null)
            {
                // Returning false leaves AgeLimit unchanged, so callers keep the last known limit.
                return false;
            }

            AgeLimit = new AgeLimit
            {
                Age = resp.Age,
                BirthDateLimit = resp.BirtdateLimit
            };

            TraceWriter.WriteLine($"GetAgeLimit(): Current age limit: {AgeLimit.Age}, birthdateLimit: {AgeLimit.BirthDateLimit}", System.Diagnostics.TraceLevel.Info);

            return true;
        }
        #endregion
    }

    public class CovidCertificateCheckResult
    {
        public CovidCertificateStatus CertificateStatus { get; set; }
        /// <summary>
        /// Both dates default to DateTime.MinValue until a check sets them.
        /// </summary>
        public DateTime ValidUntil { get; set; } = DateTime.MinValue;
        public DateTime ExpirationDate { get; set; } = DateTime.MinValue;
    }

    public class AgeLimit
    {
        public int Age { get; set; }
        public DateTime BirthDateLimit { get; set; } = DateTime.MinValue;
    }
}
