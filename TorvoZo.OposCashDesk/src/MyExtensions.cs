using System;
using System.IO.Compression;
using System.Linq;
using TorvoZo.Oss.SalesServices;

namespace TorvoZo.OposCashDesk
{
  /// <summary>
  /// Extensions that are made on demand against typed ones here.
  /// </summary>
  public static class MyExtensions
  {
    /// <summary>
    /// A null exc throws NullReferenceException here, not ArgumentNullException. The result is a
    /// new instance; the original's stack trace and data are not carried over.
    /// </summary>
    public static Object Clone(this SalesServiceManagerException exc, String message)
    {
      /* Clone the instance as follows
       * If there is no inner exception available then only the message constructor is used otherwise the constructor with the inner exception is used
       * This exception is used by the interface so no 'Service Reporting' information are used in the message part
       * They are already seen from the server, if service is activated
       * */
      if (exc.InnerException != null)
        return new SalesServiceManagerException(message, exc.InnerException);
      // Without an inner exception, only the new message is kept.
      return new SalesServiceManagerException(message);
    }
  }
}
