using System.Diagnostics;
using System.Xml.Serialization;
using System.CodeDom.Compiler;

namespace TorvoZo.Oss.PermissionServices.Proxy
{
    [GeneratedCode("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThrough, XmlType(AnonymousType = true, Namespace = "http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
    public class SecurityException : BusinessException
    {
        public SecurityException() : base()
        {

        }
    }
}
