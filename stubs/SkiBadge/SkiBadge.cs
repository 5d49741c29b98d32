// Stand-in for the Evolis card printer SDK (the native SkiBadge calls) and the printer behind it,
// which can't be had. The printer holds one card at a time: it is taken from the chosen feeder
// under the print head or the chip antenna, printed, then ejected (front) or rejected (back).
// The page is drawn on a bitmap at 300 dpi (11.811 dots per mm; positions and sizes in 1/10 mm,
// colours as OLE colours); each printed card is written to the spool folder (environment variable
// SKIBADGE_SPOOL, else %TEMP%\SkiBadge) as card-N.png, with card-N.txt listing the texts and
// images drawn ("x,y text"). The feeders never run empty.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;

public static class SkiBadge
{
    public enum ErrorEvolis
    {
        EEvoOK = 0,
        EEvoErrorOpenPort = 1,
        EEvoWriteError = 2,
        EEvoNoAnswer = 3,
        EEvoErrorCommand = 4,
        EEvoErrorParameter = 5,
        EEvoErrorTimeOut = 6,
        EEvoErrorHead = 7,
        EEvoCoverOpen = 8,
        EEvoFeederEmpty = 9,
        EEvoErrorRibbon = 10,
        EEvoNoCard = 11,
        EEvoNotCreated = 12,
    }

    public enum ESetBacSelection
    {
        ESBSBoth = 0,
        ESBSBac1 = 1,
        ESBSBac2 = 2,
    }

    public enum SBEV_ImageInsertion
    {
        SBEV_ImageTopLeft = 0,
    }

    private enum CardPosition
    {
        None,
        Head,
        Antenna,
    }

    private const float DotsPerMm = 11.811024f;
    private const int PageWidth = 1016;
    private const int PageHeight = 648;

    private static readonly object _lock = new object();
    private static bool _created;
    private static bool _initDone;
    private static CardPosition _card = CardPosition.None;
    private static ESetBacSelection _bac = ESetBacSelection.ESBSBoth;
    private static Bitmap _page;
    private static Graphics _graphics;
    private static IntPtr _hdc = IntPtr.Zero;
    private static readonly List<string> _drawn = new List<string>();
    private static string _fontName = "Arial";
    private static int _fontHeight = 30;
    private static int _fontWidth;
    private static int _fontOrientation;
    private static bool _bold, _italic, _underlined;
    private static int _textColor;
    private static int _bkColor = 0xFFFFFF;
    private static bool _bkOpaque;
    private static int _printed;

    private static string SpoolFolder
    {
        get
        {
            string folder = Environment.GetEnvironmentVariable("SKIBADGE_SPOOL");
            return string.IsNullOrEmpty(folder) ? Path.Combine(Path.GetTempPath(), "SkiBadge") : folder;
        }
    }

    public static void sbEvSetDebugMode(byte on)
    {
    }

    public static string sbEvGetVersion()
    {
        return "SkiBadge stand-in 1.0";
    }

    public static int sbEvCreate(int port)
    {
        lock (_lock)
        {
            _created = true;
            NewPage();
            return 1;
        }
    }

    public static void sbEvDestroy()
    {
        lock (_lock)
        {
            ReleaseDC();
            if (_graphics != null) _graphics.Dispose();
            if (_page != null) _page.Dispose();
            _graphics = null;
            _page = null;
            _created = false;
            _initDone = false;
            _card = CardPosition.None;
        }
    }

    public static ErrorEvolis sbEvInitPrinter()
    {
        if (!_created) return ErrorEvolis.EEvoNotCreated;
        _initDone = true;
        return ErrorEvolis.EEvoOK;
    }

    /// <summary>
    /// The feeder type: 0 one feeder, 1 two feeders.
    /// </summary>
    public static ErrorEvolis sbEvDetectTypeChargeur(ref int type)
    {
        if (!_initDone) return ErrorEvolis.EEvoNoAnswer;
        type = 1;
        return ErrorEvolis.EEvoOK;
    }

