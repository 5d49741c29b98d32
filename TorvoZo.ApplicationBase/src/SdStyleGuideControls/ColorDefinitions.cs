/*
 * Defines fixed, fully opaque RGB shade ramps of gray and yellow, running from the darkest (b90)
 * through the base color to the lightest (w90), as shared static values that SdButton reads for
 * its normal, hover, pressed and disabled colors.
 */
using System.Drawing;

namespace TorvoZo.ApplicationBase.SdStyleGuideControls
{
    /// <summary>
    /// All color definitions
    /// </summary>
    public class ColorDefinitions
    {
        // All shades of greyish colors
        public static readonly Color gb90 = Color.FromArgb(11, 12, 12);
        /// <summary>
        /// Dark grays step up by roughly even amounts: gb80 (23,24,25) is about twice gb90
        /// (11,12,12), and gb10 adds 11 to 12 per channel over gb20 (90,96,100).
        /// </summary>
        public static readonly Color gb80 = Color.FromArgb(23, 24, 25);
        public static readonly Color gb70 = Color.FromArgb(34, 36, 37);
        public static readonly Color gb60 = Color.FromArgb(45, 48, 50);
        public static readonly Color gb50 = Color.FromArgb(56, 60, 62);
        public static readonly Color gb40 = Color.FromArgb(68, 72, 75);
        public static readonly Color gb30 = Color.FromArgb(79, 84, 87);
        public static readonly Color gb20 = Color.FromArgb(90, 96, 100);
        public static readonly Color gb10 = Color.FromArgb(101, 108, 112);
        /// <summary>
        /// Base gray sits between the dark gb and light gw ramps; SdButton uses it as the disabled
        /// text color.
        /// </summary>
        public static readonly Color gray = Color.FromArgb(113, 120, 125);
        /// <summary>
        /// Light grays climb toward white by about 13 to 14 per channel per step, e.g. gw10
        /// (127,134,138) to gw20 (141,147,151).
        /// </summary>
        public static readonly Color gw10 = Color.FromArgb(127, 134, 138);
        public static readonly Color gw20 = Color.FromArgb(141, 147, 151);
        public static readonly Color gw30 = Color.FromArgb(156, 161, 164);
        public static readonly Color gw40 = Color.FromArgb(170, 174, 177);
        public static readonly Color gw50 = Color.FromArgb(184, 188, 190);
        public static readonly Color gw60 = Color.FromArgb(198, 201, 203);
        public static readonly Color gw70 = Color.FromArgb(213, 215, 216);
        public static readonly Color gw80 = Color.FromArgb(227, 228, 229);
        public static readonly Color gw90 = Color.FromArgb(241, 242, 242);

        // All yellowish definitions
        public static readonly Color yb90 = Color.FromArgb(25, 21, 5);
        /// <summary>
        /// The dark yellows dim the same hue: yb80 is twice yb90 per channel, and yb70 (76,64,15)
        /// is about three times it.
        /// </summary>
        public static readonly Color yb80 = Color.FromArgb(51, 43, 10);
        public static readonly Color yb70 = Color.FromArgb(76, 64, 15);
        public static readonly Color yb60 = Color.FromArgb(102, 86, 20);
        public static readonly Color yb50 = Color.FromArgb(217, 107, 24);
        public static readonly Color yb40 = Color.FromArgb(153, 128, 29);
        public static readonly Color yb30 = Color.FromArgb(178, 149, 34);
        public static readonly Color yb20 = Color.FromArgb(204, 171, 39);
        public static readonly Color yb10 = Color.FromArgb(229, 192, 44);
        /// <summary>
        /// Base yellow, used by SdButton as the pressed background.
        /// </summary>
        public static readonly Color yellow = Color.FromArgb(255, 214, 59);
        /// <summary>
        /// Red stays at 255 while green and blue rise toward white, ending at yw90 (255,251,235).
        /// </summary>
        public static readonly Color yw10 = Color.FromArgb(255, 218, 70);
        public static readonly Color yw20 = Color.FromArgb(255, 222, 90);
        public static readonly Color yw30 = Color.FromArgb(255, 226, 111);
        public static readonly Color yw40 = Color.FromArgb(255, 230, 131);
        public static readonly Color yw50 = Color.FromArgb(255, 235, 152);
        public static readonly Color yw60 = Color.FromArgb(255, 239, 173);
        public static readonly Color yw70 = Color.FromArgb(255, 243, 194);
        public static readonly Color yw80 = Color.FromArgb(255, 247, 214);
        public static readonly Color yw90 = Color.FromArgb(255, 251, 235);



    }
}
