namespace TorvoZo.Oss.Common.Ticketing
{
    /// <summary>
    /// Describes the dimensions of a print mask.
    /// </summary>
    public class PrintMaskSize
    {
        /// <summary>
        /// Gets or sets the width in mm.
        /// </summary>
        public float Width { get; set; } = 54.0F;

        /// <summary>
        /// Gets or sets the height in mm.
        /// </summary>
        public float Height { get; set; } = 86.0F;

        /// <summary>
        /// Describes the dimensions of a print mask.
        /// </summary>
        public PrintMaskSize()
        {
        }

        /// <summary>
        /// Describes the dimensions of a print mask.
        /// </summary>
        /// <param name="width">
        /// The width in mm.
        /// </param>
        /// <param name="height">
        /// The height in mm.
        /// </param>
        public PrintMaskSize(float width, float height)
        {
            // Values are taken as given, in millimetres. The parameterless constructor keeps 54 by
            // 86, a portrait card format with height greater than width.
            Width = width;
            Height = height;
        }
    }
}
