/*
 * Exposes the assembly's embedded resources as typed static properties. Every getter goes through
 * one ResourceManager, which is created on first use and cached in a static field. Each entry is
 * looked up by name on every call.
 */
namespace TorvoZo.Oss.InventoryServices.Properties {
    
    /// <summary>
    /// The resources of the catalog conversion report (Resources.resx): its stylesheet, its
    /// transformation to HTML and the two images of its sections.
    /// </summary>
    internal class Resources {
        
        /// <summary>
        /// Null until the ResourceManager getter first runs; after that it holds the instance the
        /// getter returns.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("TorvoZo.Oss.InventoryServices.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static string ConversionReport {
            get {
                // GetString looks up the entry for the current UI culture and returns null for a
                // name the resources lack.
                return ResourceManager.GetString("ConversionReport");
            }
        }
        
        internal static global::System.Drawing.Bitmap ConversionReport_Minus {
            get {
                // A missing entry gives null, which the cast passes through; an entry that is not
                // a Bitmap throws InvalidCastException.
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ConversionReport_Minus");
            }
        }
        
        internal static global::System.Drawing.Bitmap ConversionReport_Plus {
            get {
                return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ConversionReport_Plus");
            }
        }
        
        internal static string ReportOutput {
            get {
                return ResourceManager.GetString("ReportOutput");
            }
        }
    }
}
