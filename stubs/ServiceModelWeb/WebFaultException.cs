// Stand-in for System.ServiceModel.Web.WebFaultException<T> of the .NET Framework's
// System.ServiceModel.Web assembly, which Mono's copy of that assembly lacks. Like the framework
// type it is a FaultException<T> that carries the fault detail and the HTTP status code.
using System.Net;

namespace System.ServiceModel.Web
{
    public class WebFaultException<T> : FaultException<T>
    {
        public WebFaultException(T detail, HttpStatusCode statusCode)
            : base(detail)
        {
            StatusCode = statusCode;
        }

        public HttpStatusCode StatusCode { get; private set; }
    }
}
