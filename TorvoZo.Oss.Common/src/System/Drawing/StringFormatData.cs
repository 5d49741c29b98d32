using System;

namespace System.Drawing
{
    /// <summary>
    /// Represents a dto for a <see cref="System.Drawing.StringFormat"/> object.
    /// </summary>
    [Serializable]
    public class StringFormatData
    {
        /// <summary>
        /// Gets or sets the text alignment information on the horizontal plane.
        /// </summary>
        public StringAlignment Alignment { get; set; }

        /// <summary>
        /// Gets or sets the text alignment information on the vertical plane.
        /// </summary>
        public StringAlignment LineAlignment { get; set; }

        /// <summary>
        /// Gets or sets the format flags.
        /// </summary>
        public StringFormatFlags StringFormatFlags { get; set; } = StringFormatFlags.NoWrap;

        /// <summary>
        /// Gets or sets the trimming style used when the text flows beyond the
        /// edges of the layout rectangle.
        /// </summary>
        public StringTrimming StringTrimming { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="StringFormatData"/> class.
        /// </summary>
        public StringFormatData()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StringFormatData"/>
        /// class.
        /// </summary>
        /// <param name="alignment">
        /// Text alignment information on the horizontal plane.
        /// </param>
        /// <param name="lineAlignment">
        /// Text alignment information on the vertical plane.
        /// </param>
        /// <param name="stringFormatFlags">
        /// Format flags.
        /// </param>
        /// <param name="stringTrimming">
        /// Trimming style used when the text flows beyond the edges of the
        /// layout rectangle.
        /// </param>
        public StringFormatData(StringAlignment alignment, StringAlignment lineAlignment, StringFormatFlags stringFormatFlags, StringTrimming stringTrimming)
        {
            // The parameterless constructor leaves both alignments at Near and trimming at None,
            // which are the zero values of those enums, but sets NoWrap. This constructor replaces
            // NoWrap too, so passing 0 for the flags turns wrapping back on.
            Alignment = alignment;
            LineAlignment = lineAlignment;
            // The flags form a bit field, so several are combined with |, for example NoWrap |
            // LineLimit.
            StringFormatFlags = stringFormatFlags;
            StringTrimming = stringTrimming;
        }
    }
}