    /// <summary>
    /// Empty feeders (bits 1, 2), feeders near empty (bits 1, 2), card jam.
    /// </summary>
    public static ErrorEvolis sbEvGetCardState(ref int empty, ref int nearEmpty, ref int jam)
    {
        if (!_initDone) return ErrorEvolis.EEvoNoAnswer;
        empty = 0;
        nearEmpty = 0;
        jam = 0;
        return ErrorEvolis.EEvoOK;
    }

    public static ErrorEvolis sbEvSetBacSelection(ESetBacSelection bac)
    {
        if (!_initDone) return ErrorEvolis.EEvoNoAnswer;
        if (bac < ESetBacSelection.ESBSBoth || bac > ESetBacSelection.ESBSBac2) return ErrorEvolis.EEvoErrorParameter;
        _bac = bac;
        return ErrorEvolis.EEvoOK;
    }

    /// <summary>
    /// Contrast, luminosity and print mode (thermal or sublimation) of the printer.
    /// </summary>
    public static ErrorEvolis sbEvSetPrintParam(int contrast, int luminosity, byte thermo)
    {
        if (!_initDone) return ErrorEvolis.EEvoNoAnswer;
        if (contrast < -10 || contrast > 10 || luminosity < -10 || luminosity > 10) return ErrorEvolis.EEvoErrorParameter;
        return ErrorEvolis.EEvoOK;
    }

    /// <summary>
    /// Takes a card from the feeder (or moves the one at the antenna) under the print head.
    /// </summary>
    public static ErrorEvolis sbEvCarteSousTete()
    {
        if (!_initDone) return ErrorEvolis.EEvoNoAnswer;
        _card = CardPosition.Head;
        return ErrorEvolis.EEvoOK;
    }

    /// <summary>
    /// Moves the card (taken from the feeder when there is none) to the chip antenna.
    /// </summary>
    public static ErrorEvolis sbEvCarteSousAntenne()
    {
        if (!_initDone) return ErrorEvolis.EEvoNoAnswer;
        _card = CardPosition.Antenna;
        return ErrorEvolis.EEvoOK;
    }

    /// <summary>
    /// Rejects the card at the back (into the reject tray).
    /// </summary>
    public static ErrorEvolis sbEvRejecteCarte()
    {
        if (!_initDone) return ErrorEvolis.EEvoNoAnswer;
        _card = CardPosition.None;
        return ErrorEvolis.EEvoOK;
    }

    /// <summary>
    /// Ejects the card at the front.
    /// </summary>
    public static ErrorEvolis sbEvEjecteCarte()
    {
        if (!_initDone) return ErrorEvolis.EEvoNoAnswer;
        _card = CardPosition.None;
        return ErrorEvolis.EEvoOK;
    }

    public static void sbEvPageClear()
    {
        lock (_lock)
        {
            NewPage();
        }
    }

    private static void NewPage()
    {
        ReleaseDC();
        if (_graphics != null) _graphics.Dispose();
        if (_page != null) _page.Dispose();
        _page = new Bitmap(PageWidth, PageHeight);
        _graphics = Graphics.FromImage(_page);
        _graphics.Clear(Color.White);
        _drawn.Clear();
    }

    private static void ReleaseDC()
    {
        if (_hdc != IntPtr.Zero && _graphics != null)
            _graphics.ReleaseHdc(_hdc);
        _hdc = IntPtr.Zero;
    }

    private static Graphics PageGraphics()
    {
        if (_page == null) NewPage();
        ReleaseDC();
        return _graphics;
    }

    /// <summary>
    /// The device context of the page, for drawing on it directly (in dots).
    /// </summary>
    public static long sbEvPageGetSreenDC()
    {
        lock (_lock)
        {
            Graphics g = PageGraphics();
            _hdc = g.GetHdc();
            return _hdc.ToInt64();
        }
    }

