// Typed access to the application's resources (Resources.resx beside this file): written with the
// keys the code reads.
namespace TorvoZo.ApplicationBase.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("TorvoZo.ApplicationBase.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static string AccessInfoBlocked {
            get {
                return ResourceManager.GetString("AccessInfoBlocked", resourceCulture);
            }
        }

        public static string AccessInfoDenied {
            get {
                return ResourceManager.GetString("AccessInfoDenied", resourceCulture);
            }
        }

        public static string AccessInfoForced {
            get {
                return ResourceManager.GetString("AccessInfoForced", resourceCulture);
            }
        }

        public static string AccessInfoFreePassage {
            get {
                return ResourceManager.GetString("AccessInfoFreePassage", resourceCulture);
            }
        }

        public static string AccessInfoGranted {
            get {
                return ResourceManager.GetString("AccessInfoGranted", resourceCulture);
            }
        }

        public static string AccessInfoGrantedNoEntry {
            get {
                return ResourceManager.GetString("AccessInfoGrantedNoEntry", resourceCulture);
            }
        }

        public static string AccessInfoManual {
            get {
                return ResourceManager.GetString("AccessInfoManual", resourceCulture);
            }
        }

        public static string AccessInfoOpen {
            get {
                return ResourceManager.GetString("AccessInfoOpen", resourceCulture);
            }
        }

        public static string AddNewContact {
            get {
                return ResourceManager.GetString("AddNewContact", resourceCulture);
            }
        }

        public static string Address_City {
            get {
                return ResourceManager.GetString("Address_City", resourceCulture);
            }
        }

        public static string Address_Country {
            get {
                return ResourceManager.GetString("Address_Country", resourceCulture);
            }
        }

        public static string Address_Region {
            get {
                return ResourceManager.GetString("Address_Region", resourceCulture);
            }
        }

        public static string Address_Street {
            get {
                return ResourceManager.GetString("Address_Street", resourceCulture);
            }
        }

        public static string Address_ZipCode {
            get {
                return ResourceManager.GetString("Address_ZipCode", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap article {
            get {
                object obj = ResourceManager.GetObject("article", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap article_additional {
            get {
                object obj = ResourceManager.GetObject("article_additional", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap article_canceled {
            get {
                object obj = ResourceManager.GetObject("article_canceled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap article_partly_canceled {
            get {
                object obj = ResourceManager.GetObject("article_partly_canceled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static string B2C_PhotoSelection {
            get {
                return ResourceManager.GetString("B2C_PhotoSelection", resourceCulture);
            }
        }

        public static string B2CContact_GenderTypeFemale {
            get {
                return ResourceManager.GetString("B2CContact_GenderTypeFemale", resourceCulture);
            }
        }

        public static string B2CContact_GenderTypeMale {
            get {
                return ResourceManager.GetString("B2CContact_GenderTypeMale", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap barcode {
            get {
                object obj = ResourceManager.GetObject("barcode", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap ble_dark {
            get {
                object obj = ResourceManager.GetObject("ble_dark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static string Bll4ErrorCodeAccessDenied {
            get {
                return ResourceManager.GetString("Bll4ErrorCodeAccessDenied", resourceCulture);
            }
        }

        public static string Bll4ErrorCodeBllLockedError {
            get {
                return ResourceManager.GetString("Bll4ErrorCodeBllLockedError", resourceCulture);
            }
        }

        public static string Bll4ErrorCodeCodingModuleError {
            get {
                return ResourceManager.GetString("Bll4ErrorCodeCodingModuleError", resourceCulture);
            }
        }

        public static string Bll4ErrorCodeDataVerificationError {
            get {
                return ResourceManager.GetString("Bll4ErrorCodeDataVerificationError", resourceCulture);
            }
        }

        public static string Bll4ErrorCodeDeleteImpossible {
            get {
                return ResourceManager.GetString("Bll4ErrorCodeDeleteImpossible", resourceCulture);
            }
        }

        public static string Bll4ErrorCodeFRAMReadWriteError {
            get {
                return ResourceManager.GetString("Bll4ErrorCodeFRAMReadWriteError", resourceCulture);
            }
        }

        public static string Bll4ErrorCodeInvalidAddress {
            get {
                return ResourceManager.GetString("Bll4ErrorCodeInvalidAddress", resourceCulture);
            }
        }

        public static string Bll4ErrorCodeInvalidBlockNumber {
            get {
                return ResourceManager.GetString("Bll4ErrorCodeInvalidBlockNumber", resourceCulture);
            }
        }

        public static string Bll4ErrorCodeInvalidCommand {
            get {
                return ResourceManager.GetString("Bll4ErrorCodeInvalidCommand", resourceCulture);
            }
        }

        public static string Bll4ErrorCodeInvalidDataMedium {
            get {
                return ResourceManager.GetString("Bll4ErrorCodeInvalidDataMedium", resourceCulture);
            }
        }

        public static string Bll4ErrorCodeInvalidDate {
            get {
                return ResourceManager.GetString("Bll4ErrorCodeInvalidDate", resourceCulture);
            }
        }

        public static string Bll4ErrorCodeInvalidExpirationDate {
            get {
                return ResourceManager.GetString("Bll4ErrorCodeInvalidExpirationDate", resourceCulture);
            }
        }

        public static string Bll4ErrorCodeInvalidFormat {
            get {
                return ResourceManager.GetString("Bll4ErrorCodeInvalidFormat", resourceCulture);
            }
        }

        public static string Bll4ErrorCodeInvalidLayerNumber {
            get {
                return ResourceManager.GetString("Bll4ErrorCodeInvalidLayerNumber", resourceCulture);
            }
        }

        public static string Bll4ErrorCodeInvalidParam {
            get {
                return ResourceManager.GetString("Bll4ErrorCodeInvalidParam", resourceCulture);
            }
        }

        public static string Bll4ErrorCodeInvalidPollingInterval {
            get {
                return ResourceManager.GetString("Bll4ErrorCodeInvalidPollingInterval", resourceCulture);
            }
        }

        public static string Bll4ErrorCodeInvalidReaderUnit {
            get {
                return ResourceManager.GetString("Bll4ErrorCodeInvalidReaderUnit", resourceCulture);
            }
        }

        public static string Bll4ErrorCodeInvalidWriteData {
            get {
                return ResourceManager.GetString("Bll4ErrorCodeInvalidWriteData", resourceCulture);
            }
        }

        public static string Bll4ErrorCodeLayerAlreadyExists {
            get {
                return ResourceManager.GetString("Bll4ErrorCodeLayerAlreadyExists", resourceCulture);
            }
        }

        public static string Bll4ErrorCodeLegicModuleNoResponse {
            get {
                return ResourceManager.GetString("Bll4ErrorCodeLegicModuleNoResponse", resourceCulture);
            }
        }

        public static string Bll4ErrorCodeLoginError {
            get {
                return ResourceManager.GetString("Bll4ErrorCodeLoginError", resourceCulture);
            }
        }

        public static string Bll4ErrorCodeNoConvenientTag {
            get {
                return ResourceManager.GetString("Bll4ErrorCodeNoConvenientTag", resourceCulture);
            }
        }

        public static string Bll4ErrorCodeNoError {
            get {
                return ResourceManager.GetString("Bll4ErrorCodeNoError", resourceCulture);
            }
        }

        public static string Bll4ErrorCodeNoMoreLayerData {
            get {
                return ResourceManager.GetString("Bll4ErrorCodeNoMoreLayerData", resourceCulture);
            }
        }

        public static string Bll4ErrorCodeNoSecureTag {
            get {
                return ResourceManager.GetString("Bll4ErrorCodeNoSecureTag", resourceCulture);
            }
        }

        public static string Bll4ErrorCodeOutOfMemory {
            get {
                return ResourceManager.GetString("Bll4ErrorCodeOutOfMemory", resourceCulture);
            }
        }

        public static string Bll4ErrorCodeReadError {
            get {
                return ResourceManager.GetString("Bll4ErrorCodeReadError", resourceCulture);
            }
        }

        public static string Bll4ErrorCodeSignatureError {
            get {
                return ResourceManager.GetString("Bll4ErrorCodeSignatureError", resourceCulture);
            }
        }

        public static string Bll4ErrorCodeWriteError {
            get {
                return ResourceManager.GetString("Bll4ErrorCodeWriteError", resourceCulture);
            }
        }

        public static string Bll4ErrorCodeWriteLayerAccessDenied {
            get {
                return ResourceManager.GetString("Bll4ErrorCodeWriteLayerAccessDenied", resourceCulture);
            }
        }

        public static string Button_Abort {
            get {
                return ResourceManager.GetString("Button_Abort", resourceCulture);
            }
        }

        public static string Button_Cancel {
            get {
                return ResourceManager.GetString("Button_Cancel", resourceCulture);
            }
        }

        public static string Button_Close {
            get {
                return ResourceManager.GetString("Button_Close", resourceCulture);
            }
        }

        public static string Button_Ignore {
            get {
                return ResourceManager.GetString("Button_Ignore", resourceCulture);
            }
        }

        public static string Button_No {
            get {
                return ResourceManager.GetString("Button_No", resourceCulture);
            }
        }

        public static string Button_OK {
            get {
                return ResourceManager.GetString("Button_OK", resourceCulture);
            }
        }

        public static string Button_Retry {
            get {
                return ResourceManager.GetString("Button_Retry", resourceCulture);
            }
        }

        public static string Button_Yes {
            get {
                return ResourceManager.GetString("Button_Yes", resourceCulture);
            }
        }

        public static string ButtonCollapseLess {
            get {
                return ResourceManager.GetString("ButtonCollapseLess", resourceCulture);
            }
        }

        public static string ButtonCollapseMore {
            get {
                return ResourceManager.GetString("ButtonCollapseMore", resourceCulture);
            }
        }

        public static string CancelWholePackage {
            get {
                return ResourceManager.GetString("CancelWholePackage", resourceCulture);
            }
        }

        public static string CancelWholePackage_Header {
            get {
                return ResourceManager.GetString("CancelWholePackage_Header", resourceCulture);
            }
        }

        public static string Client {
            get {
                return ResourceManager.GetString("Client", resourceCulture);
            }
        }

        public static string ClientNameForm_Caption {
            get {
                return ResourceManager.GetString("ClientNameForm_Caption", resourceCulture);
            }
        }

        public static string ClientNameForm_Label {
            get {
                return ResourceManager.GetString("ClientNameForm_Label", resourceCulture);
            }
        }

        public static string ClientTime {
            get {
                return ResourceManager.GetString("ClientTime", resourceCulture);
            }
        }

        public static string Co460ReadErrorCodeChecksumError {
            get {
                return ResourceManager.GetString("Co460ReadErrorCodeChecksumError", resourceCulture);
            }
        }

        public static string Co460ReadErrorCodeNoBllTicket {
            get {
                return ResourceManager.GetString("Co460ReadErrorCodeNoBllTicket", resourceCulture);
            }
        }

        public static string Co460ReadErrorCodeNoCoding {
            get {
                return ResourceManager.GetString("Co460ReadErrorCodeNoCoding", resourceCulture);
            }
        }

        public static string Co460ReadErrorCodeNoError {
            get {
                return ResourceManager.GetString("Co460ReadErrorCodeNoError", resourceCulture);
            }
        }

        public static string Co460ReadErrorCodeNoMagnetStripe {
            get {
                return ResourceManager.GetString("Co460ReadErrorCodeNoMagnetStripe", resourceCulture);
            }
        }

        public static string Co460ReadErrorCodeSychnronizationError {
            get {
                return ResourceManager.GetString("Co460ReadErrorCodeSychnronizationError", resourceCulture);
            }
        }

        public static string Co460TransportErrorCodeNoError {
            get {
                return ResourceManager.GetString("Co460TransportErrorCodeNoError", resourceCulture);
            }
        }

        public static string Co460TransportErrorCodeNoTicketAtSourcePos {
            get {
                return ResourceManager.GetString("Co460TransportErrorCodeNoTicketAtSourcePos", resourceCulture);
            }
        }

        public static string Co460TransportErrorCodeTicketAtTargetPos {
            get {
                return ResourceManager.GetString("Co460TransportErrorCodeTicketAtTargetPos", resourceCulture);
            }
        }

        public static string Co460TransportErrorCodeTicketCutterBlocked {
            get {
                return ResourceManager.GetString("Co460TransportErrorCodeTicketCutterBlocked", resourceCulture);
            }
        }

        public static string Co460TransportErrorCodeTicketHoldBackByUser {
            get {
                return ResourceManager.GetString("Co460TransportErrorCodeTicketHoldBackByUser", resourceCulture);
            }
        }

        public static string Co460TransportErrorCodeTicketJam {
            get {
                return ResourceManager.GetString("Co460TransportErrorCodeTicketJam", resourceCulture);
            }
        }

        public static string Co460TransportErrorCodeTicketRemovedByUser {
            get {
                return ResourceManager.GetString("Co460TransportErrorCodeTicketRemovedByUser", resourceCulture);
            }
        }

        public static string Co460TransportErrorCodeTicketShuntBlocked {
            get {
                return ResourceManager.GetString("Co460TransportErrorCodeTicketShuntBlocked", resourceCulture);
            }
        }

        public static string Co460TransportErrorCodeTransportImpossible {
            get {
                return ResourceManager.GetString("Co460TransportErrorCodeTransportImpossible", resourceCulture);
            }
        }

        public static string Co460TransportErrorCodeTrayUnitBlocked {
            get {
                return ResourceManager.GetString("Co460TransportErrorCodeTrayUnitBlocked", resourceCulture);
            }
        }

        public static string Co460TransportErrorCodeWrongTicketLength {
            get {
                return ResourceManager.GetString("Co460TransportErrorCodeWrongTicketLength", resourceCulture);
            }
        }

        public static string Coder {
            get {
                return ResourceManager.GetString("Coder", resourceCulture);
            }
        }

        public static string CoderFirmwareVersion {
            get {
                return ResourceManager.GetString("CoderFirmwareVersion", resourceCulture);
            }
        }

        public static string CoderSerialNumber {
            get {
                return ResourceManager.GetString("CoderSerialNumber", resourceCulture);
            }
        }

        public static string ContactFilterTag_AddressCity {
            get {
                return ResourceManager.GetString("ContactFilterTag_AddressCity", resourceCulture);
            }
        }

        public static string ContactFilterTag_AddressZipCode {
            get {
                return ResourceManager.GetString("ContactFilterTag_AddressZipCode", resourceCulture);
            }
        }

        public static string ContactFilterTag_B2CFirstName {
            get {
                return ResourceManager.GetString("ContactFilterTag_B2CFirstName", resourceCulture);
            }
        }

        public static string ContactFilterTag_B2CLastName {
            get {
                return ResourceManager.GetString("ContactFilterTag_B2CLastName", resourceCulture);
            }
        }

        public static string ContactFilterTag_Email {
            get {
                return ResourceManager.GetString("ContactFilterTag_Email", resourceCulture);
            }
        }

        public static string ContactFilterTag_NoFilter {
            get {
                return ResourceManager.GetString("ContactFilterTag_NoFilter", resourceCulture);
            }
        }

        public static string ContactForm_InvalidAddressCity {
            get {
                return ResourceManager.GetString("ContactForm_InvalidAddressCity", resourceCulture);
            }
        }

        public static string ContactForm_InvalidAddressLine {
            get {
                return ResourceManager.GetString("ContactForm_InvalidAddressLine", resourceCulture);
            }
        }

        public static string ContactForm_InvalidAddressRegion {
            get {
                return ResourceManager.GetString("ContactForm_InvalidAddressRegion", resourceCulture);
            }
        }

        public static string ContactForm_InvalidAddressZipCode {
            get {
                return ResourceManager.GetString("ContactForm_InvalidAddressZipCode", resourceCulture);
            }
        }

        public static string ContactForm_InvalidB2BName {
            get {
                return ResourceManager.GetString("ContactForm_InvalidB2BName", resourceCulture);
            }
        }

        public static string ContactForm_InvalidB2CBirthdate {
            get {
                return ResourceManager.GetString("ContactForm_InvalidB2CBirthdate", resourceCulture);
            }
        }

        public static string ContactForm_InvalidB2CEmail {
            get {
                return ResourceManager.GetString("ContactForm_InvalidB2CEmail", resourceCulture);
            }
        }

        public static string ContactForm_InvalidB2CFirstName {
            get {
                return ResourceManager.GetString("ContactForm_InvalidB2CFirstName", resourceCulture);
            }
        }

        public static string ContactForm_InvalidB2CLastName {
            get {
                return ResourceManager.GetString("ContactForm_InvalidB2CLastName", resourceCulture);
            }
        }

        public static string ContactForm_InvalidB2CPhone {
            get {
                return ResourceManager.GetString("ContactForm_InvalidB2CPhone", resourceCulture);
            }
        }

        public static string ContactForm_InvalidB2CPhoto {
            get {
                return ResourceManager.GetString("ContactForm_InvalidB2CPhoto", resourceCulture);
            }
        }

        public static string ContactForm_InvalidB2CSalutation {
            get {
                return ResourceManager.GetString("ContactForm_InvalidB2CSalutation", resourceCulture);
            }
        }

        public static string ContactForm_InvalidContact {
            get {
                return ResourceManager.GetString("ContactForm_InvalidContact", resourceCulture);
            }
        }

        public static string ContactForm_InvalidWebsiteUri {
            get {
                return ResourceManager.GetString("ContactForm_InvalidWebsiteUri", resourceCulture);
            }
        }

        public static string ContactManagementForm_AskForRetrievingContacts {
            get {
                return ResourceManager.GetString("ContactManagementForm_AskForRetrievingContacts", resourceCulture);
            }
        }

        public static string ContactManagementForm_B2CContacts {
            get {
                return ResourceManager.GetString("ContactManagementForm_B2CContacts", resourceCulture);
            }
        }

        public static string ContactManagementForm_ChangeSearchCritera {
            get {
                return ResourceManager.GetString("ContactManagementForm_ChangeSearchCritera", resourceCulture);
            }
        }

        public static string ContactManagementForm_ErrorRetrievingContacts {
            get {
                return ResourceManager.GetString("ContactManagementForm_ErrorRetrievingContacts", resourceCulture);
            }
        }

        public static string ContactManagementForm_HugeNumberOfContacts {
            get {
                return ResourceManager.GetString("ContactManagementForm_HugeNumberOfContacts", resourceCulture);
            }
        }

        public static string ContactManagementForm_MaximumContactsExceeded {
            get {
                return ResourceManager.GetString("ContactManagementForm_MaximumContactsExceeded", resourceCulture);
            }
        }

        public static string ContactManagementForm_RetrievingContacts {
            get {
                return ResourceManager.GetString("ContactManagementForm_RetrievingContacts", resourceCulture);
            }
        }

        public static string ContactManagementForm_ShrinkByFilter {
            get {
                return ResourceManager.GetString("ContactManagementForm_ShrinkByFilter", resourceCulture);
            }
        }

        public static string ContactSearch {
            get {
                return ResourceManager.GetString("ContactSearch", resourceCulture);
            }
        }

        public static string ContactSelectForm_AgeLimitsMismatch {
            get {
                return ResourceManager.GetString("ContactSelectForm_AgeLimitsMismatch", resourceCulture);
            }
        }

        public static string CountryCode_AD {
            get {
                return ResourceManager.GetString("CountryCode_AD", resourceCulture);
            }
        }

        public static string CountryCode_AE {
            get {
                return ResourceManager.GetString("CountryCode_AE", resourceCulture);
            }
        }

        public static string CountryCode_AF {
            get {
                return ResourceManager.GetString("CountryCode_AF", resourceCulture);
            }
        }

        public static string CountryCode_AG {
            get {
                return ResourceManager.GetString("CountryCode_AG", resourceCulture);
            }
        }

        public static string CountryCode_AI {
            get {
                return ResourceManager.GetString("CountryCode_AI", resourceCulture);
            }
        }

        public static string CountryCode_AL {
            get {
                return ResourceManager.GetString("CountryCode_AL", resourceCulture);
            }
        }

        public static string CountryCode_AM {
            get {
                return ResourceManager.GetString("CountryCode_AM", resourceCulture);
            }
        }

        public static string CountryCode_AN {
            get {
                return ResourceManager.GetString("CountryCode_AN", resourceCulture);
            }
        }

        public static string CountryCode_AO {
            get {
                return ResourceManager.GetString("CountryCode_AO", resourceCulture);
            }
        }

        public static string CountryCode_AQ {
            get {
                return ResourceManager.GetString("CountryCode_AQ", resourceCulture);
            }
        }

        public static string CountryCode_AR {
            get {
                return ResourceManager.GetString("CountryCode_AR", resourceCulture);
            }
        }

        public static string CountryCode_AS {
            get {
                return ResourceManager.GetString("CountryCode_AS", resourceCulture);
            }
        }

        public static string CountryCode_AT {
            get {
                return ResourceManager.GetString("CountryCode_AT", resourceCulture);
            }
        }

        public static string CountryCode_AU {
            get {
                return ResourceManager.GetString("CountryCode_AU", resourceCulture);
            }
        }

        public static string CountryCode_AW {
            get {
                return ResourceManager.GetString("CountryCode_AW", resourceCulture);
            }
        }

        public static string CountryCode_AX {
            get {
                return ResourceManager.GetString("CountryCode_AX", resourceCulture);
            }
        }

        public static string CountryCode_AZ {
            get {
                return ResourceManager.GetString("CountryCode_AZ", resourceCulture);
            }
        }

        public static string CountryCode_BA {
            get {
                return ResourceManager.GetString("CountryCode_BA", resourceCulture);
            }
        }

        public static string CountryCode_BB {
            get {
                return ResourceManager.GetString("CountryCode_BB", resourceCulture);
            }
        }

        public static string CountryCode_BD {
            get {
                return ResourceManager.GetString("CountryCode_BD", resourceCulture);
            }
        }

        public static string CountryCode_BE {
            get {
                return ResourceManager.GetString("CountryCode_BE", resourceCulture);
            }
        }

        public static string CountryCode_BF {
            get {
                return ResourceManager.GetString("CountryCode_BF", resourceCulture);
            }
        }

        public static string CountryCode_BG {
            get {
                return ResourceManager.GetString("CountryCode_BG", resourceCulture);
            }
        }

        public static string CountryCode_BH {
            get {
                return ResourceManager.GetString("CountryCode_BH", resourceCulture);
            }
        }

        public static string CountryCode_BI {
            get {
                return ResourceManager.GetString("CountryCode_BI", resourceCulture);
            }
        }

        public static string CountryCode_BJ {
            get {
                return ResourceManager.GetString("CountryCode_BJ", resourceCulture);
            }
        }

        public static string CountryCode_BM {
            get {
                return ResourceManager.GetString("CountryCode_BM", resourceCulture);
            }
        }

        public static string CountryCode_BN {
            get {
                return ResourceManager.GetString("CountryCode_BN", resourceCulture);
            }
        }

        public static string CountryCode_BO {
            get {
                return ResourceManager.GetString("CountryCode_BO", resourceCulture);
            }
        }

        public static string CountryCode_BR {
            get {
                return ResourceManager.GetString("CountryCode_BR", resourceCulture);
            }
        }

        public static string CountryCode_BS {
            get {
                return ResourceManager.GetString("CountryCode_BS", resourceCulture);
            }
        }

        public static string CountryCode_BT {
            get {
                return ResourceManager.GetString("CountryCode_BT", resourceCulture);
            }
        }

        public static string CountryCode_BV {
            get {
                return ResourceManager.GetString("CountryCode_BV", resourceCulture);
            }
        }

        public static string CountryCode_BW {
            get {
                return ResourceManager.GetString("CountryCode_BW", resourceCulture);
            }
        }

        public static string CountryCode_BY {
            get {
                return ResourceManager.GetString("CountryCode_BY", resourceCulture);
            }
        }

        public static string CountryCode_BZ {
            get {
                return ResourceManager.GetString("CountryCode_BZ", resourceCulture);
            }
        }

        public static string CountryCode_CA {
            get {
                return ResourceManager.GetString("CountryCode_CA", resourceCulture);
            }
        }

        public static string CountryCode_CC {
            get {
                return ResourceManager.GetString("CountryCode_CC", resourceCulture);
            }
        }

        public static string CountryCode_CD {
            get {
                return ResourceManager.GetString("CountryCode_CD", resourceCulture);
            }
        }

        public static string CountryCode_CF {
            get {
                return ResourceManager.GetString("CountryCode_CF", resourceCulture);
            }
        }

        public static string CountryCode_CG {
            get {
                return ResourceManager.GetString("CountryCode_CG", resourceCulture);
            }
        }

        public static string CountryCode_CH {
            get {
                return ResourceManager.GetString("CountryCode_CH", resourceCulture);
            }
        }

        public static string CountryCode_CI {
            get {
                return ResourceManager.GetString("CountryCode_CI", resourceCulture);
            }
        }

        public static string CountryCode_CK {
            get {
                return ResourceManager.GetString("CountryCode_CK", resourceCulture);
            }
        }

        public static string CountryCode_CL {
            get {
                return ResourceManager.GetString("CountryCode_CL", resourceCulture);
            }
        }

        public static string CountryCode_CM {
            get {
                return ResourceManager.GetString("CountryCode_CM", resourceCulture);
            }
        }

        public static string CountryCode_CN {
            get {
                return ResourceManager.GetString("CountryCode_CN", resourceCulture);
            }
        }

        public static string CountryCode_CO {
            get {
                return ResourceManager.GetString("CountryCode_CO", resourceCulture);
            }
        }

        public static string CountryCode_CR {
            get {
                return ResourceManager.GetString("CountryCode_CR", resourceCulture);
            }
        }

        public static string CountryCode_CU {
            get {
                return ResourceManager.GetString("CountryCode_CU", resourceCulture);
            }
        }

        public static string CountryCode_CV {
            get {
                return ResourceManager.GetString("CountryCode_CV", resourceCulture);
            }
        }

        public static string CountryCode_CX {
            get {
                return ResourceManager.GetString("CountryCode_CX", resourceCulture);
            }
        }

        public static string CountryCode_CY {
            get {
                return ResourceManager.GetString("CountryCode_CY", resourceCulture);
            }
        }

        public static string CountryCode_CZ {
            get {
                return ResourceManager.GetString("CountryCode_CZ", resourceCulture);
            }
        }

        public static string CountryCode_DE {
            get {
                return ResourceManager.GetString("CountryCode_DE", resourceCulture);
            }
        }

        public static string CountryCode_DJ {
            get {
                return ResourceManager.GetString("CountryCode_DJ", resourceCulture);
            }
        }

        public static string CountryCode_DK {
            get {
                return ResourceManager.GetString("CountryCode_DK", resourceCulture);
            }
        }

        public static string CountryCode_DM {
            get {
                return ResourceManager.GetString("CountryCode_DM", resourceCulture);
            }
        }

        public static string CountryCode_DO {
            get {
                return ResourceManager.GetString("CountryCode_DO", resourceCulture);
            }
        }

        public static string CountryCode_DZ {
            get {
                return ResourceManager.GetString("CountryCode_DZ", resourceCulture);
            }
        }

        public static string CountryCode_EC {
            get {
                return ResourceManager.GetString("CountryCode_EC", resourceCulture);
            }
        }

        public static string CountryCode_EE {
            get {
                return ResourceManager.GetString("CountryCode_EE", resourceCulture);
            }
        }

        public static string CountryCode_EG {
            get {
                return ResourceManager.GetString("CountryCode_EG", resourceCulture);
            }
        }

        public static string CountryCode_EH {
            get {
                return ResourceManager.GetString("CountryCode_EH", resourceCulture);
            }
        }

        public static string CountryCode_ER {
            get {
                return ResourceManager.GetString("CountryCode_ER", resourceCulture);
            }
        }

        public static string CountryCode_ES {
            get {
                return ResourceManager.GetString("CountryCode_ES", resourceCulture);
            }
        }

        public static string CountryCode_ET {
            get {
                return ResourceManager.GetString("CountryCode_ET", resourceCulture);
            }
        }

        public static string CountryCode_FI {
            get {
                return ResourceManager.GetString("CountryCode_FI", resourceCulture);
            }
        }

        public static string CountryCode_FJ {
            get {
                return ResourceManager.GetString("CountryCode_FJ", resourceCulture);
            }
        }

        public static string CountryCode_FK {
            get {
                return ResourceManager.GetString("CountryCode_FK", resourceCulture);
            }
        }

        public static string CountryCode_FM {
            get {
                return ResourceManager.GetString("CountryCode_FM", resourceCulture);
            }
        }

        public static string CountryCode_FO {
            get {
                return ResourceManager.GetString("CountryCode_FO", resourceCulture);
            }
        }

        public static string CountryCode_FR {
            get {
                return ResourceManager.GetString("CountryCode_FR", resourceCulture);
            }
        }

        public static string CountryCode_GA {
            get {
                return ResourceManager.GetString("CountryCode_GA", resourceCulture);
            }
        }

        public static string CountryCode_GB {
            get {
                return ResourceManager.GetString("CountryCode_GB", resourceCulture);
            }
        }

        public static string CountryCode_GD {
            get {
                return ResourceManager.GetString("CountryCode_GD", resourceCulture);
            }
        }

        public static string CountryCode_GE {
            get {
                return ResourceManager.GetString("CountryCode_GE", resourceCulture);
            }
        }

        public static string CountryCode_GF {
            get {
                return ResourceManager.GetString("CountryCode_GF", resourceCulture);
            }
        }

        public static string CountryCode_GH {
            get {
                return ResourceManager.GetString("CountryCode_GH", resourceCulture);
            }
        }

        public static string CountryCode_GI {
            get {
                return ResourceManager.GetString("CountryCode_GI", resourceCulture);
            }
        }

        public static string CountryCode_GL {
            get {
                return ResourceManager.GetString("CountryCode_GL", resourceCulture);
            }
        }

        public static string CountryCode_GM {
            get {
                return ResourceManager.GetString("CountryCode_GM", resourceCulture);
            }
        }

        public static string CountryCode_GN {
            get {
                return ResourceManager.GetString("CountryCode_GN", resourceCulture);
            }
        }

        public static string CountryCode_GP {
            get {
                return ResourceManager.GetString("CountryCode_GP", resourceCulture);
            }
        }

        public static string CountryCode_GQ {
            get {
                return ResourceManager.GetString("CountryCode_GQ", resourceCulture);
            }
        }

        public static string CountryCode_GR {
            get {
                return ResourceManager.GetString("CountryCode_GR", resourceCulture);
            }
        }

        public static string CountryCode_GS {
            get {
                return ResourceManager.GetString("CountryCode_GS", resourceCulture);
            }
        }

        public static string CountryCode_GT {
            get {
                return ResourceManager.GetString("CountryCode_GT", resourceCulture);
            }
        }

        public static string CountryCode_GU {
            get {
                return ResourceManager.GetString("CountryCode_GU", resourceCulture);
            }
        }

        public static string CountryCode_GW {
            get {
                return ResourceManager.GetString("CountryCode_GW", resourceCulture);
            }
        }

        public static string CountryCode_GY {
            get {
                return ResourceManager.GetString("CountryCode_GY", resourceCulture);
            }
        }

        public static string CountryCode_HK {
            get {
                return ResourceManager.GetString("CountryCode_HK", resourceCulture);
            }
        }

        public static string CountryCode_HM {
            get {
                return ResourceManager.GetString("CountryCode_HM", resourceCulture);
            }
        }

        public static string CountryCode_HN {
            get {
                return ResourceManager.GetString("CountryCode_HN", resourceCulture);
            }
        }

        public static string CountryCode_HR {
            get {
                return ResourceManager.GetString("CountryCode_HR", resourceCulture);
            }
        }

        public static string CountryCode_HT {
            get {
                return ResourceManager.GetString("CountryCode_HT", resourceCulture);
            }
        }

        public static string CountryCode_HU {
            get {
                return ResourceManager.GetString("CountryCode_HU", resourceCulture);
            }
        }

        public static string CountryCode_ID {
            get {
                return ResourceManager.GetString("CountryCode_ID", resourceCulture);
            }
        }

        public static string CountryCode_IE {
            get {
                return ResourceManager.GetString("CountryCode_IE", resourceCulture);
            }
        }

        public static string CountryCode_IL {
            get {
                return ResourceManager.GetString("CountryCode_IL", resourceCulture);
            }
        }

        public static string CountryCode_IN {
            get {
                return ResourceManager.GetString("CountryCode_IN", resourceCulture);
            }
        }

        public static string CountryCode_IO {
            get {
                return ResourceManager.GetString("CountryCode_IO", resourceCulture);
            }
        }

        public static string CountryCode_IQ {
            get {
                return ResourceManager.GetString("CountryCode_IQ", resourceCulture);
            }
        }

        public static string CountryCode_IR {
            get {
                return ResourceManager.GetString("CountryCode_IR", resourceCulture);
            }
        }

        public static string CountryCode_IS {
            get {
                return ResourceManager.GetString("CountryCode_IS", resourceCulture);
            }
        }

        public static string CountryCode_IT {
            get {
                return ResourceManager.GetString("CountryCode_IT", resourceCulture);
            }
        }

        public static string CountryCode_JM {
            get {
                return ResourceManager.GetString("CountryCode_JM", resourceCulture);
            }
        }

        public static string CountryCode_JO {
            get {
                return ResourceManager.GetString("CountryCode_JO", resourceCulture);
            }
        }

        public static string CountryCode_JP {
            get {
                return ResourceManager.GetString("CountryCode_JP", resourceCulture);
            }
        }

        public static string CountryCode_KE {
            get {
                return ResourceManager.GetString("CountryCode_KE", resourceCulture);
            }
        }

        public static string CountryCode_KG {
            get {
                return ResourceManager.GetString("CountryCode_KG", resourceCulture);
            }
        }

        public static string CountryCode_KH {
            get {
                return ResourceManager.GetString("CountryCode_KH", resourceCulture);
            }
        }

        public static string CountryCode_KI {
            get {
                return ResourceManager.GetString("CountryCode_KI", resourceCulture);
            }
        }

        public static string CountryCode_KM {
            get {
                return ResourceManager.GetString("CountryCode_KM", resourceCulture);
            }
        }

        public static string CountryCode_KN {
            get {
                return ResourceManager.GetString("CountryCode_KN", resourceCulture);
            }
        }

        public static string CountryCode_KP {
            get {
                return ResourceManager.GetString("CountryCode_KP", resourceCulture);
            }
        }

        public static string CountryCode_KR {
            get {
                return ResourceManager.GetString("CountryCode_KR", resourceCulture);
            }
        }

        public static string CountryCode_KW {
            get {
                return ResourceManager.GetString("CountryCode_KW", resourceCulture);
            }
        }

        public static string CountryCode_KY {
            get {
                return ResourceManager.GetString("CountryCode_KY", resourceCulture);
            }
        }

        public static string CountryCode_KZ {
            get {
                return ResourceManager.GetString("CountryCode_KZ", resourceCulture);
            }
        }

        public static string CountryCode_LA {
            get {
                return ResourceManager.GetString("CountryCode_LA", resourceCulture);
            }
        }

        public static string CountryCode_LB {
            get {
                return ResourceManager.GetString("CountryCode_LB", resourceCulture);
            }
        }

        public static string CountryCode_LC {
            get {
                return ResourceManager.GetString("CountryCode_LC", resourceCulture);
            }
        }

        public static string CountryCode_LI {
            get {
                return ResourceManager.GetString("CountryCode_LI", resourceCulture);
            }
        }

        public static string CountryCode_LK {
            get {
                return ResourceManager.GetString("CountryCode_LK", resourceCulture);
            }
        }

        public static string CountryCode_LR {
            get {
                return ResourceManager.GetString("CountryCode_LR", resourceCulture);
            }
        }

        public static string CountryCode_LS {
            get {
                return ResourceManager.GetString("CountryCode_LS", resourceCulture);
            }
        }

        public static string CountryCode_LT {
            get {
                return ResourceManager.GetString("CountryCode_LT", resourceCulture);
            }
        }

        public static string CountryCode_LU {
            get {
                return ResourceManager.GetString("CountryCode_LU", resourceCulture);
            }
        }

        public static string CountryCode_LV {
            get {
                return ResourceManager.GetString("CountryCode_LV", resourceCulture);
            }
        }

        public static string CountryCode_LY {
            get {
                return ResourceManager.GetString("CountryCode_LY", resourceCulture);
            }
        }

        public static string CountryCode_MA {
            get {
                return ResourceManager.GetString("CountryCode_MA", resourceCulture);
            }
        }

        public static string CountryCode_MC {
            get {
                return ResourceManager.GetString("CountryCode_MC", resourceCulture);
            }
        }

        public static string CountryCode_MD {
            get {
                return ResourceManager.GetString("CountryCode_MD", resourceCulture);
            }
        }

        public static string CountryCode_MG {
            get {
                return ResourceManager.GetString("CountryCode_MG", resourceCulture);
            }
        }

        public static string CountryCode_MH {
            get {
                return ResourceManager.GetString("CountryCode_MH", resourceCulture);
            }
        }

        public static string CountryCode_MK {
            get {
                return ResourceManager.GetString("CountryCode_MK", resourceCulture);
            }
        }

        public static string CountryCode_ML {
            get {
                return ResourceManager.GetString("CountryCode_ML", resourceCulture);
            }
        }

        public static string CountryCode_MM {
            get {
                return ResourceManager.GetString("CountryCode_MM", resourceCulture);
            }
        }

        public static string CountryCode_MN {
            get {
                return ResourceManager.GetString("CountryCode_MN", resourceCulture);
            }
        }

        public static string CountryCode_MO {
            get {
                return ResourceManager.GetString("CountryCode_MO", resourceCulture);
            }
        }

        public static string CountryCode_MP {
            get {
                return ResourceManager.GetString("CountryCode_MP", resourceCulture);
            }
        }

        public static string CountryCode_MQ {
            get {
                return ResourceManager.GetString("CountryCode_MQ", resourceCulture);
            }
        }

        public static string CountryCode_MR {
            get {
                return ResourceManager.GetString("CountryCode_MR", resourceCulture);
            }
        }

        public static string CountryCode_MS {
            get {
                return ResourceManager.GetString("CountryCode_MS", resourceCulture);
            }
        }

        public static string CountryCode_MT {
            get {
                return ResourceManager.GetString("CountryCode_MT", resourceCulture);
            }
        }

        public static string CountryCode_MU {
            get {
                return ResourceManager.GetString("CountryCode_MU", resourceCulture);
            }
        }

        public static string CountryCode_MV {
            get {
                return ResourceManager.GetString("CountryCode_MV", resourceCulture);
            }
        }

        public static string CountryCode_MW {
            get {
                return ResourceManager.GetString("CountryCode_MW", resourceCulture);
            }
        }

        public static string CountryCode_MX {
            get {
                return ResourceManager.GetString("CountryCode_MX", resourceCulture);
            }
        }

        public static string CountryCode_MY {
            get {
                return ResourceManager.GetString("CountryCode_MY", resourceCulture);
            }
        }

        public static string CountryCode_MZ {
            get {
                return ResourceManager.GetString("CountryCode_MZ", resourceCulture);
            }
        }

        public static string CountryCode_NA {
            get {
                return ResourceManager.GetString("CountryCode_NA", resourceCulture);
            }
        }

        public static string CountryCode_NC {
            get {
                return ResourceManager.GetString("CountryCode_NC", resourceCulture);
            }
        }

        public static string CountryCode_NE {
            get {
                return ResourceManager.GetString("CountryCode_NE", resourceCulture);
            }
        }

        public static string CountryCode_NF {
            get {
                return ResourceManager.GetString("CountryCode_NF", resourceCulture);
            }
        }

        public static string CountryCode_NG {
            get {
                return ResourceManager.GetString("CountryCode_NG", resourceCulture);
            }
        }

        public static string CountryCode_NI {
            get {
                return ResourceManager.GetString("CountryCode_NI", resourceCulture);
            }
        }

        public static string CountryCode_NL {
            get {
                return ResourceManager.GetString("CountryCode_NL", resourceCulture);
            }
        }

        public static string CountryCode_NO {
            get {
                return ResourceManager.GetString("CountryCode_NO", resourceCulture);
            }
        }

        public static string CountryCode_NP {
            get {
                return ResourceManager.GetString("CountryCode_NP", resourceCulture);
            }
        }

        public static string CountryCode_NR {
            get {
                return ResourceManager.GetString("CountryCode_NR", resourceCulture);
            }
        }

        public static string CountryCode_NU {
            get {
                return ResourceManager.GetString("CountryCode_NU", resourceCulture);
            }
        }

        public static string CountryCode_NZ {
            get {
                return ResourceManager.GetString("CountryCode_NZ", resourceCulture);
            }
        }

        public static string CountryCode_OM {
            get {
                return ResourceManager.GetString("CountryCode_OM", resourceCulture);
            }
        }

        public static string CountryCode_PA {
            get {
                return ResourceManager.GetString("CountryCode_PA", resourceCulture);
            }
        }

        public static string CountryCode_PE {
            get {
                return ResourceManager.GetString("CountryCode_PE", resourceCulture);
            }
        }

        public static string CountryCode_PF {
            get {
                return ResourceManager.GetString("CountryCode_PF", resourceCulture);
            }
        }

        public static string CountryCode_PG {
            get {
                return ResourceManager.GetString("CountryCode_PG", resourceCulture);
            }
        }

        public static string CountryCode_PH {
            get {
                return ResourceManager.GetString("CountryCode_PH", resourceCulture);
            }
        }

        public static string CountryCode_PK {
            get {
                return ResourceManager.GetString("CountryCode_PK", resourceCulture);
            }
        }

        public static string CountryCode_PL {
            get {
                return ResourceManager.GetString("CountryCode_PL", resourceCulture);
            }
        }

        public static string CountryCode_PM {
            get {
                return ResourceManager.GetString("CountryCode_PM", resourceCulture);
            }
        }

        public static string CountryCode_PN {
            get {
                return ResourceManager.GetString("CountryCode_PN", resourceCulture);
            }
        }

        public static string CountryCode_PR {
            get {
                return ResourceManager.GetString("CountryCode_PR", resourceCulture);
            }
        }

        public static string CountryCode_PS {
            get {
                return ResourceManager.GetString("CountryCode_PS", resourceCulture);
            }
        }

        public static string CountryCode_PT {
            get {
                return ResourceManager.GetString("CountryCode_PT", resourceCulture);
            }
        }

        public static string CountryCode_PW {
            get {
                return ResourceManager.GetString("CountryCode_PW", resourceCulture);
            }
        }

        public static string CountryCode_PY {
            get {
                return ResourceManager.GetString("CountryCode_PY", resourceCulture);
            }
        }

        public static string CountryCode_QA {
            get {
                return ResourceManager.GetString("CountryCode_QA", resourceCulture);
            }
        }

        public static string CountryCode_RE {
            get {
                return ResourceManager.GetString("CountryCode_RE", resourceCulture);
            }
        }

        public static string CountryCode_RO {
            get {
                return ResourceManager.GetString("CountryCode_RO", resourceCulture);
            }
        }

        public static string CountryCode_RS {
            get {
                return ResourceManager.GetString("CountryCode_RS", resourceCulture);
            }
        }

        public static string CountryCode_RU {
            get {
                return ResourceManager.GetString("CountryCode_RU", resourceCulture);
            }
        }

        public static string CountryCode_RW {
            get {
                return ResourceManager.GetString("CountryCode_RW", resourceCulture);
            }
        }

        public static string CountryCode_SA {
            get {
                return ResourceManager.GetString("CountryCode_SA", resourceCulture);
            }
        }

        public static string CountryCode_SB {
            get {
                return ResourceManager.GetString("CountryCode_SB", resourceCulture);
            }
        }

        public static string CountryCode_SC {
            get {
                return ResourceManager.GetString("CountryCode_SC", resourceCulture);
            }
        }

        public static string CountryCode_SD {
            get {
                return ResourceManager.GetString("CountryCode_SD", resourceCulture);
            }
        }

        public static string CountryCode_SE {
            get {
                return ResourceManager.GetString("CountryCode_SE", resourceCulture);
            }
        }

        public static string CountryCode_SG {
            get {
                return ResourceManager.GetString("CountryCode_SG", resourceCulture);
            }
        }

        public static string CountryCode_SH {
            get {
                return ResourceManager.GetString("CountryCode_SH", resourceCulture);
            }
        }

        public static string CountryCode_SI {
            get {
                return ResourceManager.GetString("CountryCode_SI", resourceCulture);
            }
        }

        public static string CountryCode_SJ {
            get {
                return ResourceManager.GetString("CountryCode_SJ", resourceCulture);
            }
        }

        public static string CountryCode_SK {
            get {
                return ResourceManager.GetString("CountryCode_SK", resourceCulture);
            }
        }

        public static string CountryCode_SL {
            get {
                return ResourceManager.GetString("CountryCode_SL", resourceCulture);
            }
        }

        public static string CountryCode_SM {
            get {
                return ResourceManager.GetString("CountryCode_SM", resourceCulture);
            }
        }

        public static string CountryCode_SN {
            get {
                return ResourceManager.GetString("CountryCode_SN", resourceCulture);
            }
        }

        public static string CountryCode_SO {
            get {
                return ResourceManager.GetString("CountryCode_SO", resourceCulture);
            }
        }

        public static string CountryCode_SR {
            get {
                return ResourceManager.GetString("CountryCode_SR", resourceCulture);
            }
        }

        public static string CountryCode_ST {
            get {
                return ResourceManager.GetString("CountryCode_ST", resourceCulture);
            }
        }

        public static string CountryCode_SV {
            get {
                return ResourceManager.GetString("CountryCode_SV", resourceCulture);
            }
        }

        public static string CountryCode_SY {
            get {
                return ResourceManager.GetString("CountryCode_SY", resourceCulture);
            }
        }

        public static string CountryCode_SZ {
            get {
                return ResourceManager.GetString("CountryCode_SZ", resourceCulture);
            }
        }

        public static string CountryCode_TC {
            get {
                return ResourceManager.GetString("CountryCode_TC", resourceCulture);
            }
        }

        public static string CountryCode_TD {
            get {
                return ResourceManager.GetString("CountryCode_TD", resourceCulture);
            }
        }

        public static string CountryCode_TF {
            get {
                return ResourceManager.GetString("CountryCode_TF", resourceCulture);
            }
        }

        public static string CountryCode_TG {
            get {
                return ResourceManager.GetString("CountryCode_TG", resourceCulture);
            }
        }

        public static string CountryCode_TH {
            get {
                return ResourceManager.GetString("CountryCode_TH", resourceCulture);
            }
        }

        public static string CountryCode_TJ {
            get {
                return ResourceManager.GetString("CountryCode_TJ", resourceCulture);
            }
        }

        public static string CountryCode_TK {
            get {
                return ResourceManager.GetString("CountryCode_TK", resourceCulture);
            }
        }

        public static string CountryCode_TL {
            get {
                return ResourceManager.GetString("CountryCode_TL", resourceCulture);
            }
        }

        public static string CountryCode_TM {
            get {
                return ResourceManager.GetString("CountryCode_TM", resourceCulture);
            }
        }

        public static string CountryCode_TN {
            get {
                return ResourceManager.GetString("CountryCode_TN", resourceCulture);
            }
        }

        public static string CountryCode_TO {
            get {
                return ResourceManager.GetString("CountryCode_TO", resourceCulture);
            }
        }

        public static string CountryCode_TR {
            get {
                return ResourceManager.GetString("CountryCode_TR", resourceCulture);
            }
        }

        public static string CountryCode_TT {
            get {
                return ResourceManager.GetString("CountryCode_TT", resourceCulture);
            }
        }

        public static string CountryCode_TV {
            get {
                return ResourceManager.GetString("CountryCode_TV", resourceCulture);
            }
        }

        public static string CountryCode_TW {
            get {
                return ResourceManager.GetString("CountryCode_TW", resourceCulture);
            }
        }

        public static string CountryCode_TZ {
            get {
                return ResourceManager.GetString("CountryCode_TZ", resourceCulture);
            }
        }

        public static string CountryCode_UA {
            get {
                return ResourceManager.GetString("CountryCode_UA", resourceCulture);
            }
        }

        public static string CountryCode_UG {
            get {
                return ResourceManager.GetString("CountryCode_UG", resourceCulture);
            }
        }

        public static string CountryCode_UM {
            get {
                return ResourceManager.GetString("CountryCode_UM", resourceCulture);
            }
        }

        public static string CountryCode_US {
            get {
                return ResourceManager.GetString("CountryCode_US", resourceCulture);
            }
        }

        public static string CountryCode_UY {
            get {
                return ResourceManager.GetString("CountryCode_UY", resourceCulture);
            }
        }

        public static string CountryCode_UZ {
            get {
                return ResourceManager.GetString("CountryCode_UZ", resourceCulture);
            }
        }

        public static string CountryCode_VA {
            get {
                return ResourceManager.GetString("CountryCode_VA", resourceCulture);
            }
        }

        public static string CountryCode_VC {
            get {
                return ResourceManager.GetString("CountryCode_VC", resourceCulture);
            }
        }

        public static string CountryCode_VE {
            get {
                return ResourceManager.GetString("CountryCode_VE", resourceCulture);
            }
        }

        public static string CountryCode_VG {
            get {
                return ResourceManager.GetString("CountryCode_VG", resourceCulture);
            }
        }

        public static string CountryCode_VI {
            get {
                return ResourceManager.GetString("CountryCode_VI", resourceCulture);
            }
        }

        public static string CountryCode_VN {
            get {
                return ResourceManager.GetString("CountryCode_VN", resourceCulture);
            }
        }

        public static string CountryCode_VU {
            get {
                return ResourceManager.GetString("CountryCode_VU", resourceCulture);
            }
        }

        public static string CountryCode_WF {
            get {
                return ResourceManager.GetString("CountryCode_WF", resourceCulture);
            }
        }

        public static string CountryCode_WS {
            get {
                return ResourceManager.GetString("CountryCode_WS", resourceCulture);
            }
        }

        public static string CountryCode_YE {
            get {
                return ResourceManager.GetString("CountryCode_YE", resourceCulture);
            }
        }

        public static string CountryCode_YT {
            get {
                return ResourceManager.GetString("CountryCode_YT", resourceCulture);
            }
        }

        public static string CountryCode_ZA {
            get {
                return ResourceManager.GetString("CountryCode_ZA", resourceCulture);
            }
        }

        public static string CountryCode_ZM {
            get {
                return ResourceManager.GetString("CountryCode_ZM", resourceCulture);
            }
        }

        public static string CountryCode_ZW {
            get {
                return ResourceManager.GetString("CountryCode_ZW", resourceCulture);
            }
        }

        public static string Cox70TxErrorCodeBarcodeData {
            get {
                return ResourceManager.GetString("Cox70TxErrorCodeBarcodeData", resourceCulture);
            }
        }

        public static string Cox70TxErrorCodeBarcodeScannerError {
            get {
                return ResourceManager.GetString("Cox70TxErrorCodeBarcodeScannerError", resourceCulture);
            }
        }

        public static string Cox70TxErrorCodeNoError {
            get {
                return ResourceManager.GetString("Cox70TxErrorCodeNoError", resourceCulture);
            }
        }

        public static string Cox70TxErrorCodeObjectNotEntirelyOnTicket {
            get {
                return ResourceManager.GetString("Cox70TxErrorCodeObjectNotEntirelyOnTicket", resourceCulture);
            }
        }

        public static string Cox70TxErrorCodeWrongTicketLength {
            get {
                return ResourceManager.GetString("Cox70TxErrorCodeWrongTicketLength", resourceCulture);
            }
        }

        public static string CurrentTime {
            get {
                return ResourceManager.GetString("CurrentTime", resourceCulture);
            }
        }

        public static string DataDirectory {
            get {
                return ResourceManager.GetString("DataDirectory", resourceCulture);
            }
        }

        public static string DataPrivacy_AcceptPersonalDataUsage {
            get {
                return ResourceManager.GetString("DataPrivacy_AcceptPersonalDataUsage", resourceCulture);
            }
        }

        public static string DataPrivacy_AcceptsMailing {
            get {
                return ResourceManager.GetString("DataPrivacy_AcceptsMailing", resourceCulture);
            }
        }

        public static string DataPrivacy_AcceptsSubmissionToThirdParties {
            get {
                return ResourceManager.GetString("DataPrivacy_AcceptsSubmissionToThirdParties", resourceCulture);
            }
        }

        public static string DeductedUnits {
            get {
                return ResourceManager.GetString("DeductedUnits", resourceCulture);
            }
        }

        public static string DeleteContact {
            get {
                return ResourceManager.GetString("DeleteContact", resourceCulture);
            }
        }

        public static string DeviceErrorCodeAbortedByUser {
            get {
                return ResourceManager.GetString("DeviceErrorCodeAbortedByUser", resourceCulture);
            }
        }

        public static string DeviceErrorCodeDataCarrierBlocked {
            get {
                return ResourceManager.GetString("DeviceErrorCodeDataCarrierBlocked", resourceCulture);
            }
        }

        public static string DeviceErrorCodeDataCarrierLayerOccupied {
            get {
                return ResourceManager.GetString("DeviceErrorCodeDataCarrierLayerOccupied", resourceCulture);
            }
        }

        public static string DeviceErrorCodeDataCarrierNotPresent {
            get {
                return ResourceManager.GetString("DeviceErrorCodeDataCarrierNotPresent", resourceCulture);
            }
        }

        public static string DeviceErrorCodeDataCarrierReadError {
            get {
                return ResourceManager.GetString("DeviceErrorCodeDataCarrierReadError", resourceCulture);
            }
        }

        public static string DeviceErrorCodeDataCarrierWriteError {
            get {
                return ResourceManager.GetString("DeviceErrorCodeDataCarrierWriteError", resourceCulture);
            }
        }

        public static string DeviceErrorCodeDataVerificationError {
            get {
                return ResourceManager.GetString("DeviceErrorCodeDataVerificationError", resourceCulture);
            }
        }

        public static string DeviceErrorCodeDeviceAlreadyClaimed {
            get {
                return ResourceManager.GetString("DeviceErrorCodeDeviceAlreadyClaimed", resourceCulture);
            }
        }

        public static string DeviceErrorCodeDeviceAlreadyInitialized {
            get {
                return ResourceManager.GetString("DeviceErrorCodeDeviceAlreadyInitialized", resourceCulture);
            }
        }

        public static string DeviceErrorCodeDeviceBusy {
            get {
                return ResourceManager.GetString("DeviceErrorCodeDeviceBusy", resourceCulture);
            }
        }

        public static string DeviceErrorCodeDeviceClaimError {
            get {
                return ResourceManager.GetString("DeviceErrorCodeDeviceClaimError", resourceCulture);
            }
        }

        public static string DeviceErrorCodeDeviceConnectError {
            get {
                return ResourceManager.GetString("DeviceErrorCodeDeviceConnectError", resourceCulture);
            }
        }

        public static string DeviceErrorCodeDeviceError {
            get {
                return ResourceManager.GetString("DeviceErrorCodeDeviceError", resourceCulture);
            }
        }

        public static string DeviceErrorCodeDeviceInitializationError {
            get {
                return ResourceManager.GetString("DeviceErrorCodeDeviceInitializationError", resourceCulture);
            }
        }

        public static string DeviceErrorCodeDeviceMechanicalError {
            get {
                return ResourceManager.GetString("DeviceErrorCodeDeviceMechanicalError", resourceCulture);
            }
        }

        public static string DeviceErrorCodeDeviceNoEquipment {
            get {
                return ResourceManager.GetString("DeviceErrorCodeDeviceNoEquipment", resourceCulture);
            }
        }

        public static string DeviceErrorCodeDeviceNoFactory {
            get {
                return ResourceManager.GetString("DeviceErrorCodeDeviceNoFactory", resourceCulture);
            }
        }

        public static string DeviceErrorCodeDeviceNotAuthorized {
            get {
                return ResourceManager.GetString("DeviceErrorCodeDeviceNotAuthorized", resourceCulture);
            }
        }

        public static string DeviceErrorCodeDeviceNotClaimed {
            get {
                return ResourceManager.GetString("DeviceErrorCodeDeviceNotClaimed", resourceCulture);
            }
        }

        public static string DeviceErrorCodeDeviceNotConnected {
            get {
                return ResourceManager.GetString("DeviceErrorCodeDeviceNotConnected", resourceCulture);
            }
        }

        public static string DeviceErrorCodeDeviceNotInitialized {
            get {
                return ResourceManager.GetString("DeviceErrorCodeDeviceNotInitialized", resourceCulture);
            }
        }

        public static string DeviceErrorCodeDeviceNotReady {
            get {
                return ResourceManager.GetString("DeviceErrorCodeDeviceNotReady", resourceCulture);
            }
        }

        public static string DeviceErrorCodeDeviceOutOfPaper {
            get {
                return ResourceManager.GetString("DeviceErrorCodeDeviceOutOfPaper", resourceCulture);
            }
        }

        public static string DeviceErrorCodeDeviceThermoHeadError {
            get {
                return ResourceManager.GetString("DeviceErrorCodeDeviceThermoHeadError", resourceCulture);
            }
        }

        public static string DeviceErrorCodeDeviceWarmingUp {
            get {
                return ResourceManager.GetString("DeviceErrorCodeDeviceWarmingUp", resourceCulture);
            }
        }

        public static string DeviceErrorCodeFirmwareDownloadFailed {
            get {
                return ResourceManager.GetString("DeviceErrorCodeFirmwareDownloadFailed", resourceCulture);
            }
        }

        public static string DeviceErrorCodeFirmwareDownloadInvalidFileName {
            get {
                return ResourceManager.GetString("DeviceErrorCodeFirmwareDownloadInvalidFileName", resourceCulture);
            }
        }

        public static string DeviceErrorCodeFirmwareDownloadInvalidSubDevice {
            get {
                return ResourceManager.GetString("DeviceErrorCodeFirmwareDownloadInvalidSubDevice", resourceCulture);
            }
        }

        public static string DeviceErrorCodeFirmwareUpdateError {
            get {
                return ResourceManager.GetString("DeviceErrorCodeFirmwareUpdateError", resourceCulture);
            }
        }

        public static string DeviceErrorCodeMessageEncryptionError {
            get {
                return ResourceManager.GetString("DeviceErrorCodeMessageEncryptionError", resourceCulture);
            }
        }

        public static string DeviceErrorCodeMessageError {
            get {
                return ResourceManager.GetString("DeviceErrorCodeMessageError", resourceCulture);
            }
        }

        public static string DeviceErrorCodeMessageInvalidCommand {
            get {
                return ResourceManager.GetString("DeviceErrorCodeMessageInvalidCommand", resourceCulture);
            }
        }

        public static string DeviceErrorCodeMessageInvalidFormat {
            get {
                return ResourceManager.GetString("DeviceErrorCodeMessageInvalidFormat", resourceCulture);
            }
        }

        public static string DeviceErrorCodeMessageInvalidParameter {
            get {
                return ResourceManager.GetString("DeviceErrorCodeMessageInvalidParameter", resourceCulture);
            }
        }

        public static string DeviceErrorCodeMessageInvalidSequence {
            get {
                return ResourceManager.GetString("DeviceErrorCodeMessageInvalidSequence", resourceCulture);
            }
        }

        public static string DeviceErrorCodeMessageNoAcknowledge {
            get {
                return ResourceManager.GetString("DeviceErrorCodeMessageNoAcknowledge", resourceCulture);
            }
        }

        public static string DeviceErrorCodeMessageNoResponse {
            get {
                return ResourceManager.GetString("DeviceErrorCodeMessageNoResponse", resourceCulture);
            }
        }

        public static string DeviceErrorCodeMessageNotComplete {
            get {
                return ResourceManager.GetString("DeviceErrorCodeMessageNotComplete", resourceCulture);
            }
        }

        public static string DeviceErrorCodeMessageReadError {
            get {
                return ResourceManager.GetString("DeviceErrorCodeMessageReadError", resourceCulture);
            }
        }

        public static string DeviceErrorCodeMessageUnexpectedResponse {
            get {
                return ResourceManager.GetString("DeviceErrorCodeMessageUnexpectedResponse", resourceCulture);
            }
        }

        public static string DeviceErrorCodeMessageWriteError {
            get {
                return ResourceManager.GetString("DeviceErrorCodeMessageWriteError", resourceCulture);
            }
        }

        public static string DeviceErrorCodeNoDataCarrierRead {
            get {
                return ResourceManager.GetString("DeviceErrorCodeNoDataCarrierRead", resourceCulture);
            }
        }

        public static string DeviceErrorCodeNoTicket {
            get {
                return ResourceManager.GetString("DeviceErrorCodeNoTicket", resourceCulture);
            }
        }

        public static string DeviceErrorCodeRfidIdentificationNotAllowed {
            get {
                return ResourceManager.GetString("DeviceErrorCodeRfidIdentificationNotAllowed", resourceCulture);
            }
        }

        public static string DeviceErrorCodeRfidManufacturerNotAllowed {
            get {
                return ResourceManager.GetString("DeviceErrorCodeRfidManufacturerNotAllowed", resourceCulture);
            }
        }

        public static string DeviceErrorCodeRfidUnsecureTicketNotAllowed {
            get {
                return ResourceManager.GetString("DeviceErrorCodeRfidUnsecureTicketNotAllowed", resourceCulture);
            }
        }

        public static string DeviceErrorCodeTicketEraseError {
            get {
                return ResourceManager.GetString("DeviceErrorCodeTicketEraseError", resourceCulture);
            }
        }

        public static string DeviceErrorCodeTicketFeedError {
            get {
                return ResourceManager.GetString("DeviceErrorCodeTicketFeedError", resourceCulture);
            }
        }

        public static string DeviceErrorCodeTicketNotErasable {
            get {
                return ResourceManager.GetString("DeviceErrorCodeTicketNotErasable", resourceCulture);
            }
        }

        public static string DeviceErrorCodeTicketNotPrintable {
            get {
                return ResourceManager.GetString("DeviceErrorCodeTicketNotPrintable", resourceCulture);
            }
        }

        public static string DeviceErrorCodeTicketNotReUsable {
            get {
                return ResourceManager.GetString("DeviceErrorCodeTicketNotReUsable", resourceCulture);
            }
        }

        public static string DeviceErrorCodeTicketNotSupported {
            get {
                return ResourceManager.GetString("DeviceErrorCodeTicketNotSupported", resourceCulture);
            }
        }

        public static string DeviceErrorCodeTicketPrintError {
            get {
                return ResourceManager.GetString("DeviceErrorCodeTicketPrintError", resourceCulture);
            }
        }

        public static string DeviceErrorCodeTicketProductionInterference {
            get {
                return ResourceManager.GetString("DeviceErrorCodeTicketProductionInterference", resourceCulture);
            }
        }

        public static string DeviceErrorCodeTicketTransportError {
            get {
                return ResourceManager.GetString("DeviceErrorCodeTicketTransportError", resourceCulture);
            }
        }

        public static string DeviceErrorCodeTicketWithoutCoding {
            get {
                return ResourceManager.GetString("DeviceErrorCodeTicketWithoutCoding", resourceCulture);
            }
        }

        public static string DeviceErrorCodeUndefined {
            get {
                return ResourceManager.GetString("DeviceErrorCodeUndefined", resourceCulture);
            }
        }

        public static string DeviceWarmingUpForm_MessagePart1 {
            get {
                return ResourceManager.GetString("DeviceWarmingUpForm_MessagePart1", resourceCulture);
            }
        }

        public static string DeviceWarmingUpForm_MessagePart2 {
            get {
                return ResourceManager.GetString("DeviceWarmingUpForm_MessagePart2", resourceCulture);
            }
        }

        public static string DTAServername {
            get {
                return ResourceManager.GetString("DTAServername", resourceCulture);
            }
        }

        public static string DTATime {
            get {
                return ResourceManager.GetString("DTATime", resourceCulture);
            }
        }

        public static string DTAVersion {
            get {
                return ResourceManager.GetString("DTAVersion", resourceCulture);
            }
        }

        public static string EditContact {
            get {
                return ResourceManager.GetString("EditContact", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap eticket_dark {
            get {
                object obj = ResourceManager.GetObject("eticket_dark", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static string ETicketCancelationForm_Caption {
            get {
                return ResourceManager.GetString("ETicketCancelationForm_Caption", resourceCulture);
            }
        }

        public static string ETicketCancelationMessageBoxText {
            get {
                return ResourceManager.GetString("ETicketCancelationMessageBoxText", resourceCulture);
            }
        }

        public static string GetContactImage_Failed_Message {
            get {
                return ResourceManager.GetString("GetContactImage_Failed_Message", resourceCulture);
            }
        }

        public static string InvalidValidityValues {
            get {
                return ResourceManager.GetString("InvalidValidityValues", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap keycard {
            get {
                object obj = ResourceManager.GetObject("keycard", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static string MachineName {
            get {
                return ResourceManager.GetString("MachineName", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap MB_Error {
            get {
                object obj = ResourceManager.GetObject("MB_Error", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap MB_Info {
            get {
                object obj = ResourceManager.GetObject("MB_Info", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap MB_Question {
            get {
                object obj = ResourceManager.GetObject("MB_Question", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap MB_Warning {
            get {
                object obj = ResourceManager.GetObject("MB_Warning", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static string NoFilterSet {
            get {
                return ResourceManager.GetString("NoFilterSet", resourceCulture);
            }
        }

        public static string OposCashDesk {
            get {
                return ResourceManager.GetString("OposCashDesk", resourceCulture);
            }
        }

        public static string OposErrorCodeAccessDenied {
            get {
                return ResourceManager.GetString("OposErrorCodeAccessDenied", resourceCulture);
            }
        }

        public static string OposErrorCodeCodingModuleError {
            get {
                return ResourceManager.GetString("OposErrorCodeCodingModuleError", resourceCulture);
            }
        }

        public static string OposErrorCodeCodingModuleError2 {
            get {
                return ResourceManager.GetString("OposErrorCodeCodingModuleError2", resourceCulture);
            }
        }

        public static string OposErrorCodeCodingModuleError3 {
            get {
                return ResourceManager.GetString("OposErrorCodeCodingModuleError3", resourceCulture);
            }
        }

        public static string OposErrorCodeDeleteLayerAccessDenied {
            get {
                return ResourceManager.GetString("OposErrorCodeDeleteLayerAccessDenied", resourceCulture);
            }
        }

        public static string OposErrorCodeDeleteLayerAccessDenied2 {
            get {
                return ResourceManager.GetString("OposErrorCodeDeleteLayerAccessDenied2", resourceCulture);
            }
        }

        public static string OposErrorCodeDirectoryCreateLayerError {
            get {
                return ResourceManager.GetString("OposErrorCodeDirectoryCreateLayerError", resourceCulture);
            }
        }

        public static string OposErrorCodeDirectoryDeleteLayerError {
            get {
                return ResourceManager.GetString("OposErrorCodeDirectoryDeleteLayerError", resourceCulture);
            }
        }

        public static string OposErrorCodeFlashMemoryError {
            get {
                return ResourceManager.GetString("OposErrorCodeFlashMemoryError", resourceCulture);
            }
        }

        public static string OposErrorCodeInvalidApplicationNr {
            get {
                return ResourceManager.GetString("OposErrorCodeInvalidApplicationNr", resourceCulture);
            }
        }

        public static string OposErrorCodeInvalidCommand {
            get {
                return ResourceManager.GetString("OposErrorCodeInvalidCommand", resourceCulture);
            }
        }

        public static string OposErrorCodeInvalidCommand2 {
            get {
                return ResourceManager.GetString("OposErrorCodeInvalidCommand2", resourceCulture);
            }
        }

        public static string OposErrorCodeInvalidCompanyNr {
            get {
                return ResourceManager.GetString("OposErrorCodeInvalidCompanyNr", resourceCulture);
            }
        }

        public static string OposErrorCodeInvalidDate {
            get {
                return ResourceManager.GetString("OposErrorCodeInvalidDate", resourceCulture);
            }
        }

        public static string OposErrorCodeInvalidDateInWCommand {
            get {
                return ResourceManager.GetString("OposErrorCodeInvalidDateInWCommand", resourceCulture);
            }
        }

        public static string OposErrorCodeInvalidLayer {
            get {
                return ResourceManager.GetString("OposErrorCodeInvalidLayer", resourceCulture);
            }
        }

        public static string OposErrorCodeInvalidLayerData {
            get {
                return ResourceManager.GetString("OposErrorCodeInvalidLayerData", resourceCulture);
            }
        }

        public static string OposErrorCodeInvalidLayerData2 {
            get {
                return ResourceManager.GetString("OposErrorCodeInvalidLayerData2", resourceCulture);
            }
        }

        public static string OposErrorCodeInvalidLayerNumber {
            get {
                return ResourceManager.GetString("OposErrorCodeInvalidLayerNumber", resourceCulture);
            }
        }

        public static string OposErrorCodeInvalidLayerNumber2 {
            get {
                return ResourceManager.GetString("OposErrorCodeInvalidLayerNumber2", resourceCulture);
            }
        }

        public static string OposErrorCodeInvalidParam {
            get {
                return ResourceManager.GetString("OposErrorCodeInvalidParam", resourceCulture);
            }
        }

        public static string OposErrorCodeInvalidPassword {
            get {
                return ResourceManager.GetString("OposErrorCodeInvalidPassword", resourceCulture);
            }
        }

        public static string OposErrorCodeInvalidPrintingCommand {
            get {
                return ResourceManager.GetString("OposErrorCodeInvalidPrintingCommand", resourceCulture);
            }
        }

        public static string OposErrorCodeInvalidPrintingParam {
            get {
                return ResourceManager.GetString("OposErrorCodeInvalidPrintingParam", resourceCulture);
            }
        }

        public static string OposErrorCodeInvalidReaderUnit {
            get {
                return ResourceManager.GetString("OposErrorCodeInvalidReaderUnit", resourceCulture);
            }
        }

        public static string OposErrorCodeInvalidSetupParam {
            get {
                return ResourceManager.GetString("OposErrorCodeInvalidSetupParam", resourceCulture);
            }
        }

        public static string OposErrorCodeInvalidSetupValue {
            get {
                return ResourceManager.GetString("OposErrorCodeInvalidSetupValue", resourceCulture);
            }
        }

        public static string OposErrorCodeInvalidTimeInWCommand {
            get {
                return ResourceManager.GetString("OposErrorCodeInvalidTimeInWCommand", resourceCulture);
            }
        }

        public static string OposErrorCodeInvalidWriteData {
            get {
                return ResourceManager.GetString("OposErrorCodeInvalidWriteData", resourceCulture);
            }
        }

        public static string OposErrorCodeLayerAlreadyExists {
            get {
                return ResourceManager.GetString("OposErrorCodeLayerAlreadyExists", resourceCulture);
            }
        }

        public static string OposErrorCodeLayerDataExpected {
            get {
                return ResourceManager.GetString("OposErrorCodeLayerDataExpected", resourceCulture);
            }
        }

        public static string OposErrorCodeLayerWriteError {
            get {
                return ResourceManager.GetString("OposErrorCodeLayerWriteError", resourceCulture);
            }
        }

        public static string OposErrorCodeNoError {
            get {
                return ResourceManager.GetString("OposErrorCodeNoError", resourceCulture);
            }
        }

        public static string OposErrorCodeNoTicketInserted {
            get {
                return ResourceManager.GetString("OposErrorCodeNoTicketInserted", resourceCulture);
            }
        }

        public static string OposErrorCodeOutOfMemory {
            get {
                return ResourceManager.GetString("OposErrorCodeOutOfMemory", resourceCulture);
            }
        }

        public static string OposErrorCodePrintingError {
            get {
                return ResourceManager.GetString("OposErrorCodePrintingError", resourceCulture);
            }
        }

        public static string OposErrorCodePrintingModuleError {
            get {
                return ResourceManager.GetString("OposErrorCodePrintingModuleError", resourceCulture);
            }
        }

        public static string OposErrorCodePrintingNoError {
            get {
                return ResourceManager.GetString("OposErrorCodePrintingNoError", resourceCulture);
            }
        }

        public static string OposErrorCodePrintingNoTicketInserted {
            get {
                return ResourceManager.GetString("OposErrorCodePrintingNoTicketInserted", resourceCulture);
            }
        }

        public static string OposErrorCodeReadDeleteTimeout {
            get {
                return ResourceManager.GetString("OposErrorCodeReadDeleteTimeout", resourceCulture);
            }
        }

        public static string OposErrorCodeReadError {
            get {
                return ResourceManager.GetString("OposErrorCodeReadError", resourceCulture);
            }
        }

        public static string OposErrorCodeReadLayerAccessDenied {
            get {
                return ResourceManager.GetString("OposErrorCodeReadLayerAccessDenied", resourceCulture);
            }
        }

        public static string OposErrorCodeReadWriteTimeout {
            get {
                return ResourceManager.GetString("OposErrorCodeReadWriteTimeout", resourceCulture);
            }
        }

        public static string OposErrorCodeSaveConfigurationError {
            get {
                return ResourceManager.GetString("OposErrorCodeSaveConfigurationError", resourceCulture);
            }
        }

        public static string OposErrorCodeThermoHeadOverheated {
            get {
                return ResourceManager.GetString("OposErrorCodeThermoHeadOverheated", resourceCulture);
            }
        }

        public static string OposErrorCodeThermoHeadWarmingUp {
            get {
                return ResourceManager.GetString("OposErrorCodeThermoHeadWarmingUp", resourceCulture);
            }
        }

        public static string OposErrorCodeWriteError {
            get {
                return ResourceManager.GetString("OposErrorCodeWriteError", resourceCulture);
            }
        }

        public static string OposErrorCodeWriteLayerAccessDenied {
            get {
                return ResourceManager.GetString("OposErrorCodeWriteLayerAccessDenied", resourceCulture);
            }
        }

        public static string OposErrorCodeWrongLcaVersion {
            get {
                return ResourceManager.GetString("OposErrorCodeWrongLcaVersion", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap order {
            get {
                object obj = ResourceManager.GetObject("order", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static string OrderHistory_CancelReservatonRetrievalCaption {
            get {
                return ResourceManager.GetString("OrderHistory_CancelReservatonRetrievalCaption", resourceCulture);
            }
        }

        public static string OrderHistory_ErrorCancelETicket {
            get {
                return ResourceManager.GetString("OrderHistory_ErrorCancelETicket", resourceCulture);
            }
        }

        public static string OrderHistory_ErrorCancelProduct {
            get {
                return ResourceManager.GetString("OrderHistory_ErrorCancelProduct", resourceCulture);
            }
        }

        public static string OrderHistory_ErrorCancelProductCaption {
            get {
                return ResourceManager.GetString("OrderHistory_ErrorCancelProductCaption", resourceCulture);
            }
        }

        public static string OrderHistory_ErrorCancelReservation {
            get {
                return ResourceManager.GetString("OrderHistory_ErrorCancelReservation", resourceCulture);
            }
        }

        public static string OrderHistory_ErrorRetrievingOrders {
            get {
                return ResourceManager.GetString("OrderHistory_ErrorRetrievingOrders", resourceCulture);
            }
        }

        public static string OrderHistory_ErrorRetrievingPermissionHistory {
            get {
                return ResourceManager.GetString("OrderHistory_ErrorRetrievingPermissionHistory", resourceCulture);
            }
        }

        public static string OrderHistory_ETicketCancelationError {
            get {
                return ResourceManager.GetString("OrderHistory_ETicketCancelationError", resourceCulture);
            }
        }

        public static string OrderHistory_NoOrdersFound {
            get {
                return ResourceManager.GetString("OrderHistory_NoOrdersFound", resourceCulture);
            }
        }

        public static string OrderHistory_OrderHistoryRetrievalCaption {
            get {
                return ResourceManager.GetString("OrderHistory_OrderHistoryRetrievalCaption", resourceCulture);
            }
        }

        public static string OrderHistory_PermissionHistoryRetrievalCaption {
            get {
                return ResourceManager.GetString("OrderHistory_PermissionHistoryRetrievalCaption", resourceCulture);
            }
        }

        public static string OrderTreeView_BookingNumber {
            get {
                return ResourceManager.GetString("OrderTreeView_BookingNumber", resourceCulture);
            }
        }

        public static string OrderTreeView_canceled {
            get {
                return ResourceManager.GetString("OrderTreeView_canceled", resourceCulture);
            }
        }

        public static string OrderTreeView_ContingentProduct {
            get {
                return ResourceManager.GetString("OrderTreeView_ContingentProduct", resourceCulture);
            }
        }

        public static string OrderTreeView_notproduced {
            get {
                return ResourceManager.GetString("OrderTreeView_notproduced", resourceCulture);
            }
        }

        public static string OrderTreeView_ReservationNumber {
            get {
                return ResourceManager.GetString("OrderTreeView_ReservationNumber", resourceCulture);
            }
        }

        public static string OrderTreeView_ValidFrom {
            get {
                return ResourceManager.GetString("OrderTreeView_ValidFrom", resourceCulture);
            }
        }

        public static string OriginalPointValue {
            get {
                return ResourceManager.GetString("OriginalPointValue", resourceCulture);
            }
        }

        public static string OSSVersion {
            get {
                return ResourceManager.GetString("OSSVersion", resourceCulture);
            }
        }

        public static string OSVersion {
            get {
                return ResourceManager.GetString("OSVersion", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap package {
            get {
                object obj = ResourceManager.GetObject("package", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap package_item {
            get {
                object obj = ResourceManager.GetObject("package_item", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static string PackageCancelationCouldNotRetrievePermissionHistory {
            get {
                return ResourceManager.GetString("PackageCancelationCouldNotRetrievePermissionHistory", resourceCulture);
            }
        }

        public static string PackageCancelationForm_Text {
            get {
                return ResourceManager.GetString("PackageCancelationForm_Text", resourceCulture);
            }
        }

        public static string PackageCanNotBeCancelled {
            get {
                return ResourceManager.GetString("PackageCanNotBeCancelled", resourceCulture);
            }
        }

        public static string PackageIncludesNonETickets {
            get {
                return ResourceManager.GetString("PackageIncludesNonETickets", resourceCulture);
            }
        }

        public static string PhotoCaptureForm_Caption {
            get {
                return ResourceManager.GetString("PhotoCaptureForm_Caption", resourceCulture);
            }
        }

        public static string PhotoCaptureForm_NoCamera {
            get {
                return ResourceManager.GetString("PhotoCaptureForm_NoCamera", resourceCulture);
            }
        }

        public static string PhotoRequiredDlg_Header {
            get {
                return ResourceManager.GetString("PhotoRequiredDlg_Header", resourceCulture);
            }
        }

        public static string PhotoRequiredDlg_Message {
            get {
                return ResourceManager.GetString("PhotoRequiredDlg_Message", resourceCulture);
            }
        }

        public static string PhotoUploadForm_Capture {
            get {
                return ResourceManager.GetString("PhotoUploadForm_Capture", resourceCulture);
            }
        }

        public static string PhotoUploadForm_FileFilter {
            get {
                return ResourceManager.GetString("PhotoUploadForm_FileFilter", resourceCulture);
            }
        }

        public static string PhotoUploadForm_SelectFile {
            get {
                return ResourceManager.GetString("PhotoUploadForm_SelectFile", resourceCulture);
            }
        }

        public static string PINCodeForm_Caption {
            get {
                return ResourceManager.GetString("PINCodeForm_Caption", resourceCulture);
            }
        }

        public static string PINCodeForm_Label {
            get {
                return ResourceManager.GetString("PINCodeForm_Label", resourceCulture);
            }
        }

        public static string Points {
            get {
                return ResourceManager.GetString("Points", resourceCulture);
            }
        }

        public static string PointValue {
            get {
                return ResourceManager.GetString("PointValue", resourceCulture);
            }
        }

        public static string PrintContact_Abbreviation {
            get {
                return ResourceManager.GetString("PrintContact_Abbreviation", resourceCulture);
            }
        }

        public static string PrintContact_AcceptsMailing {
            get {
                return ResourceManager.GetString("PrintContact_AcceptsMailing", resourceCulture);
            }
        }

        public static string PrintContact_AcceptsSubmissionOfPersonalData {
            get {
                return ResourceManager.GetString("PrintContact_AcceptsSubmissionOfPersonalData", resourceCulture);
            }
        }

        public static string PrintContact_AcceptsUsageOfPersonalData {
            get {
                return ResourceManager.GetString("PrintContact_AcceptsUsageOfPersonalData", resourceCulture);
            }
        }

        public static string PrintContact_Address1stLine {
            get {
                return ResourceManager.GetString("PrintContact_Address1stLine", resourceCulture);
            }
        }

        public static string PrintContact_Address2ndLine {
            get {
                return ResourceManager.GetString("PrintContact_Address2ndLine", resourceCulture);
            }
        }

        public static string PrintContact_Address3rdLine {
            get {
                return ResourceManager.GetString("PrintContact_Address3rdLine", resourceCulture);
            }
        }

        public static string PrintContact_Address4thLine {
            get {
                return ResourceManager.GetString("PrintContact_Address4thLine", resourceCulture);
            }
        }

        public static string PrintContact_BirthDate {
            get {
                return ResourceManager.GetString("PrintContact_BirthDate", resourceCulture);
            }
        }

        public static string PrintContact_City {
            get {
                return ResourceManager.GetString("PrintContact_City", resourceCulture);
            }
        }

        public static string PrintContact_Country {
            get {
                return ResourceManager.GetString("PrintContact_Country", resourceCulture);
            }
        }

        public static string PrintContact_Email {
            get {
                return ResourceManager.GetString("PrintContact_Email", resourceCulture);
            }
        }

        public static string PrintContact_Female {
            get {
                return ResourceManager.GetString("PrintContact_Female", resourceCulture);
            }
        }

        public static string PrintContact_FirstName {
            get {
                return ResourceManager.GetString("PrintContact_FirstName", resourceCulture);
            }
        }

        public static string PrintContact_Gender {
            get {
                return ResourceManager.GetString("PrintContact_Gender", resourceCulture);
            }
        }

        public static string PrintContact_LastName {
            get {
                return ResourceManager.GetString("PrintContact_LastName", resourceCulture);
            }
        }

        public static string PrintContact_Male {
            get {
                return ResourceManager.GetString("PrintContact_Male", resourceCulture);
            }
        }

        public static string PrintContact_No {
            get {
                return ResourceManager.GetString("PrintContact_No", resourceCulture);
            }
        }

        public static string PrintContact_Phone {
            get {
                return ResourceManager.GetString("PrintContact_Phone", resourceCulture);
            }
        }

        public static string PrintContact_Region {
            get {
                return ResourceManager.GetString("PrintContact_Region", resourceCulture);
            }
        }

        public static string PrintContact_Salutation {
            get {
                return ResourceManager.GetString("PrintContact_Salutation", resourceCulture);
            }
        }

        public static string PrintContact_Title {
            get {
                return ResourceManager.GetString("PrintContact_Title", resourceCulture);
            }
        }

        public static string PrintContact_Yes {
            get {
                return ResourceManager.GetString("PrintContact_Yes", resourceCulture);
            }
        }

        public static string PrintContact_ZipCode {
            get {
                return ResourceManager.GetString("PrintContact_ZipCode", resourceCulture);
            }
        }

        public static string PrintContactHeader_ContactDataInfo {
            get {
                return ResourceManager.GetString("PrintContactHeader_ContactDataInfo", resourceCulture);
            }
        }

        public static string ProductCancelationForm_Caption {
            get {
                return ResourceManager.GetString("ProductCancelationForm_Caption", resourceCulture);
            }
        }

        public static string ProductCancelationForm_Text {
            get {
                return ResourceManager.GetString("ProductCancelationForm_Text", resourceCulture);
            }
        }

        public static string ProductVersion {
            get {
                return ResourceManager.GetString("ProductVersion", resourceCulture);
            }
        }

        public static string PropertyChange {
            get {
                return ResourceManager.GetString("PropertyChange", resourceCulture);
            }
        }

        public static string QuantityFrom {
            get {
                return ResourceManager.GetString("QuantityFrom", resourceCulture);
            }
        }

        public static string QuantityFromTo {
            get {
                return ResourceManager.GetString("QuantityFromTo", resourceCulture);
            }
        }

        public static string QuantityTo {
            get {
                return ResourceManager.GetString("QuantityTo", resourceCulture);
            }
        }

        public static string ReloadedUnits {
            get {
                return ResourceManager.GetString("ReloadedUnits", resourceCulture);
            }
        }

        public static string RemainingPointValue {
            get {
                return ResourceManager.GetString("RemainingPointValue", resourceCulture);
            }
        }

        public static string RemainingUnits {
            get {
                return ResourceManager.GetString("RemainingUnits", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap reservation_not_produced {
            get {
                object obj = ResourceManager.GetObject("reservation_not_produced", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap reservation_partly_produced {
            get {
                object obj = ResourceManager.GetObject("reservation_partly_produced", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static string ReservationCancelationForm_Caption {
            get {
                return ResourceManager.GetString("ReservationCancelationForm_Caption", resourceCulture);
            }
        }

        public static string ReservationCancelationForm_Text {
            get {
                return ResourceManager.GetString("ReservationCancelationForm_Text", resourceCulture);
            }
        }

        public static string ReservationCancelationMessageBoxText {
            get {
                return ResourceManager.GetString("ReservationCancelationMessageBoxText", resourceCulture);
            }
        }

        public static string SendTracefileFailed {
            get {
                return ResourceManager.GetString("SendTracefileFailed", resourceCulture);
            }
        }

        public static string SendTracefileSentOKHeader {
            get {
                return ResourceManager.GetString("SendTracefileSentOKHeader", resourceCulture);
            }
        }

        public static string SendTracefileSentOkMessage {
            get {
                return ResourceManager.GetString("SendTracefileSentOkMessage", resourceCulture);
            }
        }

        public static System.Drawing.Bitmap ticket_product {
            get {
                object obj = ResourceManager.GetObject("ticket_product", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static System.Drawing.Bitmap ticket_product_canceled {
            get {
                object obj = ResourceManager.GetObject("ticket_product_canceled", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        public static string TicketMediaTypeBarcode {
            get {
                return ResourceManager.GetString("TicketMediaTypeBarcode", resourceCulture);
            }
        }

        public static string TicketMediaTypeBon {
            get {
                return ResourceManager.GetString("TicketMediaTypeBon", resourceCulture);
            }
        }

        public static string TicketMediaTypeKeycard {
            get {
                return ResourceManager.GetString("TicketMediaTypeKeycard", resourceCulture);
            }
        }

        public static string TicketMediaTypeKeyticket {
            get {
                return ResourceManager.GetString("TicketMediaTypeKeyticket", resourceCulture);
            }
        }

        public static string TicketMediaTypeMagnet {
            get {
                return ResourceManager.GetString("TicketMediaTypeMagnet", resourceCulture);
            }
        }

        public static string TicketMediaTypeSwatch {
            get {
                return ResourceManager.GetString("TicketMediaTypeSwatch", resourceCulture);
            }
        }

        public static string TicketMediaTypeSwatchIdCard {
            get {
                return ResourceManager.GetString("TicketMediaTypeSwatchIdCard", resourceCulture);
            }
        }

        public static string TicketMediaTypeUndefined {
            get {
                return ResourceManager.GetString("TicketMediaTypeUndefined", resourceCulture);
            }
        }

        public static string TicketPositionExternal {
            get {
                return ResourceManager.GetString("TicketPositionExternal", resourceCulture);
            }
        }

        public static string TicketPositionFront {
            get {
                return ResourceManager.GetString("TicketPositionFront", resourceCulture);
            }
        }

        public static string TicketPositionFrontTray {
            get {
                return ResourceManager.GetString("TicketPositionFrontTray", resourceCulture);
            }
        }

        public static string TicketPositionInternal {
            get {
                return ResourceManager.GetString("TicketPositionInternal", resourceCulture);
            }
        }

        public static string TicketPositionLeporello1 {
            get {
                return ResourceManager.GetString("TicketPositionLeporello1", resourceCulture);
            }
        }

        public static string TicketPositionLeporello2 {
            get {
                return ResourceManager.GetString("TicketPositionLeporello2", resourceCulture);
            }
        }

        public static string TicketPositionManual {
            get {
                return ResourceManager.GetString("TicketPositionManual", resourceCulture);
            }
        }

        public static string TicketPositionParkPosition1 {
            get {
                return ResourceManager.GetString("TicketPositionParkPosition1", resourceCulture);
            }
        }

        public static string TicketPositionParkPosition2 {
            get {
                return ResourceManager.GetString("TicketPositionParkPosition2", resourceCulture);
            }
        }

        public static string TicketPositionRetract {
            get {
                return ResourceManager.GetString("TicketPositionRetract", resourceCulture);
            }
        }

        public static string TicketPositionTray1 {
            get {
                return ResourceManager.GetString("TicketPositionTray1", resourceCulture);
            }
        }

        public static string TicketPositionTray2 {
            get {
                return ResourceManager.GetString("TicketPositionTray2", resourceCulture);
            }
        }

        public static string TicketPositionTray3 {
            get {
                return ResourceManager.GetString("TicketPositionTray3", resourceCulture);
            }
        }

        public static string TicketPositionUnknown {
            get {
                return ResourceManager.GetString("TicketPositionUnknown", resourceCulture);
            }
        }

        public static string TicketProcessingActivityEraseTicket {
            get {
                return ResourceManager.GetString("TicketProcessingActivityEraseTicket", resourceCulture);
            }
        }

        public static string TicketProcessingActivityKeycardLogin {
            get {
                return ResourceManager.GetString("TicketProcessingActivityKeycardLogin", resourceCulture);
            }
        }

        public static string TicketProcessingActivityProduceReceipt {
            get {
                return ResourceManager.GetString("TicketProcessingActivityProduceReceipt", resourceCulture);
            }
        }

        public static string TicketProcessingActivityProduceTicket {
            get {
                return ResourceManager.GetString("TicketProcessingActivityProduceTicket", resourceCulture);
            }
        }

        public static string TicketProcessingActivityReadTicket {
            get {
                return ResourceManager.GetString("TicketProcessingActivityReadTicket", resourceCulture);
            }
        }

        public static string TicketProcessingActivityRecycleTicket {
            get {
                return ResourceManager.GetString("TicketProcessingActivityRecycleTicket", resourceCulture);
            }
        }

        public static string TicketProcessingActivityRestoreTicket {
            get {
                return ResourceManager.GetString("TicketProcessingActivityRestoreTicket", resourceCulture);
            }
        }

        public static string TicketProcessingActivityUndefined {
            get {
                return ResourceManager.GetString("TicketProcessingActivityUndefined", resourceCulture);
            }
        }

        public static string TicketProcessingActivityWriteTicket {
            get {
                return ResourceManager.GetString("TicketProcessingActivityWriteTicket", resourceCulture);
            }
        }

        public static string TicketProcessingUiProvider_ConfirmCancelation1 {
            get {
                return ResourceManager.GetString("TicketProcessingUiProvider_ConfirmCancelation1", resourceCulture);
            }
        }

        public static string TicketProcessingUiProvider_ConfirmCancelation2 {
            get {
                return ResourceManager.GetString("TicketProcessingUiProvider_ConfirmCancelation2", resourceCulture);
            }
        }

        public static string TicketProcessingUiProvider_InfoOptionRetry {
            get {
                return ResourceManager.GetString("TicketProcessingUiProvider_InfoOptionRetry", resourceCulture);
            }
        }

        public static string TicketProcessingUiProvider_InformationTicketLayerNotDeleteable {
            get {
                return ResourceManager.GetString("TicketProcessingUiProvider_InformationTicketLayerNotDeleteable", resourceCulture);
            }
        }

        public static string TicketProcessingUiProvider_InformationTicketNotAllowed {
            get {
                return ResourceManager.GetString("TicketProcessingUiProvider_InformationTicketNotAllowed", resourceCulture);
            }
        }

        public static string TicketProcessingUiProvider_InformationTicketSurfaceNotErasable {
            get {
                return ResourceManager.GetString("TicketProcessingUiProvider_InformationTicketSurfaceNotErasable", resourceCulture);
            }
        }

        public static string TicketProcessingUiProvider_InformationUsageOfUnsecureTicket {
            get {
                return ResourceManager.GetString("TicketProcessingUiProvider_InformationUsageOfUnsecureTicket", resourceCulture);
            }
        }

        public static string TicketProcessingUiProvider_QuestionConfirmActiveLayerDeletion {
            get {
                return ResourceManager.GetString("TicketProcessingUiProvider_QuestionConfirmActiveLayerDeletion", resourceCulture);
            }
        }

        public static string TicketProcessingUiProvider_TicketPlacedBegin0 {
            get {
                return ResourceManager.GetString("TicketProcessingUiProvider_TicketPlacedBegin0", resourceCulture);
            }
        }

        public static string TicketProcessingUiProvider_TicketPlacedBegin1 {
            get {
                return ResourceManager.GetString("TicketProcessingUiProvider_TicketPlacedBegin1", resourceCulture);
            }
        }

        public static string TicketProcessingUiProvider_TicketPlacedBegin2 {
            get {
                return ResourceManager.GetString("TicketProcessingUiProvider_TicketPlacedBegin2", resourceCulture);
            }
        }

        public static string TicketProcessingUiProvider_TicketPlacedBegin3 {
            get {
                return ResourceManager.GetString("TicketProcessingUiProvider_TicketPlacedBegin3", resourceCulture);
            }
        }

        public static string TicketProcessingUiProvider_TicketPlacedBegin4 {
            get {
                return ResourceManager.GetString("TicketProcessingUiProvider_TicketPlacedBegin4", resourceCulture);
            }
        }

        public static string TicketProcessingUiProvider_TicketProduction {
            get {
                return ResourceManager.GetString("TicketProcessingUiProvider_TicketProduction", resourceCulture);
            }
        }

        public static string TicketProcessingUiProvider_TicketRemovedBegin0 {
            get {
                return ResourceManager.GetString("TicketProcessingUiProvider_TicketRemovedBegin0", resourceCulture);
            }
        }

        public static string TicketProcessingUiProvider_TicketRemovedBegin1 {
            get {
                return ResourceManager.GetString("TicketProcessingUiProvider_TicketRemovedBegin1", resourceCulture);
            }
        }

        public static string TicketProcessingUiProvider_WarningNoTicketHandout {
            get {
                return ResourceManager.GetString("TicketProcessingUiProvider_WarningNoTicketHandout", resourceCulture);
            }
        }

        public static string TicketProcessingUiProvider_WarningUsageOfUnsecureTicket {
            get {
                return ResourceManager.GetString("TicketProcessingUiProvider_WarningUsageOfUnsecureTicket", resourceCulture);
            }
        }

        public static string UnassignedAttributeSelectForm_InvalidAttributeValue {
            get {
                return ResourceManager.GetString("UnassignedAttributeSelectForm_InvalidAttributeValue", resourceCulture);
            }
        }

        public static string UnassignedAttributeSelectForm_UnexpectedAttributeType {
            get {
                return ResourceManager.GetString("UnassignedAttributeSelectForm_UnexpectedAttributeType", resourceCulture);
            }
        }

        public static string Units {
            get {
                return ResourceManager.GetString("Units", resourceCulture);
            }
        }

        public static string UpdateUri {
            get {
                return ResourceManager.GetString("UpdateUri", resourceCulture);
            }
        }

        public static string User {
            get {
                return ResourceManager.GetString("User", resourceCulture);
            }
        }

        public static string ValidFrom {
            get {
                return ResourceManager.GetString("ValidFrom", resourceCulture);
            }
        }

        public static string Value {
            get {
                return ResourceManager.GetString("Value", resourceCulture);
            }
        }

        public static string ValuePoints {
            get {
                return ResourceManager.GetString("ValuePoints", resourceCulture);
            }
        }

        public static string ValuePointValue {
            get {
                return ResourceManager.GetString("ValuePointValue", resourceCulture);
            }
        }

        public static string VariableArticles_Range {
            get {
                return ResourceManager.GetString("VariableArticles_Range", resourceCulture);
            }
        }

        public static string WorkingDirectory {
            get {
                return ResourceManager.GetString("WorkingDirectory", resourceCulture);
            }
        }
    }
}
