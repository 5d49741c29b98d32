/*
 * Extends the base exception summary with three optional sales-service fields, which
 * ToExtendedString appends after the base text.
 */
using System;
using System.Text;

using TorvoZo.Oss.ServiceCommon;

namespace TorvoZo.Oss.SalesServices
{

  public class SalesServicesExceptionSummary : ExceptionSummary
  {
    public SalesServicesExceptionSummary(Exception originalException) : base(originalException)
    {
    }

    public OfflineErrorReason? OfflineErrorReason { get; set; }

    public SalesServiceErrorCode? ServiceErrorCode { get; set; }

    public string OfflineErrorDetails { get; set; }

    /// <summary>
    /// Each field is appended only when it is set, in the order service code, offline reason,
    /// details. For example, a summary with only details "X" adds " OfflineErrorDetails='X'" to the
    /// base text.
    /// </summary>
    public override string ToExtendedString()
    {
      StringBuilder sb = new StringBuilder(base.ToExtendedString());

      if (ServiceErrorCode != null)
        sb.Append($" SalesServiceErrorCode='{ServiceErrorCode.Value.ToString()}'");

      if (OfflineErrorReason != null)
        sb.Append($" OfflineErrorReason='{OfflineErrorReason.Value.ToString()}'");

      if (OfflineErrorDetails != null)
        sb.Append($" OfflineErrorDetails='{OfflineErrorDetails}'");

      return sb.ToString();
    }
  }
}
