/*
 * Holds the cash desk's per-user settings as typed properties over the settings base's name-keyed
 * indexer, with a simple edit transaction on top. Each property reads and writes one stored value
 * under a key equal to its own name. While nothing is stored, it falls back to its
 * DefaultSettingValue string, converted to the property type. BeginEdit snapshots every property
 * into a dictionary, CancelEdit writes that snapshot back and EndEdit discards it, so a caller
 * calls BeginEdit before changing values and one of the other two afterwards. Neither ending
 * persists anything; that still takes Save.
 */
using System.Collections.Generic;
using System.Configuration;
using TorvoZo.ApplicationBase;

namespace TorvoZo.OposCashDesk
{
    /// <summary>
    /// The cash desk's user settings (service host and authentication, coding device, fiscal device,
    /// printer, logon, main window geometry, ...). Kept by ApplicationSettingsBase in the user's
    /// user.config; Save() writes them there.
    /// </summary>
    public class OposClientSettings : ClientSettings
    {
        /// <summary>
        /// Snapshot taken by BeginEdit, keyed by property name; null means no edit is in progress,
        /// which is what makes CancelEdit do nothing outside an edit and after EndEdit.
        /// </summary>
        private Dictionary<string, object> _valuesBeforeEdit;

        /// <summary>
        /// Remembers the current values; CancelEdit puts them back, EndEdit keeps the changes.
        /// </summary>
        public void BeginEdit()
        {
            // A fresh dictionary each time, so calling BeginEdit twice replaces the first
            // snapshot: a later CancelEdit returns to the values at the second call, not the
            // first.
            _valuesBeforeEdit = new Dictionary<string, object>();
            // Properties lists every setting declared on this class, so a property added below
            // joins the snapshot without any change here.
            foreach (SettingsProperty property in Properties)
            {
                // Reading through the indexer captures what the property yields right now,
                // including its converted default when nothing was stored. For the three
                // collection properties, which have no default, this can be null (their getters
                // check for it). Restoring that null later is harmless, because the next read
                // through the getter creates a new empty collection.
                _valuesBeforeEdit[property.Name] = this[property.Name];
            }
        }

        /// <summary>
        /// Ends the edit by dropping the snapshot, so every change made since BeginEdit stays in
        /// memory; nothing is written to storage here.
        /// </summary>
        public void EndEdit()
        {
            _valuesBeforeEdit = null;
        }

        public void CancelEdit()
        {
            // Without a pending snapshot, from no BeginEdit or an edit that already ended, there
            // is nothing to restore.
            if (_valuesBeforeEdit == null)
                return;
            foreach (KeyValuePair<string, object> value in _valuesBeforeEdit)
            {
                // Assigning through the indexer rather than the typed properties lets one loop
                // restore settings of every type, since each snapshot value was read from the same
                // key and already has that setting's type.
                this[value.Key] = value.Value;
            }
            // Cleared after restoring, so a second CancelEdit, or one following EndEdit, changes
            // nothing.
            _valuesBeforeEdit = null;
        }

