using System;
using System.Globalization;
using System.Xml.Linq;
using GBasic;

namespace GHandShake
{
    /// <summary>
    /// An HS2 request: a header (issuer, receiver, creation time) and the inquiries added to it,
    /// sent as one XML document (HSHData) to the access-control server.
    /// </summary>
    public class GRequest
    {
        private const int Timeout = 20000;

        private readonly XElement _data;

        public GRequest(int issuerId, int receiverId)
        {
            _data = new XElement("HSHData",
                new XElement("Header",
                    new XAttribute("Version", "HS2"),
                    new XAttribute("Issuer", issuerId),
                    new XAttribute("Receiver", receiverId),
                    new XAttribute("CreationTime", DateTime.Now.ToString("s", CultureInfo.InvariantCulture))));
        }

        private XElement AddInquiry(GGlobal.EACHS2InquiryType type, GGlobal.EACHS2InquiryOption option)
        {
            XElement inquiry = new XElement("Inquiry", new XAttribute("Type", type), new XAttribute("Option", (int)option));
            _data.Add(inquiry);
            return inquiry;
        }

        public void AddInquiryPermissions(GGlobal.EACHS2Coding coding, string utid, GGlobal.EACHS2InquiryOption option, GGlobal.EACHS2InquiryPermissionStatus permissionStatus)
        {
            AddInquiry(GGlobal.EACHS2InquiryType.eachs2itCurrentInquiryPermissions, option)
                .Add(new XAttribute("PermissionStatus", permissionStatus), new XAttribute("Coding", coding), new XAttribute("UTID", utid ?? string.Empty));
        }

        /// <summary>
        /// The permissions of every data carrier the UTID is bound to (the answer's inquiry is of
        /// the current-permissions type, one ticket a data carrier).
        /// </summary>
        public void AddInquiryPermissionsMultiDC(GGlobal.EACHS2Coding coding, string utid, GGlobal.EACHS2InquiryOption option, GGlobal.EACHS2InquiryPermissionStatus permissionStatus)
        {
            AddInquiry(GGlobal.EACHS2InquiryType.eachs2itCurrentInquiryPermissionsMultiDC, option)
                .Add(new XAttribute("PermissionStatus", permissionStatus), new XAttribute("Coding", coding), new XAttribute("UTID", utid ?? string.Empty));
        }

        /// <summary>
        /// The transactions of a data carrier, optionally from/to a date and of one permission.
        /// </summary>
        public void AddInquiryTransactions(GGlobal.EACHS2Coding coding, string utid, GGlobal.EACHS2InquiryOption option, DateTime? dateFrom, DateTime? dateTo, string upid)
        {
            XElement inquiry = AddInquiry(GGlobal.EACHS2InquiryType.eachs2itInquiryTransactions, option);
            inquiry.Add(new XAttribute("Coding", coding), new XAttribute("UTID", utid ?? string.Empty));
            if (dateFrom.HasValue)
                inquiry.Add(new XAttribute("From", dateFrom.Value.ToString("s", CultureInfo.InvariantCulture)));
            if (dateTo.HasValue)
                inquiry.Add(new XAttribute("To", dateTo.Value.ToString("s", CultureInfo.InvariantCulture)));
            if (!string.IsNullOrEmpty(upid))
                inquiry.Add(new XAttribute("UPId", upid));
        }

        public void AddInquiryCounter(GGlobal.EACHS2InquiryOption option)
        {
            AddInquiry(GGlobal.EACHS2InquiryType.eachs2itInquiryCounter, option);
        }

        internal void AddIsAlive()
        {
            _data.Add(new XElement("IsAlive"));
        }

        public override string ToString()
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n" + _data;
        }

        /// <summary>
        /// Sends the request to the configured server. OK: the server answered without error;
        /// NOK: it answered with an Error element; otherwise no (readable) answer came.
        /// </summary>
        public GResponseView Send(GConfig config)
        {
            GResponseView view = new GResponseView();
            view.StrSend = ToString();
            string received = null;
            GError error = view.GBError;
            error.Clear();
            error.System = string.Empty;
            if (!new GSocket().SendAndReceive(config.HS2ServerName.Value, config.HS2ServerPort, view.StrSend, ref received, ref error, Timeout))
            {
                view.Status = GResponseView.StatusEnum.ErrorCommunication;
                return view;
            }
            view.StrResponse = received;
            GHSHAnswer answer;
            try
            {
                answer = new GHSHAnswer(XDocument.Parse(received).Root);
            }
            catch (Exception ex)
            {
                string msg = "Invalid answer: " + ex.Message;
                error.InitWithString(ref msg, GBasic.GDeclaration.EErrorLevel.Real, "GRequest", "Send", config.HS2ServerName.Value, string.Empty, 0, string.Empty);
                view.Status = GResponseView.StatusEnum.ErrorXml;
                return view;
            }
            view.HSHAnswer = answer;
            if (answer.ErrorCode != null)
            {
                string msg = answer.ErrorText;
                error.InitWithString(ref msg, GBasic.GDeclaration.EErrorLevel.Real, "GRequest", "Send", config.HS2ServerName.Value, string.Empty, 0, string.Empty);
                error.System = "HS2 error " + answer.ErrorCode;
                view.Status = GResponseView.StatusEnum.NOK;
            }
            else
            {
                view.Status = GResponseView.StatusEnum.OK;
            }
            return view;
        }

        /// <summary>
        /// Tests the communication with the configured server: a request with no inquiry, which
        /// the server answers with its header.
        /// </summary>
        public static GResponseView Test(GConfig config)
        {
            return new GRequest(config.HS2IssuerID, config.HS2ReceiverID).Send(config);
        }
    }
}
