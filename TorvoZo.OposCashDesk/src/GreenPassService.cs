/*
 * Wraps a TDI client and a covid certificate service behind blocking calls for the cash desk. The
 * constructor builds both, asks for the TDI version, and sets Connected only if a non-empty one
 * comes back; then it tries to read the maximum registration days. Each public method checks
 * Connected first, then runs the async call on the thread pool and waits for its result.
 */
using torvozo.com.tdi.common.v1.data;
using torvozo.com.tdi.gpc.v1.data;
using torvozo.com.tdi.gpc.v1.msgs;
using Torvozo.cnp.dcc;
using System;
using System.Diagnostics;
using System.Net.Http;
using System.Threading.Tasks;
using static TorvoZo.Common.Trace.Trace;

namespace TorvoZo.OposCashDesk
{
    public class GreenPassService
    {
        /// <summary>
        /// _tdiService carries the HTTP client and the authentication header, and the certificate
        /// service is built on top of it.
        /// </summary>
        TdiService _tdiService;
        ICovidCertificateService _covidCertificateService;

        /// <summary>
        /// Only the constructor sets this here; it is also false when construction threw, since it
        /// then keeps its default.
        /// </summary>
        public bool Connected { get; set; }
        public string TdiVersion { get; set; }
        /// <summary>
        /// Stays 0 when the server call fails.
        /// </summary>
        public int MaxRegistrationDays { get; set; }

        /// <summary>
        /// deviceId is sent with its spaces turned into hyphens; for example, "Desk 1" becomes
        /// "Desk-1". Failures are traced and leave the object unconnected instead of throwing.
        /// </summary>
        public GreenPassService(string greenPassService, string greenPassServiceApiKey, string deviceId, string swVersion)
        {
            try
            {
                HttpClient httpClient = TdiService.CreateTdiClient(greenPassService);
                AuthenticationHeader authenticationHeader = TdiService.CreateAuthenticationHeader(greenPassServiceApiKey);

                Write($"{nameof(GreenPassService)}::{nameof(GreenPassService)}: Create {nameof(TdiService)}", TraceLevel.Info, nameof(Categories.Cashdesk), nameof(Categories.OPOS));
                _tdiService = new TdiService(httpClient, authenticationHeader);

                Write($"{nameof(GreenPassService)}::{nameof(GreenPassService)}: Create {nameof(CovidCertificateService)}", TraceLevel.Info, nameof(Categories.Cashdesk), nameof(Categories.OPOS));

                deviceId = deviceId.Replace(' ', '-');
                _covidCertificateService = new CovidCertificateService(
                    _tdiService, 
                    RegisteringDeviceType.OPOS,
                    deviceId,
                    swVersion);

                Connected = false;
                MaxRegistrationDays = 0;

                Write($"{nameof(GreenPassService)}::{nameof(GreenPassService)}: GetTdiVersion", TraceLevel.Info, nameof(Categories.Cashdesk), nameof(Categories.OPOS));
                // Task.Run runs the async call on the thread pool and Result blocks until it ends;
                // a fault surfaces as an exception that the outer catch handles.
                TdiVersion = Task.Run(async () => await _covidCertificateService.GetTdiVersion()).Result;
                if (!string.IsNullOrEmpty(TdiVersion))
                {
                    Connected = true;
                    Write($"{nameof(GreenPassService)}::{nameof(GreenPassService)}: Connected to TDI Version {TdiVersion}", TraceLevel.Info, nameof(Categories.Cashdesk), nameof(Categories.OPOS));
                }

                try
                {
                    // Reading the day limit is optional: a failure is ignored and the limit stays
                    // 0, while Connected keeps its value.
                    GetMaxRegistrationDaysResponse response = Task.Run(async () => await _tdiService.GetMaxRegistrationDays()).Result;
                    MaxRegistrationDays = response.MaxDays;
                }
                catch { }
            }
            catch (Exception ex)
            {
                WriteException($"{nameof(GreenPassService)}: Could not initialize green pass service", ex, nameof(Categories.Cashdesk), nameof(Categories.OPOS));
            }
        }

        /// <summary>
        /// Every public call returns null, false or ERROR when the service is not connected or
        /// when the call throws. Callers cannot tell a failure apart from an empty result.
        /// </summary>
        public AgeLimit GetAgeLimit()
        {
            if (!Connected)
            {
                return null;
            }

            try
            {
                // An AgeLimit getter that throws also yields null.
                return _covidCertificateService.AgeLimit;
            }
            catch
            {
                return null;
            }
        }

        public Whitelist GetTicketStatus(
            string permissionId, string dataCarrierId)
        {
            if (!Connected)
            {
                return null;
            }

            try
            {
                // Uses the same blocking pattern as the constructor; a faulted task is turned into
                // null.
                return Task.Run(async () => await _covidCertificateService.GetTicketStatus(permissionId, dataCarrierId)).Result;
            }
            catch
            {
                return null;
            }
        }

        public OperationResult RegisterTicketStatus(
            string permissionId, string dataCarrierId, DateTime validUntil, bool belowAgeLimit)
        {
            if (!Connected)
            {
                return OperationResult.ERROR;
            }

            try
            {
                // The fifth argument is always null here.
                return Task.Run(async () => await _covidCertificateService.RegisterTicketStatus(
                    permissionId,
                    dataCarrierId,
                    validUntil,
                    belowAgeLimit,
                    null)).Result;
            }
            catch
            {
                return OperationResult.ERROR;
            }
        }

        public CovidCertificateCheckResult CheckCovidCertificate(string qrCodeData, DateTime dateTime)
        {
            if (!Connected)
            {
                return null;
            }

            try
            {
                // The third argument is always false here.
                return Task.Run(async () => await _covidCertificateService.CheckCovidCertificate(qrCodeData, dateTime, false)).Result;
            }
            catch
            {
                return null;
            }
        }

        public bool UpdateDccConfigurationData()
        {
            if (!Connected)
            {
                return false;
            }

            try
            {
                // Returns the service's own success flag, or false when the call fails.
                return Task.Run(async () => await _covidCertificateService.UpdateDccConfigurationData()).Result;
            }
            catch
            {
                return false;
            }
        }
    }
}
