using TorvoZo.Oss.Orders;
using TorvoZo.Oss.Contracts;
using TorvoZo.Oss.SalesChannelConfiguration;
using TorvoZo.Oss.Inventory;
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using TorvoZo.ApplicationBase;
using System.Collections.Generic;
using TorvoZo.Common.Trace;

namespace TorvoZo.OposCashDesk
{
    // CashDeskError hat streng genommen nichts mit cash desk application framework
    // zu tun.
    // Die Klasse gehört eher in ein common package zur self-contained
    // enviroment
    /// <summary>
    /// Used to handle error and produce user friendly messages
    /// </summary>
    public class CashDeskError
    {
        /// <summary>
        /// Private standard c-tor made to prevent instantiation.
        /// </summary>
        private CashDeskError()
        {
        }


        /// <summary>
        /// Raise correct error message to user.
        /// </summary>
        /// <param name="error">Show error specified in error code</param>
        /// <param name="activity">MessageBox or Panel</param>
        public static void Err(CashDeskError.Error error, CashDeskError.Activity activity)
        {
            // An empty additional text selects the plain message box branch rather than the detail
            // dialog.
            Err(error, activity, "", MessageBoxIcon.Error);
        }


        /// <summary>
        /// Raise correct error message to user.
        /// </summary>
        /// <param name="error">Show error specified in error code</param>
        /// <param name="activity">MessageBox or Panel</param>
        /// <param name="exception">Exception in case it accours while calling web service</param>
        /// <returns>Always true</returns>
        public static bool Err(CashDeskError.Error error, CashDeskError.Activity activity, Exception exception)
        {
            // Collects the message of the exception and of every inner exception, one per line, so
            // both the trace entry and the dialog show the whole chain.
            StringBuilder exceptionMessage = new StringBuilder();

            // For example, an outer "Call failed" wrapping "Timeout" yields "Call
            // failed\nTimeout\n".
            ExceptionRunner(exception, exceptionMessage, "\n");

            // This trace entry carries the category and source arguments; the overload called
            // below traces again without them, so each failure is logged twice.
            Trace.Write("Error: " + error.ToString() + " - " + exceptionMessage.ToString(), System.Diagnostics.TraceLevel.Error, "Cashdesk", "OPOS");

            // A non-empty chain of messages routes the error to the detail dialog when the
            // activity is MessageBox.
            return Err(error, activity, exceptionMessage.ToString(), MessageBoxIcon.Error);
        }

        /// <summary>
        /// Run a reqursion through all exceptions InnerExceptions. Build a long detail error text.
        /// </summary>
        /// <param name="exc">The original exception thrown into the Oplatform Cashdesk.</param>
        /// <param name="message">In reqursion building up message string.</param>
        /// <param name="delimiter">Delimiter string to separe the several error messages.</param>
        private static void ExceptionRunner(Exception exc, StringBuilder message, string delimiter)
        {
            // The delimiter is appended after every message, including the last one, so the text
            // always ends with a delimiter.
            message.Append(exc.Message + delimiter);
            // Recursion depth equals the length of the inner exception chain.
            if (exc.InnerException != null)
                ExceptionRunner(exc.InnerException, message, delimiter);
        }

