/*
 * Creates one global object per library when the type is initialized and exposes members of each
 * through internal static fields, so the rest of the program reaches these libraries through
 * UpgradeSupport. Static initializers run in textual order, so each private instance exists before
 * the fields that read from it are set.
 */
using System.Windows.Forms;

namespace GuiKDReader
{
    /// <summary>
    /// The StandardModule attribute marks the class as a Visual Basic module; C# code still
    /// qualifies its members with the class name.
    /// </summary>
    [Microsoft.VisualBasic.CompilerServices.StandardModule]
    internal sealed class UpgradeSupport
    {
        private static GBasic.GBGlobal GBasicGBGlobal_definst = new GBasic.GBGlobal();
        internal static GBasic.GGBasic GB = GBasicGBGlobal_definst.GB;

        private static GData.GDGlobal GDataGDGlobal_definst = new GData.GDGlobal();
        internal static GData.GGData GD = GDataGDGlobal_definst.GD;

        private static GSDControl.GSDGlobal GSDControlGSDGlobal_definst = new GSDControl.GSDGlobal();
        internal static GSDControl.GGSDControl GGSDC = GSDControlGSDGlobal_definst.GGSDC;
        /// <summary>
        /// Read from the same instance as the field above, so both fields come from one shared
        /// object.
        /// </summary>
        internal static GSDControl.GGSD370 GGSD370 = GSDControlGSDGlobal_definst.GGSD370;

        private static GDevice.GDevGlobal GDeviceGDevGlobal_definst = new GDevice.GDevGlobal();
        internal static GDevice.GGDevice GDev = GDeviceGDevGlobal_definst.GDev;

        private static GGCLient.GGCGlobal GGCLientGGCGlobal_definst = new GGCLient.GGCGlobal();
        internal static GGCLient.GGGCLient GGC = GGCLientGGCGlobal_definst.GGC;

        private static GSale.GSLGlobal GSaleGSLGlobal_definst = new GSale.GSLGlobal();
        internal static GSale.GGSale GSL = GSaleGSLGlobal_definst.GSL;

        internal static GPLApplication.GGPLApplication GGPLApplication_definst = new GPLApplication.GGPLApplication();

        private static GUI.GUIGlobal GUIGUIGlobal_definst = new GUI.GUIGlobal();
        internal static GUI.GGUI GU = GUIGUIGlobal_definst.GU;
    }
}