        /// <summary>
        /// All properties below share one shape: per-user scope, a default given as a string that
        /// the settings base converts to the property type, and a getter that casts the indexer's
        /// object back. The key string must equal the property name, because settings are
        /// registered under the property names; a mismatch makes the indexer look up a setting that
        /// does not exist.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool AllowPostReceiptFromBasketTransactionlist
        {
            // The (bool) cast unboxes, so the stored object has to be a boxed bool; the typed
            // setter below is what keeps that true. Example: the default string False converts to
            // false, so a user with no stored value reads false here.
            get { return (bool)this["AllowPostReceiptFromBasketTransactionlist"]; }
            set { this["AllowPostReceiptFromBasketTransactionlist"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool AutoLogon
        {
            // Unlike most flags here this one defaults to true, so a user with no stored value
            // gets it switched on.
            get { return (bool)this["AutoLogon"]; }
            set { this["AutoLogon"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool AutoReceipt
        {
            get { return (bool)this["AutoReceipt"]; }
            set { this["AutoReceipt"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool BulkReservationProduction
        {
            get { return (bool)this["BulkReservationProduction"]; }
            set { this["BulkReservationProduction"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool Co460UseInfrared
        {
            get { return (bool)this["Co460UseInfrared"]; }
            set { this["Co460UseInfrared"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string CoderBasicSimulatorTcpHost
        {
            // A (string) cast of null gives null instead of throwing, so this getter can't fail on
            // a missing value, unlike the value-type getters, whose unboxing casts would throw on
            // null.
            get { return (string)this["CoderBasicSimulatorTcpHost"]; }
            set { this["CoderBasicSimulatorTcpHost"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int CoderBasicSimulatorTcpPort
        {
            get { return (int)this["CoderBasicSimulatorTcpPort"]; }
            set { this["CoderBasicSimulatorTcpPort"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string Culture
        {
            get { return (string)this["Culture"]; }
            set { this["Culture"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("2000-01-01")]
        public System.DateTime DateOfLastUpdateCheck
        {
            // The default string is parsed into a DateTime, so a user with no stored value reads
            // that fixed day at midnight rather than DateTime.MinValue.
            get { return (System.DateTime)this["DateOfLastUpdateCheck"]; }
            set { this["DateOfLastUpdateCheck"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public int DaysUntilNextUpdateCheck
        {
            get { return (int)this["DaysUntilNextUpdateCheck"]; }
            set { this["DaysUntilNextUpdateCheck"] = value; }
        }

        /// <summary>
        /// No DefaultSettingValue here, so with nothing stored the indexer can yield null, which
        /// the getter below replaces.
        /// </summary>
        [UserScopedSetting]
        public List<int> DeleteLayerAppIds
        {
            get
            {
                // An empty collection when nothing is stored yet.
                if (this["DeleteLayerAppIds"] == null)
                {
                    // Storing the new list in the settings, rather than only returning it, makes
                    // every later read return the same instance, so items added to the returned
                    // list stay in the settings.
                    this["DeleteLayerAppIds"] = new List<int>();
                }
                return (List<int>)this["DeleteLayerAppIds"];
            }
            // Assigning null is accepted; the next read then stores and returns a new empty list.
            set { this["DeleteLayerAppIds"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("COM1")]
        public string DeviceCommunicationPort
        {
            get { return (string)this["DeviceCommunicationPort"]; }
            set { this["DeviceCommunicationPort"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int DeviceEraseIntensity
        {
            get { return (int)this["DeviceEraseIntensity"]; }
            set { this["DeviceEraseIntensity"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int DevicePrintIntensity
        {
            get { return (int)this["DevicePrintIntensity"]; }
            set { this["DevicePrintIntensity"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool DeviceTicketSoftEject
        {
            get { return (bool)this["DeviceTicketSoftEject"]; }
            set { this["DeviceTicketSoftEject"] = value; }
        }

        [UserScopedSetting]
        public SerializableDictionary<string, string> DeviceTrayConfigs
        {
            get
            {
                // An empty collection when nothing is stored yet.
                if (this["DeviceTrayConfigs"] == null)
                {
                    // Same rule as for DeleteLayerAppIds: the created dictionary is stored before
                    // it is returned, so entries added through the returned instance are kept.
                    this["DeviceTrayConfigs"] = new SerializableDictionary<string, string>();
                }
                // The cast needs the stored object to be exactly this dictionary type; the typed
                // setter and the line above are the only writers here, and both keep that true.
                return (SerializableDictionary<string, string>)this["DeviceTrayConfigs"];
            }
            set { this["DeviceTrayConfigs"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("None")]
        public string DeviceType
        {
            get { return (string)this["DeviceType"]; }
            set { this["DeviceType"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string FeedbackEmail
        {
            get { return (string)this["FeedbackEmail"]; }
            set { this["FeedbackEmail"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool FirstExec
        {
            get { return (bool)this["FirstExec"]; }
            set { this["FirstExec"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string FiscalCommunicationChannel
        {
            get { return (string)this["FiscalCommunicationChannel"]; }
            set { this["FiscalCommunicationChannel"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string FiscalContractorAddress1stLine
        {
            get { return (string)this["FiscalContractorAddress1stLine"]; }
            set { this["FiscalContractorAddress1stLine"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string FiscalContractorAddress2ndLine
        {
            get { return (string)this["FiscalContractorAddress2ndLine"]; }
            set { this["FiscalContractorAddress2ndLine"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string FiscalContractorCity
        {
            get { return (string)this["FiscalContractorCity"]; }
            set { this["FiscalContractorCity"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string FiscalContractorCountryCode
        {
            get { return (string)this["FiscalContractorCountryCode"]; }
            set { this["FiscalContractorCountryCode"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string FiscalContractorName
        {
            get { return (string)this["FiscalContractorName"]; }
            set { this["FiscalContractorName"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string FiscalContractorZipCode
        {
            get { return (string)this["FiscalContractorZipCode"]; }
            set { this["FiscalContractorZipCode"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string FiscalCurrencyCode
        {
            get { return (string)this["FiscalCurrencyCode"]; }
            set { this["FiscalCurrencyCode"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string FiscalDeviceId
        {
            get { return (string)this["FiscalDeviceId"]; }
            set { this["FiscalDeviceId"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string FiscalTaxRegistrationNumber
        {
            get { return (string)this["FiscalTaxRegistrationNumber"]; }
            set { this["FiscalTaxRegistrationNumber"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool ForceCheckFirmwareUpdate
        {
            get { return (bool)this["ForceCheckFirmwareUpdate"]; }
            set { this["ForceCheckFirmwareUpdate"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool ForceContactAssignment
        {
            get { return (bool)this["ForceContactAssignment"]; }
            set { this["ForceContactAssignment"] = value; }
        }

        [UserScopedSetting]
        public SerializableDictionary<string, string> KeyLogonClients
        {
            get
            {
                // An empty collection when nothing is stored yet.
                if (this["KeyLogonClients"] == null)
                {
                    // Created and stored on first read as above; setting null resets it to a new
                    // empty dictionary on the next read.
                    this["KeyLogonClients"] = new SerializableDictionary<string, string>();
                }
                return (SerializableDictionary<string, string>)this["KeyLogonClients"];
            }
            set { this["KeyLogonClients"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool LocalCatalogStore
        {
            get { return (bool)this["LocalCatalogStore"]; }
            set { this["LocalCatalogStore"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string MailServerSC
        {
            get { return (string)this["MailServerSC"]; }
            set { this["MailServerSC"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int MainFormHeight
        {
            // The five MainForm values are separate settings, so each is stored, defaulted and
            // restored by CancelEdit on its own; nothing here keeps them consistent with one
            // another.
            get { return (int)this["MainFormHeight"]; }
            set { this["MainFormHeight"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int MainFormWidth
        {
            get { return (int)this["MainFormWidth"]; }
            set { this["MainFormWidth"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool MainFormWindowMaximized
        {
            get { return (bool)this["MainFormWindowMaximized"]; }
            set { this["MainFormWindowMaximized"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int MainFormXPosition
        {
            get { return (int)this["MainFormXPosition"]; }
            set { this["MainFormXPosition"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int MainFormYPosition
        {
            get { return (int)this["MainFormYPosition"]; }
            set { this["MainFormYPosition"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool MultipleKeyLogon
        {
            get { return (bool)this["MultipleKeyLogon"]; }
            set { this["MultipleKeyLogon"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string MXRecordDomain
        {
            get { return (string)this["MXRecordDomain"]; }
            set { this["MXRecordDomain"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public int NumberOfReceipts
        {
            get { return (int)this["NumberOfReceipts"]; }
            set { this["NumberOfReceipts"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string OffsiteCashFromEMail
        {
            get { return (string)this["OffsiteCashFromEMail"]; }
            set { this["OffsiteCashFromEMail"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string OffsiteCashFromEMailDisplayName
        {
            get { return (string)this["OffsiteCashFromEMailDisplayName"]; }
            set { this["OffsiteCashFromEMailDisplayName"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool PaymentRandom
        {
            get { return (bool)this["PaymentRandom"]; }
            set { this["PaymentRandom"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("30000")]
        public int PermissionHistoryResponseTimeout
        {
            get { return (int)this["PermissionHistoryResponseTimeout"]; }
            set { this["PermissionHistoryResponseTimeout"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("Code128")]
        public string PickUpReceiptBarcodeType
        {
            get { return (string)this["PickUpReceiptBarcodeType"]; }
            set { this["PickUpReceiptBarcodeType"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool PrintReceiptHeader
        {
            get { return (bool)this["PrintReceiptHeader"]; }
            set { this["PrintReceiptHeader"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool ProxyBypassOnLocal
        {
            get { return (bool)this["ProxyBypassOnLocal"]; }
            set { this["ProxyBypassOnLocal"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string ProxyHost
        {
            get { return (string)this["ProxyHost"]; }
            set { this["ProxyHost"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int ProxyPort
        {
            get { return (int)this["ProxyPort"]; }
            set { this["ProxyPort"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool ProxyUseIESettings
        {
            get { return (bool)this["ProxyUseIESettings"]; }
            set { this["ProxyUseIESettings"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool ReadTicketSerialNumberOnly
        {
            get { return (bool)this["ReadTicketSerialNumberOnly"]; }
            set { this["ReadTicketSerialNumberOnly"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("Receipt.xsl")]
        public string ReceiptStylesheetUri
        {
            // The default is a bare relative file name; nothing here resolves it to a full path.
            get { return (string)this["ReceiptStylesheetUri"]; }
            set { this["ReceiptStylesheetUri"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool ReservationClient
        {
            get { return (bool)this["ReservationClient"]; }
            set { this["ReservationClient"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("2000-01-01")]
        public System.DateTime ServerNotifyLastUpdate
        {
            // Same string-to-DateTime conversion as DateOfLastUpdateCheck, so it starts at that
            // fixed day at midnight.
            get { return (System.DateTime)this["ServerNotifyLastUpdate"]; }
            set { this["ServerNotifyLastUpdate"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string ServiceAuthenticationClient
        {
            // These five values are independent strings, but BeginEdit snapshots them and
            // CancelEdit restores them together with every other setting, so cancelling an edit
            // can't leave them half changed.
            get { return (string)this["ServiceAuthenticationClient"]; }
            set { this["ServiceAuthenticationClient"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string ServiceAuthenticationOrganization
        {
            get { return (string)this["ServiceAuthenticationOrganization"]; }
            set { this["ServiceAuthenticationOrganization"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string ServiceAuthenticationPassword
        {
            get { return (string)this["ServiceAuthenticationPassword"]; }
            set { this["ServiceAuthenticationPassword"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string ServiceAuthenticationPointOfSale
        {
            get { return (string)this["ServiceAuthenticationPointOfSale"]; }
            set { this["ServiceAuthenticationPointOfSale"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string ServiceAuthenticationUser
        {
            get { return (string)this["ServiceAuthenticationUser"]; }
            set { this["ServiceAuthenticationUser"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool SimpleGui
        {
            get { return (bool)this["SimpleGui"]; }
            set { this["SimpleGui"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool SmallPickupReceipt
        {
            get { return (bool)this["SmallPickupReceipt"]; }
            set { this["SmallPickupReceipt"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string SMTPAddress
        {
            get { return (string)this["SMTPAddress"]; }
            set { this["SMTPAddress"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string SupportEmailSC
        {
            get { return (string)this["SupportEmailSC"]; }
            set { this["SupportEmailSC"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("-1")]
        public int TraceLevel
        {
            // The default string parses to a negative int, so a user with no stored value reads
            // -1, and this setting can hold values below zero.
            get { return (int)this["TraceLevel"]; }
            set { this["TraceLevel"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string UpdateUri
        {
            get { return (string)this["UpdateUri"]; }
            set { this["UpdateUri"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool UseCoderBasicSimulator
        {
            // Stored separately from the simulator host and port above; switching it leaves those
            // values as they are.
            get { return (bool)this["UseCoderBasicSimulator"]; }
            set { this["UseCoderBasicSimulator"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool UseServerEMailSettings
        {
            get { return (bool)this["UseServerEMailSettings"]; }
            set { this["UseServerEMailSettings"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool UseTimeCorrection
        {
            get { return (bool)this["UseTimeCorrection"]; }
            set { this["UseTimeCorrection"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("60")]
        public int WebServiceTimeout
        {
            get { return (int)this["WebServiceTimeout"]; }
            set { this["WebServiceTimeout"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool WindowsPrinterPrintDialog
        {
            get { return (bool)this["WindowsPrinterPrintDialog"]; }
            set { this["WindowsPrinterPrintDialog"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string WindowsPrinterPrinterName
        {
            get { return (string)this["WindowsPrinterPrinterName"]; }
            set { this["WindowsPrinterPrinterName"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool WindowsPrinterPrintPreview
        {
            get { return (bool)this["WindowsPrinterPrintPreview"]; }
            set { this["WindowsPrinterPrintPreview"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool WindowsPrinterTicketBorder
        {
            get { return (bool)this["WindowsPrinterTicketBorder"]; }
            set { this["WindowsPrinterTicketBorder"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string WindowsPrinterUsePrintmask
        {
            get { return (string)this["WindowsPrinterUsePrintmask"]; }
            set { this["WindowsPrinterUsePrintmask"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string WsHost
        {
            get { return (string)this["WsHost"]; }
            set { this["WsHost"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool WsTrace
        {
            // A new setting added after this one needs the UserScopedSetting attribute to appear
            // in Properties, and so in BeginEdit's snapshot.
            get { return (bool)this["WsTrace"]; }
            set { this["WsTrace"] = value; }
        }
    }
}
