using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using GBasic;

namespace GHandShake
{
    /// <summary>
    /// The outcome of sending a request: its status, the texts sent and received, the parsed
    /// answer and the error when it failed.
    /// </summary>
    public class GResponseView
    {
        public enum StatusEnum
        {
            OK,
            NOK,
            ErrorCommunication,
            ErrorXml,
        }

        public StatusEnum Status;
        public string StrSend = string.Empty;
        public string StrResponse = string.Empty;
        public GHSHAnswer HSHAnswer;
        public GError GBError = new GError();
    }

    /// <summary>
    /// A server's answer (HSHData): its inquiries, or its error.
    /// </summary>
    public class GHSHAnswer
    {
        private readonly List<GInquiry> _inquiries = new List<GInquiry>();

        public string ErrorCode { get; private set; }
        public string ErrorText { get; private set; }

        internal GHSHAnswer(XElement root)
        {
            if (root == null || root.Name != "HSHData")
                throw new System.Xml.XmlException("HSHData expected");
            XElement error = root.Element("Error");
            if (error != null)
            {
                ErrorCode = (string)error.Attribute("Code") ?? string.Empty;
                ErrorText = (string)error.Attribute("Text") ?? string.Empty;
            }
            foreach (XElement inquiry in root.Elements("Inquiry"))
                _inquiries.Add(new GInquiry(inquiry));
        }

        /// <summary>
        /// The first inquiry of the type, null when the answer has none.
        /// </summary>
        public GInquiry GetInquiry(GGlobal.EACHS2InquiryType type)
        {
            return _inquiries.FirstOrDefault(i => i.Type == type);
        }
    }

    /// <summary>
    /// An inquiry of an answer and the tickets (data carriers) it returned.
    /// </summary>
    public class GInquiry
    {
        private readonly List<GTicket> _tickets = new List<GTicket>();
        private int _current;

        public GGlobal.EACHS2InquiryType Type { get; private set; }

        internal GInquiry(XElement inquiry)
        {
            GGlobal.EACHS2InquiryType type;
            System.Enum.TryParse((string)inquiry.Attribute("Type"), out type);
            Type = type;
            foreach (XElement ticket in inquiry.Elements("Ticket"))
                _tickets.Add(new GTicket(ticket));
        }

        public GTicket GetFirstTicket()
        {
            _current = 0;
            return _tickets.Count > 0 ? _tickets[0] : null;
        }

        public GTicket GetNextTicket()
        {
            _current++;
            return _current < _tickets.Count ? _tickets[_current] : null;
        }
    }

    /// <summary>
    /// A data carrier of an answer and its permissions, walked with a cursor.
    /// </summary>
    public class GTicket
    {
        private readonly List<GPermission> _permissions = new List<GPermission>();
        private int _current;

        public string Coding { get; private set; }
        public string UTID { get; private set; }

        internal GTicket(XElement ticket)
        {
            Coding = (string)ticket.Attribute("Coding") ?? string.Empty;
            UTID = (string)ticket.Attribute("UTID") ?? string.Empty;
            foreach (XElement permission in ticket.Elements("Permission"))
                _permissions.Add(new GPermission(permission));
        }

        public int GetNumberOfPermission()
        {
            return _permissions.Count;
        }

        public GPermission GetFirstPermission()
        {
            _current = 0;
            return _permissions.Count > 0 ? _permissions[0] : null;
        }

        public GPermission GetNextPermission()
        {
            _current++;
            return _current < _permissions.Count ? _permissions[_current] : null;
        }
    }

    /// <summary>
    /// A permission of a data carrier: its unique id, whether it is blocked and the G7 ticket it
    /// was sold as (empty when the details were suppressed).
    /// </summary>
    public class GPermission
    {
        private readonly string _ticketCode;
        private readonly int _ticketId;

        public string UPId { get; private set; }
        public bool IsBlocked { get; private set; }

        internal GPermission(XElement permission)
        {
            UPId = (string)permission.Attribute("UPId") ?? string.Empty;
            IsBlocked = (bool?)permission.Attribute("Blocked") ?? false;
            _ticketCode = (string)permission.Attribute("TicketCode") ?? string.Empty;
            int.TryParse((string)permission.Attribute("TicketId"), NumberStyles.Integer, CultureInfo.InvariantCulture, out _ticketId);
        }

        public string GetG7TicketCode()
        {
            return _ticketCode;
        }

        public int GetG7TicketId()
        {
            return _ticketId;
        }
    }
}
