using System;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Torvozo.cnp.dcc.DgcValidator;
using torvozo.com.tdi.gpc.v1.data;
using torvozo.com.tdi.gpc.v1.msgs;

namespace Torvozo.cnp.dcc
{
    /// <summary>
    /// COVID certificate checks of a device (cash desk, kiosk, gate) against the TDI service: the
    /// certificate is checked locally with the configuration data (trust list, value sets,
    /// business rules) fetched from the TDI service, the result is registered there.
    /// </summary>
    public class CovidCertificateService : CovidCertificateServiceBase, ICovidCertificateService
    {
        private string _dccConfigurationDataCacheDirectory;

        public CovidCertificateService(
            ITdiService tdiService,
            RegisteringDeviceType deviceType,
            string deviceId,
            string swVersion
            ) : base(tdiService, deviceType, deviceId, swVersion)
        {
        }

        /// <summary>
        /// Setting the directory loads the cache stored there.
        /// </summary>
        public string DccConfigurationDataCacheDirectory
        {
            get { return _dccConfigurationDataCacheDirectory; }
            set
            {
                _dccConfigurationDataCacheDirectory = value;
                if (!string.IsNullOrEmpty(value))
                {
                    DccConfigurationData = DccConfigurationDataCache.Load(value);
                }
            }
        }

        /// <summary>
        /// One until UpdateDccConfigurationData has read it.
        /// </summary>
        public int DccMaxRegistrationDays { get; private set; } = 1;

        public DccConfigurationDataCache DccConfigurationData { get; private set; } = new DccConfigurationDataCache();

        /// <summary>
        /// Reads age limit and maximum registration days, and fetches the configuration data of
        /// each type whose timestamp differs from the cached one.
        /// </summary>
        public async Task<bool> UpdateDccConfigurationData()
        {
            TraceWriter.WriteLine("UpdateDccConfigurationData() called", System.Diagnostics.TraceLevel.Verbose);

            bool success = await GetAgeLimit();

            GetMaxRegistrationDaysResponse maxDays = await _tdiService.GetMaxRegistrationDays();
            if (maxDays != null)
            {
                DccMaxRegistrationDays = maxDays.MaxDays;
            }
            else
            {
                success = false;
            }

            GetAllDccConfigurationDataTimestampsResponse timestamps = await _tdiService.GetAllDccConfigurationDataTimestamps();
            if (timestamps == null)
            {
                return false;
            }

            bool changed = false;
            foreach (DccConfigurationDataType dataType in Enum.GetValues(typeof(DccConfigurationDataType)))
            {
                DccConfigurationData cached = DccConfigurationData.Get(dataType);
                DccConfigurationDataElement current = timestamps.Data.FirstOrDefault(x => x.DataType == dataType);
                if (cached?.DataElement != null && current != null && cached.DataElement.Timestamp == current.Timestamp)
                {
                    continue;
                }

                GetDccConfigurationDataResponse response = await _tdiService.GetDccConfigurationData(dataType);
                if (response == null || response.OperationStatus != OperationResult.OK || response.Data?.DataElement == null)
                {
                    TraceWriter.WriteLine($"UpdateDccConfigurationData(): No {dataType} data received", System.Diagnostics.TraceLevel.Error);
                    success = false;
                    continue;
                }
                DccConfigurationData.Set(dataType, response.Data);
                changed = true;
            }

            if (changed && !string.IsNullOrEmpty(_dccConfigurationDataCacheDirectory))
            {
                DccConfigurationData.Save(_dccConfigurationDataCacheDirectory);
            }

            return success && DccConfigurationData.IsComplete;
        }

        /// <summary>
        /// Signature (trust list), expiry, then business rules from the verification date (now
        /// when not given) on; ValidUntil is the last day the rules are fulfilled.
        /// </summary>
        public async Task<CovidCertificateCheckResult> CheckCovidCertificate(string qrCodeData, DateTime? verificationDate = null, bool limitCheckToSingleDay = false)
        {
            if (!DccConfigurationData.IsComplete && !await UpdateDccConfigurationData())
            {
                throw new InvalidOperationException("DCC configuration data is not available");
            }

            var result = new CovidCertificateCheckResult();
            SignedDGC signedDgc = SignedDGC.Decode(qrCodeData);
            result.ExpirationDate = signedDgc.ExpirationDate;

            byte[] signerCertificate = DccConfigurationData.FindSignerCertificate(signedDgc.KeyIdentifier);
            if (signerCertificate == null || !signedDgc.VerifySignature(signerCertificate))
            {
                TraceWriter.WriteLine($"CheckCovidCertificate(): Invalid signature (kid '{signedDgc.KeyIdentifier}')", System.Diagnostics.TraceLevel.Info);
                result.CertificateStatus = CovidCertificateStatus.InvalidSignature;
                return result;
            }

            DateTime baseDate = verificationDate ?? DateTime.Now;
            if (signedDgc.ExpirationDate < baseDate)
            {
                result.CertificateStatus = CovidCertificateStatus.Expired;
                return result;
            }

            var rulesEvaluator = new RulesEvaluator(signedDgc, DccConfigurationData, DccMaxRegistrationDays);
            (bool fulfilled, DateTime validUntil) = rulesEvaluator.CheckRules(baseDate, limitCheckToSingleDay);
            result.CertificateStatus = fulfilled ? CovidCertificateStatus.Valid : CovidCertificateStatus.InvalidAccordingToRules;
            result.ValidUntil = validUntil;
            return result;
        }

        /// <summary>
        /// Registers the valid-until date; with QR code data the hash of the check goes along.
        /// </summary>
        public async Task<OperationResult> RegisterTicketStatus(string permissionId, string dataCarrierId, DateTime dccValidUntil, bool belowAgeLimit, string qrCodeData)
        {
            TraceWriter.WriteLine($"RegisterTicketStatus() PermissionId: '{permissionId}', DataCarrierId: '{dataCarrierId}', DccValidUntil: {dccValidUntil}, BelowAgeLimit: {belowAgeLimit}", System.Diagnostics.TraceLevel.Info);

            string checkHash = string.IsNullOrEmpty(qrCodeData) ? "" : CreateDccHash(qrCodeData);
            RegisterDccDateResponse response = await _tdiService.RegisterDccDate(permissionId, dataCarrierId, dccValidUntil, belowAgeLimit, _deviceType, _deviceId, checkHash);
            if (response == null)
            {
                throw new WebException("TDI response could not be deserialized");
            }

            TraceWriter.WriteLine($"RegisterTicketStatus() Result: {response.OperationStatus}", System.Diagnostics.TraceLevel.Info);
            return response.OperationStatus;
        }

        /// <summary>
        /// SHA-256 (hex) over the QR code data, the device type and the device id.
        /// </summary>
        public string CreateDccHash(string qrCodeData)
        {
            using (SHA256 sha256 = SHA256.Create())
            {
                byte[] hash = sha256.ComputeHash(Encoding.UTF8.GetBytes(qrCodeData + "|" + _deviceType + "|" + _deviceId));
                return BitConverter.ToString(hash).Replace("-", "").ToLowerInvariant();
            }
        }
    }
}
