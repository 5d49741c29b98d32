/*
 * Draws text and Code 39 barcodes onto a printer device context, turning millimetre positions into
 * pixels through one fixed offset and dots-per-millimetre scale. Both drawing methods go through
 * Begin, which wraps the handle in a Graphics, moves the origin to the location and rotates it, so
 * each then draws from (0,0) in its own frame. Barcode characters are looked up by their position
 * in a character list that runs parallel to a pattern table.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;

namespace GBasicCS
{
    /// <summary>
    /// Draws text and barcodes straight onto a device context (a printer page), positions and
    /// sizes in millimetres, at the given offset (mm) and resolution (dots per millimetre).
    /// </summary>
    public class PrintContext
    {
        private readonly float _offsetX;
        private readonly float _offsetY;
        private readonly float _dotsPerMm;

        public PrintContext(float offsetX, float offsetY, float dotsPerMm)
        {
            _offsetX = offsetX;
            _offsetY = offsetY;
            _dotsPerMm = dotsPerMm;
        }

        /// <summary>
        /// The translation comes first, so the rotation turns about the location itself; negating
        /// the angle makes positive degrees turn counterclockwise on the y-down page. Example:
        /// location (10,5), offset (2,1) and 8 dots/mm put the origin at (96,48) px.
        /// </summary>
        private Graphics Begin(IntPtr hdc, PointF location, int rotation)
        {
            Graphics g = Graphics.FromHdc(hdc);
            g.PageUnit = GraphicsUnit.Pixel;
            g.TranslateTransform((location.X + _offsetX) * _dotsPerMm, (location.Y + _offsetY) * _dotsPerMm);
            g.RotateTransform(-rotation);
            return g;
        }

        /// <summary>
        /// Draws the text with its top-left corner at location (mm). With autoFit the font is
        /// narrowed to the field's width (FontWidth times the number of characters).
        /// </summary>
        public void PrintTextDirect(IntPtr hdc, string text, PointF location, PrintTextParam param, bool autoFit)
        {
            // Empty text returns before any Graphics is created.
            if (string.IsNullOrEmpty(text))
                return;
            // The font height has a floor of 0.1 mm, so a zero height still makes a valid Font; at
            // 8 dots/mm, 3 mm gives 24 px.
            using (Graphics g = Begin(hdc, location, param.Rotation))
            using (Font font = new Font(param.FontName, Math.Max(param.FontHeight, 0.1f) * _dotsPerMm, param.Bold ? FontStyle.Bold : FontStyle.Regular, GraphicsUnit.Pixel))
            {
                g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.SingleBitPerPixelGridFit;
                // The font is only narrowed, never widened, and its height stays the same.
                // Example: FontWidth 2 mm, 8 dots/mm and 5 characters allow 80 px; text measuring
                // 100 px is scaled by 0.8 in x.
                if (autoFit && param.FontWidth > 0)
                {
                    SizeF size = g.MeasureString(text, font);
                    float width = param.FontWidth * _dotsPerMm * text.Length;
                    if (size.Width > width)
                        g.ScaleTransform(width / size.Width, 1);
                }
                g.DrawString(text, font, Brushes.Black, 0, 0);
            }
        }

        /// <summary>
        /// Draws a Code 39 barcode of the data: bars of the given height (mm), narrow bars of
        /// 0.25 mm, wide bars ratio times narrow; the text under it when humanReadable.
        /// </summary>
        public void PrintBarcodeDirect(IntPtr hdc, PointF location, int rotation, float height, float ratio, bool humanReadable, string data)
        {
            if (string.IsNullOrEmpty(data))
                return;
            // A narrow bar is at least one pixel: 8 dots/mm gives 2 px, while 3 dots/mm gives 0.75
            // px, raised to 1.
            float narrow = Math.Max(1f, 0.25f * _dotsPerMm);
            float wide = narrow * ratio;
            float h = height * _dotsPerMm;
            using (Graphics g = Begin(hdc, location, rotation))
            {
                g.SmoothingMode = SmoothingMode.None;
                float x = 0;
                // The data is upper-cased so lower-case letters are found. Any character not in
                // the list throws once drawing has started.
                foreach (char c in "*" + data.ToUpperInvariant() + "*")
                {
                    string pattern = Code39Pattern(c);
                    for (int i = 0; i < pattern.Length; i++)
                    {
                        float w = pattern[i] == 'w' ? wide : narrow;
                        // Even positions are bars and odd ones spaces; x advances for both.
                        if (i % 2 == 0)
                            g.FillRectangle(Brushes.Black, x, 0, w, h);
                        x += w;
                    }
                    // Adds a narrow gap after each character.
                    x += narrow;
                }
                if (humanReadable)
                {
                    using (Font font = new Font("Arial", 2.5f * _dotsPerMm, GraphicsUnit.Pixel))
                    {
                        // The text goes directly beneath the bars, at y = h.
                        g.DrawString(data, font, Brushes.Black, 0, h);
                    }
                }
            }
        }

        private const string Code39Chars = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ-. $/+%*";
        private static readonly string[] Code39Patterns =
        {
            "nnnwwnwnn", "wnnwnnnnw", "nnwwnnnnw", "wnwwnnnnn", "nnnwwnnnw", "wnnwwnnnn", "nnwwwnnnn", "nnnwnnwnw", "wnnwnnwnn", "nnwwnnwnn",
            "wnnnnwnnw", "nnwnnwnnw", "wnwnnwnnn", "nnnnwwnnw", "wnnnwwnnn", "nnwnwwnnn", "nnnnnwwnw", "wnnnnwwnn", "nnwnnwwnn", "nnnnwwwnn",
            "wnnnnnnww", "nnwnnnnww", "wnwnnnnwn", "nnnnwnnww", "wnnnwnnwn", "nnwnwnnwn", "nnnnnnwww", "wnnnnnwwn", "nnwnnnwwn", "nnnnwnwwn",
            "wwnnnnnnw", "nwwnnnnnw", "wwwnnnnnn", "nwnnwnnnw", "wwnnwnnnn", "nwwnwnnnn", "nwnnnnwnw", "wwnnnnwnn", "nwwnnnwnn", "nwnwnwnnn",
            "nwnwnnnwn", "nwnnnwnwn", "nnnwnwnwn", "nwnnwnwnn",
        };

        private static string Code39Pattern(char c)
        {
            int i = Code39Chars.IndexOf(c);
            if (i < 0)
                throw new ArgumentException("Character not in Code 39: " + c);
            return Code39Patterns[i];
        }
    }
}
