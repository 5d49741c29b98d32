/*
 * Builds one mail message and sends it through an SMTP server, with optional file attachments
 * given by path. The constructor stores the addressing and content, and copies the attachment list
 * into new AttachmentInfo objects. Send builds a fresh client and message on each call. If
 * SetSendCompletedEventHandler was called with a handler first, the mail goes out asynchronously;
 * otherwise it is sent synchronously and the message is disposed.
 */
namespace TorvoZo.ApplicationBase
{
    #region Using

    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Net.Mail;

    #endregion

    #region EMail

    public class EMail
    {
        #region AttachmentInfo

        /// <summary>
        /// Holds one attachment location as a string; Send passes it to the Attachment(string)
        /// constructor, which treats it as a file name. The value cannot change after construction.
        /// </summary>
        public class AttachmentInfo
        {
            private string _attachment;

            public string Attachment
            {
                get { return _attachment; }
            }

            public AttachmentInfo(string attachment)
            {
                _attachment = attachment;
            }
        }

        #endregion

        private string _MXRecordDomain;
        private string _SMTPAddress;
        private string _from;
        private string _fromDisplayName;
        private string _to;
        private string _subject;
        private string _body;
        /// <summary>
        /// Owned by this instance and filled only through CopyAttachmentLocations, so it is never
        /// the list the caller passed in.
        /// </summary>
        private List<AttachmentInfo> _attachmentInfos = new List<AttachmentInfo>();
        /// <summary>
        /// Null selects the synchronous path in Send.
        /// </summary>
        private SendCompletedEventHandler _sendCompletedEventHandler;

        public EMail(string SMTPAddress, string MXRecordDomain, string from, string fromDisplayName, string to, string subject, string body, List<AttachmentInfo> attachmentInfos)
        {
            _SMTPAddress = SMTPAddress;
            _MXRecordDomain = MXRecordDomain;
            _from = from;
            _fromDisplayName = fromDisplayName;
            _to = to;
            _subject = subject;
            _body = body;
            // Copying means later changes to the caller's list do not affect this mail; a null
            // list throws here because foreach cannot enumerate null.
            CopyAttachmentLocations(_attachmentInfos, attachmentInfos);
        }

        public void Send()
        {
            Common.Trace.Trace.Write("TorvoZo.ApplicationBase.EMail.Send() entered", System.Diagnostics.TraceLevel.Info, "Cashdesk", "OPOS");
            SmtpClient smtpClient = new SmtpClient(_SMTPAddress);
            smtpClient.DeliveryMethod = SmtpDeliveryMethod.Network;
            // if you try to send mail via a local smtp server
            smtpClient.UseDefaultCredentials = true;

            // MailAddress throws FormatException for a malformed address, so bad from/to values
            // only fail when Send runs, not in the constructor.
            MailAddress from = new MailAddress(_from, _fromDisplayName);
            MailAddress to = new MailAddress(_to);

            MailMessage message = new MailMessage(from, to);
            message.Body = _body;
            message.Subject = _subject;
            // UTF-8 keeps non-ASCII subject characters intact in the encoded header.
            message.SubjectEncoding = Encoding.UTF8;
            foreach (AttachmentInfo attachmentInfo in _attachmentInfos)
            {
                message.Attachments.Add(new Attachment(attachmentInfo.Attachment));
            }

            if (_sendCompletedEventHandler != null)
            {
                smtpClient.SendCompleted += _sendCompletedEventHandler;
                // The message is passed as the user state and is not disposed here, because
                // SendAsync is still using it after this call returns; the completion handler
                // receives it as UserState.
                smtpClient.SendAsync(message, message);
            }
            else
            {
                try
                {
                    // A send failure propagates to the caller after the finally block disposes the
                    // message, and the "finished" trace line below is then not written.
                    smtpClient.Send(message);
                }
                finally
                {
                    message.Dispose();
                }
            }
            Common.Trace.Trace.Write("TorvoZo.ApplicationBase.EMail.Send() finished", System.Diagnostics.TraceLevel.Info, "Cashdesk", "OPOS");
        }

        /// <summary>
        /// Takes effect only for Send calls made after it; passing null switches back to
        /// synchronous sending.
        /// </summary>
        public void SetSendCompletedEventHandler(SendCompletedEventHandler sendCompletedEventHandler)
        {
            _sendCompletedEventHandler = sendCompletedEventHandler;
        }

        public string MXRecordDomain
        {
            get { return _MXRecordDomain; }
            set { _MXRecordDomain = value; }
        }

        public string SMTPAddress
        {
            get { return _SMTPAddress; }
            set { _SMTPAddress = value; }
        }

        private void CopyAttachmentLocations(List<AttachmentInfo> destination, List<AttachmentInfo> source)
        {
            // Clearing first makes the destination an exact copy of the source, not an append.
            destination.Clear();
            foreach (AttachmentInfo attachmentInfo in source)
            {
                destination.Add(new AttachmentInfo(attachmentInfo.Attachment));
            }
        }
    }

    #endregion
}
