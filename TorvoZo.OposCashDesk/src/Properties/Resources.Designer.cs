namespace TorvoZo.OposCashDesk.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc. (written with the keys
    ///   the cash desk uses: English texts, blank images).
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("TorvoZo.OposCashDesk.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string About {
            get {
                return ResourceManager.GetString("About", resourceCulture);
            }
        }
        
        internal static string AddToShoppingBasket {
            get {
                return ResourceManager.GetString("AddToShoppingBasket", resourceCulture);
            }
        }
        
        internal static string Address {
            get {
                return ResourceManager.GetString("Address", resourceCulture);
            }
        }
        
        internal static string AllSelectedOrdersWillBeProduced {
            get {
                return ResourceManager.GetString("AllSelectedOrdersWillBeProduced", resourceCulture);
            }
        }
        
        internal static string AttributeTypeBoolean {
            get {
                return ResourceManager.GetString("AttributeTypeBoolean", resourceCulture);
            }
        }
        
        internal static string AttributeTypeDate {
            get {
                return ResourceManager.GetString("AttributeTypeDate", resourceCulture);
            }
        }
        
        internal static string AttributeTypeDateTime {
            get {
                return ResourceManager.GetString("AttributeTypeDateTime", resourceCulture);
            }
        }
        
        internal static string AttributeTypeEnumeration {
            get {
                return ResourceManager.GetString("AttributeTypeEnumeration", resourceCulture);
            }
        }
        
        internal static string AttributeTypeNumber {
            get {
                return ResourceManager.GetString("AttributeTypeNumber", resourceCulture);
            }
        }
        
        internal static string AttributeTypeText {
            get {
                return ResourceManager.GetString("AttributeTypeText", resourceCulture);
            }
        }
        
        internal static string B2C_ContactManagement {
            get {
                return ResourceManager.GetString("B2C_ContactManagement", resourceCulture);
            }
        }
        
        internal static string B2C_PhotoSelection {
            get {
                return ResourceManager.GetString("B2C_PhotoSelection", resourceCulture);
            }
        }
        
        internal static string BootProgressInfoActivateContractorAndCatalog {
            get {
                return ResourceManager.GetString("BootProgressInfoActivateContractorAndCatalog", resourceCulture);
            }
        }
        
        internal static string BootProgressInfoCheckFirmewareVersion {
            get {
                return ResourceManager.GetString("BootProgressInfoCheckFirmewareVersion", resourceCulture);
            }
        }
        
        internal static string BootProgressInfoCreateSalesServiceManager {
            get {
                return ResourceManager.GetString("BootProgressInfoCreateSalesServiceManager", resourceCulture);
            }
        }
        
        internal static string BootProgressInfoDeviceInitialization {
            get {
                return ResourceManager.GetString("BootProgressInfoDeviceInitialization", resourceCulture);
            }
        }
        
        internal static string BootProgressInfoDeviceInitializationError {
            get {
                return ResourceManager.GetString("BootProgressInfoDeviceInitializationError", resourceCulture);
            }
        }
        
        internal static string BootProgressInfoDone {
            get {
                return ResourceManager.GetString("BootProgressInfoDone", resourceCulture);
            }
        }
        
        internal static string BootProgressInfoFailed {
            get {
                return ResourceManager.GetString("BootProgressInfoFailed", resourceCulture);
            }
        }
        
        internal static string BootProgressInfoGetContractors {
            get {
                return ResourceManager.GetString("BootProgressInfoGetContractors", resourceCulture);
            }
        }
        
        internal static string BootProgressInfoInitFiscalDevice {
            get {
                return ResourceManager.GetString("BootProgressInfoInitFiscalDevice", resourceCulture);
            }
        }
        
        internal static string BootProgressInfoLogonForProduction {
            get {
                return ResourceManager.GetString("BootProgressInfoLogonForProduction", resourceCulture);
            }
        }
        
        internal static string BootProgressInfoSetTicketHandler {
            get {
                return ResourceManager.GetString("BootProgressInfoSetTicketHandler", resourceCulture);
            }
        }
        
        internal static string Buy {
            get {
                return ResourceManager.GetString("Buy", resourceCulture);
            }
        }
        
        internal static string CancelProduction {
            get {
                return ResourceManager.GetString("CancelProduction", resourceCulture);
            }
        }
        
        internal static string CancelReservationBulkProduction {
            get {
                return ResourceManager.GetString("CancelReservationBulkProduction", resourceCulture);
            }
        }
        
        internal static string CancelWholePackage {
            get {
                return ResourceManager.GetString("CancelWholePackage", resourceCulture);
            }
        }
        
        internal static string CancelWholePackage_Header {
            get {
                return ResourceManager.GetString("CancelWholePackage_Header", resourceCulture);
            }
        }
        
        internal static string CashDesk {
            get {
                return ResourceManager.GetString("CashDesk", resourceCulture);
            }
        }
        
        internal static string CashDeskErrorDialogCaption {
            get {
                return ResourceManager.GetString("CashDeskErrorDialogCaption", resourceCulture);
            }
        }
        
        internal static string CashDeskInfoDialogCaption {
            get {
                return ResourceManager.GetString("CashDeskInfoDialogCaption", resourceCulture);
            }
        }
        
        internal static string CashDeskUpdate {
            get {
                return ResourceManager.GetString("CashDeskUpdate", resourceCulture);
            }
        }
        
        internal static string CatalogContainsErrors {
            get {
                return ResourceManager.GetString("CatalogContainsErrors", resourceCulture);
            }
        }
        
        internal static string CatalogConversionFailedCaption {
            get {
                return ResourceManager.GetString("CatalogConversionFailedCaption", resourceCulture);
            }
        }
        
        internal static string CatalogExpired_Header {
            get {
                return ResourceManager.GetString("CatalogExpired_Header", resourceCulture);
            }
        }
        
        internal static string CatalogExpired_Message {
            get {
                return ResourceManager.GetString("CatalogExpired_Message", resourceCulture);
            }
        }
        
        internal static string CatalogVersionAndImportDateHeader {
            get {
                return ResourceManager.GetString("CatalogVersionAndImportDateHeader", resourceCulture);
            }
        }
        
        internal static string CheckWebservice {
            get {
                return ResourceManager.GetString("CheckWebservice", resourceCulture);
            }
        }
        
        internal static string ChipID {
            get {
                return ResourceManager.GetString("ChipID", resourceCulture);
            }
        }
        
        internal static string Client {
            get {
                return ResourceManager.GetString("Client", resourceCulture);
            }
        }
        
        internal static string ClientTime {
            get {
                return ResourceManager.GetString("ClientTime", resourceCulture);
            }
        }
        
        internal static string Coder {
            get {
                return ResourceManager.GetString("Coder", resourceCulture);
            }
        }
        
        internal static string CoderFirmwareVersion {
            get {
                return ResourceManager.GetString("CoderFirmwareVersion", resourceCulture);
            }
        }
        
        internal static string CoderSerialNumber {
            get {
                return ResourceManager.GetString("CoderSerialNumber", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap CoderSimulatorGui_128x128 {
            get {
                object obj = ResourceManager.GetObject("CoderSimulatorGui_128x128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap CoderSimulator_128x128 {
            get {
                object obj = ResourceManager.GetObject("CoderSimulator_128x128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Coder_Light_Opos_128x128 {
            get {
                object obj = ResourceManager.GetObject("Coder_Light_Opos_128x128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Coder_Unlimited_Basic_128x128 {
            get {
                object obj = ResourceManager.GetObject("Coder_Unlimited_Basic_128x128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Coder_Unlimited_Desk_3S_128x128 {
            get {
                object obj = ResourceManager.GetObject("Coder_Unlimited_Desk_3S_128x128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string ConfigErrorTimeoutNotInt {
            get {
                return ResourceManager.GetString("ConfigErrorTimeoutNotInt", resourceCulture);
            }
        }
        
        internal static string ConfigurationDcError {
            get {
                return ResourceManager.GetString("ConfigurationDcError", resourceCulture);
            }
        }
        
        internal static string ConfigurationForm_AllChipIDsEnabled {
            get {
                return ResourceManager.GetString("ConfigurationForm_AllChipIDsEnabled", resourceCulture);
            }
        }
        
        internal static string ContactMustHaveEmailAddressForETicket {
            get {
                return ResourceManager.GetString("ContactMustHaveEmailAddressForETicket", resourceCulture);
            }
        }
        
        internal static string ContactRequiredDlgHeader {
            get {
                return ResourceManager.GetString("ContactRequiredDlgHeader", resourceCulture);
            }
        }
        
        internal static string ContactRequiredDlgMessage {
            get {
                return ResourceManager.GetString("ContactRequiredDlgMessage", resourceCulture);
            }
        }
        
        internal static string ContractContact {
            get {
                return ResourceManager.GetString("ContractContact", resourceCulture);
            }
        }
        
        internal static string ConversionErrorReportsLocatedOn {
            get {
                return ResourceManager.GetString("ConversionErrorReportsLocatedOn", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Cox70TDM_128x128 {
            get {
                object obj = ResourceManager.GetObject("Cox70TDM_128x128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap Cox70TX_128x128 {
            get {
                object obj = ResourceManager.GetObject("Cox70TX_128x128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string DTAServername {
            get {
                return ResourceManager.GetString("DTAServername", resourceCulture);
            }
        }
        
        internal static string DTATime {
            get {
                return ResourceManager.GetString("DTATime", resourceCulture);
            }
        }
        
        internal static string DTAVersion {
            get {
                return ResourceManager.GetString("DTAVersion", resourceCulture);
            }
        }
        
        internal static string DataDirectory {
            get {
                return ResourceManager.GetString("DataDirectory", resourceCulture);
            }
        }
        
        internal static string DcAlreadyAssignedError {
            get {
                return ResourceManager.GetString("DcAlreadyAssignedError", resourceCulture);
            }
        }
        
        internal static string DcAssignError {
            get {
                return ResourceManager.GetString("DcAssignError", resourceCulture);
            }
        }
        
        internal static string DeleteImprintBatch___ {
            get {
                return ResourceManager.GetString("DeleteImprintBatch___", resourceCulture);
            }
        }
        
        internal static string DeleteLayerAppIds {
            get {
                return ResourceManager.GetString("DeleteLayerAppIds", resourceCulture);
            }
        }
        
        internal static string DeploymentVersion {
            get {
                return ResourceManager.GetString("DeploymentVersion", resourceCulture);
            }
        }
        
        internal static string DeviceConfigurationDlg_Barcode {
            get {
                return ResourceManager.GetString("DeviceConfigurationDlg_Barcode", resourceCulture);
            }
        }
        
        internal static string DeviceConfigurationDlg_Keycard {
            get {
                return ResourceManager.GetString("DeviceConfigurationDlg_Keycard", resourceCulture);
            }
        }
        
        internal static string DeviceConfigurationDlg_None {
            get {
                return ResourceManager.GetString("DeviceConfigurationDlg_None", resourceCulture);
            }
        }
        
        internal static string Dplus1Time {
            get {
                return ResourceManager.GetString("Dplus1Time", resourceCulture);
            }
        }
        
        internal static string ETicketIssue {
            get {
                return ResourceManager.GetString("ETicketIssue", resourceCulture);
            }
        }
        
        internal static string EjectTicketCmd_NoTicketInserted {
            get {
                return ResourceManager.GetString("EjectTicketCmd_NoTicketInserted", resourceCulture);
            }
        }
        
        internal static string ErrorAboutDialog {
            get {
                return ResourceManager.GetString("ErrorAboutDialog", resourceCulture);
            }
        }
        
        internal static string ErrorFinalizeTicketAction {
            get {
                return ResourceManager.GetString("ErrorFinalizeTicketAction", resourceCulture);
            }
        }
        
        internal static string ErrorProduceTicketOrderItemFailed {
            get {
                return ResourceManager.GetString("ErrorProduceTicketOrderItemFailed", resourceCulture);
            }
        }
        
        internal static string Errors {
            get {
                return ResourceManager.GetString("Errors", resourceCulture);
            }
        }
        
        internal static string FeedbackEmail {
            get {
                return ResourceManager.GetString("FeedbackEmail", resourceCulture);
            }
        }
        
        internal static string FirmwareUpdate {
            get {
                return ResourceManager.GetString("FirmwareUpdate", resourceCulture);
            }
        }
        
        internal static string FirmwareUpdateFailedDlgHeader {
            get {
                return ResourceManager.GetString("FirmwareUpdateFailedDlgHeader", resourceCulture);
            }
        }
        
        internal static string FirmwareUpdateFailedDlgMessage {
            get {
                return ResourceManager.GetString("FirmwareUpdateFailedDlgMessage", resourceCulture);
            }
        }
        
        internal static string FirmwareUpdateFailed_DeviceBootMode {
            get {
                return ResourceManager.GetString("FirmwareUpdateFailed_DeviceBootMode", resourceCulture);
            }
        }
        
        internal static string FirmwareUpdateWirelessDeviceMsg1 {
            get {
                return ResourceManager.GetString("FirmwareUpdateWirelessDeviceMsg1", resourceCulture);
            }
        }
        
        internal static string FirmwareUpdateWirelessDeviceMsg2 {
            get {
                return ResourceManager.GetString("FirmwareUpdateWirelessDeviceMsg2", resourceCulture);
            }
        }
        
        internal static string FiscalDeviceNotAvailable {
            get {
                return ResourceManager.GetString("FiscalDeviceNotAvailable", resourceCulture);
            }
        }
        
        internal static string FiscalDeviceServiceMenuError {
            get {
                return ResourceManager.GetString("FiscalDeviceServiceMenuError", resourceCulture);
            }
        }
        
        internal static string FiscalDeviceUndoTransactionNotSupported {
            get {
                return ResourceManager.GetString("FiscalDeviceUndoTransactionNotSupported", resourceCulture);
            }
        }
        
        internal static string FiscalDeviceUnknownErrorDetails {
            get {
                return ResourceManager.GetString("FiscalDeviceUnknownErrorDetails", resourceCulture);
            }
        }
        
        internal static string GPCServerVersion {
            get {
                return ResourceManager.GetString("GPCServerVersion", resourceCulture);
            }
        }
        
        internal static string GpcHeaderChild {
            get {
                return ResourceManager.GetString("GpcHeaderChild", resourceCulture);
            }
        }
        
        internal static string GpcHeaderContact {
            get {
                return ResourceManager.GetString("GpcHeaderContact", resourceCulture);
            }
        }
        
        internal static string GpcHeaderDataCarrierID {
            get {
                return ResourceManager.GetString("GpcHeaderDataCarrierID", resourceCulture);
            }
        }
        
        internal static string GpcHeaderDccExpiryDate {
            get {
                return ResourceManager.GetString("GpcHeaderDccExpiryDate", resourceCulture);
            }
        }
        
        internal static string GpcHeaderExpiry {
            get {
                return ResourceManager.GetString("GpcHeaderExpiry", resourceCulture);
            }
        }
        
        internal static string GpcHeaderNone {
            get {
                return ResourceManager.GetString("GpcHeaderNone", resourceCulture);
            }
        }
        
        internal static string GpcHeaderPermissionID {
            get {
                return ResourceManager.GetString("GpcHeaderPermissionID", resourceCulture);
            }
        }
        
        internal static string GpcHeaderTicket {
            get {
                return ResourceManager.GetString("GpcHeaderTicket", resourceCulture);
            }
        }
        
        internal static string GpcHeaderTicketExpiry {
            get {
                return ResourceManager.GetString("GpcHeaderTicketExpiry", resourceCulture);
            }
        }
        
        internal static string GpcHeaderToday {
            get {
                return ResourceManager.GetString("GpcHeaderToday", resourceCulture);
            }
        }
        
        internal static string GpcRegistrationErrorHeader {
            get {
                return ResourceManager.GetString("GpcRegistrationErrorHeader", resourceCulture);
            }
        }
        
        internal static string GpcRegistrationErrorInfo {
            get {
                return ResourceManager.GetString("GpcRegistrationErrorInfo", resourceCulture);
            }
        }
        
        internal static string ImportDate {
            get {
                return ResourceManager.GetString("ImportDate", resourceCulture);
            }
        }
        
        internal static string IssueTimePeriod {
            get {
                return ResourceManager.GetString("IssueTimePeriod", resourceCulture);
            }
        }
        
        internal static string IssueTimePeriodInfoBegin {
            get {
                return ResourceManager.GetString("IssueTimePeriodInfoBegin", resourceCulture);
            }
        }
        
        internal static string IssueTimePeriodInfoEnd {
            get {
                return ResourceManager.GetString("IssueTimePeriodInfoEnd", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap KD_Duo_128x128 {
            get {
                object obj = ResourceManager.GetObject("KD_Duo_128x128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string KeyLogonFailedDlgHeader {
            get {
                return ResourceManager.GetString("KeyLogonFailedDlgHeader", resourceCulture);
            }
        }
        
        internal static string KeyLogonUnknownKeycardDlgMsg {
            get {
                return ResourceManager.GetString("KeyLogonUnknownKeycardDlgMsg", resourceCulture);
            }
        }
        
        internal static string KeyLogonWrongPinDlgMsg {
            get {
                return ResourceManager.GetString("KeyLogonWrongPinDlgMsg", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap Keydetector_Gate_128x128 {
            get {
                object obj = ResourceManager.GetObject("Keydetector_Gate_128x128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string LabelMerchandise {
            get {
                return ResourceManager.GetString("LabelMerchandise", resourceCulture);
            }
        }
        
        internal static string LabelOrderItemTypePackages {
            get {
                return ResourceManager.GetString("LabelOrderItemTypePackages", resourceCulture);
            }
        }
        
        internal static string LabelOrderItemTypeTickets {
            get {
                return ResourceManager.GetString("LabelOrderItemTypeTickets", resourceCulture);
            }
        }
        
        internal static string LabelSalesStatusBooked {
            get {
                return ResourceManager.GetString("LabelSalesStatusBooked", resourceCulture);
            }
        }
        
        internal static string LabelSalesStatusCanceled {
            get {
                return ResourceManager.GetString("LabelSalesStatusCanceled", resourceCulture);
            }
        }
        
        internal static string LabelSalesStatusPending {
            get {
                return ResourceManager.GetString("LabelSalesStatusPending", resourceCulture);
            }
        }
        
        internal static string Label_AdditionalProductTextInfo {
            get {
                return ResourceManager.GetString("Label_AdditionalProductTextInfo", resourceCulture);
            }
        }
        
        internal static string Label_ApplicationName {
            get {
                return ResourceManager.GetString("Label_ApplicationName", resourceCulture);
            }
        }
        
        internal static string Label_Client {
            get {
                return ResourceManager.GetString("Label_Client", resourceCulture);
            }
        }
        
        internal static string Label_ConfirmationNumber {
            get {
                return ResourceManager.GetString("Label_ConfirmationNumber", resourceCulture);
            }
        }
        
        internal static string Label_ConsumerCategory {
            get {
                return ResourceManager.GetString("Label_ConsumerCategory", resourceCulture);
            }
        }
        
        internal static string Label_Contractor {
            get {
                return ResourceManager.GetString("Label_Contractor", resourceCulture);
            }
        }
        
        internal static string Label_CopyrightNote {
            get {
                return ResourceManager.GetString("Label_CopyrightNote", resourceCulture);
            }
        }
        
        internal static string Label_Currency {
            get {
                return ResourceManager.GetString("Label_Currency", resourceCulture);
            }
        }
        
        internal static string Label_CurrentDateTime {
            get {
                return ResourceManager.GetString("Label_CurrentDateTime", resourceCulture);
            }
        }
        
        internal static string Label_Date {
            get {
                return ResourceManager.GetString("Label_Date", resourceCulture);
            }
        }
        
        internal static string Label_OrderDate {
            get {
                return ResourceManager.GetString("Label_OrderDate", resourceCulture);
            }
        }
        
        internal static string Label_OrderItemType {
            get {
                return ResourceManager.GetString("Label_OrderItemType", resourceCulture);
            }
        }
        
        internal static string Label_OrderNumber {
            get {
                return ResourceManager.GetString("Label_OrderNumber", resourceCulture);
            }
        }
        
        internal static string Label_POSInfo {
            get {
                return ResourceManager.GetString("Label_POSInfo", resourceCulture);
            }
        }
        
        internal static string Label_PackageTextInfo {
            get {
                return ResourceManager.GetString("Label_PackageTextInfo", resourceCulture);
            }
        }
        
        internal static string Label_PackagesFooter {
            get {
                return ResourceManager.GetString("Label_PackagesFooter", resourceCulture);
            }
        }
        
        internal static string Label_Page {
            get {
                return ResourceManager.GetString("Label_Page", resourceCulture);
            }
        }
        
        internal static string Label_Permission {
            get {
                return ResourceManager.GetString("Label_Permission", resourceCulture);
            }
        }
        
        internal static string Label_PointOfSale {
            get {
                return ResourceManager.GetString("Label_PointOfSale", resourceCulture);
            }
        }
        
        internal static string Label_Price {
            get {
                return ResourceManager.GetString("Label_Price", resourceCulture);
            }
        }
        
        internal static string Label_ProductCategory {
            get {
                return ResourceManager.GetString("Label_ProductCategory", resourceCulture);
            }
        }
        
        internal static string Label_ProductName {
            get {
                return ResourceManager.GetString("Label_ProductName", resourceCulture);
            }
        }
        
        internal static string Label_ProductionDate {
            get {
                return ResourceManager.GetString("Label_ProductionDate", resourceCulture);
            }
        }
        
        internal static string Label_Quantity {
            get {
                return ResourceManager.GetString("Label_Quantity", resourceCulture);
            }
        }
        
        internal static string Label_ReportExecutionTime {
            get {
                return ResourceManager.GetString("Label_ReportExecutionTime", resourceCulture);
            }
        }
        
        internal static string Label_SubTotal {
            get {
                return ResourceManager.GetString("Label_SubTotal", resourceCulture);
            }
        }
        
        internal static string Label_Sum {
            get {
                return ResourceManager.GetString("Label_Sum", resourceCulture);
            }
        }
        
        internal static string Label_TimeFrame {
            get {
                return ResourceManager.GetString("Label_TimeFrame", resourceCulture);
            }
        }
        
        internal static string Label_TimeRangeDelimiter {
            get {
                return ResourceManager.GetString("Label_TimeRangeDelimiter", resourceCulture);
            }
        }
        
        internal static string Label_Total {
            get {
                return ResourceManager.GetString("Label_Total", resourceCulture);
            }
        }
        
        internal static string Label_TransactionType {
            get {
                return ResourceManager.GetString("Label_TransactionType", resourceCulture);
            }
        }
        
        internal static string Label_UnitPrice {
            get {
                return ResourceManager.GetString("Label_UnitPrice", resourceCulture);
            }
        }
        
        internal static string Label_User {
            get {
                return ResourceManager.GetString("Label_User", resourceCulture);
            }
        }
        
        internal static string Label_VoucherNumber {
            get {
                return ResourceManager.GetString("Label_VoucherNumber", resourceCulture);
            }
        }
        
        internal static string LoadCatalogConversionErrorFileExtension {
            get {
                return ResourceManager.GetString("LoadCatalogConversionErrorFileExtension", resourceCulture);
            }
        }
        
        internal static string LoadCatalogConversionErrorFilePrefix {
            get {
                return ResourceManager.GetString("LoadCatalogConversionErrorFilePrefix", resourceCulture);
            }
        }
        
        internal static string LockerAutoAssignment_Header {
            get {
                return ResourceManager.GetString("LockerAutoAssignment_Header", resourceCulture);
            }
        }
        
        internal static string LockerAutoAssignment_Message {
            get {
                return ResourceManager.GetString("LockerAutoAssignment_Message", resourceCulture);
            }
        }
        
        internal static string MachineName {
            get {
                return ResourceManager.GetString("MachineName", resourceCulture);
            }
        }
        
        internal static string MailServer {
            get {
                return ResourceManager.GetString("MailServer", resourceCulture);
            }
        }
        
        internal static string MailSource {
            get {
                return ResourceManager.GetString("MailSource", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap ManualSerialnumberInput_128x128 {
            get {
                object obj = ResourceManager.GetObject("ManualSerialnumberInput_128x128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string MaximumItemsCountExceeded {
            get {
                return ResourceManager.GetString("MaximumItemsCountExceeded", resourceCulture);
            }
        }
        
        internal static string MaximumItemsCountExceededHeader {
            get {
                return ResourceManager.GetString("MaximumItemsCountExceededHeader", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap MenuButton {
            get {
                object obj = ResourceManager.GetObject("MenuButton", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MenuButtonSelected {
            get {
                object obj = ResourceManager.GetObject("MenuButtonSelected", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap MobileReaderGate_128x128 {
            get {
                object obj = ResourceManager.GetObject("MobileReaderGate_128x128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string MultipleEraseTicketDlg_CancelEraseTicket1 {
            get {
                return ResourceManager.GetString("MultipleEraseTicketDlg_CancelEraseTicket1", resourceCulture);
            }
        }
        
        internal static string MultipleEraseTicketDlg_CancelEraseTicket2 {
            get {
                return ResourceManager.GetString("MultipleEraseTicketDlg_CancelEraseTicket2", resourceCulture);
            }
        }
        
        internal static string MultipleEraseTicketDlg_ErrorStartTicketAction {
            get {
                return ResourceManager.GetString("MultipleEraseTicketDlg_ErrorStartTicketAction", resourceCulture);
            }
        }
        
        internal static string NewVersionAvailable {
            get {
                return ResourceManager.GetString("NewVersionAvailable", resourceCulture);
            }
        }
        
        internal static string NewVersionAvailableInfo {
            get {
                return ResourceManager.GetString("NewVersionAvailableInfo", resourceCulture);
            }
        }
        
        internal static string No {
            get {
                return ResourceManager.GetString("No", resourceCulture);
            }
        }
        
        internal static string NoNewVersionAvailable {
            get {
                return ResourceManager.GetString("NoNewVersionAvailable", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap NoPrinter_128x128 {
            get {
                object obj = ResourceManager.GetObject("NoPrinter_128x128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string NoUpdatePossible {
            get {
                return ResourceManager.GetString("NoUpdatePossible", resourceCulture);
            }
        }
        
        internal static string NoUpdatePossibleWindowsVersionOutdated {
            get {
                return ResourceManager.GetString("NoUpdatePossibleWindowsVersionOutdated", resourceCulture);
            }
        }
        
        internal static string NotCancelableReasonNote {
            get {
                return ResourceManager.GetString("NotCancelableReasonNote", resourceCulture);
            }
        }
        
        internal static string NotCancelableReasons_NoCancelationPriceFound {
            get {
                return ResourceManager.GetString("NotCancelableReasons_NoCancelationPriceFound", resourceCulture);
            }
        }
        
        internal static string NotCancelableReasons_NoSalesDataFound {
            get {
                return ResourceManager.GetString("NotCancelableReasons_NoSalesDataFound", resourceCulture);
            }
        }
        
        internal static string NotCancelableReasons_None {
            get {
                return ResourceManager.GetString("NotCancelableReasons_None", resourceCulture);
            }
        }
        
        internal static string NotCancelableReasons_TicketCanceled {
            get {
                return ResourceManager.GetString("NotCancelableReasons_TicketCanceled", resourceCulture);
            }
        }
        
        internal static string NotCancelableReasons_TicketConusmed {
            get {
                return ResourceManager.GetString("NotCancelableReasons_TicketConusmed", resourceCulture);
            }
        }
        
        internal static string NotCancelableReasons_TicketIsPackageItem {
            get {
                return ResourceManager.GetString("NotCancelableReasons_TicketIsPackageItem", resourceCulture);
            }
        }
        
        internal static string NotCancelableReasons_TicketIsSubItem {
            get {
                return ResourceManager.GetString("NotCancelableReasons_TicketIsSubItem", resourceCulture);
            }
        }
        
        internal static string NotCancelableReasons_TicketPossiblyUsed {
            get {
                return ResourceManager.GetString("NotCancelableReasons_TicketPossiblyUsed", resourceCulture);
            }
        }
        
        internal static string NotCancelableReasons_TicketSoldAtAnotherSalesChannel {
            get {
                return ResourceManager.GetString("NotCancelableReasons_TicketSoldAtAnotherSalesChannel", resourceCulture);
            }
        }
        
        internal static string NotCancelableReasons_TicketUsed {
            get {
                return ResourceManager.GetString("NotCancelableReasons_TicketUsed", resourceCulture);
            }
        }
        
        internal static string OSSVersion {
            get {
                return ResourceManager.GetString("OSSVersion", resourceCulture);
            }
        }
        
        internal static string OSVersion {
            get {
                return ResourceManager.GetString("OSVersion", resourceCulture);
            }
        }
        
        internal static string OposCashDesk {
            get {
                return ResourceManager.GetString("OposCashDesk", resourceCulture);
            }
        }
        
        internal static string OrderCorrected {
            get {
                return ResourceManager.GetString("OrderCorrected", resourceCulture);
            }
        }
        
        internal static string OrderCorrection {
            get {
                return ResourceManager.GetString("OrderCorrection", resourceCulture);
            }
        }
        
        internal static string PackageCancelationFailed {
            get {
                return ResourceManager.GetString("PackageCancelationFailed", resourceCulture);
            }
        }
        
        internal static string PackageCancelationFailedNotAllTicketsCanceled {
            get {
                return ResourceManager.GetString("PackageCancelationFailedNotAllTicketsCanceled", resourceCulture);
            }
        }
        
        internal static string PackageCancelationFailedOtherPackageTicketUsed {
            get {
                return ResourceManager.GetString("PackageCancelationFailedOtherPackageTicketUsed", resourceCulture);
            }
        }
        
        internal static string PackageCancelationFailedTicketAlreadyCanceled {
            get {
                return ResourceManager.GetString("PackageCancelationFailedTicketAlreadyCanceled", resourceCulture);
            }
        }
        
        internal static string PackageCancelationFailedTicketCancelationError {
            get {
                return ResourceManager.GetString("PackageCancelationFailedTicketCancelationError", resourceCulture);
            }
        }
        
        internal static string PackageCancelationFailedTicketNotFromPackage {
            get {
                return ResourceManager.GetString("PackageCancelationFailedTicketNotFromPackage", resourceCulture);
            }
        }
        
        internal static string PackageCancelationOk {
            get {
                return ResourceManager.GetString("PackageCancelationOk", resourceCulture);
            }
        }
        
        internal static string PickUp_ErrorReservationNumberIllegal {
            get {
                return ResourceManager.GetString("PickUp_ErrorReservationNumberIllegal", resourceCulture);
            }
        }
        
        internal static string PickUp_ErrorRetrievingReservations {
            get {
                return ResourceManager.GetString("PickUp_ErrorRetrievingReservations", resourceCulture);
            }
        }
        
        internal static string PickUp_ErrorRetrievingReservationsHeader {
            get {
                return ResourceManager.GetString("PickUp_ErrorRetrievingReservationsHeader", resourceCulture);
            }
        }
        
        internal static string PickUp_NoReservationFound {
            get {
                return ResourceManager.GetString("PickUp_NoReservationFound", resourceCulture);
            }
        }
        
        internal static string PickUp_NoReservationFoundHeader {
            get {
                return ResourceManager.GetString("PickUp_NoReservationFoundHeader", resourceCulture);
            }
        }
        
        internal static string PickUp_NoReservationNumberEntered {
            get {
                return ResourceManager.GetString("PickUp_NoReservationNumberEntered", resourceCulture);
            }
        }
        
        internal static string PickUp_NoReservationNumberEntered_Header {
            get {
                return ResourceManager.GetString("PickUp_NoReservationNumberEntered_Header", resourceCulture);
            }
        }
        
        internal static string PriceNotFoundError {
            get {
                return ResourceManager.GetString("PriceNotFoundError", resourceCulture);
            }
        }
        
        internal static string PriceNotFoundErrorQuestion {
            get {
                return ResourceManager.GetString("PriceNotFoundErrorQuestion", resourceCulture);
            }
        }
        
        internal static string PrintReceipt {
            get {
                return ResourceManager.GetString("PrintReceipt", resourceCulture);
            }
        }
        
        internal static string PrintShoppingBasket_Page {
            get {
                return ResourceManager.GetString("PrintShoppingBasket_Page", resourceCulture);
            }
        }
        
        internal static string PrintShoppingBasket_Printed {
            get {
                return ResourceManager.GetString("PrintShoppingBasket_Printed", resourceCulture);
            }
        }
        
        internal static string PrintShoppingBasket_ValidFrom {
            get {
                return ResourceManager.GetString("PrintShoppingBasket_ValidFrom", resourceCulture);
            }
        }
        
        internal static string PrinterType_CoderBasic {
            get {
                return ResourceManager.GetString("PrinterType_CoderBasic", resourceCulture);
            }
        }
        
        internal static string PrinterType_CoderLight {
            get {
                return ResourceManager.GetString("PrinterType_CoderLight", resourceCulture);
            }
        }
        
        internal static string PrinterType_CoderSimulator {
            get {
                return ResourceManager.GetString("PrinterType_CoderSimulator", resourceCulture);
            }
        }
        
        internal static string PrinterType_CoderSimulatorGUI {
            get {
                return ResourceManager.GetString("PrinterType_CoderSimulatorGUI", resourceCulture);
            }
        }
        
        internal static string PrinterType_CoderUnlimited {
            get {
                return ResourceManager.GetString("PrinterType_CoderUnlimited", resourceCulture);
            }
        }
        
        internal static string PrinterType_Cox70TDM {
            get {
                return ResourceManager.GetString("PrinterType_Cox70TDM", resourceCulture);
            }
        }
        
        internal static string PrinterType_Cox70TX {
            get {
                return ResourceManager.GetString("PrinterType_Cox70TX", resourceCulture);
            }
        }
        
        internal static string PrinterType_KeyDetector {
            get {
                return ResourceManager.GetString("PrinterType_KeyDetector", resourceCulture);
            }
        }
        
        internal static string PrinterType_KeyDetector_Gate {
            get {
                return ResourceManager.GetString("PrinterType_KeyDetector_Gate", resourceCulture);
            }
        }
        
        internal static string PrinterType_ManualSerialNumberInputDevice {
            get {
                return ResourceManager.GetString("PrinterType_ManualSerialNumberInputDevice", resourceCulture);
            }
        }
        
        internal static string PrinterType_MobileReader_Gate {
            get {
                return ResourceManager.GetString("PrinterType_MobileReader_Gate", resourceCulture);
            }
        }
        
        internal static string PrinterType_None {
            get {
                return ResourceManager.GetString("PrinterType_None", resourceCulture);
            }
        }
        
        internal static string PrinterType_OPOS {
            get {
                return ResourceManager.GetString("PrinterType_OPOS", resourceCulture);
            }
        }
        
        internal static string PrinterType_WindowsPrinter {
            get {
                return ResourceManager.GetString("PrinterType_WindowsPrinter", resourceCulture);
            }
        }
        
        internal static string Product {
            get {
                return ResourceManager.GetString("Product", resourceCulture);
            }
        }
        
        internal static string ProductCannotBeIssuedAsETicket {
            get {
                return ResourceManager.GetString("ProductCannotBeIssuedAsETicket", resourceCulture);
            }
        }
        
        internal static string ProductForReservationNotFound_Header {
            get {
                return ResourceManager.GetString("ProductForReservationNotFound_Header", resourceCulture);
            }
        }
        
        internal static string ProductForReservationNotFound_Message {
            get {
                return ResourceManager.GetString("ProductForReservationNotFound_Message", resourceCulture);
            }
        }
        
        internal static string ProductVersion {
            get {
                return ResourceManager.GetString("ProductVersion", resourceCulture);
            }
        }
        
        internal static string ProductionCanceledByUser {
            get {
                return ResourceManager.GetString("ProductionCanceledByUser", resourceCulture);
            }
        }
        
        internal static string ProductionError {
            get {
                return ResourceManager.GetString("ProductionError", resourceCulture);
            }
        }
        
        internal static string ProductionIncomplete2ShoppingBasketInvalid {
            get {
                return ResourceManager.GetString("ProductionIncomplete2ShoppingBasketInvalid", resourceCulture);
            }
        }
        
        internal static string ReadTicketDlg_CancelTicketOrderItemFailed {
            get {
                return ResourceManager.GetString("ReadTicketDlg_CancelTicketOrderItemFailed", resourceCulture);
            }
        }
        
        internal static string ReadTicketDlg_DtaBusyError {
            get {
                return ResourceManager.GetString("ReadTicketDlg_DtaBusyError", resourceCulture);
            }
        }
        
        internal static string ReadTicketDlg_ErrorStartTicketAction {
            get {
                return ResourceManager.GetString("ReadTicketDlg_ErrorStartTicketAction", resourceCulture);
            }
        }
        
        internal static string ReadTicketDlg_GetPermissionsOrOrdersError {
            get {
                return ResourceManager.GetString("ReadTicketDlg_GetPermissionsOrOrdersError", resourceCulture);
            }
        }
        
        internal static string ReadTicketDlg_PendingPermissionNoHistory {
            get {
                return ResourceManager.GetString("ReadTicketDlg_PendingPermissionNoHistory", resourceCulture);
            }
        }
        
        internal static string ReadTicketDlg_PermissionHistoryError {
            get {
                return ResourceManager.GetString("ReadTicketDlg_PermissionHistoryError", resourceCulture);
            }
        }
        
        internal static string ReadTicketDlg_PermissionHistoryNotFoundForPermission {
            get {
                return ResourceManager.GetString("ReadTicketDlg_PermissionHistoryNotFoundForPermission", resourceCulture);
            }
        }
        
        internal static string ReadTicketDlg_PermissionNoFound {
            get {
                return ResourceManager.GetString("ReadTicketDlg_PermissionNoFound", resourceCulture);
            }
        }
        
        internal static string ReadTicketDlg_PermissionRetrievalError {
            get {
                return ResourceManager.GetString("ReadTicketDlg_PermissionRetrievalError", resourceCulture);
            }
        }
        
        internal static string ReadTicketDlg_PermissionTimeOut {
            get {
                return ResourceManager.GetString("ReadTicketDlg_PermissionTimeOut", resourceCulture);
            }
        }
        
        internal static string ReadTicketDlg_TicketCancelationError {
            get {
                return ResourceManager.GetString("ReadTicketDlg_TicketCancelationError", resourceCulture);
            }
        }
        
        internal static string ReadTicketDlg_TicketCancelation_KeycardOnExternal_Line1 {
            get {
                return ResourceManager.GetString("ReadTicketDlg_TicketCancelation_KeycardOnExternal_Line1", resourceCulture);
            }
        }
        
        internal static string ReadTicketDlg_TicketCancelation_KeycardOnExternal_Line2 {
            get {
                return ResourceManager.GetString("ReadTicketDlg_TicketCancelation_KeycardOnExternal_Line2", resourceCulture);
            }
        }
        
        internal static string ReadTicketDlg_TicketCancelation_KeycardOnExternal_Line3 {
            get {
                return ResourceManager.GetString("ReadTicketDlg_TicketCancelation_KeycardOnExternal_Line3", resourceCulture);
            }
        }
        
        internal static string ReadTicketDlg_TicketCancelation_KeycardStillOnExternal {
            get {
                return ResourceManager.GetString("ReadTicketDlg_TicketCancelation_KeycardStillOnExternal", resourceCulture);
            }
        }
        
        internal static string ReadTicketDlg_TicketCancelation_TicketRelocatingError {
            get {
                return ResourceManager.GetString("ReadTicketDlg_TicketCancelation_TicketRelocatingError", resourceCulture);
            }
        }
        
        internal static string ReadTicketDlg_TicketCancelation_WrongDataCarrier {
            get {
                return ResourceManager.GetString("ReadTicketDlg_TicketCancelation_WrongDataCarrier", resourceCulture);
            }
        }
        
        internal static string ReadTicketReadDataCarrierOnly {
            get {
                return ResourceManager.GetString("ReadTicketReadDataCarrierOnly", resourceCulture);
            }
        }
        
        internal static string ReadTicketReadOnlineDataCount {
            get {
                return ResourceManager.GetString("ReadTicketReadOnlineDataCount", resourceCulture);
            }
        }
        
        internal static string ReceiptNoteCaption {
            get {
                return ResourceManager.GetString("ReceiptNoteCaption", resourceCulture);
            }
        }
        
        internal static string ReceiptTemplateBookingInfoWithoutTaxes {
            get {
                return ResourceManager.GetString("ReceiptTemplateBookingInfoWithoutTaxes", resourceCulture);
            }
        }
        
        internal static string ReceiptTemplateContractor {
            get {
                return ResourceManager.GetString("ReceiptTemplateContractor", resourceCulture);
            }
        }
        
        internal static string ReceiptTemplateContractorWithoutTaxes {
            get {
                return ResourceManager.GetString("ReceiptTemplateContractorWithoutTaxes", resourceCulture);
            }
        }
        
        internal static string ReceiptTemplateDefault {
            get {
                return ResourceManager.GetString("ReceiptTemplateDefault", resourceCulture);
            }
        }
        
        internal static string ReceiptTemplateSmall {
            get {
                return ResourceManager.GetString("ReceiptTemplateSmall", resourceCulture);
            }
        }
        
        internal static string ReceiptTemplateWithoutPrices {
            get {
                return ResourceManager.GetString("ReceiptTemplateWithoutPrices", resourceCulture);
            }
        }
        
        internal static string ReceiptTemplateWithoutTax {
            get {
                return ResourceManager.GetString("ReceiptTemplateWithoutTax", resourceCulture);
            }
        }
        
        internal static string RemoteProductionMode {
            get {
                return ResourceManager.GetString("RemoteProductionMode", resourceCulture);
            }
        }
        
        internal static string RemoteProductionModeFetchingPriceList {
            get {
                return ResourceManager.GetString("RemoteProductionModeFetchingPriceList", resourceCulture);
            }
        }
        
        internal static string ReportSalesDetail {
            get {
                return ResourceManager.GetString("ReportSalesDetail", resourceCulture);
            }
        }
        
        internal static string ReportSalesDetailUser {
            get {
                return ResourceManager.GetString("ReportSalesDetailUser", resourceCulture);
            }
        }
        
        internal static string ReportSalesTotal {
            get {
                return ResourceManager.GetString("ReportSalesTotal", resourceCulture);
            }
        }
        
        internal static string ReportTransactionListDubious2 {
            get {
                return ResourceManager.GetString("ReportTransactionListDubious2", resourceCulture);
            }
        }
        
        internal static string ReportTransactionListProduction {
            get {
                return ResourceManager.GetString("ReportTransactionListProduction", resourceCulture);
            }
        }
        
        internal static string ReportTransactionListStandard2 {
            get {
                return ResourceManager.GetString("ReportTransactionListStandard2", resourceCulture);
            }
        }
        
        internal static string ReportViewerBack {
            get {
                return ResourceManager.GetString("ReportViewerBack", resourceCulture);
            }
        }
        
        internal static string ReportViewerChangeCredentials {
            get {
                return ResourceManager.GetString("ReportViewerChangeCredentials", resourceCulture);
            }
        }
        
        internal static string ReportViewerCurrentPage {
            get {
                return ResourceManager.GetString("ReportViewerCurrentPage", resourceCulture);
            }
        }
        
        internal static string ReportViewerExport {
            get {
                return ResourceManager.GetString("ReportViewerExport", resourceCulture);
            }
        }
        
        internal static string ReportViewerFalse {
            get {
                return ResourceManager.GetString("ReportViewerFalse", resourceCulture);
            }
        }
        
        internal static string ReportViewerFind {
            get {
                return ResourceManager.GetString("ReportViewerFind", resourceCulture);
            }
        }
        
        internal static string ReportViewerFirstPage {
            get {
                return ResourceManager.GetString("ReportViewerFirstPage", resourceCulture);
            }
        }
        
        internal static string ReportViewerLastPage {
            get {
                return ResourceManager.GetString("ReportViewerLastPage", resourceCulture);
            }
        }
        
        internal static string ReportViewerNext {
            get {
                return ResourceManager.GetString("ReportViewerNext", resourceCulture);
            }
        }
        
        internal static string ReportViewerNextPage {
            get {
                return ResourceManager.GetString("ReportViewerNextPage", resourceCulture);
            }
        }
        
        internal static string ReportViewerNoMoreMatches {
            get {
                return ResourceManager.GetString("ReportViewerNoMoreMatches", resourceCulture);
            }
        }
        
        internal static string ReportViewerNull {
            get {
                return ResourceManager.GetString("ReportViewerNull", resourceCulture);
            }
        }
        
        internal static string ReportViewerOf {
            get {
                return ResourceManager.GetString("ReportViewerOf", resourceCulture);
            }
        }
        
        internal static string ReportViewerPageSetup {
            get {
                return ResourceManager.GetString("ReportViewerPageSetup", resourceCulture);
            }
        }
        
        internal static string ReportViewerPageWidth {
            get {
                return ResourceManager.GetString("ReportViewerPageWidth", resourceCulture);
            }
        }
        
        internal static string ReportViewerParameterArea {
            get {
                return ResourceManager.GetString("ReportViewerParameterArea", resourceCulture);
            }
        }
        
        internal static string ReportViewerPasswordPrompt {
            get {
                return ResourceManager.GetString("ReportViewerPasswordPrompt", resourceCulture);
            }
        }
        
        internal static string ReportViewerPreviousPage {
            get {
                return ResourceManager.GetString("ReportViewerPreviousPage", resourceCulture);
            }
        }
        
        internal static string ReportViewerPrint {
            get {
                return ResourceManager.GetString("ReportViewerPrint", resourceCulture);
            }
        }
        
        internal static string ReportViewerPrintLayout {
            get {
                return ResourceManager.GetString("ReportViewerPrintLayout", resourceCulture);
            }
        }
        
        internal static string ReportViewerProgress {
            get {
                return ResourceManager.GetString("ReportViewerProgress", resourceCulture);
            }
        }
        
        internal static string ReportViewerRefresh {
            get {
                return ResourceManager.GetString("ReportViewerRefresh", resourceCulture);
            }
        }
        
        internal static string ReportViewerSearchText {
            get {
                return ResourceManager.GetString("ReportViewerSearchText", resourceCulture);
            }
        }
        
        internal static string ReportViewerSelectAValue {
            get {
                return ResourceManager.GetString("ReportViewerSelectAValue", resourceCulture);
            }
        }
        
        internal static string ReportViewerSelectAll {
            get {
                return ResourceManager.GetString("ReportViewerSelectAll", resourceCulture);
            }
        }
        
        internal static string ReportViewerShowOrHideDocumentMap {
            get {
                return ResourceManager.GetString("ReportViewerShowOrHideDocumentMap", resourceCulture);
            }
        }
        
        internal static string ReportViewerStop {
            get {
                return ResourceManager.GetString("ReportViewerStop", resourceCulture);
            }
        }
        
        internal static string ReportViewerTextNotFound {
            get {
                return ResourceManager.GetString("ReportViewerTextNotFound", resourceCulture);
            }
        }
        
        internal static string ReportViewerTotalPages {
            get {
                return ResourceManager.GetString("ReportViewerTotalPages", resourceCulture);
            }
        }
        
        internal static string ReportViewerTrue {
            get {
                return ResourceManager.GetString("ReportViewerTrue", resourceCulture);
            }
        }
        
        internal static string ReportViewerUsername {
            get {
                return ResourceManager.GetString("ReportViewerUsername", resourceCulture);
            }
        }
        
        internal static string ReportViewerViewReport {
            get {
                return ResourceManager.GetString("ReportViewerViewReport", resourceCulture);
            }
        }
        
        internal static string ReportViewerWholePage {
            get {
                return ResourceManager.GetString("ReportViewerWholePage", resourceCulture);
            }
        }
        
        internal static string ReportViewerZoom {
            get {
                return ResourceManager.GetString("ReportViewerZoom", resourceCulture);
            }
        }
        
        internal static string ReportViewerZoomControl {
            get {
                return ResourceManager.GetString("ReportViewerZoomControl", resourceCulture);
            }
        }
        
        internal static string ReservationBulkProduction {
            get {
                return ResourceManager.GetString("ReservationBulkProduction", resourceCulture);
            }
        }
        
        internal static string ReservationWithLockerProductionError {
            get {
                return ResourceManager.GetString("ReservationWithLockerProductionError", resourceCulture);
            }
        }
        
        internal static string ReservationWithLockerProductionHeader {
            get {
                return ResourceManager.GetString("ReservationWithLockerProductionHeader", resourceCulture);
            }
        }
        
        internal static string ReservationWithManualSerialNumberInputDevice {
            get {
                return ResourceManager.GetString("ReservationWithManualSerialNumberInputDevice", resourceCulture);
            }
        }
        
        internal static string ReservationWithManualSerialNumberInputDeviceHeader {
            get {
                return ResourceManager.GetString("ReservationWithManualSerialNumberInputDeviceHeader", resourceCulture);
            }
        }
        
        internal static string Reserve {
            get {
                return ResourceManager.GetString("Reserve", resourceCulture);
            }
        }
        
        internal static string ResetShoppingBasketDlg_Header {
            get {
                return ResourceManager.GetString("ResetShoppingBasketDlg_Header", resourceCulture);
            }
        }
        
        internal static string ResetShoppingBasketDlg_Text {
            get {
                return ResourceManager.GetString("ResetShoppingBasketDlg_Text", resourceCulture);
            }
        }
        
        internal static string RestartDlg_Header {
            get {
                return ResourceManager.GetString("RestartDlg_Header", resourceCulture);
            }
        }
        
        internal static string RestartDlg_Message {
            get {
                return ResourceManager.GetString("RestartDlg_Message", resourceCulture);
            }
        }
        
        internal static string SMTPServer {
            get {
                return ResourceManager.GetString("SMTPServer", resourceCulture);
            }
        }
        
        internal static string SalesStatusEnumBooked {
            get {
                return ResourceManager.GetString("SalesStatusEnumBooked", resourceCulture);
            }
        }
        
        internal static string SalesStatusEnumBookedAndRejected {
            get {
                return ResourceManager.GetString("SalesStatusEnumBookedAndRejected", resourceCulture);
            }
        }
        
        internal static string SalesStatusEnumBookedAndTransfered {
            get {
                return ResourceManager.GetString("SalesStatusEnumBookedAndTransfered", resourceCulture);
            }
        }
        
        internal static string SalesStatusEnumCanceled {
            get {
                return ResourceManager.GetString("SalesStatusEnumCanceled", resourceCulture);
            }
        }
        
        internal static string SalesStatusEnumCanceledAndRejected {
            get {
                return ResourceManager.GetString("SalesStatusEnumCanceledAndRejected", resourceCulture);
            }
        }
        
        internal static string SalesStatusEnumCanceledAndTransfered {
            get {
                return ResourceManager.GetString("SalesStatusEnumCanceledAndTransfered", resourceCulture);
            }
        }
        
        internal static string SalesStatusEnumCorrected {
            get {
                return ResourceManager.GetString("SalesStatusEnumCorrected", resourceCulture);
            }
        }
        
        internal static string SalesStatusEnumPending {
            get {
                return ResourceManager.GetString("SalesStatusEnumPending", resourceCulture);
            }
        }
        
        internal static string SendTracefileSentOKHeader {
            get {
                return ResourceManager.GetString("SendTracefileSentOKHeader", resourceCulture);
            }
        }
        
        internal static string SendTracefileSentOkMessage {
            get {
                return ResourceManager.GetString("SendTracefileSentOkMessage", resourceCulture);
            }
        }
        
        internal static string Server {
            get {
                return ResourceManager.GetString("Server", resourceCulture);
            }
        }
        
        internal static string ServerNotifyColumnDescription {
            get {
                return ResourceManager.GetString("ServerNotifyColumnDescription", resourceCulture);
            }
        }
        
        internal static string ServerNotifyColumnIsProcessed {
            get {
                return ResourceManager.GetString("ServerNotifyColumnIsProcessed", resourceCulture);
            }
        }
        
        internal static string ServerNotifyColumnName {
            get {
                return ResourceManager.GetString("ServerNotifyColumnName", resourceCulture);
            }
        }
        
        internal static string ServerNotifyColumnTimeStamp {
            get {
                return ResourceManager.GetString("ServerNotifyColumnTimeStamp", resourceCulture);
            }
        }
        
        internal static string ServerNotifyErrorInfoText {
            get {
                return ResourceManager.GetString("ServerNotifyErrorInfoText", resourceCulture);
            }
        }
        
        internal static string ServerNotifyWarningInfoText {
            get {
                return ResourceManager.GetString("ServerNotifyWarningInfoText", resourceCulture);
            }
        }
        
        internal static string ShoppingBasketRecentTransactions {
            get {
                return ResourceManager.GetString("ShoppingBasketRecentTransactions", resourceCulture);
            }
        }
        
        internal static string ShoppingBasketTotal {
            get {
                return ResourceManager.GetString("ShoppingBasketTotal", resourceCulture);
            }
        }
        
        internal static string ShoppingBasket_DeleteOrEditHint {
            get {
                return ResourceManager.GetString("ShoppingBasket_DeleteOrEditHint", resourceCulture);
            }
        }
        
        internal static string ShopppingBasketMenuItemOpenInTransactionsView {
            get {
                return ResourceManager.GetString("ShopppingBasketMenuItemOpenInTransactionsView", resourceCulture);
            }
        }
        
        internal static string ShopppingBasketMenuItemPrintPostReceipt {
            get {
                return ResourceManager.GetString("ShopppingBasketMenuItemPrintPostReceipt", resourceCulture);
            }
        }
        
        internal static string ShutdownDlg_Header {
            get {
                return ResourceManager.GetString("ShutdownDlg_Header", resourceCulture);
            }
        }
        
        internal static string ShutdownDlg_Message {
            get {
                return ResourceManager.GetString("ShutdownDlg_Message", resourceCulture);
            }
        }
        
        internal static string StopRemoteDlg_Header {
            get {
                return ResourceManager.GetString("StopRemoteDlg_Header", resourceCulture);
            }
        }
        
        internal static string StopRemoteDlg_Message {
            get {
                return ResourceManager.GetString("StopRemoteDlg_Message", resourceCulture);
            }
        }
        
        internal static string SupportEmail {
            get {
                return ResourceManager.GetString("SupportEmail", resourceCulture);
            }
        }
        
        internal static string TicketCancelationError {
            get {
                return ResourceManager.GetString("TicketCancelationError", resourceCulture);
            }
        }
        
        internal static string TicketCancelationErrorQuestion {
            get {
                return ResourceManager.GetString("TicketCancelationErrorQuestion", resourceCulture);
            }
        }
        
        internal static string TimeCheckLocalTimeDifference {
            get {
                return ResourceManager.GetString("TimeCheckLocalTimeDifference", resourceCulture);
            }
        }
        
        internal static string TimeCheckMinutes {
            get {
                return ResourceManager.GetString("TimeCheckMinutes", resourceCulture);
            }
        }
        
        internal static string TimeCheckServerTime {
            get {
                return ResourceManager.GetString("TimeCheckServerTime", resourceCulture);
            }
        }
        
        internal static string Timezone {
            get {
                return ResourceManager.GetString("Timezone", resourceCulture);
            }
        }
        
        internal static string TracelevelError {
            get {
                return ResourceManager.GetString("TracelevelError", resourceCulture);
            }
        }
        
        internal static string TracelevelErrorDescription {
            get {
                return ResourceManager.GetString("TracelevelErrorDescription", resourceCulture);
            }
        }
        
        internal static string TracelevelInfo {
            get {
                return ResourceManager.GetString("TracelevelInfo", resourceCulture);
            }
        }
        
        internal static string TracelevelInfoDescription {
            get {
                return ResourceManager.GetString("TracelevelInfoDescription", resourceCulture);
            }
        }
        
        internal static string TracelevelVerbose {
            get {
                return ResourceManager.GetString("TracelevelVerbose", resourceCulture);
            }
        }
        
        internal static string TracelevelVerboseDescription {
            get {
                return ResourceManager.GetString("TracelevelVerboseDescription", resourceCulture);
            }
        }
        
        internal static string TracelevelWarning {
            get {
                return ResourceManager.GetString("TracelevelWarning", resourceCulture);
            }
        }
        
        internal static string TracelevelWarningDescription {
            get {
                return ResourceManager.GetString("TracelevelWarningDescription", resourceCulture);
            }
        }
        
        internal static string TransactionHistory {
            get {
                return ResourceManager.GetString("TransactionHistory", resourceCulture);
            }
        }
        
        internal static string TryToChangeConfigButShoppingBasketNotEmpty {
            get {
                return ResourceManager.GetString("TryToChangeConfigButShoppingBasketNotEmpty", resourceCulture);
            }
        }
        
        internal static string UID {
            get {
                return ResourceManager.GetString("UID", resourceCulture);
            }
        }
        
        internal static string Unknown {
            get {
                return ResourceManager.GetString("Unknown", resourceCulture);
            }
        }
        
        internal static string UpdateUri {
            get {
                return ResourceManager.GetString("UpdateUri", resourceCulture);
            }
        }
        
        internal static string User {
            get {
                return ResourceManager.GetString("User", resourceCulture);
            }
        }
        
        internal static string Version {
            get {
                return ResourceManager.GetString("Version", resourceCulture);
            }
        }
        
        internal static string VintageConsumerCategory {
            get {
                return ResourceManager.GetString("VintageConsumerCategory", resourceCulture);
            }
        }
        
        internal static string VintageOposAdditionalProduct {
            get {
                return ResourceManager.GetString("VintageOposAdditionalProduct", resourceCulture);
            }
        }
        
        internal static string VintageOposAdditionalProducts {
            get {
                return ResourceManager.GetString("VintageOposAdditionalProducts", resourceCulture);
            }
        }
        
        internal static string VintageOposCanceled {
            get {
                return ResourceManager.GetString("VintageOposCanceled", resourceCulture);
            }
        }
        
        internal static string VintageOposDataCarrier {
            get {
                return ResourceManager.GetString("VintageOposDataCarrier", resourceCulture);
            }
        }
        
        internal static string VintageOposDcPossiblyUsed {
            get {
                return ResourceManager.GetString("VintageOposDcPossiblyUsed", resourceCulture);
            }
        }
        
        internal static string VintageOposLockerNumber {
            get {
                return ResourceManager.GetString("VintageOposLockerNumber", resourceCulture);
            }
        }
        
        internal static string VintageOposNoPermissionDataFound {
            get {
                return ResourceManager.GetString("VintageOposNoPermissionDataFound", resourceCulture);
            }
        }
        
        internal static string VintageOposPackageItems {
            get {
                return ResourceManager.GetString("VintageOposPackageItems", resourceCulture);
            }
        }
        
        internal static string VintageOposPackageQuantityFrom {
            get {
                return ResourceManager.GetString("VintageOposPackageQuantityFrom", resourceCulture);
            }
        }
        
        internal static string VintageOposPackageQuantityFromTo {
            get {
                return ResourceManager.GetString("VintageOposPackageQuantityFromTo", resourceCulture);
            }
        }
        
        internal static string VintageOposPackageQuantityTo {
            get {
                return ResourceManager.GetString("VintageOposPackageQuantityTo", resourceCulture);
            }
        }
        
        internal static string VintageOposPermission {
            get {
                return ResourceManager.GetString("VintageOposPermission", resourceCulture);
            }
        }
        
        internal static string VintageOposPermissionBlocked {
            get {
                return ResourceManager.GetString("VintageOposPermissionBlocked", resourceCulture);
            }
        }
        
        internal static string VintageOposPermissionSerialnumber {
            get {
                return ResourceManager.GetString("VintageOposPermissionSerialnumber", resourceCulture);
            }
        }
        
        internal static string VintageOposPrice {
            get {
                return ResourceManager.GetString("VintageOposPrice", resourceCulture);
            }
        }
        
        internal static string VintageOposProduct {
            get {
                return ResourceManager.GetString("VintageOposProduct", resourceCulture);
            }
        }
        
        internal static string VintageOposQuantity {
            get {
                return ResourceManager.GetString("VintageOposQuantity", resourceCulture);
            }
        }
        
        internal static string VintageOposReadingTicket {
            get {
                return ResourceManager.GetString("VintageOposReadingTicket", resourceCulture);
            }
        }
        
        internal static string VintageOposReservation {
            get {
                return ResourceManager.GetString("VintageOposReservation", resourceCulture);
            }
        }
        
        internal static string VintageOposUnitPrice {
            get {
                return ResourceManager.GetString("VintageOposUnitPrice", resourceCulture);
            }
        }
        
        internal static string VintageOposUnknown {
            get {
                return ResourceManager.GetString("VintageOposUnknown", resourceCulture);
            }
        }
        
        internal static string VintageOposUnused {
            get {
                return ResourceManager.GetString("VintageOposUnused", resourceCulture);
            }
        }
        
        internal static string VintageOposUsed {
            get {
                return ResourceManager.GetString("VintageOposUsed", resourceCulture);
            }
        }
        
        internal static string VintageOpos_AddToReservationError {
            get {
                return ResourceManager.GetString("VintageOpos_AddToReservationError", resourceCulture);
            }
        }
        
        internal static string VintageOpos_AddToReservationErrorHeader {
            get {
                return ResourceManager.GetString("VintageOpos_AddToReservationErrorHeader", resourceCulture);
            }
        }
        
        internal static string VintageOpos_AvailablityCheckNotPossible {
            get {
                return ResourceManager.GetString("VintageOpos_AvailablityCheckNotPossible", resourceCulture);
            }
        }
        
        internal static string VintageOpos_BulkReservationText {
            get {
                return ResourceManager.GetString("VintageOpos_BulkReservationText", resourceCulture);
            }
        }
        
        internal static string VintageOpos_CancelPackage {
            get {
                return ResourceManager.GetString("VintageOpos_CancelPackage", resourceCulture);
            }
        }
        
        internal static string VintageOpos_CancelTicket {
            get {
                return ResourceManager.GetString("VintageOpos_CancelTicket", resourceCulture);
            }
        }
        
        internal static string VintageOpos_DepotTicket {
            get {
                return ResourceManager.GetString("VintageOpos_DepotTicket", resourceCulture);
            }
        }
        
        internal static string VintageOpos_Home {
            get {
                return ResourceManager.GetString("VintageOpos_Home", resourceCulture);
            }
        }
        
        internal static string VintageOpos_NoProductAvailableForTimePeriod {
            get {
                return ResourceManager.GetString("VintageOpos_NoProductAvailableForTimePeriod", resourceCulture);
            }
        }
        
        internal static string VintageOpos_NoProductAvailableForTimePeriodAnyMore {
            get {
                return ResourceManager.GetString("VintageOpos_NoProductAvailableForTimePeriodAnyMore", resourceCulture);
            }
        }
        
        internal static string VintageOpos_NotEnoughProductsAvailableForTimePeriod {
            get {
                return ResourceManager.GetString("VintageOpos_NotEnoughProductsAvailableForTimePeriod", resourceCulture);
            }
        }
        
        internal static string VintageOpos_OnlyWholePackageCanBeCancelled {
            get {
                return ResourceManager.GetString("VintageOpos_OnlyWholePackageCanBeCancelled", resourceCulture);
            }
        }
        
        internal static string VintageOpos_PointValue {
            get {
                return ResourceManager.GetString("VintageOpos_PointValue", resourceCulture);
            }
        }
        
        internal static string VintageOpos_PoolsAll {
            get {
                return ResourceManager.GetString("VintageOpos_PoolsAll", resourceCulture);
            }
        }
        
        internal static string VintageOpos_PriceCalculationChange {
            get {
                return ResourceManager.GetString("VintageOpos_PriceCalculationChange", resourceCulture);
            }
        }
        
        internal static string VintageOpos_PriceCalculationChangeHeader {
            get {
                return ResourceManager.GetString("VintageOpos_PriceCalculationChangeHeader", resourceCulture);
            }
        }
        
        internal static string VintageOpos_PriceCalculationError {
            get {
                return ResourceManager.GetString("VintageOpos_PriceCalculationError", resourceCulture);
            }
        }
        
        internal static string VintageOpos_PriceCalculationErrorHeader {
            get {
                return ResourceManager.GetString("VintageOpos_PriceCalculationErrorHeader", resourceCulture);
            }
        }
        
        internal static string VintageOpos_Produce {
            get {
                return ResourceManager.GetString("VintageOpos_Produce", resourceCulture);
            }
        }
        
        internal static string VintageOpos_ProduceAll {
            get {
                return ResourceManager.GetString("VintageOpos_ProduceAll", resourceCulture);
            }
        }
        
        internal static string VintageOpos_ProductNotAvailable {
            get {
                return ResourceManager.GetString("VintageOpos_ProductNotAvailable", resourceCulture);
            }
        }
        
        internal static string VintageOpos_ProductReservation {
            get {
                return ResourceManager.GetString("VintageOpos_ProductReservation", resourceCulture);
            }
        }
        
        internal static string VintageOpos_ProductReservationFailed {
            get {
                return ResourceManager.GetString("VintageOpos_ProductReservationFailed", resourceCulture);
            }
        }
        
        internal static string VintageOpos_Reset {
            get {
                return ResourceManager.GetString("VintageOpos_Reset", resourceCulture);
            }
        }
        
        internal static string VintageOpos_ShoppingBasketPreview {
            get {
                return ResourceManager.GetString("VintageOpos_ShoppingBasketPreview", resourceCulture);
            }
        }
        
        internal static string VintageOpos_ToolTip_Cancelation {
            get {
                return ResourceManager.GetString("VintageOpos_ToolTip_Cancelation", resourceCulture);
            }
        }
        
        internal static string VintageOpos_ToolTip_ChangeClient {
            get {
                return ResourceManager.GetString("VintageOpos_ToolTip_ChangeClient", resourceCulture);
            }
        }
        
        internal static string VintageOpos_ToolTip_Configuration {
            get {
                return ResourceManager.GetString("VintageOpos_ToolTip_Configuration", resourceCulture);
            }
        }
        
        internal static string VintageOpos_ToolTip_Contact {
            get {
                return ResourceManager.GetString("VintageOpos_ToolTip_Contact", resourceCulture);
            }
        }
        
        internal static string VintageOpos_ToolTip_DeleteImprint {
            get {
                return ResourceManager.GetString("VintageOpos_ToolTip_DeleteImprint", resourceCulture);
            }
        }
        
        internal static string VintageOpos_ToolTip_DeleteImprintBatch {
            get {
                return ResourceManager.GetString("VintageOpos_ToolTip_DeleteImprintBatch", resourceCulture);
            }
        }
        
        internal static string VintageOpos_ToolTip_EjectTicket {
            get {
                return ResourceManager.GetString("VintageOpos_ToolTip_EjectTicket", resourceCulture);
            }
        }
        
        internal static string VintageOpos_ToolTip_Exit {
            get {
                return ResourceManager.GetString("VintageOpos_ToolTip_Exit", resourceCulture);
            }
        }
        
        internal static string VintageOpos_ToolTip_Home {
            get {
                return ResourceManager.GetString("VintageOpos_ToolTip_Home", resourceCulture);
            }
        }
        
        internal static string VintageOpos_ToolTip_ManualTicketFeed {
            get {
                return ResourceManager.GetString("VintageOpos_ToolTip_ManualTicketFeed", resourceCulture);
            }
        }
        
        internal static string VintageOpos_ToolTip_PickUp {
            get {
                return ResourceManager.GetString("VintageOpos_ToolTip_PickUp", resourceCulture);
            }
        }
        
        internal static string VintageOpos_ToolTip_PredeleteTicket {
            get {
                return ResourceManager.GetString("VintageOpos_ToolTip_PredeleteTicket", resourceCulture);
            }
        }
        
        internal static string VintageOpos_ToolTip_PrintShoppingBasket {
            get {
                return ResourceManager.GetString("VintageOpos_ToolTip_PrintShoppingBasket", resourceCulture);
            }
        }
        
        internal static string VintageOpos_ToolTip_Reports {
            get {
                return ResourceManager.GetString("VintageOpos_ToolTip_Reports", resourceCulture);
            }
        }
        
        internal static string VintageOpos_ToolTip_TransactionHistory {
            get {
                return ResourceManager.GetString("VintageOpos_ToolTip_TransactionHistory", resourceCulture);
            }
        }
        
        internal static string VintageOpos_Tooltip_CanBeIssuedAsETicket {
            get {
                return ResourceManager.GetString("VintageOpos_Tooltip_CanBeIssuedAsETicket", resourceCulture);
            }
        }
        
        internal static string VintageOpos_Tooltip_CanBeIssuedAsMobileFlowTicket {
            get {
                return ResourceManager.GetString("VintageOpos_Tooltip_CanBeIssuedAsMobileFlowTicket", resourceCulture);
            }
        }
        
        internal static string VintageOpos_ValidFrom {
            get {
                return ResourceManager.GetString("VintageOpos_ValidFrom", resourceCulture);
            }
        }
        
        internal static string VintageOpos_Value {
            get {
                return ResourceManager.GetString("VintageOpos_Value", resourceCulture);
            }
        }
        
        internal static string VintgeOpos_RemoveOrderLine {
            get {
                return ResourceManager.GetString("VintgeOpos_RemoveOrderLine", resourceCulture);
            }
        }
        
        internal static string Warnings {
            get {
                return ResourceManager.GetString("Warnings", resourceCulture);
            }
        }
        
        internal static string WebServiceUriError {
            get {
                return ResourceManager.GetString("WebServiceUriError", resourceCulture);
            }
        }
        
        internal static string WebWaitDialog_BookContingentItem_Text1 {
            get {
                return ResourceManager.GetString("WebWaitDialog_BookContingentItem_Text1", resourceCulture);
            }
        }
        
        internal static string WebWaitDialog_BookContingentItem_Title {
            get {
                return ResourceManager.GetString("WebWaitDialog_BookContingentItem_Title", resourceCulture);
            }
        }
        
        internal static string WebWaitDialog_CreateOrder_Text1 {
            get {
                return ResourceManager.GetString("WebWaitDialog_CreateOrder_Text1", resourceCulture);
            }
        }
        
        internal static string WebWaitDialog_CreateOrder_Text2 {
            get {
                return ResourceManager.GetString("WebWaitDialog_CreateOrder_Text2", resourceCulture);
            }
        }
        
        internal static string WebWaitDialog_CreateOrder_Title {
            get {
                return ResourceManager.GetString("WebWaitDialog_CreateOrder_Title", resourceCulture);
            }
        }
        
        internal static string WebWaitDialog_DetermineAvailableContingent_Text1 {
            get {
                return ResourceManager.GetString("WebWaitDialog_DetermineAvailableContingent_Text1", resourceCulture);
            }
        }
        
        internal static string WebWaitDialog_DetermineAvailableContingent_Text2 {
            get {
                return ResourceManager.GetString("WebWaitDialog_DetermineAvailableContingent_Text2", resourceCulture);
            }
        }
        
        internal static string WebWaitDialog_DetermineAvailableContingent_Title {
            get {
                return ResourceManager.GetString("WebWaitDialog_DetermineAvailableContingent_Title", resourceCulture);
            }
        }
        
        internal static string WebWaitDialog_LoadCatalog_Text1 {
            get {
                return ResourceManager.GetString("WebWaitDialog_LoadCatalog_Text1", resourceCulture);
            }
        }
        
        internal static string WebWaitDialog_LoadCatalog_Text2 {
            get {
                return ResourceManager.GetString("WebWaitDialog_LoadCatalog_Text2", resourceCulture);
            }
        }
        
        internal static string WebWaitDialog_LoadCatalog_Title {
            get {
                return ResourceManager.GetString("WebWaitDialog_LoadCatalog_Title", resourceCulture);
            }
        }
        
        internal static string WebWaitDialog_ReserveContingentItem_Text1 {
            get {
                return ResourceManager.GetString("WebWaitDialog_ReserveContingentItem_Text1", resourceCulture);
            }
        }
        
        internal static string WebWaitDialog_ReserveContingentItem_Title {
            get {
                return ResourceManager.GetString("WebWaitDialog_ReserveContingentItem_Title", resourceCulture);
            }
        }
        
        internal static string WebWaitDialog_ReserveItem_Text1 {
            get {
                return ResourceManager.GetString("WebWaitDialog_ReserveItem_Text1", resourceCulture);
            }
        }
        
        internal static string WebWaitDialog_ReserveItem_Text2 {
            get {
                return ResourceManager.GetString("WebWaitDialog_ReserveItem_Text2", resourceCulture);
            }
        }
        
        internal static string WebWaitDialog_ReserveItem_Title {
            get {
                return ResourceManager.GetString("WebWaitDialog_ReserveItem_Title", resourceCulture);
            }
        }
        
        internal static string WebWaitDialog_TransmitShoppingBasket_Text1 {
            get {
                return ResourceManager.GetString("WebWaitDialog_TransmitShoppingBasket_Text1", resourceCulture);
            }
        }
        
        internal static string WebWaitDialog_TransmitShoppingBasket_Text2 {
            get {
                return ResourceManager.GetString("WebWaitDialog_TransmitShoppingBasket_Text2", resourceCulture);
            }
        }
        
        internal static string WebWaitDialog_TransmitShoppingBasket_Title {
            get {
                return ResourceManager.GetString("WebWaitDialog_TransmitShoppingBasket_Title", resourceCulture);
            }
        }
        
        internal static string WebWaitDialog_Wait_Text {
            get {
                return ResourceManager.GetString("WebWaitDialog_Wait_Text", resourceCulture);
            }
        }
        
        internal static string WindowsPrinterNotFoundMBCaption {
            get {
                return ResourceManager.GetString("WindowsPrinterNotFoundMBCaption", resourceCulture);
            }
        }
        
        internal static string WindowsPrinterNotFoundMBHeader {
            get {
                return ResourceManager.GetString("WindowsPrinterNotFoundMBHeader", resourceCulture);
            }
        }
        
        internal static string WindowsPrinterNotFoundMBText {
            get {
                return ResourceManager.GetString("WindowsPrinterNotFoundMBText", resourceCulture);
            }
        }
        
        internal static string WindowsPrinterPrintDialogCaption {
            get {
                return ResourceManager.GetString("WindowsPrinterPrintDialogCaption", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap WindowsPrinter_128x128 {
            get {
                object obj = ResourceManager.GetObject("WindowsPrinter_128x128", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string WorkingDirectory {
            get {
                return ResourceManager.GetString("WorkingDirectory", resourceCulture);
            }
        }
        
        internal static string Yes {
            get {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap basket {
            get {
                object obj = ResourceManager.GetObject("basket", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap batch_ticket_recycle {
            get {
                object obj = ResourceManager.GetObject("batch_ticket_recycle", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ble_dark {
            get {
                object obj = ResourceManager.GetObject("ble_dark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap change_client {
            get {
                object obj = ResourceManager.GetObject("change_client", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap check1 {
            get {
                object obj = ResourceManager.GetObject("check1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap config {
            get {
                object obj = ResourceManager.GetObject("config", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap contact {
            get {
                object obj = ResourceManager.GetObject("contact", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap cs_CZ {
            get {
                object obj = ResourceManager.GetObject("cs_CZ", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap data_ok1 {
            get {
                object obj = ResourceManager.GetObject("data_ok1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap de_AT {
            get {
                object obj = ResourceManager.GetObject("de_AT", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap de_CH {
            get {
                object obj = ResourceManager.GetObject("de_CH", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap de_DE {
            get {
                object obj = ResourceManager.GetObject("de_DE", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string eTicket {
            get {
                return ResourceManager.GetString("eTicket", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap en_GB {
            get {
                object obj = ResourceManager.GetObject("en_GB", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap en_US {
            get {
                object obj = ResourceManager.GetObject("en_US", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap eticket_dark {
            get {
                object obj = ResourceManager.GetObject("eticket_dark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap exit {
            get {
                object obj = ResourceManager.GetObject("exit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap fr_FR {
            get {
                object obj = ResourceManager.GetObject("fr_FR", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap garbage1 {
            get {
                object obj = ResourceManager.GetObject("garbage1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap home {
            get {
                object obj = ResourceManager.GetObject("home", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap it_IT {
            get {
                object obj = ResourceManager.GetObject("it_IT", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ja_JP {
            get {
                object obj = ResourceManager.GetObject("ja_JP", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap language_reset {
            get {
                object obj = ResourceManager.GetObject("language_reset", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap manualfeed_dark {
            get {
                object obj = ResourceManager.GetObject("manualfeed_dark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap manualfeed_white {
            get {
                object obj = ResourceManager.GetObject("manualfeed_white", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap menu {
            get {
                object obj = ResourceManager.GetObject("menu", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap pickup {
            get {
                object obj = ResourceManager.GetObject("pickup", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap pl_PL {
            get {
                object obj = ResourceManager.GetObject("pl_PL", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap print {
            get {
                object obj = ResourceManager.GetObject("print", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap printer_new1 {
            get {
                object obj = ResourceManager.GetObject("printer_new1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap printer_ok1 {
            get {
                object obj = ResourceManager.GetObject("printer_ok1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap printer_warning1 {
            get {
                object obj = ResourceManager.GetObject("printer_warning1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap read_ticket {
            get {
                object obj = ResourceManager.GetObject("read_ticket", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap reports1 {
            get {
                object obj = ResourceManager.GetObject("reports1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ru_RU {
            get {
                object obj = ResourceManager.GetObject("ru_RU", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string salesStatusNoStatus {
            get {
                return ResourceManager.GetString("salesStatusNoStatus", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap servicecheck {
            get {
                object obj = ResourceManager.GetObject("servicecheck", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap servicecheck_error {
            get {
                object obj = ResourceManager.GetObject("servicecheck_error", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap servicecheck_ok {
            get {
                object obj = ResourceManager.GetObject("servicecheck_ok", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap servicecheck_scanning {
            get {
                object obj = ResourceManager.GetObject("servicecheck_scanning", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ticket_eject {
            get {
                object obj = ResourceManager.GetObject("ticket_eject", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ticket_predelete_dark {
            get {
                object obj = ResourceManager.GetObject("ticket_predelete_dark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ticket_predelete_white {
            get {
                object obj = ResourceManager.GetObject("ticket_predelete_white", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap ticket_recycle {
            get {
                object obj = ResourceManager.GetObject("ticket_recycle", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap transaction_history {
            get {
                object obj = ResourceManager.GetObject("transaction_history", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap xoff {
            get {
                object obj = ResourceManager.GetObject("xoff", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap xon_yellow {
            get {
                object obj = ResourceManager.GetObject("xon_yellow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
