/*
 * Bundles the settings needed to mail trace files: sender and display name, recipient, subject,
 * body, two trace file paths, and the mail server values. All values are set once through the
 * constructor. Only MXRecordDomain and SMTPAddress can be changed afterward.
 */
namespace TorvoZo.ApplicationBase
{
    /// <summary>
    /// Mirrors the string arguments of the EMail constructor, plus the two trace file paths.
    /// </summary>
    public class SendTraceFileData
    {
        private string _mailFrom;
        private string _mailFromDisplayName;
        private string _mailTo;
        private string _mailSubject;
        private string _mailBody;
        private string _tracefilePath;
        private string _tracefilePathTemporary;
        private string _mxRecordDomain;
        private string _smtpAddress;

        public string MailFrom
        {
            get { return _mailFrom; }
        }

        public string MailFromDisplayName
        {
            get { return _mailFromDisplayName; }
        }

        public string MailTo
        {
            get { return _mailTo; }
        }

        public string MailSubject
        {
            get { return _mailSubject; }
        }

        public string MailBody
        {
            get { return _mailBody; }
        }

        public string TracefilePath
        {
            get { return _tracefilePath; }
        }

        public string TracefilePathTemporary
        {
            get { return _tracefilePathTemporary; }
        }

        public string MXRecordDomain
        {
            get { return _mxRecordDomain; }
            // These two are settable, unlike the others, so the server settings can be changed
            // after construction.
            set { _mxRecordDomain = value; }
        }

        public string SMTPAddress
        {
            get { return _smtpAddress; }
            set { _smtpAddress = value; }
        }

        /// <summary>
        /// Values are stored as given, with no validation, so nulls and malformed addresses are
        /// kept as they are.
        /// </summary>
        public SendTraceFileData(string mailFrom, string mailFromDisplayName, string mailTo, string mailSubject, string mailBody, string tracefilePath, string tracefilePathTemporary, string mxRecordDomain, string smtpAddress)
        {
            _mailFrom = mailFrom;
            _mailFromDisplayName = mailFromDisplayName;
            _mailTo = mailTo;
            _mailSubject = mailSubject;
            _mailBody = mailBody;
            _tracefilePath = tracefilePath;
            _tracefilePathTemporary = tracefilePathTemporary;
            _mxRecordDomain = mxRecordDomain;
            _smtpAddress = smtpAddress;
        }

        /// <summary>
        /// Private, so other code must supply all nine values through the public constructor.
        /// </summary>
        private SendTraceFileData()
        {

        }
    }
}
