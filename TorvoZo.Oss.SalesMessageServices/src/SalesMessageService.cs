namespace TorvoZo.Oss.SalesMessageServices;

using TorvoZo.Oss.SalesMessageServices.Proxy;

/// <summary>
/// Offers sales messages services to a sales system client
/// </summary>
public sealed class SalesMessageService
{
    /// <summary>
    /// WebService Proxy request. Called when SalesMessageService begins communication with the server.
    /// </summary>
    /// <param name="methodName">method name</param>
    public delegate void WebserviceRequest(string methodName);
    /// <summary>
    /// WebService Proxy response. Called when SalesMessageService ended communication with the server.
    /// </summary>
    /// <param name="methodName">method name</param>
    public delegate void WebserviceResponse(string methodName);

    /// <summary>
    /// WebService Proxy request. Called when SalesMessageService begins communication with the server.
    /// </summary>
    public static event WebserviceRequest? OnWebServiceRequest;
    /// <summary>
    /// WebService Proxy response. Called when SalesMessageService ended communication with the server.
    /// </summary>
    public static event WebserviceResponse? OnWebServiceResponse;

    /// <summary>
    /// Gets notifications via the remote system's sales messageservice
    /// </summary>
    /// <param name="salesMessageService">the sales sales messageservice's proxy client</param>
    /// <param name="timestamp">notifications created after the given date and time</param>
    /// <param name="recipients">list of recipients; can be null</param>
    /// <param name="languageCode">language code</param>
    /// <returns>list of notifications; never returns null</returns>
    public static List<TorvoZo.Oss.SalesChannelConfiguration.ServerNotification> GetServerNotifications(TorvozoSalesMessageServiceInterfaceClient salesMessageService, DateTime timestamp, List<Guid>? recipients, string languageCode)
    {
        if (salesMessageService is null)
        {
            throw new ArgumentNullException(nameof(salesMessageService));
        }

        // Raised before the request is built, so a failing time conversion still produces a
        // matching response event.
        OnWebServiceRequest?.Invoke("GetNotifications");
        Notification[]? notifications = null;
        try
        {
            GetNotificationsRequest request = new();
            // The caller's time is converted to the service's time base before sending; SystemDate
            // is converted back the other way in GetVersion.
            request.TimeStamp = TorvoZo.Oss.ServiceCommon.ServiceTimeConverter.ConvertTimeToService(timestamp);
            // A null or empty recipient list leaves Recipients unset, so the request carries no
            // recipient filter at all.
            if (recipients != null && recipients.Count > 0)
            {
                request.Recipients = new string[recipients.Count];
                for (int i = 0; i < recipients.Count; i++)
                {
                    request.Recipients[i] = recipients[i].ToString();
                }
            }

            // The client's own AuthenticationHeader is passed with every call; the service
            // receives whatever credentials it currently holds.
            notifications = salesMessageService.GetNotifications(salesMessageService.AuthenticationHeader, request);
        }
        catch
        {
            throw;
        }
        finally
        {
            // Runs whether the call succeeded or threw, so every request event is paired with
            // exactly one response event.
            OnWebServiceResponse?.Invoke("GetNotifications");
        }

        List<TorvoZo.Oss.SalesChannelConfiguration.ServerNotification> retValue = new();
        // A null array from the service yields an empty list, never null.
        if (notifications != null)
        {
            foreach (Notification notification in notifications)
            {
                // Conversion can throw: an Id that is not a valid Guid string, a severity outside
                // Info/Warn/Error, or a null Description list.
                retValue.Add(notification.Convert(languageCode));
            }
        }

        return retValue;
    }

    /// <summary>
    /// Gets the service version of the sales message service Web service.
    /// </summary>
    public static TorvoZo.Oss.Common.ServiceVersion? GetVersion(TorvozoSalesMessageServiceInterfaceClient salesMessageService)
    {
        if (salesMessageService is null)
        {
            throw new ArgumentNullException(nameof(salesMessageService));
        }

        OnWebServiceRequest?.Invoke("GetVersion");
        GetVersionResponse? response = null;
        try
        {
            response = salesMessageService.GetVersion(salesMessageService.AuthenticationHeader, new GetVersionRequest());
        }
        catch
        {
            throw;
        }
        finally
        {
            OnWebServiceResponse?.Invoke("GetVersion");
        }

        TorvoZo.Oss.Common.ServiceVersion? serviceVersion = null;
        // A null response gives a null version rather than an exception; callers must check for
        // it.
        if (response != null)
        {
            serviceVersion = new TorvoZo.Oss.Common.ServiceVersion(
                response.SystemName,
                response.ServiceName,
                response.MajorVersion,
                response.MinorVersion,
                TorvoZo.Oss.ServiceCommon.ServiceTimeConverter.ConvertTimeFromService(response.SystemDate))
            {
                SystemVersionNumber = response.SystemVersion,
                MicroVersion = response.MicroVersion,
                SystemBuildNumber = response.SystemBuildNumber
            };
        }

        return serviceVersion;
    }
}
