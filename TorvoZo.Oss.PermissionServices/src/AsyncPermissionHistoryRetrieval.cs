using System;
using System.ComponentModel;
using System.Threading;

namespace TorvoZo.Oss.PermissionServices
{
    /// <summary>
    /// Class holds the arguments used to invoke the permission service in the backgroundworker
    /// </summary>
    class AsyncPermissionHistoryRetrievalArgs
    {
        /// <summary>
        /// The same client supplies both the authentication header and the call, so it must be set
        /// up before the worker starts.
        /// </summary>
        public Proxy.TorvozoPermissionServiceInterfaceClient PermissionService;
        public Proxy.GetPermissionHistoryRequest GetPermissionHistoryRequest;
        public AutoResetEvent AutoResetEvent;
        //response of the service
        public Proxy.GetPermissionHistoryResponse GetPermissionHistoryResponse = null;
        //Exception to tell that the call in the backgroundworker caused a servicefault
        public Exception Exception = null;
        public AsyncPermissionHistoryRetrievalArgs(Proxy.TorvozoPermissionServiceInterfaceClient permissionService, Proxy.GetPermissionHistoryRequest getPermissionHistoryRequest, AutoResetEvent autoResetEvent)
        {
            this.PermissionService = permissionService;
            this.GetPermissionHistoryRequest = getPermissionHistoryRequest;
            this.AutoResetEvent = autoResetEvent;
        }
    }
     /// <summary>
    /// Background worker used to invoke the async permission service methods.
    /// </summary>
    class AsyncPermissionHistoryRetrieval : BackgroundWorker
    {
        protected override void OnDoWork(DoWorkEventArgs e)
        {
            // A null or wrong-typed argument makes the worker return without setting the event, so
            // a caller waiting on it would not be released.
            AsyncPermissionHistoryRetrievalArgs args = e.Argument as AsyncPermissionHistoryRetrievalArgs;
            if (args != null)
            {
                try
                {
                    args.GetPermissionHistoryResponse = args.PermissionService.GetPermissionHistory(args.PermissionService.AuthenticationHeader, args.GetPermissionHistoryRequest);
                }
                catch (Exception ex)
                {
                    // Every exception is kept here instead of thrown, so the waiting caller must
                    // check Exception before reading the response, which stays null on failure.
                    args.Exception = ex;
                }
                // Set runs after the response or exception is stored, so a caller woken by the
                // event sees the finished result; it runs on both success and failure.
                args.AutoResetEvent.Set();
            }
        }
    }
}
