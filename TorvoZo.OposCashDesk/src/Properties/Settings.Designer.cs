namespace TorvoZo.OposCashDesk.Properties {
    
    
    /// <summary>
    ///   The cash desk's own settings (written with the keys the code reads; user scope, so the
    ///   values it changes are saved with Save()).
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "17.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool CheckFlexspaceDataCarrierPrintable {
            get {
                return ((bool)(this["CheckFlexspaceDataCarrierPrintable"]));
            }
            set {
                this["CheckFlexspaceDataCarrierPrintable"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8080/webservice/salescfg/v1/services/DTASalesConfigurationServiceInterfacePort")]
        public string ConfigurationServiceUri {
            get {
                return ((string)(this["ConfigurationServiceUri"]));
            }
            set {
                this["ConfigurationServiceUri"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8080/webservice/sc/v16/services/DTAContactServiceInterfacePort")]
        public string ContactSearchUri {
            get {
                return ((string)(this["ContactSearchUri"]));
            }
            set {
                this["ContactSearchUri"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8080/webservice/sc/v16/services/DTAContactServiceInterfacePort")]
        public string ContactServiceUri {
            get {
                return ((string)(this["ContactServiceUri"]));
            }
            set {
                this["ContactServiceUri"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8081/webservice/contract/v1/")]
        public string ContractServiceUri {
            get {
                return ((string)(this["ContractServiceUri"]));
            }
            set {
                this["ContractServiceUri"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8080/webservice/sc/v16/services/DTAInventoryServiceInterfacePort")]
        public string InventoryServiceUri {
            get {
                return ((string)(this["InventoryServiceUri"]));
            }
            set {
                this["InventoryServiceUri"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool NewShoppingBasket {
            get {
                return ((bool)(this["NewShoppingBasket"]));
            }
            set {
                this["NewShoppingBasket"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool NoCertCheck {
            get {
                return ((bool)(this["NoCertCheck"]));
            }
            set {
                this["NoCertCheck"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8080/webservice/payment/v1/services/DTAPaymentShiftServiceInterfacePort")]
        public string PaymentShiftServiceUri {
            get {
                return ((string)(this["PaymentShiftServiceUri"]));
            }
            set {
                this["PaymentShiftServiceUri"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8080/webservice/sc/v16/services/DTAPermissionServiceInterfacePort")]
        public string PermissionServiceUri {
            get {
                return ((string)(this["PermissionServiceUri"]));
            }
            set {
                this["PermissionServiceUri"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("30000")]
        public int ReadTicketDlgFeedTimeout {
            get {
                return ((int)(this["ReadTicketDlgFeedTimeout"]));
            }
            set {
                this["ReadTicketDlgFeedTimeout"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ReadTicketSerialNumberOnly {
            get {
                return ((bool)(this["ReadTicketSerialNumberOnly"]));
            }
            set {
                this["ReadTicketSerialNumberOnly"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool ReservationClient {
            get {
                return ((bool)(this["ReservationClient"]));
            }
            set {
                this["ReservationClient"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Pickup")]
        public string ReservationDeliveryMode {
            get {
                return ((string)(this["ReservationDeliveryMode"]));
            }
            set {
                this["ReservationDeliveryMode"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8080/webservice/salesmessage/v1/services/DTASalesMessageServiceInterfacePort")]
        public string SalesMessageServiceUri {
            get {
                return ((string)(this["SalesMessageServiceUri"]));
            }
            set {
                this["SalesMessageServiceUri"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://127.0.0.1:8080/webservice/sc/v16/services/DTASalesServiceInterfacePort")]
        public string SalesServiceUri {
            get {
                return ((string)(this["SalesServiceUri"]));
            }
            set {
                this["SalesServiceUri"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("ServerNotification")]
        public string ServerNotifyFileName {
            get {
                return ((string)(this["ServerNotifyFileName"]));
            }
            set {
                this["ServerNotifyFileName"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("5")]
        public int ServerNotifyPeriod {
            get {
                return ((int)(this["ServerNotifyPeriod"]));
            }
            set {
                this["ServerNotifyPeriod"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string UpdateUri {
            get {
                return ((string)(this["UpdateUri"]));
            }
            set {
                this["UpdateUri"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool UseCustomUris {
            get {
                return ((bool)(this["UseCustomUris"]));
            }
            set {
                this["UseCustomUris"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool UsePaymentAndShift {
            get {
                return ((bool)(this["UsePaymentAndShift"]));
            }
            set {
                this["UsePaymentAndShift"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool WsTraceRemote {
            get {
                return ((bool)(this["WsTraceRemote"]));
            }
            set {
                this["WsTraceRemote"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string csPassword {
            get {
                return ((string)(this["csPassword"]));
            }
            set {
                this["csPassword"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string csUri {
            get {
                return ((string)(this["csUri"]));
            }
            set {
                this["csUri"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string csUser {
            get {
                return ((string)(this["csUser"]));
            }
            set {
                this["csUser"] = value;
            }
        }
    }
}
