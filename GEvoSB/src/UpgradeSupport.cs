namespace GEvoSB
{
    /// <summary>
    /// The process-wide instances of the shared library globals, created once when the type is
    /// first used.
    /// </summary>
    [Microsoft.VisualBasic.CompilerServices.StandardModule]
    internal sealed class UpgradeSupport
    {
        internal static GBasic.GBGlobal GBasicGBGlobal_definst = new GBasic.GBGlobal();
        internal static GDevice.GDevGlobal GDeviceGDevGlobal_definst = new GDevice.GDevGlobal();
        internal static GData.GDGlobal GDataGDGlobal_definst = new GData.GDGlobal();
        internal static GUI.GUIGlobal GUIGUIGlobal_definst = new GUI.GUIGlobal();
        internal static GSDControl.GSDGlobal GSDControlGSDGlobal_definst = new GSDControl.GSDGlobal();
        internal static GSDKeyD.GSDKDGlobal GSDKeyDGSDKDGlobal_definst = new GSDKeyD.GSDKDGlobal();
    }
}
