using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Threading;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.DeviceConfiguration;
using TorvoZo.Oss.DeviceConfigurationServices;
using TorvoZo.Oss.DeviceProfileConfiguration;
using TorvoZo.Oss.PaymentConfigurationServices;
using TorvoZo.Oss.Permissions;
using TorvoZo.Oss.PermissionServices;
using TorvoZo.Oss.ServiceCommon;
using Trace = TorvoZo.Common.Trace.Trace;
using Denomination = TorvoZo.Common.Financial.Denomination;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// Members the other parts of the class call: denominations and the local copies of their pictures,
    /// the tenant configuration, media service authorizations, the replayed permission creation and the
    /// download of one advertising element.
    /// </summary>
    public partial class SalesServiceManager
    {
        // Tries of a permission creation the back office answers busy, before the error is handed on.
        private const int CreatePermissionTries = 3;

        #region Denominations

        public List<Denomination> GetDenominations(string currencyCode)
        {
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetDenominations() failed", UpdateCorrelationIdForServiceAuthentication,
                () => PaymentConfigurationService.GetDenominations(_paymentConfigurationWebService, currencyCode));
        }

        /// <summary>
        /// The local copy of a denomination's picture (offline cache directory), or null if there is none.
        /// </summary>
        private Image RetrieveDenominationPicture(string denominationCode)
        {
            var fileName = DenominationPictureFile(denominationCode);
            if (!File.Exists(fileName))
            {
                Trace.Write($"SalesServiceManager.RetrieveDenominationPicture() - no local picture - DenominationCode='{denominationCode}'",
                    TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);
                return null;
            }
            // Read into memory, so the file is not held open by the image.
            using (var memory = new MemoryStream(File.ReadAllBytes(fileName)))
            using (var image = Image.FromStream(memory))
            {
                return new Bitmap(image);
            }
        }

        /// <summary>
        /// Keeps the picture fetched from the server as the local copy; a null picture (none on the server)
        /// removes the local copy.
        /// </summary>
        private void PersistDenominationPicture(Image picture, string denominationCode)
        {
            var fileName = DenominationPictureFile(denominationCode);
            if (picture == null)
            {
                if (File.Exists(fileName))
                {
                    File.Delete(fileName);
                }
                return;
            }
            Directory.CreateDirectory(Path.GetDirectoryName(fileName));
            picture.Save(fileName, System.Drawing.Imaging.ImageFormat.Png);
        }

        private string DenominationPictureFile(string denominationCode)
        {
            if (string.IsNullOrEmpty(denominationCode))
            {
                throw new ArgumentNullException("denominationCode");
            }
            return Path.Combine(OfflineCacheDirectory(), "DenominationPictures", denominationCode + ".png");
        }

        #endregion Denominations

        #region Device configuration

        public TenantConfiguration GetTenantConfiguration()
        {
            return PerformServiceCallWithOnlineHandlingOnly("SalesServiceManager.GetTenantConfiguration() failed", UpdateCorrelationIdForServiceAuthentication,
                () => DeviceConfigurationService.GetTenantConfiguration(_deviceConfigurationWebService));
        }

        /// <summary>
        /// The media service authorization of a device, from the given device configuration service.
        /// </summary>
        private static MediaServiceAuthorization GenerateMediaServiceAuthorizationStatic(string deviceId,
            DeviceConfigurationServices.Proxy.TorvozoDeviceConfigurationServiceInterfaceClient deviceConfigurationWebService)
        {
            if (deviceConfigurationWebService == null)
            {
                throw new InvalidOperationException("Device configuration WebService must be defined.");
            }
            Trace.Write($"SalesServiceManager.GenerateMediaServiceAuthorization() entered - DeviceId='{deviceId}'", TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);
            return DeviceConfigurationService.GenerateMediaServiceAuthorization(deviceConfigurationWebService, deviceId);
        }

        /// <summary>
        /// The media service authorization of a device from this manager's device configuration service;
        /// errors are wrapped as the other calls' are. Takes no lock (the caller locks only the upload).
        /// </summary>
        private MediaServiceAuthorization GenerateMediaServiceAuthorization(string deviceId)
        {
            try
            {
                return GenerateMediaServiceAuthorizationStatic(deviceId, _deviceConfigurationWebService);
            }
            catch (Exception exc)
            {
                var wrapedException = WrapAndTraceException(exc, AnalyzeException(exc), "SalesServiceManager.GenerateMediaServiceAuthorization() failed");
                if (wrapedException != null)
                {
                    throw wrapedException;
                }
                throw;
            }
        }

        #endregion Device configuration

        #region Permissions

        /// <summary>
        /// The input of a permission creation from a ticket production order and its data carrier, traced
        /// with the given prefix.
        /// </summary>
        private CreatePermissionInput CreatePermissionInputDataWithTrace(DataCarrier dataCarrier, TicketIssueOrder productionInput, string tracePrefix)
        {
            if (dataCarrier == null)
            {
                throw new ArgumentNullException("dataCarrier");
            }
            if (productionInput == null)
            {
                throw new ArgumentNullException("productionInput");
            }

            var input = new CreatePermissionInput(dataCarrier, productionInput.ContractorId, productionInput.TicketProduct.Id,
                productionInput.PermissionStartDate, productionInput.IsDepotTicket, productionInput.OrderItem.ValueQuantity);
            if (productionInput.ConsumerCategory != null)
            {
                input.ConsumerCategoryId = new Guid(productionInput.ConsumerCategory.Guid);
            }
            if (productionInput.PriceCategory != null)
            {
                input.PriceCategoryId = new Guid(productionInput.PriceCategory.Guid);
            }
            if (productionInput.Attributes != null && productionInput.Attributes.Count > 0)
            {
                input.Attributes.Clear();
                input.Attributes.AddRange(productionInput.Attributes);
            }

            var sb = new StringBuilder("CreatePermissionInput: {");
            sb.Append($"PermissionStartDate=\"{input.PermissionStartDate}\", DataCarrier=\"{dataCarrier.Xml}\", ContractorId=\"{input.ContractorId}\", ProductId=\"{input.ProductId}\"");
            if (input.ConsumerCategoryId != Guid.Empty) { sb.Append($", ConsumerCategoryId=\"{input.ConsumerCategoryId}\""); }
            if (input.PriceCategoryId != Guid.Empty) { sb.Append($", PriceCategoryId=\"{input.PriceCategoryId}\""); }
            sb.Append($", Depot=\"{input.DepotTicket}\", NumberOfAttributes=\"{input.Attributes?.Count ?? 0}\"}}");
            Trace.Write(tracePrefix + sb, TraceLevel.Info, TraceCategory, TorvoZoAreaId);

            return input;
        }

        /// <summary>
        /// Creates the permission through the permission service; while the back office answers busy,
        /// it is tried again after the busy waiting time, at most CreatePermissionTries times.
        /// </summary>
        private CreatePermissionResult HandleCreatePermissionWithRetry(CreatePermissionInput input, string languageCode)
        {
            for (var tries = 1; ; tries++)
            {
                try
                {
                    UpdateCorrelationIdForServiceAuthentication();
                    return PermissionService.CreatePermission(_permissionWebService, input, languageCode);
                }
                catch (Exception exc)
                {
                    var summary = AnalyzeException(exc);
                    if (tries >= CreatePermissionTries || summary.OfflineErrorReason != OfflineErrorReason.ServerBusy)
                    {
                        throw;
                    }
                    Trace.Write($"SalesServiceManager.HandleCreatePermissionWithRetry() - server busy, try {tries} of {CreatePermissionTries}",
                        TraceLevel.Warning, TraceCategory, TorvoZoAreaId);
                    Thread.Sleep(CalculateWaitingTimeForServerBusy(tries - 1, typeof(CreatePermissionOfflineDataEntry)));
                }
            }
        }

        #endregion Permissions

        #region Advertising

        /// <summary>
        /// Downloads the content of one playlist element into the advertising content directory, unless the
        /// file for its version (the timestamp is part of the file name) is already there.
        /// </summary>
        /// <returns>True if new content was downloaded.</returns>
        private bool CheckAndUpdateAdvertisingContent(AdvertisingElement playlistElement, AdvertisingScreenType screenType, DateTime? lastUpdatedTimestamp)
        {
            if (playlistElement == null)
            {
                throw new ArgumentNullException("playlistElement");
            }
            if (playlistElement.ContentDownloadInfo == null)
            {
                return false;
            }

            var cachedContentFileName = playlistElement.CreateCachedContentFileName(screenType, lastUpdatedTimestamp);
            if (cachedContentFileName == null)
            {
                return false;
            }

            var directory = string.IsNullOrEmpty(_config.AdvertisingContentDirectory) ? OfflineCacheDirectory() : _config.AdvertisingContentDirectory;
            var fileName = Path.Combine(directory, cachedContentFileName);
            if (File.Exists(fileName))
            {
                playlistElement.CachedContentFileName = cachedContentFileName;
                return false;
            }

            Directory.CreateDirectory(directory);
            var done = GetRequestForContentData(playlistElement.ContentDownloadInfo, fileName, null, lastUpdatedTimestamp);
            if (done)
            {
                playlistElement.CachedContentFileName = cachedContentFileName;
            }
            Trace.Write($"SalesServiceManager.CheckAndUpdateAdvertisingContent() - FileName='{cachedContentFileName}' Updated='{done}'",
                TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);
            return done;
        }

        #endregion Advertising
    }
}
