using System;
using System.Drawing;

namespace GEvoSB
{
    /// <summary>
    /// The driver hands the barcode's human-readable text to PrintContext.PrintBarcodeDirect,
    /// which (008) only takes whether to print it: the text is printed when there is one.
    /// </summary>
    internal static class PrintContextExtensions
    {
        public static void PrintBarcodeDirect(this GBasicCS.PrintContext context, IntPtr hdc, PointF location, int rotation, float height, float ratio, string humanReadable, string data)
        {
            context.PrintBarcodeDirect(hdc, location, rotation, height, ratio, !string.IsNullOrEmpty(humanReadable), data);
        }
    }
}
