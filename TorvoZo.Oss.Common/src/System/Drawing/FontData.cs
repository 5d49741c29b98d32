using System;

namespace System.Drawing
{
    /// <summary>
    /// Represents a dto for a <see cref="System.Drawing.Font"/>.
    /// </summary>
    [Serializable]
    public class FontData
    {
        /// <summary>
        /// Gets or sets the name of the font family.
        /// </summary>
        public string FontFamily { get; set; } = "Arial";

        /// <summary>
        /// Gets or sets the em size.
        /// </summary>
        public float FontSize { get; set; } = 12F;

        /// <summary>
        /// Gets or sets font style.
        /// </summary>
        public FontStyle FontStyle { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="System.Drawing.FontData"/> class.
        /// </summary>
        public FontData()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="System.Drawing.FontData"/> class.
        /// </summary>
        /// <param name="familyName">
        /// The name of the <see cref="System.Drawing.FontFamily"/>.
        /// </param>
        /// <param name="emSize">
        /// The em size.
        /// </param>
        /// <param name="fontStyle">
        /// The font style.
        /// </param>
        public FontData(string familyName, float emSize, FontStyle fontStyle)
        {
            // The parameterless constructor keeps Arial at 12 em with the zero FontStyle, Regular.
            // This one replaces all three values as given and checks none of them.
            FontFamily = familyName;
            FontSize = emSize;
            FontStyle = fontStyle;
        }
    }
}
