/*
 * Wraps a caught exception together with classification data that callers fill in after
 * construction, and flattens it into a single space-separated key='value' line for tracing.
 */
using System;
using System.Text;

namespace TorvoZo.Oss.ServiceCommon
{
    public class ExceptionSummary
    {
        public ExceptionSummary(Exception originalException)
        {
            // Null is rejected here because ExceptionTypeName dereferences the exception without
            // checking it.
            if (originalException == null)
            {
                throw new ArgumentNullException("originalException");
            }

            this.OriginalException = originalException;
        }

        public Exception OriginalException { get; set; }

        public ExceptionSummaryType Type { get; set; }

        public string ErrorNumber { get; set; }

        public string ErrorMessage { get; set; }

        public bool IsTechnicalException { get; set; }

        public bool IsBusinessException { get; set; }

        public bool IsTimeoutException { get; set; }

        public string ExceptionTypeName
        {
            get { return this.OriginalException.GetType().Name; }
        }

        public virtual string ToExtendedString()
        {
            var sb = new StringBuilder();
            sb.Append($"ExceptionName='{this.ExceptionTypeName}'");
            // Type is always written, even when it is left at its default value.
            sb.Append($" Type='{this.Type.ToString()}'");

            // Empty strings and false flags are left out. A summary with only ErrorNumber "E1" and
            // IsTimeoutException set therefore adds just ErrorNumber='E1'
            // IsTimeoutException='true' after the name and type.
            if (!string.IsNullOrEmpty(this.ErrorMessage))
            {
                sb.Append($" ErrorMessage='{this.ErrorMessage}'");
            }
            if (!string.IsNullOrEmpty(this.ErrorNumber))
            {
                sb.Append($" ErrorNumber='{this.ErrorNumber}'");
            }
            if (this.IsTechnicalException)
            {
                sb.Append(" IsTechnicalException='true'");
            }
            if (this.IsBusinessException)
            {
                sb.Append(" IsBusinessException='true'");
            }
            if (this.IsTimeoutException)
            {
                sb.Append(" IsTimeoutException='true'");
            }
            return sb.ToString();
        }
    } 
}
