/*
 * Input for a ticket item search. It is built around a required permission serial number, with
 * optional ids, a date range and identification criteria that callers set afterwards.
 * ToExtendedString renders the serial number and whichever optional ids and dates are set as one
 * line of text.
 */
using System;
using System.Text;
using System.Threading;
using TorvoZo.Oss.Common.Identifications;

namespace TorvoZo.Oss.Orders
{
    [Serializable]
    public class SearchTicketItemData
    {
        public string PermissionSerialNumber
        {
            get;
            private set;
        }

        public Guid? TicketItemId { get; set; }
        public Guid? PermissionId { get; set; }
        public DateTime? FromDate { get; set; }
        public DateTime? UntilDate { get; set; }

        public IdentificationSearchCriteria IdentificationSearchCriteria { get; set; }

        public SearchTicketItemData(string permissionSerialNumber)
        {
            // Both null and empty strings are rejected, and both are reported as
            // ArgumentNullException.
            if (string.IsNullOrEmpty(permissionSerialNumber))
            {
                throw new ArgumentNullException(nameof(permissionSerialNumber));
            }

            PermissionSerialNumber = permissionSerialNumber;
        }

        /// <summary>
        /// Output starts with the serial number, and each optional value that is set follows as "
        /// 'Name='value", then the text is closed. For example, serial A1 with only TicketItemId
        /// set gives {'PermissionSerialNumber='A1 'TicketItemId='&lt;guid&gt;'}.
        /// IdentificationSearchCriteria is never included.
        /// </summary>
        public string ToExtendedString()
        {
            StringBuilder sb = new StringBuilder("{");
            sb.Append("'PermissionSerialNumber='");
            sb.Append(PermissionSerialNumber);
            if (PermissionId.HasValue)
            {
                sb.Append(" 'PermissionId='");
                sb.Append(PermissionId.Value);
            }
            if (TicketItemId.HasValue)
            {
                sb.Append(" 'TicketItemId='");
                sb.Append(TicketItemId.Value);
            }
            if (FromDate.HasValue)
            {
                sb.Append(" 'FromDate='");
                // Dates are formatted with the current thread's UI culture, so the same search can
                // produce different text on different threads.
                sb.Append(FromDate.Value.ToString(Thread.CurrentThread.CurrentUICulture));
            }
            if (UntilDate.HasValue)
            {
                sb.Append(" 'UntilDate='");
                sb.Append(UntilDate.Value.ToString(Thread.CurrentThread.CurrentUICulture));
            }
            sb.Append("'}");
            return sb.ToString();
        }
    }
}
