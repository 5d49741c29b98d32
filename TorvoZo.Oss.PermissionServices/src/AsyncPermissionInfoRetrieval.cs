using System;
using System.ComponentModel;
using System.Threading;

namespace TorvoZo.Oss.PermissionServices
{
    /// <summary>
    /// Class holds the arguments used to invoke the permission service in the backgroundworker
    /// </summary>
    class AsyncPermissionInfoRetrievalArgs
    {
        /// <summary>
        /// Also the source of the authentication header sent with each call.
        /// </summary>
        public Proxy.TorvozoPermissionServiceInterfaceClient PermissionService;
        public Proxy.GetPermissionInfoRequest GetPermissionInfoRequest;
        public AutoResetEvent AutoResetEvent;
        //response of the service
        public Proxy.GetPermissionInfoResponse GetPermissionInfoResponse = null;
        //Exception to tell that the call in the backgroundworker caused a servicefault
        public Exception Exception = null;
        public AsyncPermissionInfoRetrievalArgs(Proxy.TorvozoPermissionServiceInterfaceClient permissionService, Proxy.GetPermissionInfoRequest getPermissionInfoRequest, AutoResetEvent autoResetEvent)
        {
            this.PermissionService = permissionService;
            this.GetPermissionInfoRequest = getPermissionInfoRequest;
            this.AutoResetEvent = autoResetEvent;
        }
    }
     /// <summary>
    /// Background worker used to invoke the async permission service methods.
    /// </summary>
    class AsyncPermissionInfoRetrieval : BackgroundWorker
    {
        protected override void OnDoWork(DoWorkEventArgs e)
        {
            // Without a matching args object nothing is called and the event is never signalled.
            AsyncPermissionInfoRetrievalArgs args = e.Argument as AsyncPermissionInfoRetrievalArgs;
            if (args != null)
            {
                try
                {
                    args.GetPermissionInfoResponse = args.PermissionService.GetPermissionInfo(args.PermissionService.AuthenticationHeader, args.GetPermissionInfoRequest);
                }
                catch (Exception ex)
                {
                    // Any failure lands here and GetPermissionInfoResponse stays null, so callers
                    // check Exception first.
                    args.Exception = ex;
                }
                // Signalled only after the result fields are written, on both paths, so the woken
                // caller reads a complete outcome.
                args.AutoResetEvent.Set();
            }
        }
    }
}
