namespace TorvoZo.Opos.DeviceMaintenance.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("TorvoZo.Opos.DeviceMaintenance.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string CleaningCycleDlgCaption {
            get {
                return ResourceManager.GetString("CleaningCycleDlgCaption", resourceCulture);
            }
        }

        internal static string CodingDevicePowerOffWaitOn {
            get {
                return ResourceManager.GetString("CodingDevicePowerOffWaitOn", resourceCulture);
            }
        }
        
        internal static string DeviceErrorDlgCaption {
            get {
                return ResourceManager.GetString("DeviceErrorDlgCaption", resourceCulture);
            }
        }
        
        internal static string DeviceExisting {
            get {
                return ResourceManager.GetString("DeviceExisting", resourceCulture);
            }
        }
        
        internal static string ExceptionDlgCaption {
            get {
                return ResourceManager.GetString("ExceptionDlgCaption", resourceCulture);
            }
        }
        
        internal static string FeedCleaningCard {
            get {
                return ResourceManager.GetString("FeedCleaningCard", resourceCulture);
            }
        }
        
        internal static string FirmwareUpdateDlgCaption {
            get {
                return ResourceManager.GetString("FirmwareUpdateDlgCaption", resourceCulture);
            }
        }
        
        internal static string FirmwareUpdateErrorDlgCaption {
            get {
                return ResourceManager.GetString("FirmwareUpdateErrorDlgCaption", resourceCulture);
            }
        }
        
        internal static string FirmwareUpdateFailed {
            get {
                return ResourceManager.GetString("FirmwareUpdateFailed", resourceCulture);
            }
        }
        
        internal static string FirmwareUpdateWirelessConnection {
            get {
                return ResourceManager.GetString("FirmwareUpdateWirelessConnection", resourceCulture);
            }
        }
        
        internal static string ICleanableNotSupportedByDevice {
            get {
                return ResourceManager.GetString("ICleanableNotSupportedByDevice", resourceCulture);
            }
        }
        
        internal static string InvalidFirmwareForDevice {
            get {
                return ResourceManager.GetString("InvalidFirmwareForDevice", resourceCulture);
            }
        }
        
        internal static string IUpdatableNotSupportedByDevice {
            get {
                return ResourceManager.GetString("IUpdatableNotSupportedByDevice", resourceCulture);
            }
        }
        
        internal static string NoValidPortConfigFoundForDevice {
            get {
                return ResourceManager.GetString("NoValidPortConfigFoundForDevice", resourceCulture);
            }
        }
        
        internal static string ResetCodingDeviceDlgCaption {
            get {
                return ResourceManager.GetString("ResetCodingDeviceDlgCaption", resourceCulture);
            }
        }
        
        internal static string ResetCodingDeviceQuestion {
            get {
                return ResourceManager.GetString("ResetCodingDeviceQuestion", resourceCulture);
            }
        }
        
        internal static string ShowDeviceErrorDetails {
            get {
                return ResourceManager.GetString("ShowDeviceErrorDetails", resourceCulture);
            }
        }
        
        internal static string ShowExceptionDetails {
            get {
                return ResourceManager.GetString("ShowExceptionDetails", resourceCulture);
            }
        }
    }
}
