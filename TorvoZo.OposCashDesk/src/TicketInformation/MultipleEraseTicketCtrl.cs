/*
 * Lets the operator pick a ticket feed position and then run one asynchronous operation on the
 * ticket handler: a multiple recycle when application IDs to delete were supplied, otherwise a
 * multiple erase. Initialize must run first; it stores the manager and ID lists, picks the ticket
 * handler and fills the feed-position combo. DoInitialize registers the controls to lock during an
 * operation and pushes the parent form onto the UI provider, and DoFinalize pops it again. At most
 * one operation is tracked in _asyncOperation. The completion callbacks move to the UI thread, end
 * and dispose the operation, notify the UI provider, restore cursors and re-enable the controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using static TorvoZo.OposCashDesk.CashDeskEngine;
using TorvoZo.ApplicationBase;
using TorvoZo.Oss.SalesServices;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.Devices;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.ServiceCommon;
using TorvoZo.Oss.TicketProduction;
using AsyncOperation = TorvoZo.Oss.Devices.AsyncOperation;
using ErrorDialog2 = TorvoZo.ApplicationBase.ErrorDialog2;
using UITicketProcessingProvider = TorvoZo.Oss.TicketProduction.ITicketProcessingUIProvider;

namespace TorvoZo.OposCashDesk.TicketInformation
{
    [Designer("System.Windows.Forms.Design.ParentControlDesigner, System.Design", typeof(IDesigner))]
    public partial class MultipleEraseTicketCtrl : UserControl
    {
        SalesServiceManager _salesServiceManager;

        /// <summary>
        /// Null until Initialize runs; every device call and the UI provider go through this
        /// handler, so no other member works before Initialize.
        /// </summary>
        TicketHandler _ticketHandler;

        /// <summary>
        /// The single running recycle or erase operation, or null when idle; DoBeginEraseTicket
        /// refuses to start while it is set, and the callbacks and DoPrepareClosing dispose and
        /// clear it.
        /// </summary>
        private AsyncOperation _asyncOperation;
        /// <summary>
        /// A non-empty list selects the recycle path over the erase path; Initialize replaces it
        /// with the caller's list.
        /// </summary>
        private List<int> _applIdToDelete = new List<int>();
        private List<int> _compIdToDelete = new List<int>();
        private List<int> _occCompIdToDelete = new List<int>();

        /// <summary>
        /// Combo box item for ticket feed positions.
        /// </summary>
        public class ComboBoxItem
        {
            /// <summary>
            /// Constructor.
            /// </summary>
            /// <param name="position"></param>
            public ComboBoxItem(TicketPosition position)
            {
                // The text is computed once here, so assigning Position later does not change what
                // the combo shows.
                DisplayString = TicketPositionConverter.Instance.ConvertToString(position);
                Position = position;
            }

            /// <summary>
            /// DisplayString.
            /// </summary>
            public string DisplayString { get; set; }

            /// <summary>
            /// Position.
            /// </summary>
            public TicketPosition Position { get; set; }

            /// <summary>
            /// ToString.
            /// </summary>
            /// <returns></returns>
            public override string ToString()
            {
                // The combo box displays items through ToString, so this is the text the operator
                // sees.
                return DisplayString;
            }
        }

        /// <summary>
        /// Filled only by DoInitialize, so before that call the enable and disable loops do
        /// nothing.
        /// </summary>
        ArrayList _controls = new ArrayList();

        public MultipleEraseTicketCtrl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Null manager, application ID list or component ID list throws ArgumentNullException
        /// before any state changes.
        /// </summary>
        public void Initialize(SalesServiceManager salesServiceManager, List<int> applIdToDelete, List<int> compIdToDelete, List<int> occCompIdToDelete)
        {
            if (salesServiceManager == null)
            {
                throw new ArgumentNullException("salesServiceManager");
            }

            if (applIdToDelete == null)
            {
                throw new ArgumentNullException("applIdToDelete");
            }

            if (compIdToDelete == null)
            {
                throw new ArgumentNullException("compIdToDelete");
            }

            _salesServiceManager = salesServiceManager;

            // GetTicketHandler reads _salesServiceManager, so it must come after the assignment
            // above.
            _ticketHandler = this.GetTicketHandler();

            _applIdToDelete = applIdToDelete;
            _compIdToDelete = compIdToDelete;
            _occCompIdToDelete = occCompIdToDelete;
            
            // Each call appends items without clearing the combo first.
            this.FillFeedPositionCombobox();
        }

        /// <summary>
        /// Get ticket handler.
        /// </summary>
        /// <returns></returns>
        private TicketHandler GetTicketHandler()
        {
            TicketHandler handler = null;

            // Takes the first non-null entry; for handlers [null, A, B] the result is A, and an
            // empty or all-null collection ends in the exception below.
            foreach (TicketHandler tempHandler in _salesServiceManager.TicketHandlers)
            {
                if (tempHandler != null)
                {
                    handler = tempHandler;
                    break;
                }
            }

            if (handler == null)
            {
                throw new System.InvalidOperationException("No ticket handler defined!");
            }

            return handler;
        }

        private void FillFeedPositionCombobox()
        {
            List<TicketPosition> feedPositions = _ticketHandler.RetrieveCodingDeviceCapabilities().TicketFeedPositions;

            // Each reported feed position becomes one item, in the order the device capabilities
            // list them.
            if(feedPositions.Count > 0)
            {
                foreach (TicketPosition pos in feedPositions)
                {
                    cmbFeedPosition.Items.Add(new ComboBoxItem(pos));
                }

            }
            // Fallback if no codingdevice is available
            else
            {
                // With no reported positions, Manual is the only choice, so the combo is never
                // left empty.
                cmbFeedPosition.Items.Add(new ComboBoxItem(TicketPosition.Manual));
            }

            // Selecting index 0 guarantees a non-null SelectedItem, which btnEraseTickets_Click
            // casts without checking.
            cmbFeedPosition.SelectedIndex = 0;
        }

        /// <summary>
        /// Disable all controls.
        /// </summary>
        private void DisableAllControls()
        {
            foreach (Control control in _controls)
                control.Enabled = false;
        }

        /// <summary>
        /// Enable all controls.
        /// </summary>
        private void EnableAllControls()
        {
            foreach (Control control in _controls)
                control.Enabled = true;
        }

        /// <summary>
        /// Needs ParentForm, so it is called once the control is hosted. btnCancel is not added to
        /// _controls, so it stays enabled while an operation runs, which btnCancel_Click relies on.
        /// </summary>
        public void DoInitialize(ArrayList controls)
        {
            if (controls == null)
            {
                throw new ArgumentNullException("controls");
            }

            _controls.AddRange(controls);

            _controls.Add(btnEject);
            _controls.Add(btnEraseTickets);
            _controls.Add(lblFeedPosition);

            _controls.Add(cmbFeedPosition);
            
            ITicketProcessingUIProvider provider = _ticketHandler.TicketProcessingUIProvider;
            // DoFinalize pops this entry, so each DoInitialize needs a matching DoFinalize.
            provider.PushParent(ParentForm);
        }

        public void DoFinalize()
        {
            ITicketProcessingUIProvider provider = _ticketHandler.TicketProcessingUIProvider;
            provider.PopParent();
        }

        /// <summary>
        /// Ends and disposes any running operation, then asks the handler to eject or remove the
        /// ticket even when nothing was running; the result is always false.
        /// </summary>
        public bool DoPrepareClosing()
        {
            if (_asyncOperation != null)
            {
                _asyncOperation.EndOperation();
                _asyncOperation.Dispose();
                _asyncOperation = null;
            }

            _ticketHandler.EjectOrRemoveTicket(null);

            return false;
        }

        /// <summary>
        /// Start recycling process.
        /// </summary>
        public void DoBeginEraseTicket(TicketPosition feedPosition)
        {
            // Only one operation may run at a time.
            if (_asyncOperation != null)
            {
                throw new InvalidOperationException("Async operation is still running!");
            }

            DisableAllControls();

            // The saved cursor travels as the async state object and is restored by the finished
            // callback; btnCancel keeps the default cursor while the rest of the form shows the
            // wait cursor.
            Cursor oldCursor = this.ParentForm.Cursor;
            this.ParentForm.Cursor = Cursors.WaitCursor;
            this.btnCancel.Cursor = Cursors.Default;

            try
            {
                AsyncOperation asyncOperation;

                // Both branches pass true, the feed position, a completion callback and oldCursor
                // as state; only the recycle call receives the three ID lists, while the erase
                // call gets a fresh TicketProcessingContext.
                if (_applIdToDelete.Count > 0)
                {
                    asyncOperation = _ticketHandler.BeginMultipleRecycleTicket(_applIdToDelete, _compIdToDelete, _occCompIdToDelete, feedPosition, true, new AsyncCallback(SalesServiceManager_MultipleRecycleTicketFinishedCallback), oldCursor);
                }
                else
                {
                    asyncOperation = _ticketHandler.BeginMultipleEraseTicket(feedPosition, new TicketProcessingContext(), true, new AsyncCallback(SalesServiceManager_MultipleEraseTicketFinishedCallback), oldCursor);
                }

                // Stored only after the begin call returns; the finished callback compares its
                // result against this reference.
                _asyncOperation = asyncOperation;
            }
            catch (Exception exc)
            {
                if (_asyncOperation != null)
                {
                    _asyncOperation.Dispose();
                    _asyncOperation = null;
                }

                // When the operation cannot start, the error is shown, cursors on the form and
                // cancel button are restored and the controls re-enabled, so the user can try
                // again.
                ShowError(Properties.Resources.MultipleEraseTicketDlg_ErrorStartTicketAction, exc);

                this.ParentForm.Cursor = oldCursor;
                this.btnCancel.Cursor = oldCursor;

                EnableAllControls();
            }
        }

        private void SalesServiceManager_MultipleRecycleTicketFinishedCallback(IAsyncResult ar)
        {
            // Make sure we're running on the UI thread.
            if (this.InvokeRequired)
            {
                // Invoke blocks the calling thread until this method has run again on the UI
                // thread with the same result.
                this.Invoke(new AsyncCallback(SalesServiceManager_MultipleRecycleTicketFinishedCallback), new object[] { ar });
                return;
            }

            // Used if the stored state is not a Cursor.
            Cursor oldCursor = Cursors.Default;
            try
            {
                // A wrong result type, no pending operation or a different operation instance each
                // throw, which the catch shows as an error while the finally block still cleans
                // up.
                MultipleRecycleTicketAsyncOperation asyncOperation = ar as MultipleRecycleTicketAsyncOperation;
                if (asyncOperation == null)
                {
                    throw new InvalidOperationException("async operation wrong type!");
                }

                if (_asyncOperation == null)
                {
                    throw new InvalidOperationException("no async operation defined!");
                }

                if (!Object.ReferenceEquals(_asyncOperation, asyncOperation))
                {
                    throw new InvalidOperationException("async operation does not match!");
                }

                Cursor oldCursorSaved = _asyncOperation.AsyncState as Cursor;

                if (oldCursorSaved != null)
                {
                    oldCursor = oldCursorSaved;
                }

                // Evaluate result.

                _ticketHandler.EndMultipleRecycleTicket(asyncOperation);
            }
            catch (Exception exc)
            {
                ShowError(Properties.Resources.ErrorFinalizeTicketAction, exc);
            }
            finally
            {
                // Runs whether ending succeeded or failed: clearing the operation lets a new one
                // start, the UI provider receives AsyncMessageEnd with undefined media, and
                // cursors and controls are restored.
                if (_asyncOperation != null)
                {
                    _asyncOperation.Dispose();
                    _asyncOperation = null;
                }

                TicketProcessingEventArgs processingArgs = new TicketProcessingEventArgs(TicketProcessingEventReason.AsyncMessageEnd, _ticketHandler.CodingDevice, new TicketMedia(TicketMediaType.Undefined));

                _ticketHandler.TicketProcessingUIProvider.HandleTicketProcessingEvent(this, processingArgs);

                this.ParentForm.Cursor = oldCursor;
                this.btnCancel.Cursor = oldCursor;

                EnableAllControls();
            }
        }

        /// <summary>
        /// Callback for erase ticket process.
        /// </summary>
        /// <param name="ar"></param>
        private void SalesServiceManager_MultipleEraseTicketFinishedCallback(IAsyncResult ar)
        {
            // Make sure we're running on the UI thread.
            if (this.InvokeRequired)
            {
                // Same flow as the recycle callback, but it expects a
                // MultipleEraseTicketAsyncOperation and finishes with EndMultipleEraseTicket.
                this.Invoke(new AsyncCallback(SalesServiceManager_MultipleEraseTicketFinishedCallback), new object[] { ar });
                return;
            }

            Cursor oldCursor = Cursors.Default;
            try
            {
                MultipleEraseTicketAsyncOperation asyncOperation = ar as MultipleEraseTicketAsyncOperation;
                if(asyncOperation == null)
                {
                    throw new InvalidOperationException("async operation wrong type!");
                }

                if (_asyncOperation == null)
                {
                    throw new InvalidOperationException("no async operation defined!");
                }

                if (!Object.ReferenceEquals(_asyncOperation, asyncOperation))
                {
                    throw new InvalidOperationException("async operation does not match!");
                }

                // Falls back to the default cursor when no Cursor was passed as state.
                Cursor oldCursorSaved = _asyncOperation.AsyncState as Cursor;

                if (oldCursorSaved != null)
                {
                    oldCursor = oldCursorSaved;
                }

                // Evaluate result.

                _ticketHandler.EndMultipleEraseTicket(asyncOperation);
            }
            catch (Exception exc)
            {
                ShowError(Properties.Resources.ErrorFinalizeTicketAction, exc);
            }
            finally
            {
                if (_asyncOperation != null)
                {
                    _asyncOperation.Dispose();
                    _asyncOperation = null;
                }

                TicketProcessingEventArgs processingArgs = new TicketProcessingEventArgs(TicketProcessingEventReason.AsyncMessageEnd, _ticketHandler.CodingDevice, new TicketMedia(TicketMediaType.Undefined));

                _ticketHandler.TicketProcessingUIProvider.HandleTicketProcessingEvent(this, processingArgs);

                this.ParentForm.Cursor = oldCursor;
                this.btnCancel.Cursor = oldCursor;

                EnableAllControls();
            }
        }

        /// <summary>
        /// Create error message text.
        /// </summary>
        /// <param name="exc"></param>
        /// <returns></returns>
        private string CreateErrorMessage(Exception exc)
        {
            // Walks the inner-exception chain, outermost first, one message per line; an exception
            // "A" wrapping "B" gives "A", a newline, then "B".
            StringBuilder sb = new StringBuilder();
            sb.Append(exc.Message);
            while (exc.InnerException != null)
            {
                sb.Append(Environment.NewLine);
                sb.Append(exc.InnerException.Message);
                exc = exc.InnerException;
            }

            return sb.ToString();
        }

        /// <summary>
        /// Handle erase ticket button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void btnEraseTickets_Click(object sender, EventArgs args)
        {
            // The cast depends on the combo holding only ComboBoxItem entries with one always
            // selected, as FillFeedPositionCombobox ensures.
            TicketPosition position = ((ComboBoxItem)cmbFeedPosition.SelectedItem).Position;
            DoBeginEraseTicket(position);
        }

        /// <summary>
        /// Handle eject button.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void btnEject_Click(object sender, EventArgs args)
        {
            // This button sits in _controls, so it is disabled while an operation runs.
            _ticketHandler.EjectOrRemoveTicket(null);
        }

        /// <summary>
        /// Show error message.
        /// </summary>
        /// <param name="text"></param>
        /// <param name="exc"></param>
        private void ShowError(string text, Exception exc)
        {
            // The dialog gets the fixed text plus the joined exception messages and is shown
            // modally with this control as owner.
            var msgDlg = new ErrorDialog2.MessageDlgAdvancedForm2(SendTraceFileMetadata.CreateSendTraceFileData(),Properties.Resources.OposCashDesk);

            msgDlg.Info("", text, CreateErrorMessage(exc), MessageBoxButtons.OK, MessageBoxIcon.Error);
            msgDlg.ShowDialog(this);
        }

        /// <summary>
        /// Does nothing when idle. Requesting cancellation leaves _asyncOperation set; the finished
        /// callback still does the cleanup and re-enables the controls.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (_asyncOperation != null)
            {
                _asyncOperation.CancelAsnyc();

                StringBuilder sb = new StringBuilder();
                sb.Append(Properties.Resources.MultipleEraseTicketDlg_CancelEraseTicket1);
                sb.Append("\r\n");
                sb.Append(Properties.Resources.MultipleEraseTicketDlg_CancelEraseTicket2);

                Device device = _ticketHandler.CodingDevice;

                // The two resource lines, joined by a CRLF, go to the UI provider as an
                // AsyncMessageBegin message with an OK button.
                TicketProcessingEventArgs args = new TicketProcessingEventArgs(
                    TicketProcessingEventReason.AsyncMessageBegin,
                    device, 
                    sb.ToString(), 
                    MessageBoxButtons.OK);

                _ticketHandler.TicketProcessingUIProvider.HandleTicketProcessingEvent(this, args);
            }
        }
    }
}
