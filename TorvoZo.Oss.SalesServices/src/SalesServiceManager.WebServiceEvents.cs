using System;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// Announces the web service calls a program shows a wait window for (the cash desk, 029: catalog load,
    /// order booking, contingent reservation and availability), before the request and after the response.
    /// </summary>
    public partial class SalesServiceManager
    {
        public delegate void WebserviceRequest(string webService, string methodName);

        public delegate void WebserviceResponse(string webService, string methodName);

        public static event WebserviceRequest OnWebServiceRequest;

        public static event WebserviceResponse OnWebServiceResponse;

        private static TResult WebServiceCall<TResult>(string webService, string methodName, Func<TResult> call)
        {
            OnWebServiceRequest?.Invoke(webService, methodName);
            try
            {
                return call();
            }
            finally
            {
                OnWebServiceResponse?.Invoke(webService, methodName);
            }
        }
    }
}
