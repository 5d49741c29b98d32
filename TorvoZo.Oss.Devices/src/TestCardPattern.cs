namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Specifies the pattern to print.
    /// </summary>
    public enum TestCardPattern
    {
        /// <summary>
        /// Triangles.
        /// </summary>
        Triangles = 0,

        /// <summary>
        /// Eye.
        /// </summary>
        Eye = 1,

        /// <summary>
        /// Narrow grid.
        /// </summary>
        NarrowGrid = 2,

        /// <summary>
        /// Black.
        /// </summary>
        Black = 3,

        /// <summary>
        /// Grid.
        /// </summary>
        Grid = 4,

        /// <summary>
        /// Vertical lines.
        /// </summary>
        VerticalLines = 5,

        /// <summary>
        /// Text.
        /// </summary>
        Text = 6
    }
}
