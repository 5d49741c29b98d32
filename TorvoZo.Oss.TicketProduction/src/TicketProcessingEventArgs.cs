/*
 * Event arguments and result objects passed between the ticket producer and the user interface.
 * Each event type derives from TicketProcessingEventArgsBase, which holds the device, context,
 * exception, buttons and a DialogResult. TicketProducer builds the arguments, pre-sets a
 * DialogResult, raises TicketProcessing and then reads back what the handler wrote (the dialog
 * result, and for logons the PIN or client names). LogonProcessingResult and
 * TicketProcessingResult carry the outcome of a logon or ticket step back to callers. Their Reset
 * methods restore the per-attempt fields so one instance can be reused.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.Devices;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.ServiceCommon;


namespace TorvoZo.Oss.TicketProduction
{
    /// <summary>
    /// Shared data for ticket and logon events: the device, an optional context and exception, and
    /// the dialog buttons and result that the handler fills in. Buttons defaults to Close.
    /// </summary>
    public abstract class TicketProcessingEventArgsBase : EventArgs
    {
        /// <summary>
        /// Starts as DialogResult.None. The event raiser usually pre-sets it before raising, a
        /// handler overwrites it, and the raiser reads it back afterwards.
        /// </summary>
        private DialogResult _dialogResult;
        private TicketProcessingContext _context;
        private Exception _exception;
        private Device _device;
        private StandardMessageDlgButtons _buttons = StandardMessageDlgButtons.Close;

        /// <summary>
        /// Leaves the device null; only the derived classes' private parameterless constructors
        /// reach it.
        /// </summary>
        protected TicketProcessingEventArgsBase()
        {
        }

        /// <summary>
        /// No null check here, so Device may be null for events built this way.
        /// </summary>
        public TicketProcessingEventArgsBase(Device device)
        {
            this._device = device;
        }

        /// <summary>
        /// Like the device-only constructor, this accepts a null device and a null context without
        /// complaint.
        /// </summary>
        public TicketProcessingEventArgsBase(Device device, TicketProcessingContext context)
        {
            this._device = device;
            this._context = context;
        }

        /// <summary>
        /// This is the only constructor that rejects a null device, and it maps MessageBoxButtons
        /// onto StandardMessageDlgButtons flags.
        /// </summary>
        public TicketProcessingEventArgsBase(Device device, Exception exception, MessageBoxButtons buttons)
        {
            if (device == null)
            {
                throw new ArgumentNullException("device");
            }
            this._device = device;
            this._exception = exception;

            // Each MessageBoxButtons value becomes a combination of flags, for example RetryCancel
            // becomes Cancel | Retry, which DispatchError uses for error events.
            switch (buttons)
            {
                case MessageBoxButtons.OK:
                    {
                        this._buttons = StandardMessageDlgButtons.Ok;
                        break;
                    }
                case MessageBoxButtons.OKCancel:
                    {
                        this._buttons = StandardMessageDlgButtons.Ok | StandardMessageDlgButtons.Cancel;
                        break;
                    }
                case MessageBoxButtons.RetryCancel:
                    {
                        this._buttons = StandardMessageDlgButtons.Cancel | StandardMessageDlgButtons.Retry;
                        break;
                    }
                case MessageBoxButtons.YesNo:
                    {
                        this._buttons = StandardMessageDlgButtons.Yes | StandardMessageDlgButtons.No;
                        break;
                    }
                case MessageBoxButtons.YesNoCancel:
                    {
                        this._buttons = StandardMessageDlgButtons.Cancel | StandardMessageDlgButtons.Yes | StandardMessageDlgButtons.No;
                        break;
                    }
                case MessageBoxButtons.AbortRetryIgnore:
                    {
                        this._buttons = StandardMessageDlgButtons.Abort | StandardMessageDlgButtons.Retry | StandardMessageDlgButtons.Ignore;
                        break;
                    }
                // Values that are not listed leave Buttons at its Close default.
                default:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// Read back by the raiser after the event returns. DispatchError returns it directly as
        /// the user's answer.
        /// </summary>
        public DialogResult DialogResult
        {
            get { return _dialogResult; }
            set { _dialogResult = value; }
        }

        /// <summary>
        /// Settable, so a handler or raiser can replace the buttons chosen by the constructor.
        /// </summary>
        public StandardMessageDlgButtons Buttons
        {
            get { return _buttons; }
            set { _buttons = value; }
        }

        public TicketProcessingContext Context
        {
            get { return _context; }
            set { _context = value; }
        }

        /// <summary>
        /// Has no setter; only the constructor taking an exception fills it, and all other events
        /// leave it null.
        /// </summary>
        public Exception Exception
        {
            get { return _exception; }
        }

        public Device Device
        {
            get { return _device; }
        }

    }


    /// <summary>
    /// ProcessKeyLogon seeds PINCode with the authentication password before raising. The handler
    /// replaces it with the PIN entered, which is copied into the result.
    /// </summary>
    public class LogonProcessingEventArgs : TicketProcessingEventArgsBase
    {
        private Identification _identification;
        private string _pinCode = string.Empty;

        /// <summary>
        /// Private, so the arguments can only be built with a device and an identification.
        /// </summary>
        private LogonProcessingEventArgs()
        {
        }

        public LogonProcessingEventArgs(Device device, Identification identification)
            : base(device)
        {
            this._identification = identification;
        }

        public Identification Identification
        {
            get { return _identification; }
        }

        /// <summary>
        /// Null or empty values are ignored rather than rejected, so the PIN keeps its previous
        /// value, which is empty at first.
        /// </summary>
        public string PINCode
        {
            get { return _pinCode; }
            set
            {
                if (!string.IsNullOrEmpty(value))
                {
                    _pinCode = value;
                }
            }
        }
    }


    /// <summary>
    /// Carries the client and working-client names for a key logon. Because the setters throw on
    /// empty values, ProcessKeyLogonClient assigns them only when the authentication has non-empty
    /// names. Until then both stay empty.
    /// </summary>
    public class LogonClientProcessingEventArgs : TicketProcessingEventArgsBase
    {
        private Identification _identification;
        private string _clientName = string.Empty;
        private string _workingClientName = string.Empty;

        private LogonClientProcessingEventArgs()
        {
        }

        public LogonClientProcessingEventArgs(Device device, Identification identification)
            : base(device)
        {
            this._identification = identification;
        }

        /// <summary>
        /// Unlike PINCode, empty values throw here.
        /// </summary>
        public string ClientName
        {
            get { return _clientName; }
            set
            {
                // An empty string also raises ArgumentNullException, not only null.
                if (String.IsNullOrEmpty(value))
                {
                    throw new ArgumentNullException("value");
                }
                _clientName = value;
            }
        }

        /// <summary>
        /// Follows the same rule as ClientName: null or empty throws, and the value starts as
        /// empty.
        /// </summary>
        public string WorkingClientName
        {
            get { return _workingClientName; }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    throw new ArgumentNullException("value");
                }
                _workingClientName = value;
            }
        }

        public Identification Identification
        {
            get { return _identification; }
        }
    }

    
    /// <summary>
    /// The arguments for question, message, error and wait-state events of a ticket processing.
    /// Reason selects how the user interface reacts, and ReasonDetail narrows it.
    /// </summary>
    public class TicketProcessingEventArgs :
        TicketProcessingEventArgsBase
    {
        /// <summary>
        /// Keeps the enum's default value when a constructor does not set a feed position.
        /// </summary>
        private TicketPosition _ticketFeedPosition;
        private DataCarrier _dataCarrier;
        private TicketProcessingEventReason _reason;
        private TicketProcessingEventReasonDetail _reasonDetail;
        /// <summary>
        /// DispatchError sets this to ask the handler to confirm a cancel answer.
        /// </summary>
        private bool _confirmCancelation;

        /// <summary>
        /// Read-only, so the reason is fixed by the constructor for the life of the event.
        /// </summary>
        public TicketProcessingEventReason Reason
        {
            get { return this._reason; }
        }

        public TicketProcessingEventReasonDetail ReasonDetail
        {
            get { return _reasonDetail; }
            set { _reasonDetail = value; }
        }

        /// <summary>
        /// When no media is given, the initialiser value stays: an Undefined media type, never
        /// null. A constructor that is passed null overwrites it with null.
        /// </summary>
        private TicketMedia _ticketMedia = new TicketMedia(TicketMediaType.Undefined);

        private string _message = string.Empty;

        public TicketProcessingEventArgs(TicketProcessingEventReason eventReason, Device device, TicketMedia ticketMedia, TicketPosition feedPosition)
            : base(device)
        {
            this._reason = eventReason;
            // Assigning here replaces the Undefined initialiser, even when the caller passes null.
            _ticketMedia = ticketMedia;
            _ticketFeedPosition = feedPosition;
        }

        public TicketProcessingEventArgs(TicketProcessingEventReason eventReason, Device device, TicketMedia ticketMedia, TicketPosition feedPosition, TicketProcessingContext context)
            : base(device, context)
        {
            this._reason = eventReason;
            _ticketMedia = ticketMedia;
            _ticketFeedPosition = feedPosition;
        }

        /// <summary>
        /// Leaves the feed position and data carrier at their defaults.
        /// </summary>
        public TicketProcessingEventArgs(TicketProcessingEventReason eventReason, Device device, TicketMedia ticketMedia)
            : base(device)
        {
            this._reason = eventReason;
            _ticketMedia = ticketMedia;
        }

        public TicketProcessingEventArgs(TicketProcessingEventReason eventReason, Device device, DataCarrier dataCarrier, TicketMedia ticketMedia)
            : base(device)
        {
            this._reason = eventReason;
            _dataCarrier = dataCarrier;
            _ticketMedia = ticketMedia;
        }

        /// <summary>
        /// Message-only event: the base constructor requires a non-null device and receives no
        /// exception.
        /// </summary>
        public TicketProcessingEventArgs(TicketProcessingEventReason eventReason, Device device, string message, MessageBoxButtons buttons)
            : base(device, null, buttons)
        {
            // The message is stored as given; a null message makes Message return null, not empty.
            this._reason = eventReason;
            _message = message;
        }

        /// <summary>
        /// The base constructor throws if the device is null. A null exception is allowed here.
        /// </summary>
        public TicketProcessingEventArgs(TicketProcessingEventReason eventReason, Device device, DataCarrier dataCarrier, Exception exc, MessageBoxButtons buttons)
            : base(device, exc, buttons)
        {
            this._reason = eventReason;
            _dataCarrier = dataCarrier;
            // Feed position and media type are read from the exception, so the event describes
            // where the failing ticket was.
            this._ticketFeedPosition = TicketProducer.ExtractTicketFeedPositionFromException(exc);
            // The extract helpers return Undefined when nothing was attached, so TicketMedia is
            // never null on this path. For example, an exception carrying no media type gives
            // TicketMedia(Undefined).
            this._ticketMedia = new TicketMedia(TicketProducer.ExtractTicketMediaTypeFromException(exc));
        }

        public bool ConfirmCancelation
        {
            get { return _confirmCancelation; }
            set { _confirmCancelation = value; }
        }
       
        public TicketMedia TicketMedia
        {
            get { return _ticketMedia; }
            set { _ticketMedia = value; }
        }

        public TicketPosition TicketFeedPosition
        {
            get { return _ticketFeedPosition; }
            set { _ticketFeedPosition = value; }
        }

        /// <summary>
        /// Only the message constructor sets this; events built any other way return the empty
        /// initial value.
        /// </summary>
        public string Message
        {
            get { return _message; }
        }

        public DataCarrier DataCarrier
        {
            get { return _dataCarrier; }
            set { _dataCarrier = value; }
        }

        /// <summary>
        /// Combines message and exception.
        /// </summary>
        public string CompleteMessage
        {
            // Rebuilt on each read, so it reflects the current message and exception.
            get { return CreateCompleteMessage(); }
        }

        /// <summary>
        /// Message and exception text are joined with CRLF; the result is empty when both are
        /// absent, and a single part is returned without a separator.
        /// </summary>
        private string CreateCompleteMessage()
        {
            StringBuilder sb = new StringBuilder();

            // Worked example: message "Paper jam" with an exception message "Timeout" gives "Paper
            // jam\r\nTimeout". An exception alone gives just "Timeout".
            if (!String.IsNullOrEmpty(this._message))
            {
                sb.Append(this._message);
            }
            if (this.Exception != null)
            {
                if (sb.Length > 0)
                {
                    sb.Append("\r\n");
                }
                sb.Append(this.Exception.Message);
            }

            return sb.ToString();
        }
    }

    /// <summary>
    /// Built by CreateLogonResult from the authentication and the dialog result. The key logon
    /// methods then overwrite the PIN or client names with what the handler entered.
    /// </summary>
    public class LogonProcessingResult
    {
        private DialogResult _dialogResult;
        private Identification _identification;
        /// <summary>
        /// Stays null until assigned; unlike the event arguments, there is no empty default.
        /// </summary>
        private string _pinCode;
        private string _client;
        private string _workingClient;
        private string _pointOfSale;
        private Exception _exception;

        public DialogResult DialogResult
        {
            get { return _dialogResult; }
            set { _dialogResult = value; }
        }

        public Identification Identification
        {
            get { return _identification; }
            set { _identification = value; }
        }

        public string PINCode
        {
            get { return _pinCode; }
            set { _pinCode = value; }
        }

        public string Client
        {
            get { return _client; }
            set { _client = value; }
        }

        public string WorkingClient
        {
            get { return _workingClient; }
            set { _workingClient = value; }
        }

        public string PointOfSale
        {
            get { return _pointOfSale; }
            set { _pointOfSale = value; }
        }

        public Exception Exception
        {
            get { return _exception; }
            set { _exception = value; }
        }

        public LogonProcessingResult()
        {
        }

        /// <summary>
        /// Clears only the outcome; the identification, PIN, client, working client and point of
        /// sale are kept.
        /// </summary>
        public void Reset()
        {
            _exception = null;
            _dialogResult = DialogResult.None;
        }

        /// <summary>
        /// True only when there is no exception and the dialog result is OK; Reset therefore makes
        /// it false.
        /// </summary>
        public bool Succeed
        {
            get
            {
                // Example: DialogResult OK with no exception gives true. A Cancel answer, or OK
                // with an exception set, gives false.
                return ( ( this.Exception == null ) && ( this.DialogResult == DialogResult.OK ) );
            }
        }
    }


    /// <summary>
    /// Defines the results of a ticket transaction (acutal Transaction and cancellation of Transaction)
    /// </summary>
    public class TicketProcessingResult
    {
        private DialogResult _dialogResult;
        /// <summary>
        /// Never null. It starts as an empty dictionary, the setter rejects null, and Reset assigns
        /// a new one.
        /// </summary>
        private Dictionary<PrintMask, object> _printMasks = new Dictionary<PrintMask, object>();
        private Exception _exception;
        /// <summary>
        /// Set by operations that eject or hand out the ticket. Reset returns it to false.
        /// </summary>
        private bool _ejected;
        private TicketPosition _feedPosition;
        private DataCarrier _dataCarrier;

        public DialogResult DialogResult
        {
            get { return _dialogResult; }
            set { _dialogResult = value; }
        }

        public Exception Exception
        {
            get { return _exception; }
            set { _exception = value; }
        }

        public bool Ejected
        {
            get { return _ejected; }
            set { _ejected = value; }
        }

        public TicketPosition FeedPosition
        {
            get { return _feedPosition; }
            set { _feedPosition = value; }
        }

        public DataCarrier DataCarrier
        {
            get { return _dataCarrier; }
            set { _dataCarrier = value; }
        }

        /// <summary>
        /// The getter returns the live dictionary, so changes made by a caller show up in this
        /// result.
        /// </summary>
        public Dictionary<PrintMask, object> PrintMasks
        {
            get { return _printMasks; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                _printMasks = value;
            }
        }

        /// <summary>
        /// The private setter keeps the list reference fixed; workflows add their measurements to
        /// it.
        /// </summary>
        public IList<ServerCallMeasurement> ServerCallMeasurements { get; private set; } = new List<ServerCallMeasurement>();

        public TicketProcessingResult()
        {
        }

        /// <summary>
        /// ServerCallMeasurements is not cleared, so measurements survive a Reset.
        /// </summary>
        public void Reset()
        {
            _dataCarrier = null;
            // A new dictionary rather than Clear, so a dictionary handed out before the Reset
            // keeps its entries.
            _printMasks = new Dictionary<PrintMask, object>();
            _exception = null;
            _ejected = false;
            // Explicitly Unknown, the same value FeedPositionOf returns when no feed params are
            // given.
            _feedPosition = TicketPosition.Unknown;
            _dialogResult = DialogResult.None;
        }

        /// <summary>
        /// Example output: "TicketProcessingResult {DialogResult=OK, FeedPosition=Internal,
        /// Ejected=False}". The data carrier, print masks and measurements are not printed.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("TicketProcessingResult {");
            sb.Append("DialogResult=" + this._dialogResult.ToString());
            sb.Append(", FeedPosition=" + this._feedPosition.ToString());
            sb.Append(", Ejected=" + this._ejected.ToString());
            if (this._exception != null)
            {
                // Only the exception message is included, not its type or stack trace.
                sb.Append(", Exception=" + this._exception.Message.ToString());
            }
            sb.Append("}");
            return sb.ToString();
        }
    }


    /// <summary>
    /// Has no members. Its protected constructor allows only derived classes to create instances.
    /// </summary>
    public abstract class EmergencyLayerInfoBase
    {
        protected EmergencyLayerInfoBase() { }
    }
}
