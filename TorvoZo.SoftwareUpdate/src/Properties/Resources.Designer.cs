namespace TorvoZo.SoftwareUpdate.Properties {
    using System;


    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("TorvoZo.SoftwareUpdate.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        ///   Looks up a localized string similar to The software update could not be applied.
        /// </summary>
        internal static string UpdateSWApplyUpdateFailed {
            get { return ResourceManager.GetString("UpdateSWApplyUpdateFailed", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to The software update could not be downloaded or validated.
        /// </summary>
        internal static string UpdateSWDownloadValidationFailed {
            get { return ResourceManager.GetString("UpdateSWDownloadValidationFailed", resourceCulture); }
        }

        /// <summary>
        ///   Looks up a localized string similar to No software update is available.
        /// </summary>
        internal static string UpdateSWNoUpdatePossible {
            get { return ResourceManager.GetString("UpdateSWNoUpdatePossible", resourceCulture); }
        }
    }
}
