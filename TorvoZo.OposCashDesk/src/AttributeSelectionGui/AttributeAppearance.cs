/*
 * Supplies the fixed colors of the attribute selection screens as static read-only properties;
 * each getter builds a Color from RGB components on every call.
 */
using System.Drawing;

namespace TorvoZo.OposCashDesk.AttributeSelectionGui
{
    class AttributeAppearance
    {

        public static Color ColorErrorFrame { get { return Color.FromArgb(255, 179, 0); } }
        
        public static Color ColorBackKey { get { return Color.FromArgb(192, 192, 192); } }


        public static Color ColorBackValue { get { return Color.FromArgb(241, 239, 226); } }


        public static Color ColorBackAttributeFooter { get { return Color.FromArgb(241, 239, 226); } }


        /// <summary>
        /// Derived from ColorErrorFrame, so changing that frame color also changes the error footer
        /// background.
        /// </summary>
        public static Color ColorBackAttributeFooterError { get { return ColorErrorFrame; } }


        public static Color ColorAttributeHeader { get { return Color.FromArgb(56, 63, 70); } }


        public static Color ColorAttributeHeaderFont { get { return Color.FromArgb(255, 255, 255); } }
    }
}