    public static void sbEvPageSetFontName(ref string name) { _fontName = name; }
    public static void sbEvPageSetFontOrientation(int degrees) { _fontOrientation = degrees; }
    public static void sbEvPageSetFontHeight(int height) { _fontHeight = height; }
    public static void sbEvPageSetFontWidth(int width) { _fontWidth = width; }
    public static void sbEvPageSetFontBold(byte on) { _bold = on != 0; }
    public static void sbEvPageSetFontItalic(byte on) { _italic = on != 0; }
    public static void sbEvPageSetFontUnderlined(byte on) { _underlined = on != 0; }
    public static void sbEvPageSetTextColor(int oleColor) { _textColor = oleColor; }

    public static void sbEvPageSetBkColor(byte opaque, int oleColor)
    {
        _bkOpaque = opaque != 0;
        _bkColor = oleColor;
    }

    public static void sbEvPageImageInsertMode(SBEV_ImageInsertion mode)
    {
    }

    /// <summary>
    /// Draws a text at x, y (1/10 mm) in the current font; 0 when drawn.
    /// </summary>
    public static int sbEvPageTextDraw(ref string text, int x, int y)
    {
        lock (_lock)
        {
            Graphics g = PageGraphics();
            FontStyle style = (_bold ? FontStyle.Bold : 0) | (_italic ? FontStyle.Italic : 0) | (_underlined ? FontStyle.Underline : 0);
            using (Font font = new Font(_fontName, Math.Max(1f, _fontHeight / 10f * DotsPerMm), style, GraphicsUnit.Pixel))
            using (Brush brush = new SolidBrush(ColorTranslator.FromOle(_textColor)))
            {
                var state = g.Save();
                g.TranslateTransform(x / 10f * DotsPerMm, y / 10f * DotsPerMm);
                g.RotateTransform(-_fontOrientation);
                if (_bkOpaque)
                {
                    SizeF size = g.MeasureString(text, font);
                    using (Brush bk = new SolidBrush(ColorTranslator.FromOle(_bkColor)))
                        g.FillRectangle(bk, 0, 0, size.Width, size.Height);
                }
                g.DrawString(text, font, brush, 0, 0);
                g.Restore(state);
            }
            _drawn.Add(x.ToString(CultureInfo.InvariantCulture) + "," + y.ToString(CultureInfo.InvariantCulture) + " " + text);
            return 0;
        }
    }

    /// <summary>
    /// Draws a picture file in the box x, y, width, height (1/10 mm); 0 when drawn.
    /// </summary>
    public static int sbEvPageImageDraw(ref string file, int rotation, int x, int y, int width, int height)
    {
        lock (_lock)
        {
            if (!File.Exists(file)) return (int)ErrorEvolis.EEvoErrorParameter;
            Graphics g = PageGraphics();
            using (Image image = Image.FromFile(file))
            {
                var state = g.Save();
                g.TranslateTransform(x / 10f * DotsPerMm, y / 10f * DotsPerMm);
                g.RotateTransform(-rotation);
                g.DrawImage(image, 0, 0, width / 10f * DotsPerMm, height / 10f * DotsPerMm);
                g.Restore(state);
            }
            _drawn.Add(x.ToString(CultureInfo.InvariantCulture) + "," + y.ToString(CultureInfo.InvariantCulture) + " image " + Path.GetFileName(file));
            return 0;
        }
    }

    /// <summary>
    /// Prints the page on the card under the head and ejects it.
    /// </summary>
    public static ErrorEvolis sbEvPrintPage(int side)
    {
        lock (_lock)
        {
            if (!_initDone) return ErrorEvolis.EEvoNoAnswer;
            if (_card != CardPosition.Head) return ErrorEvolis.EEvoNoCard;
            PageGraphics();
            Directory.CreateDirectory(SpoolFolder);
            _printed++;
            string name = Path.Combine(SpoolFolder, "card-" + _printed.ToString(CultureInfo.InvariantCulture));
            _page.Save(name + ".png", ImageFormat.Png);
            File.WriteAllLines(name + ".txt", _drawn.ToArray());
            _card = CardPosition.None;
            return ErrorEvolis.EEvoOK;
        }
    }
}
