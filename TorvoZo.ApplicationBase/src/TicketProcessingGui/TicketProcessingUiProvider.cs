/*
 * Shows Windows Forms dialogs for ticket-processing events raised by device and ticket code, and
 * writes the user's answers back into the event arguments. HandleTicketProcessingEvent is the
 * entry point: it marshals each event onto this control's thread, where
 * TicketProcessingDelegateHandler first closes any non-modal message left in _form and then
 * dispatches on the argument type (PIN logon, client-name logon or ticket processing). Ticket
 * events either open a non-modal wait dialog that stays in _form until the next event, or a modal
 * dialog whose result goes into args.DialogResult. Every dialog is owned by and centred on the
 * form at the top of _parentFormStack, which Create seeds with the main form. Error texts are
 * built from the exception type by the two CreateErrorMessageText overloads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;

using TorvoZo.Common.Trace;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.Devices;
using TorvoZo.Oss.TicketProduction;
using TorvoZo.ApplicationBase.Properties;
using TorvoZo.Oss.DataCarriers;

namespace TorvoZo.ApplicationBase.TicketProcessingGui
{
    public class TicketProcessingUiProvider : Control, ITicketProcessingUIProvider
    {
		/// <summary>
		/// Has the same signature as HandleTicketProcessingEvent, so Invoke can pass the sender and
		/// args through to TicketProcessingDelegateHandler unchanged.
		/// </summary>
		private delegate void TicketProcessingDelegate(Object sender, TicketProcessingEventArgsBase args);
		private string _caption = string.Empty;
        /// <summary>
        /// Holds the one message dialog that is currently open. Non-modal Begin dialogs stay here
        /// between events so the next event can close them. Modal dialogs are cleared as soon as
        /// ShowDialog returns.
        /// </summary>
        private Form _form;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Only the top entry is used, as owner and centring reference for every dialog. Create
        /// pushes the main form, so the stack is not empty after construction.
        /// </summary>
        private Stack<System.Windows.Forms.Form> _parentFormStack = new Stack<Form>();
        /// <summary>
        /// Private, so instances come from Create, which also creates the handle and pushes the
        /// first parent.
        /// </summary>
        private TicketProcessingUiProvider(string caption)
		{
			_caption = caption;
			InitializeComponent();
		}
        public static TicketProcessingUiProvider Create(Form  mainForm, string caption)
		{
			TicketProcessingUiProvider ticketProcessingUIProvider = new TicketProcessingUiProvider(caption);
            // Forces creation of the window handle on the calling thread. Without a handle,
            // InvokeRequired returns false even on another thread, and dialogs would be opened on
            // the device thread.
            ticketProcessingUIProvider.CreateControl();
            // Seeds the parent stack so that ParentForm has a value before the first event
            // arrives.
            ticketProcessingUIProvider.PushParent(mainForm);
            return ticketProcessingUIProvider;
		}

        /// <summary>
        /// <para>Das übergebene Formular wird nachher als Parent genutzt.</para>
        /// </summary>
        public void PushParent(Form parent)
        {
            // Dialogs opened after this call are owned by and centred on this form until the
            // matching PopParent.
            _parentFormStack.Push(parent);
        }

        public void PopParent()
        {
            // Stack.Pop throws InvalidOperationException on an empty stack. Popping the form
            // pushed by Create leaves ParentForm with nothing to return.
            _parentFormStack.Pop();
        }

		private Form ParentForm
		{
            get
            {
               // Stack.Peek throws InvalidOperationException when the stack is empty, so every
               // dialog path needs at least one parent pushed.
               return  _parentFormStack.Peek();
            }
		}
		private string DialogCaption
		{
			get
			{
				return _caption;
			}
		}
        
        private void SendInfoMessage(string message)
        {
        }
        /// <summary>
        /// Runs on the control's thread. Closing the previous dialog first is what ends a non-modal
        /// Begin dialog: the following event, typically the matching End, closes it before it is
        /// handled itself.
        /// </summary>
        private void TicketProcessingDelegateHandler(object sender, TicketProcessingEventArgsBase args)
        {         
            DestroyMessageDlg(_form, ParentForm);
            _form = null;
            // Pumps pending messages so the closed dialog disappears before the next one is
            // opened.
            Application.DoEvents();

            // The args types are tested in this order, and the first match handles the event and
            // returns. Args matching none of the three types only close the old dialog.
            LogonProcessingEventArgs logonProcessingEventArgs = args as LogonProcessingEventArgs;
            if (logonProcessingEventArgs != null)
            {
                HandleLogonProcessingEventArgs(logonProcessingEventArgs);
                return;
            }

            LogonClientProcessingEventArgs logonClientProcessingEventArgs = args as LogonClientProcessingEventArgs;
            if (logonClientProcessingEventArgs != null)
            {
                HandleLogonClientProcessingEventArgs(logonClientProcessingEventArgs);
                return;
            }

			TicketProcessingEventArgs ticketProcessingEventArgs = args as TicketProcessingEventArgs;
			if (ticketProcessingEventArgs != null)
			{
				HandleTicketProcessingEventArgs(ticketProcessingEventArgs);
				return;
			}
            // Reached only when args matches none of the three handled types.
            Application.DoEvents();
        }

		private void HandleTicketProcessingEventArgs(TicketProcessingEventArgs args)
		{
			// AsyncMessageBegin, WaitForTicketPlacedBegin and WaitForTicketRemovedBegin are shown non-modally with Show.
			// They are kept in _form, and the method returns at once so the device thread can go
			// on. The next event closes them.
			if (args.Reason == TicketProcessingEventReason.AsyncMessageBegin)
			{
                _form = CreateStandardMessageDlg(args, ParentForm, DialogCaption);
                _form.Show(ParentForm);
                Application.DoEvents();

				return;
			}

			// End events need nothing beyond the close already done in
			// TicketProcessingDelegateHandler. Returning here keeps them away from the error and
			// standard-dialog path below.
			if (args.Reason == TicketProcessingEventReason.AsyncMessageEnd)
			{
				return;
			}

			if (args.Reason == TicketProcessingEventReason.WaitForTicketPlacedBegin)
			{
                _form = CreateStandardMessageDlg(args, ParentForm, DialogCaption);                
                _form.Show(ParentForm);
                Application.DoEvents();

                return;
			}

			if (args.Reason == TicketProcessingEventReason.WaitForTicketPlacedEnd)
			{
				return;
			}

			if (args.Reason == TicketProcessingEventReason.WaitForTicketRemovedBegin)
			{
                _form = CreateStandardMessageDlg(args, ParentForm, DialogCaption);
                _form.Show(ParentForm);
                Application.DoEvents();
				
                return;
			}
			if (args.Reason == TicketProcessingEventReason.WaitForTicketRemovedEnd)
			{
                return;
			}
			// A question is shown modally. The caller gets the button choice through
			// args.DialogResult once Invoke returns.
			if (args.Reason == TicketProcessingEventReason.Question)
			{
                _form = CreateStandardMessageDlg(args, ParentForm, DialogCaption);                
                args.DialogResult = _form.ShowDialog(ParentForm);                
                _form.Dispose();
                _form = null;

                return;
			}
			// Only the WarningUsageOfUnsecureTicket detail gets this fixed OK warning. Other warnings go to the
			// standard dialog further down.
			if (args.Reason == TicketProcessingEventReason.Warning && args.ReasonDetail == TicketProcessingEventReasonDetail.WarningUsageOfUnsecureTicket)
			{
				// Falls back to an empty name when there is no device or its name is empty.
				string deviceName = "";
				if (args.Device != null && !string.IsNullOrEmpty(args.Device.Name))
				{
					deviceName = args.Device.Name;
				}
				string message = Resources.TicketProcessingUiProvider_WarningUsageOfUnsecureTicket;
				_form = CreateMessageDlg(ParentForm, DialogCaption, deviceName, message, StandardMessageDlgButtons.Ok, MessageBoxIcon.Warning);
                args.DialogResult = _form.ShowDialog(ParentForm);                
                _form.Dispose();
                _form = null;
                
                return;
			}

            // This information detail opens no dialog: its resource text goes to SendInfoMessage
            // and args.DialogResult is left as it was.
            if (args.Reason == TicketProcessingEventReason.Information  && args.ReasonDetail == TicketProcessingEventReasonDetail.InformationUsageOfUnsecureTicket)
            {
                string message = Resources.TicketProcessingUiProvider_InformationUsageOfUnsecureTicket;
                SendInfoMessage(message);
                
                return;
            }
            
            // All remaining events land here. DeviceStartupPending with a known device gets the
            // warming-up dialog, and a cutter failure gets only the optional confirmation.
            // Everything else goes through the standard dialog.
            DeviceException deviceException = args.Exception as DeviceException;
			if (deviceException != null && deviceException.Error == DeviceErrorCode.DeviceStartupPending && args.Device != null)                
			{                    
				Form deviceWarmingUpForm = CreateDeviceWarmingUpDialog(ParentForm, args, DialogCaption);
				// The form is positioned relative to ParentForm, but no owner is passed to
				// ShowDialog.
				args.DialogResult = deviceWarmingUpForm.ShowDialog(null);
                deviceWarmingUpForm.Dispose();
				deviceWarmingUpForm = null;
			}
			else if (deviceException != null && deviceException.Error == DeviceErrorCode.PrinterCutterCutRequestFailure)
			{
				if (args.ConfirmCancelation)
				{
					Form cancelConfirmationForm = CreateCancelConfirmationDlg(ParentForm, args, DialogCaption);
					cancelConfirmationForm.ShowDialog(null);
					cancelConfirmationForm.Dispose();
					// Any answer other than Yes, including closing the dialog, turns the result
					// into Retry. Yes leaves args.DialogResult unchanged.
					if (cancelConfirmationForm.DialogResult != DialogResult.Yes)
					{
						args.DialogResult = DialogResult.Retry;
					}
				}
			}
			else
			{
                // The user's button goes straight into args.DialogResult. It may then be
                // overridden by the cancel confirmation below.
                _form = CreateStandardMessageDlg(args, ParentForm, DialogCaption);                 
                args.DialogResult = _form.ShowDialog (null);                    
                _form.Dispose();
                _form = null;

                // Only Cancel or Abort ask for confirmation. For example, the user picks Abort and
                // then answers No: args.DialogResult becomes Retry. Answering Yes keeps Abort.
                if (args.ConfirmCancelation)
				{
					if (args.DialogResult == DialogResult.Cancel || args.DialogResult == DialogResult.Abort)
					{
						Form cancelConfirmationForm = CreateCancelConfirmationDlg(ParentForm, args, DialogCaption);
						cancelConfirmationForm.ShowDialog(null);
						cancelConfirmationForm.Dispose();
						if (cancelConfirmationForm.DialogResult != DialogResult.Yes)
						{
							args.DialogResult = DialogResult.Retry;
						}
					}
				}
            }
        }

        private void HandleLogonProcessingEventArgs(LogonProcessingEventArgs args)
        {
            // The PIN is copied only when the dialog ends with OK. Otherwise only the dialog
            // result is reported.
            PINCodeForm form = new PINCodeForm();
            DialogResult dialogResult = form.ShowDialog(ParentForm);
            args.DialogResult = dialogResult;
            if (dialogResult == DialogResult.OK)
            {
                args.PINCode = form.PINCode;
            }
        }

        private void HandleLogonClientProcessingEventArgs(LogonClientProcessingEventArgs args)
        {
            // On OK the entered name is stored as both ClientName and WorkingClientName.
            ClientNameForm form = new ClientNameForm(args.Identification);
            DialogResult dialogResult = form.ShowDialog(ParentForm);
            args.DialogResult = dialogResult;
            if (dialogResult == DialogResult.OK)
            {
                args.ClientName = form.ClientName;
                args.WorkingClientName = form.ClientName;
            }
        }

		/// <summary>
		/// Can be called from any thread. Invoke blocks the caller until the handler, and any modal
		/// dialog it opens, has finished, so results are in args when this method returns.
		/// Exceptions thrown by the handler (Invoke rethrows them here) are traced and swallowed,
		/// and args then keeps whatever values were set before the failure.
		/// </summary>
		public void HandleTicketProcessingEvent(object sender, TicketProcessingEventArgsBase args)
		{
			try
			{
				if (InvokeRequired)
				{
					Invoke(new TicketProcessingDelegate(TicketProcessingDelegateHandler), new object[]{sender, args}); 
				}
				else
				{
					TicketProcessingDelegateHandler(sender, args);
				}   
			}
			catch(Exception e)
			{
                Trace.WriteException("TicketProcessingUiProvider.HandleTicketProcessingEvent: Failed.", e, "Cashdesk", "OPOS");
			}
		}
    

        /// <summary>
        /// Makes the parent form topmost while the dialog is closed and disposed, then restores the
        /// parent's earlier TopMost value. A null form or null parent is simply skipped.
        /// </summary>
        private static void DestroyMessageDlg(Form form, Form parentForm)
        {
			bool parentFormTopMost = false;
			if (parentForm != null)
			{
                parentFormTopMost = parentForm.TopMost;
                parentForm.TopMost = true;
            }
            if (form != null)
            {
                form.Close();
                form.Dispose();
            }
			if (parentForm != null)
			{
                parentForm.TopMost = parentFormTopMost;
            }
        }

		/// <summary>
		/// Starts from args.CompleteMessage, args.Buttons and an Information icon, then changes
		/// text, icon and buttons per reason. Warning keeps the caller's text and buttons. An
		/// unlisted reason shows its enum name with Abort, Retry and Ignore.
		/// </summary>
		private static Form CreateStandardMessageDlg(TicketProcessingEventArgs args, Form owner, string caption)
		{
			if (args == null)
			{
				throw new ArgumentNullException("args");
			}
			String          completeMessage        = args.CompleteMessage;
			StandardMessageDlgButtons       buttons                    = args.Buttons;
			MessageBoxIcon  icon                       = MessageBoxIcon.Information;
            AsyncOperation  asyncOperation             = null;
			TicketProcessingEventReason reason  = args.Reason;

            switch (reason)
			{
				case (TicketProcessingEventReason.Information):
					completeMessage = CreateInformationMessageText(completeMessage, args.ReasonDetail);
					icon = MessageBoxIcon.Information;
					break;

				case (TicketProcessingEventReason.Warning):
					icon = MessageBoxIcon.Warning;
					break;

				case (TicketProcessingEventReason.Question):
					icon = MessageBoxIcon.Question;
					completeMessage = CreateQuestionMessageText(completeMessage, args.ReasonDetail);
					break;

				case (TicketProcessingEventReason.Error):
					// For errors the text is built from args.Exception alone, so the caller's
					// CompleteMessage is not shown.
					completeMessage = CreateErrorMessageText(args.Exception, args.Device, args.Context);
					icon = MessageBoxIcon.Error;
					break;

				case (TicketProcessingEventReason.WaitForTicketPlacedBegin):
				{
                    // The async operation is passed to the form only for this reason, and a Cancel
                    // button is added only when such an operation exists.
                    if (args.Context != null && args.Context.AsyncOperation != null)
                    {
                        asyncOperation = args.Context.AsyncOperation;
                    }
					completeMessage = CreateWaitForTicketPlacedBeginText(args.Device, args.TicketMedia.TicketMediaType, args.TicketFeedPosition, args.Context);
					buttons = StandardMessageDlgButtons.None;
					if (asyncOperation != null)
					{
						buttons |= StandardMessageDlgButtons.Cancel;
					}
					break;
				}

				case (TicketProcessingEventReason.WaitForTicketPlacedEnd):
					buttons = StandardMessageDlgButtons.None;
					break;

				case (TicketProcessingEventReason.WaitForTicketRemovedBegin):
				{
					// Wait and async-message dialogs are shown without buttons and are closed by
					// the next event.
					completeMessage = CreateWaitForTicketRemovedBeginText(args.Device, args.TicketMedia.TicketMediaType);
					buttons = StandardMessageDlgButtons.None;
					break;
				}

				case (TicketProcessingEventReason.WaitForTicketRemovedEnd):
					buttons = StandardMessageDlgButtons.None;
					break;

				case (TicketProcessingEventReason.AsyncMessageEnd):
					buttons = StandardMessageDlgButtons.None;
					break;
                
                case (TicketProcessingEventReason.AsyncMessageBegin):
					buttons = StandardMessageDlgButtons.None;
					break;

				default:
					completeMessage = args.Reason.ToString();
					buttons = (StandardMessageDlgButtons.Abort | StandardMessageDlgButtons.Retry | StandardMessageDlgButtons.Ignore);
					break;
			}
            
			// ATTENTION: a Standard Messagebox Dialog is not able to have its size changed: The buttons are flowing out of the visible region!
            Form standardMessageDlg = new StandardMessageBoxForm(owner, completeMessage, caption, buttons, icon, "", asyncOperation);
			// With the control box hidden, the dialog can be left only through its own buttons, or
			// by being closed from code.
			standardMessageDlg.ControlBox = false;
			// Centres the dialog on the owner. For an owner at (100,50) sized 800x600 and a dialog
			// of 300x200: X = 100 + (800-300)/2 = 350 and Y = 50 + (600-200)/2 = 250. Integer
			// division truncates, and a dialog larger than its owner gets a negative offset.
			if (owner != null)
			{
                standardMessageDlg.StartPosition = FormStartPosition.Manual;

                Point standardMessageDlgPosition = new Point();
				standardMessageDlgPosition.X = owner.Location.X + (owner.Width - standardMessageDlg.Width) / 2;
				standardMessageDlgPosition.Y = owner.Location.Y + (owner.Height - standardMessageDlg.Height) / 2;
                standardMessageDlg.Location = standardMessageDlgPosition;
			}
            return standardMessageDlg;
		}
		
        /// <summary>
        /// Builds a dialog for a fixed text with the given buttons and icon and no async operation.
        /// It is centred the same way as the standard dialog.
        /// </summary>
        private static Form CreateMessageDlg(Form owner, string caption, string deviceName, string message, StandardMessageDlgButtons buttons, MessageBoxIcon icon)
        {
            Form standardMessageDlg = new StandardMessageBoxForm(owner, message, caption, buttons, icon, "");
            standardMessageDlg.ControlBox = false;
			if (owner != null)
			{
                standardMessageDlg.StartPosition = FormStartPosition.Manual;
                Point standardMessageDlgPosition = new Point();
				standardMessageDlgPosition.X = owner.Location.X + (owner.Width - standardMessageDlg.Width) / 2;
				standardMessageDlgPosition.Y = owner.Location.Y + (owner.Height - standardMessageDlg.Height) / 2;
                standardMessageDlg.Location = standardMessageDlgPosition;
			}
			return standardMessageDlg;
        }

        private static Form CreateDeviceWarmingUpDialog (Form owner, TicketProcessingEventArgs args, string caption)
		{
			if (args == null)
			{
				throw new ArgumentNullException("args");
			}
            // The proceed button, which answers Cancel, is hidden when the Abort bit is not set in args.Buttons.
            bool hideProceedButton = (args.Buttons & StandardMessageDlgButtons.Abort) == 0;
            // The owner is passed to the form and also used below for centring.
            Form deviceWarmingUpDialog = new DeviceWarmingUpForm (owner, args.Device, caption, hideProceedButton);
            deviceWarmingUpDialog.ControlBox = false;
			if (owner != null)
			{
                deviceWarmingUpDialog.StartPosition = FormStartPosition.Manual;
                Point standardMessageDlgPosition = new Point();
				standardMessageDlgPosition.X = owner.Location.X + (owner.Width - deviceWarmingUpDialog.Width) / 2;
				standardMessageDlgPosition.Y = owner.Location.Y + (owner.Height - deviceWarmingUpDialog.Height) / 2;
                deviceWarmingUpDialog.Location = standardMessageDlgPosition;
			}
            return deviceWarmingUpDialog;
		}

        /// <summary>
        /// Builds a Yes/No warning from two resource lines joined by CRLF, with the device name (or
        /// an empty string) passed as the form's last argument.
        /// </summary>
        private static Form CreateCancelConfirmationDlg(Form owner, TicketProcessingEventArgs args, string caption)
        {
			string deviceName = "";
			if (args.Device != null && !string.IsNullOrEmpty(args.Device.Name))
			{
				deviceName = args.Device.Name;
			}
			StringBuilder message = new StringBuilder();
			message.Append(Resources.TicketProcessingUiProvider_ConfirmCancelation1);
            message.Append("\r\n");
			message.Append(Resources.TicketProcessingUiProvider_ConfirmCancelation2);
            
            Form standardMessageDlg = new StandardMessageBoxForm(owner, message.ToString(), caption, StandardMessageDlgButtons.Yes | StandardMessageDlgButtons.No, MessageBoxIcon.Warning, deviceName);
            if (owner != null)
			{
                standardMessageDlg.StartPosition = FormStartPosition.Manual;
                Point standardMessageDlgPosition = new Point();
				standardMessageDlgPosition.X = owner.Location.X + (owner.Width - standardMessageDlg.Width) / 2;
				standardMessageDlgPosition.Y = owner.Location.Y + (owner.Height - standardMessageDlg.Height) / 2;
                standardMessageDlg.Location = standardMessageDlgPosition;
			}
            return standardMessageDlg;
        }

		/// <summary>
		/// The base text depends on the media type. Barcode and Keycard are formatted with the
		/// media name and device name. Undefined uses one text for KeyDetectorDuoDevice and another
		/// for other devices, and any other media type keeps the default text.
		/// </summary>
		private static string CreateWaitForTicketPlacedBeginText(Device device, TicketMediaType ticketMediaType, TicketPosition feedPosition, object context)
		{
            String txt = TorvoZo.ApplicationBase.Properties.Resources.TicketProcessingUiProvider_TicketPlacedBegin0;

			if (ticketMediaType == TicketMediaType.Barcode)
			{
				String ticketMedia = TicketMediaTypeConverter.Instance.ConvertToString(ticketMediaType);
				txt = String.Format(CultureInfo.InvariantCulture, TorvoZo.ApplicationBase.Properties.Resources.TicketProcessingUiProvider_TicketPlacedBegin1, ticketMedia, device.Name);
			}
			else if (ticketMediaType == TicketMediaType.Keycard)
			{
				String ticketMedia = TicketMediaTypeConverter.Instance.ConvertToString(ticketMediaType);
				txt = String.Format(CultureInfo.InvariantCulture, TorvoZo.ApplicationBase.Properties.Resources.TicketProcessingUiProvider_TicketPlacedBegin2, ticketMedia, device.Name);
			}
			else if (ticketMediaType == TicketMediaType.Undefined)
			{
				if (device is KeyDetectorDuoDevice)
				{
					txt = String.Format(CultureInfo.InvariantCulture, TorvoZo.ApplicationBase.Properties.Resources.TicketProcessingUiProvider_TicketPlacedBegin3, device.Name);
				}
				else
				{
					txt = String.Format(CultureInfo.InvariantCulture, TorvoZo.ApplicationBase.Properties.Resources.TicketProcessingUiProvider_TicketPlacedBegin4, device.Name);
				}
			}

			// A production context that has contractor, product and category all non-empty is put
			// first, followed by a blank line. In that case it wins, and the activity prefix below
			// is not added.
			TicketProductionContext ticketProductionContext = context as TicketProductionContext;
			if (ticketProductionContext != null)
			{
				// Do we have all ticket information in the context, then:
				if (ticketProductionContext.ContractorName.Length > 0 &&
					ticketProductionContext.ProductName.Length > 0 &&
					ticketProductionContext.ProductCategory.Length > 0)
				{
					String ticketProduction = String.Format(CultureInfo.InvariantCulture, TorvoZo.ApplicationBase.Properties.Resources.TicketProcessingUiProvider_TicketProduction, ticketProductionContext.ContractorName, ticketProductionContext.ProductName, ticketProductionContext.ProductCategory);
					string result = ticketProduction + "\r\n\r\n" + txt;

					txt = result;
					return txt;
				}
			}

			TicketProcessingContext ticketProcessingContext = context as TicketProcessingContext;
			// Otherwise a defined activity is put first, as in "ActivityName:" followed by a blank
			// line.
			if (ticketProcessingContext != null && ticketProcessingContext.Activity != TicketProcessingActivity.Undefined)
			{
				string activity = TicketProcessingActivityConverter.Instance.ConvertToString(ticketProcessingContext.Activity);
				string result = activity + ":" + "\r\n\r\n" + txt;

				txt = result;
				return txt;
			}

			return txt;
		}

		/// <summary>
		/// Returns the default text for Undefined media. Any other media type has its converted
		/// name formatted into the second text.
		/// </summary>
		private static string CreateWaitForTicketRemovedBeginText(Device device, TicketMediaType ticketMediaType)
		{
            String txt = TorvoZo.ApplicationBase.Properties.Resources.TicketProcessingUiProvider_TicketRemovedBegin0;

			if (ticketMediaType != TicketMediaType.Undefined)
			{
				string media = TicketMediaTypeConverter.Instance.ConvertToString(ticketMediaType);
				txt = String.Format(CultureInfo.InvariantCulture, TorvoZo.ApplicationBase.Properties.Resources.TicketProcessingUiProvider_TicketRemovedBegin1, media);
			}

			return txt;
		}

		private static string CreateInformationMessageText(string message, TicketProcessingEventReasonDetail reasonDetail)
		{
            // Falls back to the enum name. The caller's message is used only when the detail is
            // NoDetail and the message is not empty.
            String txt = reasonDetail.ToString();
            // For example, InformationTicketNotAllowed returns its resource text. NoDetail with an
            // empty message returns the string "NoDetail".
            if ( reasonDetail == TicketProcessingEventReasonDetail.InformationTicketNotAllowed )
            {
                txt = TorvoZo.ApplicationBase.Properties.Resources.TicketProcessingUiProvider_InformationTicketNotAllowed;
            }
			else if (reasonDetail == TicketProcessingEventReasonDetail.InformationTicketSurfaceNotErasable)
			{
				txt = TorvoZo.ApplicationBase.Properties.Resources.TicketProcessingUiProvider_InformationTicketSurfaceNotErasable;
			}
			else if (reasonDetail == TicketProcessingEventReasonDetail.InformationTicketLayerNotDeleteable)
			{
				txt = TorvoZo.ApplicationBase.Properties.Resources.TicketProcessingUiProvider_InformationTicketLayerNotDeleteable;
			}
			else if (reasonDetail == TicketProcessingEventReasonDetail.NoDetail && !string.IsNullOrEmpty(message))
			{
				txt = message;
			}
            return txt;
		}

		private static string CreateQuestionMessageText(string message, TicketProcessingEventReasonDetail reasonDetail)
		{
            // The same fallback rule as CreateInformationMessageText: enum name, known details
            // from resources, or the message only for NoDetail.
            String txt = reasonDetail.ToString();
            if ( reasonDetail == TicketProcessingEventReasonDetail.QuestionConfirmActiveLayerDeletion)
            {
                txt = TorvoZo.ApplicationBase.Properties.Resources.TicketProcessingUiProvider_QuestionConfirmActiveLayerDeletion;
            }
			else if (reasonDetail == TicketProcessingEventReasonDetail.NoDetail && !string.IsNullOrEmpty(message))
			{
				txt = message;
			}
			return txt;
		}

		/// <summary>
		/// The specific exception types are tested before DeviceException, and the first match
		/// wins. Each match has its own code converted to text and passed with exc.Message to the
		/// string overload. A plain DeviceException shows only the quoted error text. Any other
		/// exception shows exc.Message unchanged, with no ticket-production note.
		/// </summary>
		private static string CreateErrorMessageText(Exception exc, Device device, TicketProcessingContext context)
		{
			if (exc == null)
			{
				throw new ArgumentNullException("exc");
			}
            String txt = exc.Message;
            Cox70TxDeviceException cox70TxException = exc as Cox70TxDeviceException;
            if (cox70TxException != null)
            {
               Cox70TxErrorCodeTypeConverter converter = new Cox70TxErrorCodeTypeConverter();
               // The string overload throws ArgumentNullException if the converter returns null.
               // HandleTicketProcessingEvent catches and traces that.
               return CreateErrorMessageText(converter.ConvertToString(cox70TxException.Cox70TxErrorCode), exc.Message, context);
            }

            Co460ReadDataCarrierException co460ReadDataCarrierException = exc as Co460ReadDataCarrierException;
            if (co460ReadDataCarrierException != null)
            {
                Co460ReadDataCarrierErrorCodeTypeConverter converter = new Co460ReadDataCarrierErrorCodeTypeConverter();
                return CreateErrorMessageText(converter.ConvertToString(co460ReadDataCarrierException.ReadErrorCode), exc.Message, context);
            }

			Co460TransportException co460TransportException = exc as Co460TransportException;
			if (co460TransportException != null)
			{
				Co460TransportErrorCodeTypeConverter converter = new Co460TransportErrorCodeTypeConverter();
                return CreateErrorMessageText(converter.ConvertToString(co460TransportException.TransportErrorCode), exc.Message, context);
			}

			OposDeviceException oposException = exc as OposDeviceException;
			if (oposException != null)
			{
				OposErrorCodeTypeConverter converter = new OposErrorCodeTypeConverter();
                return CreateErrorMessageText(converter.ConvertToString(oposException.OposErrorCode), exc.Message, context);
			}

            KeyDetectorDuoDeviceException keyDetectorDuoException = exc as KeyDetectorDuoDeviceException;
            if (keyDetectorDuoException != null)
            {
                KeyDetectorDuoErrorCodeTypeConverter converter = new KeyDetectorDuoErrorCodeTypeConverter();
                return CreateErrorMessageText(converter.ConvertToString(keyDetectorDuoException.KeyDetectorDuoErrorCode), exc.Message, context);
            }

            Bll4DeviceException bll4Exception = exc as Bll4DeviceException;
            if (bll4Exception != null)
            {
                Bll4ErrorCodeTypeConverter converter = new Bll4ErrorCodeTypeConverter();
                return CreateErrorMessageText(converter.ConvertToString(bll4Exception.Bll4ErrorCode), exc.Message, context);
            }

			DeviceException deviceException = exc as DeviceException;
			if (deviceException != null)
			{
				DeviceErrorCodeTypeConverter converter = new DeviceErrorCodeTypeConverter();
				string errStr = converter.ConvertToString(deviceException.Error);
				var sb = new StringBuilder();
				sb.Append('\"');
				sb.Append(errStr);  
				sb.Append('\"');

                // While a ticket is being produced, the no-handout warning and the retry hint are
                // appended, each after a blank line.
                if (context != null && context.Activity == TicketProcessingActivity.ProduceTicket)
                {
                    sb.Append(Environment.NewLine);
                    sb.Append(Environment.NewLine);
                    sb.Append(Resources.TicketProcessingUiProvider_WarningNoTicketHandout);
                    sb.Append(Environment.NewLine);
                    sb.Append(Environment.NewLine);
                    sb.Append(Resources.TicketProcessingUiProvider_InfoOptionRetry);
                }

				return sb.ToString();
			}

            return txt;
		}

        /// <summary>
        /// For example, message "Paper out" with exceptionMsg "Timeout" gives "\"Paper out\"", a
        /// newline, then "(Timeout)". When the activity is ProduceTicket, the warning and retry
        /// texts follow, each after a blank line.
        /// </summary>
        private static string CreateErrorMessageText(string message, string exceptionMsg, TicketProcessingContext context)
        {
            if (message == null)
            {
                throw new ArgumentNullException("message");
            }
            if (exceptionMsg == null)
            {
                throw new ArgumentNullException("exceptionMsg");
            }

            var sb = new StringBuilder();
            sb.Append('\"');
            sb.Append(message);
            sb.Append('\"');
            sb.Append(Environment.NewLine);
            sb.Append('(');
            sb.Append(exceptionMsg);
            sb.Append(')');

            if (context != null && context.Activity == TicketProcessingActivity.ProduceTicket)
            {
                sb.Append(Environment.NewLine);
                sb.Append(Environment.NewLine);
                sb.Append(Resources.TicketProcessingUiProvider_WarningNoTicketHandout);
                sb.Append(Environment.NewLine);
                sb.Append(Environment.NewLine);
                sb.Append(Resources.TicketProcessingUiProvider_InfoOptionRetry);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Disposes the component container created in InitializeComponent before the base control
        /// is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Called from the constructor, so components is set before Dispose can run.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
