/*
 * Reads tickets and keycards through the first non-null ticket handler of a sales service manager,
 * shows what was read as a list of items, and cancels single ticket order items or whole packages.
 * Reading, ejecting and single-item cancellation start asynchronous handler operations and leave
 * the parent form disabled with a wait cursor. Their callbacks move back to the UI thread, end and
 * dispose the operation, and restore the cursor that was passed along as the async state. The
 * synchronous helpers instead poll the async result while pumping messages. Derived controls fill
 * in virtual hooks for clearing controls, updating control state, choosing media types and
 * reacting to the start and end of a cancellation. The control must be hosted in a form before any
 * operation runs, because each operation uses ParentForm.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Windows.Forms;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.Devices;
using TorvoZo.FiscalDevices;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.Permissions;
using TorvoZo.Common.Trace;
using TorvoZo.Common.Financial;
using TorvoZo.Oss.SalesServices;
using TorvoZo.Oss.SalesServices.FiscalDevices;
using TorvoZo.Oss.Indicators;
using TorvoZo.Oss.PaymentShifts;
using TorvoZo.Oss.TicketProduction;
using TorvoZo.ApplicationBase.ErrorDialog2;
using TorvoZo.ApplicationBase;
using Key = System.Windows.Input.Key;
using Payment = TorvoZo.Oss.PaymentShifts.Payment;

namespace TorvoZo.OposCashDesk.TicketInformation
{
    ///////////////////////////////////////////////////////////////////////////////////////////////
    //
    // Ticket reading dialog control

    public class ReadTicketBaseCtrl : UserControl
    {
        #region FIELDS

        /// <summary>
        /// Source of the ticket handlers and back-end calls. It must be set, through the public
        /// constructor or the property, before any ticket operation, because FindFirstTicketHandler
        /// enumerates it without a null check.
        /// </summary>
        protected SalesServiceManager _salesServiceManager;

        /// <summary>
        /// Supplies the client settings, such as the permission history timeout, and
        /// HandleCancelationTransaction, which books the money side of every successful
        /// cancellation in this class.
        /// </summary>
        protected VintageOposForm _mainForm;

        /// <summary>
        /// Carrier from the last completed read. The read callback sets it and BuildDisplayItems
        /// reads from it. Every eject callback, cancellation reset and wrong-carrier path sets it
        /// back to null, and CancelPackage ejects it at the end.
        /// </summary>
        protected DataCarrier _dcRead;

        /// <summary>
        /// Stays null until BuildDisplayItems first runs. ClearBindingList tolerates null, but
        /// RemoveItemFromBindingList and FindItemFromBindingList enumerate it directly, so they
        /// need a list to exist.
        /// </summary>
        protected List<ReadTicketItemInfo> _itemList = null;

        /// <summary>
        /// Designer container. Dispose releases it when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion

        #region PROPERTIES

        /// <summary>
        /// Hidden from the designer, so it is never serialized. Setting it changes the handler that
        /// later operations use, because GetTicketHandler looks the handler up again on every call.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SalesServiceManager SalesServiceManager
        {
            get { return _salesServiceManager; }
            set { _salesServiceManager = value; }
        }

        /// <summary>
        /// Nothing is cached: each call scans the manager's handlers again. It returns null when
        /// there is no non-null handler, and every caller turns that null into an
        /// InvalidOperationException.
        /// </summary>
        protected TicketHandler GetTicketHandler()
        {
            return FindFirstTicketHandler(_salesServiceManager);
        }

        /// <summary>
        /// Holds the negated MoneyBack of the item whose permission-on-carrier cancellation was
        /// last started. It starts at zero.
        /// </summary>
        private Price _moneyBack = Price.Zero;
        #endregion


        #region CONSTRUCTION

        /// <summary>
        /// CONSTRUCTOR
        /// </summary>
        protected ReadTicketBaseCtrl()
        {
            // This parameterless path leaves the manager and the main form null. They have to be
            // supplied before any ticket operation: the manager through the property, the form by
            // a derived class.
            InitializeComponent();
        }

        /// <summary>
        /// CONSTRUCTOR
        /// </summary>
        public ReadTicketBaseCtrl(SalesServiceManager salesServiceManager, VintageOposForm mainForm)
        {
            // Both dependencies are checked before InitializeComponent, so an invalid call never
            // builds a half-configured control.
            if (salesServiceManager == null) { throw new ArgumentNullException("salesServiceManager"); }
            if (mainForm == null) { throw new ArgumentNullException("mainForm"); }

            InitializeComponent();
            _salesServiceManager = salesServiceManager;
            _mainForm = mainForm;
        }

        #endregion

        #region SEAM

        /// <summary>
        /// Empties the existing list instead of replacing it, so anything holding a reference to it
        /// sees the change. It is a no-op while nothing has been read yet.
        /// </summary>
        protected virtual void ClearBindingList()
        {
            if (this._itemList != null)
            {
                this._itemList.Clear();
            }
        }

        /// <summary>
        /// Base does nothing. It is called before each asynchronous read starts and in every reset
        /// after an eject, a cancellation or a wrong carrier.
        /// </summary>
        protected virtual void ClearControls()
        {
        }

        /// <summary>
        /// Builds a new list on each call, so callers may change or convert it freely. These media
        /// types are used for the asynchronous read and for the package re-read loop. A derived
        /// control can narrow them.
        /// </summary>
        protected virtual List<TicketMediaType> GetTicketMediaTypes()
        {
            return new List<TicketMediaType> { TicketMediaType.Magnetic, TicketMediaType.Keyticket, TicketMediaType.Barcode, TicketMediaType.Keycard };
        }

        /// <summary>
        /// Base does nothing. It is called on every finishing path, successful or failed, so a
        /// derived control can re-evaluate its buttons once the parent form is usable again.
        /// </summary>
        protected virtual void UpdateControlState()
        {
        }

        #endregion


        #region CORE

        /// <summary>
        /// Fetches the ticket data for _dcRead through ReadTicketDataHelper, using the client's
        /// permission history timeout, and rebuilds the item list from the result. The list is
        /// filled before the status is checked, so an error status still leaves whatever items the
        /// result carried. Example: a TimeOut status fills the list from the result, then shows the
        /// PermissionTimeOut text with the result's exception chain as details. Statuses other than
        /// the four tested show no message.
        /// </summary>
        protected virtual void BuildDisplayItems()
        {
            ReadTicketDataHelper.GetTicketDataResult result = ReadTicketDataHelper.ReadTicketData(this._dcRead, this._salesServiceManager, _mainForm.ClientSettings.PermissionHistoryResponseTimeout, true);
            // A new instance replaces the previous list. References that others held to the old
            // list are not updated.
            this._itemList = new List<ReadTicketItemInfo>();
            foreach (ReadTicketItem item in result.ReadTicketItems)
            {
                this._itemList.Add(new ReadTicketItemInfo(item, this._salesServiceManager));
            }

            // Exactly one message is shown per status, and the return stops further checks. When
            // _dcRead was set by the read callback, any exception thrown here is caught there.
            if (result.Status == ReadTicketDataHelper.GetTicketDataResultStatus.NotFound)
            {
                this.ShowError(Properties.Resources.ReadTicketDlg_PermissionNoFound, result.Exception);
                return;
            }
            else
                if (result.Status == ReadTicketDataHelper.GetTicketDataResultStatus.TimeOut)
                {
                    this.ShowError(Properties.Resources.ReadTicketDlg_PermissionTimeOut, result.Exception);
                    return;
                }
                else
                    if (result.Status == ReadTicketDataHelper.GetTicketDataResultStatus.RetrievalError)
                    {
                        this.ShowError(Properties.Resources.ReadTicketDlg_PermissionRetrievalError, result.Exception);
                        return;
                    }
                    else
                        if (result.Status == ReadTicketDataHelper.GetTicketDataResultStatus.DtaBusy)
                        {
                            this.ShowError(Properties.Resources.ReadTicketDlg_DtaBusyError, result.Exception);
                            return;
                        }
        }

        /// <summary>
        /// Reads one media type synchronously. It starts the handler's asynchronous read without a
        /// callback and polls until it completes. Exceptions from a missing handler or from
        /// EndReadTicket reach the caller, while finally still restores the cursor and re-enables
        /// the form. The read is not cancelable, does not eject, and uses a single antenna.
        /// </summary>
        public DataCarrier DoReadTicket(TicketMediaType ticketMediaType, int timeout)
        {
            DataCarrier dataCarrier = null;
            this.ParentForm.Enabled = false;
            Cursor savedCursor = this.ParentForm.Cursor;
            this.ParentForm.Cursor = Cursors.WaitCursor;
            // Lets the disabled form and the wait cursor paint before the blocking work begins.
            Application.DoEvents();

            try
            {
                TicketHandler ticketHandler = GetTicketHandler();
                if (ticketHandler == null)
                    throw new InvalidOperationException("no ticket handler defined!");

                ReadTicketSettings settings = new ReadTicketSettings();
                settings.FeedPosition = TicketPosition.Reader;
                settings.ReadAntennaUsage = AntennaUsage.Single;
                settings.Eject = false;
                settings.Cancelable = false;
                // The saved cursor rides along as the async state, but with no callback the result
                // is collected by the polling loop below.
                IAsyncResult ar = ticketHandler.BeginReadTicket(new[] { ticketMediaType }, settings, new TicketProcessingContext(), timeout, null, savedCursor);
                // Polls about thirty times a second and pumps messages in between so the window
                // keeps repainting. The form stays disabled, so user input does not re-enter this
                // code.
                while (!ar.IsCompleted)
                {
                    Application.DoEvents();
                    Thread.Sleep(33);
                }

                // Returns the carrier that was read, or rethrows the failure of the asynchronous
                // read.
                dataCarrier = ticketHandler.EndReadTicket(ar);
            }
            finally
            {
                this.ParentForm.Cursor = savedCursor;
                this.ParentForm.Enabled = true;
            }

            return dataCarrier;
        }

        /// <summary>
        /// Asks the handler synchronously whether the carrier is still at the device. The parent
        /// form is disabled only for the duration of the call. Handler exceptions propagate after
        /// finally has restored the form.
        /// </summary>
        public bool DoIsDataCarrierPresent(DataCarrier dataCarrier)
        {
            if (dataCarrier == null) { throw new ArgumentNullException("dataCarrier"); }

            bool _ret = false;
            this.ParentForm.Enabled = false;
            Cursor savedCursor = this.ParentForm.Cursor;
            this.ParentForm.Cursor = Cursors.WaitCursor;
            try
            {
                TicketHandler ticketHandler = GetTicketHandler();
                if (ticketHandler == null) { throw new InvalidOperationException("no ticket handler defined!"); }

                _ret = ticketHandler.IsDataCarrierPresent(dataCarrier);
            }
            finally
            {
                this.ParentForm.Cursor = savedCursor;
                this.ParentForm.Enabled = true;
            }

            return _ret;
        }

        /// <summary>
        /// Starts a cancelable read of every media type from GetTicketMediaTypes. When the start
        /// succeeds, the form stays disabled with the wait cursor until
        /// SalesServiceManager_ReadTicketFinishedCallback restores both, using the cursor carried
        /// as async state. When the start fails, the error is shown and the form is restored here.
        /// ClearControls runs first so data from the previous ticket disappears.
        /// </summary>
        public void DoBeginReadTicket()
        {
            this.ParentForm.Enabled = false;
            Cursor savedCursor = this.ParentForm.Cursor;
            this.ParentForm.Cursor = Cursors.WaitCursor;

            ClearControls();
            Application.DoEvents();
            try
            {
                TicketHandler ticketHandler = GetTicketHandler();
                if (ticketHandler == null)
                    throw new InvalidOperationException("no ticket handler defined!");

                // The feed timeout comes from the application settings, not from the client
                // settings.
                int timeout = Properties.Settings.Default.ReadTicketDlgFeedTimeout;

                List<TicketMediaType> tmt = GetTicketMediaTypes();

                ReadTicketSettings settings = new ReadTicketSettings();
                settings.FeedPosition = TicketPosition.Reader;
                settings.Eject = false;
                settings.Cancelable = true;
                settings.OnCardCompatibility = true;
                settings.SerialNumberOnly = Properties.Settings.Default.ReadTicketSerialNumberOnly;
                // The callback receives the saved cursor as AsyncState and restores it.
                ticketHandler.BeginReadTicket(
                    tmt.ToArray(),
                    settings,
                    new TicketProcessingContext(),
                    timeout,
                    SalesServiceManager_ReadTicketFinishedCallback,
                    savedCursor);
            }
            catch (Exception exc)
            {
                this.ShowError(Properties.Resources.ReadTicketDlg_ErrorStartTicketAction, exc);
                this.UpdateControlState();
                Application.DoEvents();
                this.ParentForm.Cursor = savedCursor;
                this.ParentForm.Enabled = true;
            }
        }

        /// <summary>
        /// May run on a worker thread. In that case it calls itself through Invoke, which blocks
        /// until the UI-thread run ends, and returns, so all work below runs on the UI thread. The
        /// result must be the ReadTicketAsyncOperation the handler created.
        /// </summary>
        private void SalesServiceManager_ReadTicketFinishedCallback(IAsyncResult ar)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new AsyncCallback(SalesServiceManager_ReadTicketFinishedCallback), new object[] { ar });
                return;
            }

            ReadTicketAsyncOperation operation = ar as ReadTicketAsyncOperation;
            if (operation == null)
            {
                throw new InvalidOperationException("wrong type");
            }

            // Fallback used when the async state is not a Cursor.
            Cursor savedCursor = Cursors.Default;

            try
            {
                Cursor asyncCursor = operation.AsyncState as Cursor;
                if (asyncCursor != null)
                    savedCursor = asyncCursor;

                TicketHandler ticketHandler = GetTicketHandler();
                if (ticketHandler == null) { throw new InvalidOperationException("no ticket handler"); }

                // A null carrier leaves the current display untouched. A non-null carrier replaces
                // _dcRead and rebuilds the items.
                _dcRead = ticketHandler.EndReadTicket(operation);
                if (_dcRead != null)
                {
                    this.BuildDisplayItems();
                }
            }
            catch (Exception exc)
            {
                // Failures from ending the read and from BuildDisplayItems share this one message.
                this.ShowError(Properties.Resources.ReadTicketDlg_GetPermissionsOrOrdersError, exc);
            }
            finally
            {
                // Runs on success and on failure. The operation is disposed only after
                // EndReadTicket has consumed it, and the form is re-enabled last.
                this.UpdateControlState();
                Application.DoEvents();
                operation.Dispose();
                this.ParentForm.Enabled = true;
                this.ParentForm.Cursor = savedCursor;
            }
        }

        /// <summary>
        /// Joins the messages of the exception and of its whole inner chain, one per line. Example:
        /// outer "A" wrapping "B" wrapping "C" gives "A", newline, "B", newline, "C". A null
        /// exception gives an empty string. Walking the chain reassigns only the local parameter.
        /// </summary>
        protected string CreateErrorMessage(Exception exc)
        {
            string _ret = string.Empty;

            if (exc != null)
            {
                System.Text.StringBuilder _sb = new System.Text.StringBuilder();
                _sb.Append(exc.Message);
                while (exc.InnerException != null)
                {
                    _sb.Append(Environment.NewLine);
                    _sb.Append(exc.InnerException.Message);

                    exc = exc.InnerException;
                }
                _ret = _sb.ToString();
            }

            return _ret;
        }

        /// <summary>
        /// Shows a modal error dialog whose details come from CreateErrorMessage, then disposes it.
        /// It blocks until the user closes it, and a null exception simply leaves the details
        /// empty.
        /// </summary>
        protected void ShowError(string text, Exception exc)
        {
            MessageDlgAdvancedForm2 _dlg = new MessageDlgAdvancedForm2(CashDeskEngine.SendTraceFileMetadata.CreateSendTraceFileData(), Properties.Resources.OposCashDesk);
            _dlg.Info("", text, this.CreateErrorMessage(exc), MessageBoxButtons.OK, MessageBoxIcon.Error);
            _dlg.ShowDialog(this);
            _dlg.Dispose();
        }

        /// <summary>
        /// Returns the first non-null entry of the handler collection, or null when there is none.
        /// The manager itself must be non-null.
        /// </summary>
        protected static TicketHandler FindFirstTicketHandler(SalesServiceManager salesServiceManager)
        {
            TicketHandler _ret = null;

            foreach (TicketHandler th in salesServiceManager.TicketHandlers)
            {
                if (th != null)
                {
                    _ret = th;
                    break;
                }
            }

            return _ret;
        }

        /// <summary>
        /// Ejects or removes the carrier synchronously, polling like DoReadTicket. Unlike
        /// DoReadTicket, it catches failures and shows them instead of throwing. Callers such as
        /// DoRequestFeedTicketToInternalAntenna therefore carry on after a failed eject.
        /// </summary>
        public void DoEjectOrRemoveTicket(DataCarrier dc)
        {
            this.ParentForm.Enabled = false;
            Cursor savedCursor = this.ParentForm.Cursor;
            this.ParentForm.Cursor = Cursors.WaitCursor;
            try
            {
                TicketHandler ticketHandler = GetTicketHandler();
                if (ticketHandler == null)
                    throw new InvalidOperationException("no ticket handler defined!");

                IAsyncResult ar = ticketHandler.BeginEjectOrRemoveTicket(dc, new TicketProcessingContext(), null, null);
                while (!ar.IsCompleted)
                {
                    Application.DoEvents();
                    Thread.Sleep(33);
                }

                ticketHandler.EndEjectOrRemoveTicket(ar);
            }
            catch (Exception exc)
            {
                this.ShowError(Properties.Resources.ReadTicketDlg_ErrorStartTicketAction, exc);
            }
            finally
            {
                this.ParentForm.Cursor = savedCursor;
                this.ParentForm.Enabled = true;
            }
            return;
        }

        /// <summary>
        /// Starts an asynchronous eject and bundles the saved cursor and the action string as the
        /// async state. On success the form stays disabled until the eject callback runs. A null
        /// action makes RemoveTicketFinalizingAction throw inside the try, and that error is shown
        /// like any other start failure. Callers in this class pass "none".
        /// </summary>
        public void DoBeginEjectOrRemoveTicket(DataCarrier dataCarrier, string finalizingAction)
        {
            this.ParentForm.Enabled = false;
            Cursor savedCursor = this.ParentForm.Cursor;
            this.ParentForm.Cursor = Cursors.WaitCursor;
            try
            {
                TicketHandler ticketHandler = GetTicketHandler();
                if (ticketHandler == null) { throw new InvalidOperationException("no ticket handler defined!"); }

                RemoveTicketFinalizingAction action = new RemoveTicketFinalizingAction(savedCursor, finalizingAction);
                ticketHandler.BeginEjectOrRemoveTicket(dataCarrier, new TicketProcessingContext(), SalesServiceManager_EjectOrRemoveTicketFinishedCallback, action);
            }
            catch (Exception exc)
            {
                this.ShowError(Properties.Resources.ReadTicketDlg_ErrorStartTicketAction, exc);
                this.UpdateControlState();
                Application.DoEvents();
                this.ParentForm.Cursor = savedCursor;
                this.ParentForm.Enabled = true;
            }
        }

        /// <summary>
        /// Immutable carrier of the cursor to restore and the action text, passed as async state
        /// from DoBeginEjectOrRemoveTicket to its callback. The private parameterless constructor
        /// forces both values to be given, and the field initializers are overwritten by the public
        /// constructor.
        /// </summary>
        class RemoveTicketFinalizingAction
        {
            private RemoveTicketFinalizingAction()
            {
            }

            public RemoveTicketFinalizingAction(Cursor restoreCursor, string action)
            {
                if (restoreCursor == null) { throw new ArgumentNullException("restoreCursor"); }
                if (action == null) { throw new ArgumentNullException("action"); }
                this._cursor = restoreCursor;
                this._action = action;
            }

            public Cursor Cursor
            {
                get { return this._cursor; }
            }
            public string Action
            {
                get { return this._action; }
            }

            private Cursor _cursor = Cursors.Default;
            private string _action = string.Empty;
        }

        /// <summary>
        /// Uses the same marshalling as the read callback. After EndEjectOrRemoveTicket it takes
        /// the cursor from the async state. Whether or not the eject failed, finally drops _dcRead
        /// and clears the list, the controls and the state, so after an eject the control shows
        /// nothing.
        /// </summary>
        private void SalesServiceManager_EjectOrRemoveTicketFinishedCallback(IAsyncResult ar)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new AsyncCallback(SalesServiceManager_EjectOrRemoveTicketFinishedCallback), new object[] { ar });
                return;
            }

            EjectOrRemoveTicketAsyncOperation operation = ar as EjectOrRemoveTicketAsyncOperation;
            if (operation == null)
            {
                throw new InvalidOperationException("wrong type");
            }

            Cursor savedCursor = Cursors.Default;

            try
            {
                TicketHandler ticketHandler = GetTicketHandler();
                if (ticketHandler == null) { throw new InvalidOperationException("no ticket handler defined!"); }

                ticketHandler.EndEjectOrRemoveTicket(operation);
                RemoveTicketFinalizingAction action = operation.AsyncState as RemoveTicketFinalizingAction;
                if (action != null)
                {
                    savedCursor = action.Cursor;
                    string finalizingAction = action.Action;
                }
            }
            catch (Exception exc)
            {
                this.ShowError(Properties.Resources.ErrorFinalizeTicketAction, exc);
            }
            finally
            {
                this._dcRead = null;
                ClearBindingList();
                ClearControls();
                UpdateControlState();
                Application.DoEvents();
                operation.Dispose();
                this.ParentForm.Cursor = savedCursor;
                this.ParentForm.Enabled = true;
            }
        }
        /// <summary>
        /// Moves a keyticket or keycard from the external antenna to the internal one. It returns
        /// OK when the cancellation may go ahead, and DialogResult.None otherwise. No means proceed
        /// where the carrier is, Yes means eject, re-read and compare, and Cancel returns None. On
        /// success the carrier's ReadPosition is updated in place. Other media types fall through
        /// the switch and throw.
        /// </summary>
        private DialogResult DoRequestFeedTicketToInternalAntenna(DataCarrier dataCarrier, int removeTimeout, int feedTimeout)
        {
            if (dataCarrier == null)
            {
                throw new ArgumentNullException("dataCarrier");
            }
            if (dataCarrier.ReadPosition != DataCarrierReadWritePosition.ExternalAntenna)
            {
                throw new ArgumentException("only valid for tricket on external antenna", "dataCarrier");
            }

            TicketMediaType _tmt = IdentificationHelper.DetermineTicketMediaType(dataCarrier.Identification);
            switch (_tmt)
            {
                case TicketMediaType.Keyticket:
                case TicketMediaType.Keycard:
                    {
                        TicketHandler ticketHandler = GetTicketHandler();
                        if (ticketHandler == null) { throw new InvalidOperationException("no ticket handler defined!"); }

                        DialogResult _ret = DialogResult.None;

                        // The nested helpers called below each disable and re-enable the parent
                        // form themselves, so the form is already enabled again after each of
                        // those steps.
                        this.ParentForm.Cursor = Cursors.WaitCursor;
                        this.ParentForm.Enabled = false;
                        Application.DoEvents();

                        // The coding device name is passed as the last argument of every message
                        // box in this method.
                        string ioDeviceName = ticketHandler.CodingDevice.Name;

                        try
                        {
                            DialogResult result = TorvoZo.ApplicationBase.StandardMessageBox.Show(Properties.Resources.ReadTicketDlg_TicketCancelation_KeycardOnExternal_Line1 + "\r\n" + Properties.Resources.ReadTicketDlg_TicketCancelation_KeycardOnExternal_Line2 + "\r\n" + Properties.Resources.ReadTicketDlg_TicketCancelation_KeycardOnExternal_Line3, Properties.Resources.OposCashDesk, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, ioDeviceName);
                            // The user chose to cancel on the external antenna, so the position
                            // stays unchanged.
                            if (result == DialogResult.No)
                            {
                                _ret = DialogResult.OK;
                            }
                            else
                            {
                                if (result == DialogResult.Yes)
                                {
                                    this.DoEjectOrRemoveTicket(dataCarrier);
                                    // Only a carrier that is gone after the eject is read again.
                                    // One that is still present leads to the "still on external"
                                    // question at the else branch.
                                    if (this.DoIsDataCarrierPresent(dataCarrier) == false)
                                    {
                                        // The re-read is limited to the media type of the original
                                        // carrier and uses feedTimeout. Exceptions from
                                        // DoReadTicket land in the catch below. A null result
                                        // leaves _ret as None.
                                        DataCarrier readByAntenna = this.DoReadTicket(_tmt, feedTimeout);
                                        if (readByAntenna != null)
                                        {
                                            if (readByAntenna.ReadPosition == DataCarrierReadWritePosition.InternalAntenna)
                                            {
                                                // Identifications are compared with ==. A different
                                                // carrier is rejected so the cancellation cannot be
                                                // written to the wrong ticket.
                                                if (readByAntenna.Identification == dataCarrier.Identification)
                                                {
                                                    dataCarrier.ReadPosition = readByAntenna.ReadPosition;
                                                    _ret = DialogResult.OK;
                                                }
                                                else
                                                {
                                                    // Rejects the wrong carrier: it is ejected, the
                                                    // whole display is reset, and _ret stays None, so
                                                    // the caller reports an aborted cancellation.
                                                    TorvoZo.ApplicationBase.StandardMessageBox.Show(Properties.Resources.ReadTicketDlg_TicketCancelation_WrongDataCarrier, Properties.Resources.OposCashDesk, MessageBoxButtons.OK, MessageBoxIcon.Hand, ioDeviceName);
                                                    this.DoEjectOrRemoveTicket(readByAntenna);
                                                    this._dcRead = null;
                                                    ClearBindingList();
                                                    ClearControls();
                                                    UpdateControlState();
                                                    Application.DoEvents();
                                                }
                                            }
                                            else
                                            {
                                                // The carrier was read at the external antenna
                                                // again. If the user accepts that, the cancellation
                                                // proceeds there.
                                                if (readByAntenna.ReadPosition == DataCarrierReadWritePosition.ExternalAntenna)
                                                {
                                                    if (TorvoZo.ApplicationBase.StandardMessageBox.Show(Properties.Resources.ReadTicketDlg_TicketCancelation_KeycardStillOnExternal, Properties.Resources.OposCashDesk, MessageBoxButtons.YesNo, MessageBoxIcon.Question, ioDeviceName) == DialogResult.Yes)
                                                    {
                                                        dataCarrier.ReadPosition = readByAntenna.ReadPosition;
                                                        _ret = DialogResult.OK;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else if (TorvoZo.ApplicationBase.StandardMessageBox.Show(Properties.Resources.ReadTicketDlg_TicketCancelation_KeycardStillOnExternal, Properties.Resources.OposCashDesk, MessageBoxButtons.YesNo, MessageBoxIcon.Question, ioDeviceName) == DialogResult.Yes)
                                    {
                                        _ret = DialogResult.OK;
                                    }
                                }
                            }
                        }
                        catch (Exception exc)
                        {
                            this.ShowError(Properties.Resources.ReadTicketDlg_TicketCancelation_TicketRelocatingError, exc);
                        }
                        finally
                        {
                            this.ParentForm.Cursor = Cursors.Default;
                            this.ParentForm.Enabled = true;
                        }

                        return _ret;
                    }
            }
            // Reached for every media type other than keyticket and keycard.
            throw new InvalidOperationException("only keycard or keyticket allowed");
        }

        /// <summary>
        /// Entry point for cancelling one item. It fires the started hook, then decides whether a
        /// keyticket or keycard on the external antenna must first be relocated; it calls
        /// DoRequestFeedTicketToInternalAntenna with 7500 and 5000 ms. Example: a keycard on the
        /// external antenna where the user picks Cancel gives None, so only
        /// OnCancelTicketOrderItemFinished(true) runs. A barcode goes straight to the
        /// implementation.
        /// </summary>
        protected void DoBeginCancelTicketItem(DataCarrier dataCarrier, ReadTicketItemInfo displayItem)
        {
            if (dataCarrier == null)
            {
                throw new ArgumentNullException("dataCarrier");
            }
            if (displayItem == null)
            {
                throw new ArgumentNullException("displayItem");
            }

            this.OnCancelTicketOrderItemStarted();

            DialogResult dlgRes = DialogResult.None;
            TicketMediaType tmt = IdentificationHelper.DetermineTicketMediaType(dataCarrier.Identification);
            if (tmt == TicketMediaType.Keyticket || tmt == TicketMediaType.Keycard)
            {
                if (dataCarrier.ReadPosition == DataCarrierReadWritePosition.ExternalAntenna)
                {
                    dlgRes = this.DoRequestFeedTicketToInternalAntenna(dataCarrier, 7500, 5000);
                }
                else
                {
                    dlgRes = DialogResult.OK;
                }
            }
            else
            {
                dlgRes = DialogResult.OK;
            }

            if (dlgRes == DialogResult.OK)
            {
                this.DoBeginCancelTicketItemImpl(dataCarrier, displayItem);
            }
            else
            {
                this.OnCancelTicketOrderItemFinished(true);
            }
        }

        /// <summary>
        /// Checks the fiscal device first, then cancels in one of two ways. For a permission stored
        /// on the carrier it starts an asynchronous handler cancellation, which its callback
        /// finishes. Otherwise it cancels synchronously in the back end, blocks the permission,
        /// books the shift and the fiscal device, starts the eject and books the money. Errors are
        /// shown and the form is restored, but in that case the finished hook is not called.
        /// </summary>
        private void DoBeginCancelTicketItemImpl(DataCarrier dataCarrier, ReadTicketItemInfo displayItem)
        {
            if (dataCarrier == null)
            {
                throw new ArgumentException("dataCarrier");
            }
            if (displayItem == null)
            {
                throw new ArgumentException("displayItem");
            }

            TorvoZo.Common.Trace.Trace.Write("OposCashDesk.DoBeginCancelTicketItem() entered", System.Diagnostics.TraceLevel.Verbose, "Cashdesk", "OPOS");

            this.ParentForm.Enabled = false;
            Cursor savedCursor = this.ParentForm.Cursor;
            this.ParentForm.Cursor = Cursors.WaitCursor;
            try
            {
                TicketHandler ticketHandler = GetTicketHandler();
                if (ticketHandler == null) { throw new InvalidOperationException("no ticket handler defined!"); }

                // The readiness check applies only when a fiscal device is configured for this
                // client or currently available.
                if (
                    SalesServiceManagerController.FiscalDeviceManager.IsFiscalDeviceConfigured(this._mainForm.ClientSettings) ||
                    SalesServiceManagerController.FiscalDeviceManager.IsFiscalDeviceAvailable())
                {
                    // A ready device skips the whole block. A not-ready device is mapped to an
                    // error, and only ErrorCode Ok lets the cancellation continue.
                    if (!SalesServiceManagerController.FiscalDeviceManager.FiscalDeviceReady)
                    {
                        FiscalDeviceStateInfo fiscalState = null;
                        CashDeskError.Error fiscalError = CashDeskError.Error.None;

                        bool fiscalNoError = false;

                        try
                        {
                            if (SalesServiceManagerController.FiscalDeviceManager.HasFiscalDevice)
                            {
                                fiscalState = SalesServiceManagerController.FiscalDeviceManager.FiscalDeviceState;
                                // Trace.Assert reports through the trace listeners when the
                                // device's own state claims to be ready although the manager said
                                // it is not.
                                System.Diagnostics.Trace.Assert(!fiscalState.FiscalDeviceReady, "Fiscal device ready differs.");
                                // Each device code maps to its own cash desk error, warnings
                                // included, and any of them stops the cancellation. Example:
                                // PaperJam becomes FiscalDevicePaperJam. Codes not listed here
                                // become FiscalDeviceOtherWarning.
                                switch (fiscalState.ErrorCode)
                                {
                                    case FiscalDeviceErrorCode.Ok:
                                        fiscalNoError = true;
                                        break;

                                    case FiscalDeviceErrorCode.PaperLowWarning:
                                        fiscalError = CashDeskError.Error.FiscalDevicePaperLowWarning;
                                        break;

                                    case FiscalDeviceErrorCode.BatteryLowWarning:
                                        fiscalError = CashDeskError.Error.FiscalDeviceBatteryLowWarning;
                                        break;

                                    case FiscalDeviceErrorCode.OtherWarning:
                                        fiscalError = CashDeskError.Error.FiscalDeviceOtherWarning;
                                        break;

                                    case FiscalDeviceErrorCode.OutOfPaper:
                                        fiscalError = CashDeskError.Error.FiscalDeviceOutOfPaper;
                                        break;

                                    case FiscalDeviceErrorCode.PaperJam:
                                        fiscalError = CashDeskError.Error.FiscalDevicePaperJam;
                                        break;

                                    case FiscalDeviceErrorCode.CommunicationError:
                                        fiscalError = CashDeskError.Error.FiscalDeviceCommunicationError;
                                        break;

                                    case FiscalDeviceErrorCode.DeviceError:
                                        fiscalError = CashDeskError.Error.FiscalDeviceError;
                                        break;

                                    case FiscalDeviceErrorCode.DeviceNotFound:
                                        fiscalError = CashDeskError.Error.FiscalDeviceNotFound;
                                        break;

                                    case FiscalDeviceErrorCode.ConfigurationError:
                                        fiscalError = CashDeskError.Error.FiscalDeviceConfigurationError;
                                        break;

                                    default:
                                        fiscalError = CashDeskError.Error.FiscalDeviceOtherWarning;
                                        break;
                                }
                            }
                            else
                            {
                                // A device that is configured or available but not present is
                                // treated as an unknown device error with a generic description.
                                fiscalState = new FiscalDeviceStateInfo(
                                    false,
                                    FiscalDeviceErrorCode.DeviceError,
                                    Properties.Resources.FiscalDeviceUnknownErrorDetails);
                                fiscalNoError = false;
                                fiscalError = CashDeskError.Error.FiscalDeviceUnknownError;
                            }
                        }
                        catch
                        {
                            // Any exception while reading the state is handled the same way as a
                            // missing device.
                            fiscalState = new FiscalDeviceStateInfo(
                                false,
                                FiscalDeviceErrorCode.DeviceError,
                                Properties.Resources.FiscalDeviceUnknownErrorDetails);
                            fiscalNoError = false;
                            fiscalError = CashDeskError.Error.FiscalDeviceUnknownError;
                        }

                        if (!fiscalNoError)
                        {
                            // The device description is shown as details, and "-" stands in when
                            // it is null or empty.
                            string msg = fiscalState.Description;
                            if (string.IsNullOrEmpty(msg))
                            {
                                msg = "-";
                            }

                            CashDeskError.Err(fiscalError, CashDeskError.Activity.MessageBox, msg, MessageBoxIcon.Error);
                            this.UpdateControlState();
                            Application.DoEvents();
                            this.ParentForm.Cursor = savedCursor;
                            this.ParentForm.Enabled = true;
                            // Ends after restoring the form. The trace line at the end of the
                            // method is not written on this path.
                            return;
                        }
                    }
                }

                // Permission written on the carrier: the medium itself has to be rewritten, so the
                // handler performs the cancellation asynchronously.
                if (displayItem.IsPermissionOnDataCarrier)
                {
                    ProduceTicketSettings ps = new ProduceTicketSettings();
                    ps.EraseBeforePrint = false;
                    ps.TicketFeedPosition = TicketPosition.Top;
                    ps.Eject = true;
                    ps.OnCardCompatibility = true;
                    ps.SerialNumberOnly = Properties.Settings.Default.ReadTicketSerialNumberOnly;
                    // The user gets 120000 ms (two minutes) to feed the ticket manually and 20000
                    // ms to remove it.
                    ps.ManualFeedTimeout = 120000;
                    ps.ManualRemoveTimeout = 20000;

                    this._moneyBack = -displayItem.MoneyBack;

                    // On success the form stays disabled until
                    // SalesServiceManager_CancelTicketOrderItemFinishedCallback restores the saved
                    // cursor passed as async state.
                    ticketHandler.BeginCancelTicketOrderItem(displayItem.Order,
                                                        (OrderItem)displayItem.TicketOrderItem,
                                                        displayItem.TicketItem,
                                                        displayItem.NewUnitPrice, displayItem.MoneyBack, Price.Zero, null, true,
                                                        dataCarrier,
                                                        displayItem.Permission,
                                                        ps, "",
                                                        SalesServiceManager_CancelTicketOrderItemFinishedCallback, savedCursor);
                }
                else
                {
                    CancelOrderItemResultData resultData = null;
                    // Permission not stored on the carrier: the back end cancels directly. The
                    // returned ids of the original, cancellation and correction orders feed the
                    // shift and fiscal bookings below.
                    resultData =
                        this.SalesServiceManager.CancelTicketItem(displayItem.Order,
                                                                  (OrderItem)displayItem.TicketOrderItem,
                                                                  displayItem.TicketItem,
                                                                  displayItem.NewUnitPrice, Price.Zero, null, true);
                    // Block TicketItem
                    try
                    {
                        // The contractor is found through the product of the cancelled order item.
                        // A blocking failure is only traced as a warning, and the cancellation
                        // continues.
                        Guid contractorId = this.SalesServiceManager.GetContractorIdForProduct(((OrderItem)displayItem.TicketOrderItem).ProductId);
                        Contractor contractor = this.SalesServiceManager.GetContractor(contractorId);

                        this.SalesServiceManager.BlockPermission(displayItem.TicketItem.PermissionSerialNumber, contractor, BlockingReason.Cancelation, null, null, null, null, null);
                    }
                    catch (Exception blockExc)
                    {
                        TorvoZo.Common.Trace.Trace.Write("OposCashDesk.DoBeginCancelTicketItem(): Block permission failed - " + blockExc.Message, System.Diagnostics.TraceLevel.Warning, "Cashdesk", "OPOS");
                    }

                    // Shift
                    Payment payment = null;
                    // Books a shift transaction only when payment and shift handling is enabled in
                    // the settings and a shift is open. The refund is the negated gross MoneyBack.
                    // Example: a gross money back of 25.00 gives a cancelation info and a payment
                    // item of -25.00, both using the order's confirmation number.
                    if (Properties.Settings.Default.UsePaymentAndShift && SalesServiceManagerController.Shift != null)
                    {
                        DateTime now = DateTime.Now;
                        string trxDocumentNumber = displayItem.Order.ConfirmationNumber;

                        ShiftTransaction transaction = SalesServiceManagerController.SalesServiceManager.CreateShiftTransaction(
                            now, SalesServiceManagerController.PointOfSaleId, null, trxDocumentNumber, Money.Zero, null, true);

                        CancelationInfo cancelationInformation = new CancelationInfo(resultData.OriginalOrderId,
                                                                                     resultData.CancelationOrderId,
                                                                                     resultData.CorrectionOrderId,
                                                                                     -displayItem.MoneyBack.GrossPrice);
                        SalesServiceManagerController.SalesServiceManager.AddCancelationInfoToShiftTransaction(transaction,
                                                                                                               cancelationInformation);

                        PaymentItem paymentItem = OposCashDeskBaseForm.CreatePaymentItem(
                            SalesServiceManagerController.PaymentTypes,
                            SalesServiceManagerController.CardIssuers,
                            now, -displayItem.MoneyBack.GrossPrice, trxDocumentNumber, true);
                        var paymentItems = new List<PaymentItem>();
                        paymentItems.Add(paymentItem);
                        // The payment is also handed to the fiscal booking below. It stays null
                        // when no shift is booked.
                        payment = new Payment(now, paymentItems);

                        SalesServiceManagerController.SalesServiceManager.SetPaymentForShiftTransaction(transaction, payment);
                        SalesServiceManagerController.SalesServiceManager.BookShiftTransaction(SalesServiceManagerController.Shift, transaction);
                    }

                    // Fiscal device
                    if (SalesServiceManagerController.FiscalDeviceManager.HasFiscalDevice && resultData != null)
                    {
                        // Runs only with a fiscal device and a result. Both orders stay null
                        // unless their ids are set.
                        Order cancelationOrder = null;
                        Order correctionOrder = null;
                        DateTime fiscalDateTime = DateTime.Now;
                        string fiscalInfoText = null;

                        if (resultData.CancelationOrderId != System.Guid.Empty)
                        {
                            cancelationOrder = SalesServiceManagerController.SalesServiceManager.GetOrder(resultData.CancelationOrderId);
                        }
                        // A correction id equal to the cancellation id is skipped so the same
                        // order is not booked twice. Example: both ids are X, so only the
                        // cancellation order is fetched.
                        if (resultData.CorrectionOrderId != System.Guid.Empty && resultData.CorrectionOrderId != resultData.CancelationOrderId)
                        {
                            correctionOrder = SalesServiceManagerController.SalesServiceManager.GetOrder(resultData.CorrectionOrderId);
                        }

                        List<Order> fiscalOrders = new List<Order>();
                        if (cancelationOrder != null)
                        {
                            fiscalOrders.Add(cancelationOrder);
                            // The cancellation order supplies the fiscal date and the info text.
                            // Without it the current time and a null text are used.
                            fiscalDateTime = cancelationOrder.Date;
                            fiscalInfoText = cancelationOrder.PaymentTransactionCode;
                        }
                        if (correctionOrder != null)
                        {
                            fiscalOrders.Add(correctionOrder);
                        }
                        SalesServiceManagerController.FiscalDeviceManager.BookFiscalOrder(fiscalOrders, payment,
                                                                                               Guid.Empty, fiscalInfoText, fiscalInfoText, fiscalDateTime,
                                                                                               FiscalTransactionType.Standard);
                    }

                    // Resets the display and restores the form before the asynchronous eject
                    // starts.
                    this._dcRead = null;
                    ClearBindingList();
                    ClearControls();
                    UpdateControlState();
                    Application.DoEvents();
                    this.ParentForm.Cursor = savedCursor;
                    this.ParentForm.Enabled = true;

                    // The eject callback resets the display again when the carrier has been
                    // removed.
                    this.DoBeginEjectOrRemoveTicket(dataCarrier, "none");

                    this.RemoveItemFromBindingList(displayItem.Order.Id, displayItem.OrderItem.Id, displayItem.TicketItem);
                    //  !!!!!  FINANCIAL TRANSACTION !!!!
                    _mainForm.HandleCancelationTransaction(displayItem.Order,
                                                                     displayItem.OrderItem,
                                                                     displayItem.TicketItem,
                                                                     1, displayItem.MoneyBack,
                                                                     resultData);
                    //  END OF FINANCIAL TRANSACTION

                    this._dcRead = null;
                    ClearBindingList();
                    ClearControls();
                    UpdateControlState();
                    Application.DoEvents();
                    this.ParentForm.Cursor = savedCursor;
                    this.ParentForm.Enabled = true;

                    // A synchronous cancellation reports success here. The asynchronous path
                    // reports from its callback instead.
                    this.OnCancelTicketOrderItemFinished(false);
                }
            }
            catch (Exception exc)
            {
                // A manager exception that mentions CancelTicketOrderItem is replaced by a clone
                // carrying a more readable resource text before it is shown.
                SalesServiceManagerException exsm = exc as SalesServiceManagerException;
                if (exsm != null && exsm.Message.Contains("CancelTicketOrderItem"))
                {
                    exc = (Exception)exsm.Clone(Properties.Resources.ReadTicketDlg_CancelTicketOrderItemFailed);
                }
                this.ShowError(Properties.Resources.ReadTicketDlg_ErrorStartTicketAction, exc);
                this.UpdateControlState();
                Application.DoEvents();
                this.ParentForm.Cursor = savedCursor;
                this.ParentForm.Enabled = true;
            }

            // Written after success and after a caught error, but not after the early
            // fiscal-device return.
            TorvoZo.Common.Trace.Trace.Write("OposCashDesk.DoBeginCancelTicketItem() finished", System.Diagnostics.TraceLevel.Verbose, "Cashdesk", "OPOS");
        }

        /// <summary>
        /// Finishes an asynchronous single-item cancellation on the UI thread. It ends the
        /// operation, removes the row and books the money side through the main form. A failure is
        /// shown and flagged. finally resets everything, disposes the operation and calls the
        /// finished hook with the flag, so the hook runs exactly once per callback that passes the
        /// type check.
        /// </summary>
        private void SalesServiceManager_CancelTicketOrderItemFinishedCallback(IAsyncResult ar)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new AsyncCallback(SalesServiceManager_CancelTicketOrderItemFinishedCallback), new object[] { ar });
                return;
            }

            CancelTicketOrderItemAsyncOperation operation = ar as CancelTicketOrderItemAsyncOperation;
            if (operation == null)
            {
                throw new InvalidOperationException("wrong type");
            }

            Cursor savedCursor = Cursors.Default;
            bool cancelationError = false;

            try
            {
                Cursor asyncCursor = operation.AsyncState as Cursor;
                if (asyncCursor != null)
                    savedCursor = asyncCursor;

                TicketHandler ticketHandler = GetTicketHandler();
                if (ticketHandler == null) { throw new InvalidOperationException("no ticket handler defined!"); }

                CancelOrderItemResultData resultData = ticketHandler.EndCancelTicketOrderItem(operation);
                // A successful cancellation must have produced a cancellation order id.
                // Trace.Assert reports through the listeners if it did not.
                System.Diagnostics.Trace.Assert(resultData.CancelationOrderId != Guid.Empty);
                this.RemoveItemFromBindingList(
                    operation.Order.Id,
                    operation.OrderItem.Id,
                    operation.TicketItem);
                //  !!!!!  FINANCIAL TRANSACTION !!!!
                _mainForm.HandleCancelationTransaction(operation.Order,
                                                                 operation.OrderItem,
                                                                 operation.TicketItem,
                                                                 1, operation.MoneyBack,
                                                                 resultData);
                //  END OF FINANCIAL TRANSACTION
            }
            catch (Exception exc)
            {
                SalesServiceManagerException exsm = exc as SalesServiceManagerException;
                if (exsm != null && exsm.Message.Contains("CancelTicketOrderItem"))
                {    // "'CancelTicketOrderItem' tritt auf, weil bei der Absenderdienst 'ItemTicketingHandler' etwas nicht stimmt
                    exc = (Exception)exsm.Clone(Properties.Resources.ReadTicketDlg_CancelTicketOrderItemFailed);
                }
                this.ShowError(Properties.Resources.ReadTicketDlg_TicketCancelationError, exc);
                cancelationError = true;
            }
            finally
            {
                this._dcRead = null;
                ClearBindingList();
                ClearControls();
                UpdateControlState();
                Application.DoEvents();
                operation.Dispose();
                this.ParentForm.Cursor = savedCursor;
                this.ParentForm.Enabled = true;

                this.OnCancelTicketOrderItemFinished(cancelationError);
            }
        }

        /// <summary>
        /// Base does nothing. It runs when a single-item cancellation starts and when a package
        /// cancellation passes its first checks.
        /// </summary>
        protected virtual void OnCancelTicketOrderItemStarted()
        {
        }

        /// <summary>
        /// Base does nothing. It receives true on an abort or an error, and false on success or at
        /// the end of a package run.
        /// </summary>
        protected virtual void OnCancelTicketOrderItemFinished(bool cancelationError)
        {
        }

        /// <summary>
        /// Removes the first row that has the same order id and order item id and the same
        /// TicketItem by ==. Rows missing any of these parts never match. The break matters because
        /// removing from a List during foreach would make the next iteration throw. The list must
        /// exist.
        /// </summary>
        protected virtual void RemoveItemFromBindingList(Guid orderId, Guid orderItemId, TicketItem ticketItem)
        {
            foreach (ReadTicketItemInfo ti in this._itemList)
            {
                if (ti.Order != null &&
                    ti.TicketOrderItem != null &&
                    ti.TicketItem != null &&
                    ti.Order.Id == orderId &&
                    ((OrderItem)ti.TicketOrderItem).Id == orderItemId &&
                    ti.TicketItem == ticketItem)
                {
                    this._itemList.Remove(ti);
                    break;
                }
            }
        }

        /// <summary>
        /// Uses the same matching rule as RemoveItemFromBindingList and returns the first match, or
        /// null when there is none.
        /// </summary>
        protected virtual ReadTicketItemInfo FindItemFromBindingList(Guid orderId, Guid orderItemId, TicketItem ticketItem)
        {
            ReadTicketItemInfo _ret = null;

            foreach (ReadTicketItemInfo ti in this._itemList)
            {
                if (ti.Order != null &&
                    ti.TicketOrderItem != null &&
                    ti.TicketItem != null &&
                    ti.Order.Id == orderId &&
                    ((OrderItem)ti.TicketOrderItem).Id == orderItemId &&
                    ti.TicketItem == ticketItem)
                {
                    _ret = ti;
                    break;
                }
            }
            return _ret;
        }

        /// <summary>
        /// Cancels a whole package after confirmation. Every other ticket of the package must be
        /// known to be unused. The back end then cancels the package order item and the money side
        /// is booked. After that the user presents tickets one by one until each affected ticket
        /// item is cancelled on its medium or the user gives up. It returns false when the user
        /// declines or on any failure before the loop ends, and true otherwise.
        /// </summary>
        protected bool CancelPackage(ReadTicketItemInfo readTicketItemInfo)
        {
            if (System.Windows.Forms.DialogResult.OK !=
                     StandardMessageBox.Show(Properties.Resources.CancelWholePackage,
                                             Properties.Resources.OposCashDesk,
                                             System.Windows.Forms.MessageBoxButtons.OKCancel,
                                             System.Windows.Forms.MessageBoxIcon.Warning,
                                             Properties.Resources.CancelWholePackage_Header)
                )
                return false;

            if (readTicketItemInfo == null) throw new ArgumentNullException("readTicketItemInfo");
            Order wholeOrder = readTicketItemInfo.Order;
            if (wholeOrder == null) throw new ArgumentException("readTicketItemInfo.Order");
            PackageOrderItem package = readTicketItemInfo.OrderItem as PackageOrderItem;
            if (package == null) throw new ArgumentException("readTicketItemInfo.OrderItem");

            // Keyed by ticket item id. A duplicate id makes Add throw, which ends in the generic
            // failure message of the outer catch.
            IDictionary<Guid, TicketItem> TicketItemsToCancel = new Dictionary<Guid, TicketItem>();

            try {
                if (!readTicketItemInfo.IsCancelable)
                {
                    StandardMessageBox.Show(Properties.Resources.PackageCancelationFailedTicketAlreadyCanceled,
                                            Properties.Resources.OposCashDesk,
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Information,
                                            Properties.Resources.CancelWholePackage_Header);
                    return false;
                }
                // Changes the control's own cursor, not the parent form's. finally resets it to
                // the default.
                this.Cursor = Cursors.WaitCursor;
                this.OnCancelTicketOrderItemStarted();

                foreach (TicketItemBase tib in package.TotalTicketItems)
                {
                    foreach (TicketItem ti in tib.AssignedTicketItems)
                    {
                        // The ticket the user selected is not checked, because it is the one being
                        // cancelled.
                        if (ti != readTicketItemInfo.TicketItem)
                        {
                            GetPermissionSearchCriteria searchCriteria =
                                new GetPermissionSearchCriteria(ti.PermissionSerialNumber);
                            searchCriteria.Timeout = _mainForm.ClientSettings.PermissionHistoryResponseTimeout;
                            bool? used = ReadTicketItem.CheckPermissionUsed(this.SalesServiceManager.GetPermission(searchCriteria), ti, SalesServiceManager, _mainForm.ClientSettings.PermissionHistoryResponseTimeout, null);
                            // Both true and null count as used, so a usage that cannot be
                            // determined also aborts the whole package.
                            if (used != false)
                            {
                                StandardMessageBox.Show(Properties.Resources.PackageCancelationFailedOtherPackageTicketUsed,
                                    Properties.Resources.OposCashDesk,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Information,
                                    Properties.Resources.CancelWholePackage_Header);
                                this.OnCancelTicketOrderItemFinished(true);
                                return false;

                            }

                        }

                        // Only ticket products whose contingent is not managed externally need
                        // their media cancelled, and the selected ticket is included. Items whose
                        // product is not a TicketProduct are skipped.
                        TicketProduct tp = (((OrderItem)ti.ParentTicketOrderItem).Product as TicketProduct);
                        if (tp != null && !tp.ExternalContingentManagement)
                            TicketItemsToCancel.Add(ti.Id, ti);
                    }
                }

                TorvoZo.Oss.Orders.CancelOrderItemResultData resultData;
                try
                {
                    // The back end cancels the whole package before any medium is touched.
                    // Example: a package quantity of 3 is booked as a count of 3 at the package
                    // price.
                    resultData = SalesServiceManager.CancelOrderItem(wholeOrder, package, true);
                    this._mainForm.HandleCancelationTransaction(wholeOrder,
                                                                     package,
                                                                     null,
                                                                     (ulong)package.Quantity.Number, package.Price,
                                                                     resultData);
                }
                catch (Exception ex)
                {
                    // Logs the failure and rethrows with throw; so the outer catch shows the
                    // generic package failure with the original stack kept.
                    TorvoZo.Common.Trace.Trace.WriteException("Cancelation of package failed!", ex, "Cashdesk", "OPOS");
                    SalesServiceManagerException sme = ex as SalesServiceManagerException;
                    if (sme != null)
                    {
                        switch (sme.ErrorCode)
                        {
                            default:
                                break;
                        }
                    }
                    throw;
                }

                ProduceTicketSettings ps = new ProduceTicketSettings();
                ps.EraseBeforePrint = false;
                ps.TicketFeedPosition = TicketPosition.Top;
                ps.Eject = true;
                ps.OnCardCompatibility = true;
                ps.SerialNumberOnly = Properties.Settings.Default.ReadTicketSerialNumberOnly;
                // The feed timeout comes from the settings, and 20000 ms are allowed for removal.
                ps.ManualFeedTimeout = Properties.Settings.Default.ReadTicketDlgFeedTimeout;
                ps.ManualRemoveTimeout = 20000;

                // All media cancellations of this package share one timestamp.
                DateTime cancelationTime = DateTime.Now;

                // The first pass uses the carrier the selected row was read from, so the user need
                // not present it again. Later passes start with null and read a new ticket.
                DataCarrier pastDc = readTicketItemInfo.DataCarrier;
                bool cancelWholePackageAborted = false;

                //read tickets until all TicketItems are cancelled
                do
                {
                    if (pastDc == null)
                    {
                        try
                        {
                            TicketHandler ticketHandler = GetTicketHandler();
                            if (ticketHandler == null) { throw new InvalidOperationException("no ticket handler defined!"); }

                            int timeout = 20000;

                            List<TicketMediaType> tmt = GetTicketMediaTypes();

                            ReadTicketSettings settings = new ReadTicketSettings();
                            settings.FeedPosition = TicketPosition.Reader;
                            settings.Eject = false;
                            settings.Cancelable = true;
                            settings.OnCardCompatibility = true;
                            settings.SerialNumberOnly = Properties.Settings.Default.ReadTicketSerialNumberOnly;
                            Cursor savedCursor = this.ParentForm.Cursor;
                            this.ParentForm.Cursor = Cursors.WaitCursor;
                            // A synchronous read with a 20000 ms timeout. A read error is shown
                            // and the pass continues with the carrier still null.
                            pastDc = ticketHandler.ReadTicket(tmt.ToArray(), settings, new TicketProcessingContext(), timeout);
                        }
                        catch (Exception exc)
                        {
                            this.ShowError(Properties.Resources.ReadTicketDlg_ErrorStartTicketAction, exc);
                        }
                    }

                    //Build DisplayItems
                    ReadTicketDataHelper.GetTicketDataResult result = ReadTicketDataHelper.ReadAllTicketDataOnDatacarrier(pastDc, this._salesServiceManager, CashDeskEngine.ClientSettings.PermissionHistoryResponseTimeout, true);

                    // lets try to find suitable ticketItems in ReadTicketItem and only cancel those that can be cancelled
                    bool suitableTicketItemFound = false;
                    // At most one matching ticket item is cancelled per pass, because the break
                    // ends the scan after the first match. Example: with three items left and one
                    // per carrier, the loop needs three passes.
                    foreach (ReadTicketItem rti in result.ReadTicketItems)
                    {
                        if (rti.TicketItem != null)
                        {
                            if (TicketItemsToCancel.ContainsKey(rti.TicketItem.Id))
                            {
                                suitableTicketItemFound = true;
                                try
                                {
                                    // A success removes the item from the pending set. A failure
                                    // shows a warning and leaves the item pending for a later
                                    // pass.
                                    this.GetTicketHandler().CancelTicketOrderItem(wholeOrder, (OrderItem)rti.ParentTicketOrderItem, rti.TicketItem, rti.NewUnitPrice,
                                                                                  rti.MoneyBack, rti.DataCarrier,
                                                                                  null, // read from media instead!
                                                                                  ps, cancelationTime,
                                                                                  Price.Zero, null, true, "", new TicketProcessingContext(), null);
                                    TicketItemsToCancel.Remove(rti.TicketItem.Id);
                                }
                                catch
                                {
                                    StandardMessageBox.Show(Properties.Resources.PackageCancelationFailedTicketCancelationError,
                                                            Properties.Resources.OposCashDesk,
                                                            MessageBoxButtons.OK,
                                                            MessageBoxIcon.Warning,
                                                            Properties.Resources.CancelWholePackage_Header);
                                }
                                finally
                                {
                                    // The carrier is ejected after every attempt, successful or
                                    // not.
                                    this.GetTicketHandler().EjectOrRemoveTicket(rti.DataCarrier);
                                }
                                break;

                            }
                        }
                    }

                    // When the presented ticket holds nothing from this package, the user chooses
                    // between presenting another ticket and aborting. The ticket is ejected in
                    // both cases.
                    if (!suitableTicketItemFound)
                    {
                        // Continue or Abort
                        System.Windows.Forms.DialogResult retry4NotFittingTicket =
                            StandardMessageBox.Show(Properties.Resources.PackageCancelationFailedTicketNotFromPackage,
                                                    Properties.Resources.OposCashDesk,
                                                    MessageBoxButtons.YesNo,
                                                    MessageBoxIcon.Question,
                                                    Properties.Resources.CancelWholePackage_Header);

                        GetTicketHandler().EjectOrRemoveTicket(null);

                        if (retry4NotFittingTicket == System.Windows.Forms.DialogResult.No)
                        {
                            cancelWholePackageAborted = true;
                            break;
                        }
                    }

                    // Forces a fresh read on the next pass.
                    pastDc = null;
                }
                while (TicketItemsToCancel.Count > 0 && !cancelWholePackageAborted);

                // Reports success once the loop ends, whether it emptied the pending set or the
                // user aborted.
                this.OnCancelTicketOrderItemFinished(false);
            }
            catch
            {

                // Any exception up to this point gives the generic failure, and the method returns
                // false.
                StandardMessageBox.Show(Properties.Resources.PackageCancelationFailed,
                                        Properties.Resources.OposCashDesk,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Stop,
                                        Properties.Resources.CancelWholePackage_Header);
                return false;
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
            // The final message depends only on whether media cancellations are still pending.
            if (TicketItemsToCancel.Count == 0)
                StandardMessageBox.Show(Properties.Resources.PackageCancelationOk,
                                        Properties.Resources.OposCashDesk,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Information,
                                        Properties.Resources.CancelWholePackage_Header);
            else
                StandardMessageBox.Show(Properties.Resources.PackageCancelationFailedNotAllTicketsCanceled,
                                        Properties.Resources.OposCashDesk,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning,
                                        Properties.Resources.CancelWholePackage_Header);

            // Removes the selected row, then starts the asynchronous eject of the last read
            // carrier. Its callback resets the display.
            RemoveItemFromBindingList(wholeOrder.Id, package.Id, readTicketItemInfo.TicketItem);
            this.DoBeginEjectOrRemoveTicket(this._dcRead, "none");
            // Returns true once the back-end cancellation has succeeded, even if some tickets were
            // left uncancelled on their media.
            return true;
        }

        #endregion

        #region IDISPOSE

        /// <summary>
        /// Standard designer dispose: it releases the components container when disposing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion


        #region CONTROLS

        /// <summary>
        /// Applies the localized resources of this control and font-based auto scaling.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReadTicketBaseCtrl));
            this.SuspendLayout();
            // 
            // ReadTicketBaseCtrl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ReadTicketBaseCtrl";
            this.ResumeLayout(false);

        }

        #endregion

    }
}