        /// <summary>
        /// Raise correct error message to user.
        /// </summary>
        /// <param name="error">Show error specified in error code</param>
        /// <param name="activity">MessageBox or Panel</param>
        /// <param name="conversionReportInfoList">List of conversion report infos</param>
        /// <returns>Always true</returns>
        public static bool Err(CashDeskError.Error error, CashDeskError.Activity activity, List<OposCashDeskBaseForm.ConversionReportInfo> conversionReportInfoList)
        {
            StringBuilder additionalInfoBuilder = new StringBuilder();
            // The caption, machine name and per-contractor lines form the detail text shown in the
            // dialog.
            additionalInfoBuilder.Append(Properties.Resources.CatalogConversionFailedCaption + "\n\n");
            additionalInfoBuilder.Append(Properties.Resources.ConversionErrorReportsLocatedOn + " " + Environment.MachineName + "\n");
            additionalInfoBuilder.Append("\n\n");

            System.IO.FileStream fileStream = null;
            // The reports go into the application data directory, so the machine name above tells
            // the operator which workstation holds them.
            string targetPath = OposCashDeskBaseForm.CreateApplicationDataDir() + "\\";
            foreach (OposCashDeskBaseForm.ConversionReportInfo conversionReportInfo in conversionReportInfoList)
            {
                // Adds one summary block per contractor; an empty list leaves only the header
                // text.
                additionalInfoBuilder.Append(conversionReportInfo.ContractorX.Name + " " + Properties.Resources.CatalogContainsErrors + "\n");
                additionalInfoBuilder.Append(Properties.Resources.Errors + " " + conversionReportInfo.ConversionReportX.CountErrors.ToString() + Properties.Resources.Warnings + " " + conversionReportInfo.ConversionReportX.CountWarnings.ToString() + "\n\n");

                // The file name uses the contractor name, so two contractors with the same name
                // write to the same report file and the later one wins.
                string fileName = targetPath + Properties.Resources.LoadCatalogConversionErrorFilePrefix + conversionReportInfo.ContractorX.Name.ToString() + Properties.Resources.LoadCatalogConversionErrorFileExtension;
                try
                {
                    // FileMode.Create replaces a report left from an earlier run.
                    fileStream = new System.IO.FileStream(fileName, System.IO.FileMode.Create);
                    conversionReportInfo.ConversionReportX.ToHtml(fileStream);
                    fileStream.Close();
                    // The link is listed only when writing succeeded; otherwise the exception text
                    // takes its place so the loop goes on with the next contractor.
                    additionalInfoBuilder.Append("<file://" + fileName + "> \n\n");
                }
                catch (Exception exception)
                {
                    additionalInfoBuilder.Append(exception.Message + "\n\n");
                }
            }

            // Uses the warning icon, and the detail text is never empty here, so the detail dialog
            // is shown.
            return Err(error, activity, additionalInfoBuilder.ToString(), MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Raise correct error message to user.
        /// </summary>
        /// <param name="error">Show error specified in error code</param>
        /// <param name="activity">MessageBox or Panel</param>
        /// <param name="additionalInfo">Additional information to be displayed</param>
        /// <param name="standardIcon">Icon shown in the dialog</param>
        /// <returns>Always true</returns>
        public static bool Err(CashDeskError.Error error, CashDeskError.Activity activity, string additionalInfo, MessageBoxIcon standardIcon)
        {
            // Any failure while tracing, translating or showing a dialog is swallowed, so
            // reporting an error never throws back to the caller.
            try
            {
                // The trace text starts with the enum name, for example "PrinterNotFound Paper
                // empty".
                StringBuilder stringBuilder = new StringBuilder(error.ToString());

                // A null additionalInfo throws here and is swallowed by the catch below, so
                // nothing is traced or shown.
                if (additionalInfo.Length > 0)
                {
                    stringBuilder.Append(" ");
                    stringBuilder.Append(additionalInfo);
                }

                Trace.Write(stringBuilder.ToString(), System.Diagnostics.TraceLevel.Error);
                ResourceManagerWrapper resMgr = new ResourceManagerWrapper();
                // The enum name is the resource key, so renaming an Error member needs a matching
                // resource entry; a missing entry returns null.
                string mgrResult = resMgr.Translate(error.ToString());

                if (activity == Activity.MessageBox)
                {

                    // Without additional text the plain message box is used, and its caption
                    // depends only on whether the icon is Information.
                    if (additionalInfo.Length == 0)
                    {
                        string dialogCaption = Properties.Resources.CashDeskErrorDialogCaption;
                        if (standardIcon == MessageBoxIcon.Information)
                            dialogCaption = Properties.Resources.CashDeskInfoDialogCaption;

                        StandardMessageBox.Show(mgrResult, Properties.Resources.OposCashDesk,
                            MessageBoxButtons.OK,
                            standardIcon,
                            dialogCaption);
                    }
                    else
                    {
                        // With additional text the detail dialog is used, showing the translated
                        // message together with the detail text.
                        ApplicationBase.ErrorDialog2.MessageDlgAdvancedForm2 md =
                            new ApplicationBase.ErrorDialog2.MessageDlgAdvancedForm2(CashDeskEngine.SendTraceFileMetadata.CreateSendTraceFileData(), Properties.Resources.OposCashDesk);

                        md.Info("", mgrResult, additionalInfo, MessageBoxButtons.OK, standardIcon);

                        // Marks the dialog as reporting a failed trace-file send.
                        if (error == Error.SendTracefileFailed)
                        {
                            md.IsSendTracefileError = true;
                        }

                        md.ShowDialog();
                    }
                }
                else if (activity == Activity.MultiPurposePanel)
                {
                    // The text built in this branch is never shown, so MultiPurposePanel, Silent
                    // and ViewSendButton only write the trace entry.
                    StringBuilder stringBuilder2 = new StringBuilder();

                    if (additionalInfo.Length > 0)
                    {
                        stringBuilder2.Append(" ");
                        stringBuilder2.Append(additionalInfo);
                    }
                }
            }
            catch
            {
            }

            // The result is always true, whatever was shown or failed.
            return true;
        }

        /// <summary>
        /// Activity of cash desk application to raise error message.
        /// MessageBox - Standard windows message box
        /// MultiPurposePanel - Shared area of cash desk main for multiple purpose
        /// Silent - As its name says
        /// </summary>
        public enum Activity
        {
            MessageBox,
            MultiPurposePanel,
            Silent,
            ViewSendButton
        }

        /// <summary>
        /// OposCashDesk error codes
        /// </summary>
        public enum Error
        {
            None,
            WebServiceContactAccessFailed,
            WebServicePermissionAccessFailed,
            WebServiceInventoryAccessFailed,
            WebServiceSalesAccessFailed,
            ContractorCountOverflow,
            CancelWithDamagedConf,
            NoOfRetriesExeeded,
            PrinterNotFound,
            PrinterNotReady,
            PrinterInitializationError,
            AuthForProductionError,
            CommonLogonError,
            TicketProdNotPermitted,
            UnhandledException,
            ProduceTicketOrderItemFailed,
            TicketMediaTypeNotAvailable,
            PreOrderFinalizeError,
            PreOrderFinalizeTicketMediaTypeAssignError,
            AddOrderItemFailed,
            AddOrderItemInvalid,
            LoadSalesServiceManagerFailed,
            NoValidPriceFound,
            LoadContractorsFailed,
            LoadCatalogFailed,
            CatalogConversionFailed,
            CatalogConversionFailedCaption,
            NoContractorsAvailable,
            CreateOrderFailed,
            BookOrderFailed,
            CommitReservationFailed,
            UnknownContractorId,
            ProductionIncomplete,
            ProductionFatalError,
            ProductionError,
            ProductionCanceledByUser,
            FeedbackLaunchFailed,
            UserManagementLaunchFailed,
            HelpLaunchFailed,
            ServerNotFound,
            AuthentificationFailure,
            WrongOposLogin,
            NewConfig,
            FirmwareUpdateFailed,
            ClientOrUserNotFound,
            IncorrectPassword,
            FileNotFound,
            ForTestingOnly,
            InsufficientPermissions,
            TraceManagerLaunchFailed,
            ViewReportFailed,
            ViewReceiptFailed,
            CheckPermissionServiceFailed,
            CheckSalesServiceFailed,
            CheckInventoryServiceFailed,
            CheckContactServiceFailed,
            SendTracefileFailed,
            LoadReportDataFailed,
            DataCarrierNotFound,
            ReportZeroRows,
            CheckWebServiceFailed,
            UnknownAttributeType,
            EditOfProductFailedBecauseOfWrongContractor,
            IssueOnSameTicketRemoved,
            ContingentExceeded,
            OrderCorrected,
            FillShoppingBasket,
            OrderCorrectionFailed,
            KeyLogonUnknownKeycard,
            KeyLogonWrongPin,
            BookFiscalOrderFailed,
            FiscalDeviceError,
            FiscalDeviceNotFound,
            FiscalDeviceConfigurationError,
            FiscalDeviceCommunicationError,
            FiscalDeviceOutOfPaper,
            FiscalDevicePaperJam,
            FiscalDevicePaperLowWarning,
            FiscalDeviceBatteryLowWarning,
            FiscalDeviceOtherWarning,
            FiscalDeviceUnknownError,
            TraceLevelChange,
            WebExceptionShutdown,
            ServerBusy,
            CodingDeviceInitializationError,
            CommitPendingOrderFailed,
            IncompleteOrderBooked
        }
    }
}
