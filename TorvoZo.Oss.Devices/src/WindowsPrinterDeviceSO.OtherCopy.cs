/*
 * Prints tickets on a printer installed in Windows, using System.Drawing printing to render a
 * bitmap and optional barcodes onto one page for the printer named in the active configuration.
 * There are two print paths. PrintTicket with a bitmap prints that image at once. The buffered
 * path takes a bitmap from UpdatePrintBuffer and barcode layers from WriteDataCarrier, then prints
 * them when PrintTicket is called with parameters only. Both paths go through PrintTicketImpl,
 * which puts the image and layers into instance fields for the PrintPage handler, picks a dialog
 * combination from configuration, and empties those fields afterwards. Capabilities come from the
 * printer's reported resolutions and printable area, capped by a configured resolution limit.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TorvoZo.Communications;
using TorvoZo.Oss.Common.Ticketing;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using TorvoZo.Oss.DataCarriers;
using System.Security;
using TorvoZo.Common.Trace;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Because the print buffer fields carry state from UpdatePrintBuffer and WriteDataCarrier into
    /// PrintTicket, the calls that fill and print the buffer belong in sequence on one instance.
    /// </summary>
    public class WindowsPrinterDeviceSO : DeviceSO, ITicketPrinter, ITicketPrinterDevice, ITicketPrinter2, IDataCarrierWriter
    {
        private WindowsPrinterDeviceSO()
            : base()
        {
        }

        /// <summary>
        /// Creates the WindowsPrinter this instance owns from the given communication; Dispose
        /// releases it.
        /// </summary>
        public WindowsPrinterDeviceSO(Communication comm)
            : base()
        {
            _theDevice = new WindowsPrinter(comm);
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                // The Disposed guard makes a repeated Dispose skip shutdown and device release.
                if (!this.Disposed)
                {
                    if (disposing)
                    {
                        // Shutdown runs while _theDevice still exists, before the device is
                        // disposed and set to null.
                        Shutdown();

                        // The frame pen is static, so this releases it for every instance; the
                        // next FramePen access creates a new one.
                        Constants.DisposeAllGdiObjects();

                        if (null != _theDevice)
                        {
                            _theDevice.Dispose();
                            _theDevice = null;
                        }
                    }
                }
            }
            finally
            {
                // Base cleanup sits in finally so that it runs even if Shutdown or the device
                // disposal throws.
                base.Dispose(disposing);
            }
        }

        protected override BaseDevice BaseDevice
        {
            // Returns null after disposal.
            get { return _theDevice; }
        }

        private WindowsPrinterConfig MyActiveConfig
        {
            // The cast throws InvalidCastException if the active configuration is not a
            // WindowsPrinterConfig; ApplyConfig rejects other types before passing them to the
            // base.
            get { return (WindowsPrinterConfig)ActiveConfig; }
        }
        
        protected override void OnDeviceConnected()
        {
            base.OnDeviceConnected();
        }

        protected override void OnDeviceInitialized()
        {
            base.OnDeviceInitialized();
        }
    
        public override bool IsValidDeviceComm(Communication comm)
        {
            // Accepts any non-null communication without checking what kind it is.
            return (null != comm);
        }

        protected override void ApplyConfig(DeviceConfig config)
        {
            if (null == config)
            {
                throw new ArgumentNullException("config", "config must not be a null instance");
            }

            // A configuration of another type results in ArgumentException, not a failed cast.
            WindowsPrinterConfig to_dev_config = config as WindowsPrinterConfig;

            if (null == to_dev_config)
            {
                throw new ArgumentException("Specified configuration must be " +
                        "of type WindowsPrinterConfig", "config");
            }


            // While the device is in Download state the configuration is only logged and dropped:
            // base.ApplyConfig is not called, so the earlier configuration stays active.
            if (_theDevice.DeviceState == DeviceState.Download)
            {
                Trace.Write("WindowsPrinterDeviceSO.ApplyConfig() is in boot kernel mode!", System.Diagnostics.TraceLevel.Warning, TraceGroup, "CDL");
                return;
            }

            base.ApplyConfig(config);
        }

        #region Capabilities

        /// <summary>
        /// A device that is not alive gets empty capabilities with no functions, equipment or
        /// printing caps. A live device advertises ticket production for three media types, a print
        /// head only, single paper, and printing caps read from the spooler.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        protected override DeviceCapabilities CreateDeviceCapabilities()
        {
            DeviceCapabilities dev_caps = new DeviceCapabilities();
            if (_theDevice.IsAlive())
            {
                dev_caps.AddDeviceFunctionality(DeviceFunction.ProduceTicket, TicketMediaType.Production);
                dev_caps.AddDeviceFunctionality(DeviceFunction.ProduceTicket, TicketMediaType.Manufacturing);
                dev_caps.AddDeviceFunctionality(DeviceFunction.ProduceTicket, TicketMediaType.Test);

                // The printer which supports both single and fan-fold paper provides no indication, 
                // weither it is printing on single or fan-fold paper currently.
                // remove the information about DeviceEquipment.PosFoldedPaperOutDevice
                DeviceEquipment dev_equip = DeviceEquipment.None;
                dev_equip |= DeviceEquipment.PrintHead;
                dev_caps.Equipment = dev_equip;

                dev_caps.PaperType = PaperType.Single;
                // Printer settings are queried again each time capabilities are built, so a change
                // to the named printer shows up after a rebuild.
                dev_caps.PrintingCaps = CreateTicketPrinterCapabilities();
            }

            return dev_caps;
        }

        /// <summary>
        /// Resolution defaults to 100 in both axes. The highest custom resolution whose X is above
        /// 100 and no higher than the configured limit replaces it. When the printer lists no
        /// resolutions at all, its default page resolution is used instead.
        /// </summary>
        private TicketPrinterCapabilities CreateTicketPrinterCapabilities()
        {
            string printerName = this.MyActiveConfig.PrinterName;
            PrinterSettings _printer = WindowsPrinterHelper.CreatePrinterSettings(printerName);
            TicketPrinterCapabilities capabilities = new TicketPrinterCapabilities();

            capabilities.BitsPerPixel = 1;

            const int defaultResolution = 100;
            int maxResolution = this.MyActiveConfig.PrintResolutionUpperLimit;

            capabilities.HorizontalResolution = defaultResolution;
            capabilities.VerticalResolution = defaultResolution;

            if (_printer.PrinterResolutions.Count > 0)
            {
                int hPageRes = defaultResolution;
                int vPageRes = defaultResolution;

                // Only Custom entries count; named kinds such as High or Draft are skipped
                // whatever they report.
                foreach (PrinterResolution res in _printer.PrinterResolutions)
                {
                    // custom printer resolution ->
                    if (res.Kind == PrinterResolutionKind.Custom)
                    {
                        // Example with limit 300 and custom entries 150x150, 300x300 and 600x600:
                        // 150 is taken, then 300, and 600 is rejected, leaving 300x300. Y is
                        // always copied from the same entry as the chosen X.
                        if (res.X > hPageRes && res.X <= maxResolution)
                        {
                            hPageRes = res.X;
                            vPageRes = res.Y;
                        }
                    }
                }

                // If no custom entry beat 100, both stay at the default of 100.
                if (hPageRes > defaultResolution)
                {
                    capabilities.HorizontalResolution = hPageRes;
                }
                if (vPageRes > defaultResolution)
                {
                    capabilities.VerticalResolution = vPageRes;
                }
            }

            else
            {
                capabilities.HorizontalResolution = _printer.DefaultPageSettings.PrinterResolution.X;

                // A zero Y is read as a square resolution, so X is used for both axes.
                if (_printer.DefaultPageSettings.PrinterResolution.Y == 0)
                {
                    capabilities.VerticalResolution = _printer.DefaultPageSettings.PrinterResolution.X;
                }
                else
                {
                    capabilities.VerticalResolution = _printer.DefaultPageSettings.PrinterResolution.Y;
                }
            }

            // PrintableArea is measured in hundredths of an inch, so dividing by 100 gives inches.
            // For example, 800 at 300 dpi gives 8 in × 300 = 2400 dots wide, truncated to an int.
            float x = _printer.DefaultPageSettings.PrintableArea.Right
                - _printer.DefaultPageSettings.PrintableArea.Left;
            x = x / 100;
            float y = _printer.DefaultPageSettings.PrintableArea.Bottom
                - _printer.DefaultPageSettings.PrintableArea.Top;
            y = y / 100;

            capabilities.Width = (int)(capabilities.HorizontalResolution * x);
            capabilities.Height = (int)(capabilities.VerticalResolution * y);

            capabilities.HorizontalOffset = 0;
            capabilities.VerticalOffset = 0;

            // Fixed ranges: full print intensity, no erase intensity and no head pressure, with
            // nothing configurable on this kind of printer.
            capabilities.ValidPrintIntensities = new Range<float>(100.0f, 100.0f);
            capabilities.ValidEraseIntensities = new Range<float>(0.0f, 0.0f);
            capabilities.ValidPrintHeadPressures = new Range<int>(0, 0);

            return capabilities;
        }
        #endregion

        #region TicketPrinter Interface Methods + Members

        /// <summary>
        /// Throws DeviceException with DeviceError when the device is not alive. The print and
        /// write entry points call this first, so no job or layer is queued for a dead printer.
        /// </summary>
        private void CheckPrinterOnlineState()
        {
            bool printerOnline = false;

            printerOnline = _theDevice.IsAlive();

            // check was printer online state supplied, if not raise exception            

            if (!printerOnline)
            {
                throw new DeviceException(DeviceErrorCode.DeviceError, "windows printer is not alive!");

            }
        }

        public TicketPrinterCapabilities TicketPrinterCapabilities
        {
            get
            {
                // Reads the printing caps from the capabilities held by the base class, which are
                // built by CreateDeviceCapabilities.
                return this.Capabilities.PrintingCaps;
            }
        }

        /// <summary>
        /// Prints the given bitmap with no barcodes. Passing null layers to PrintTicketImpl also
        /// discards any layers queued through WriteDataCarrier. Any failure, including an offline
        /// printer, is rethrown wrapped in a DeviceException with TicketPrintError.
        /// </summary>
        public void PrintTicket(Bitmap imprint, TicketPrintParams printParams)
        {
            if (null == imprint)
            {
                throw new ArgumentNullException("imprint");
            }

            if (null == printParams)
            {
                throw new ArgumentNullException("printParams");
            }

            try
            {
                CheckPrinterOnlineState();

                PrintTicketImpl(null, imprint, printParams);
            }
            catch (Exception ex)
            {
                throw new DeviceException(TorvoZo.Oss.Devices.DeviceErrorCode.TicketPrintError, ex);
            }
        }

        /// <summary>
        /// Shared by both PrintTicket overloads. It resolves the configured printer, publishes the
        /// image and layers to the fields read by PrintDoc_PrintPage, and dispatches on the two
        /// dialog flags. Whatever happens, the fields are cleared afterwards, so each buffered
        /// image and layer set is printed at most once.
        /// </summary>
        private void PrintTicketImpl(List<BarcodeLayer> barcodeLayers, Bitmap imprint, TicketPrintParams printParams)
        {
            try
            {
                PrinterSettings printerSettings = WindowsPrinterHelper.CreatePrinterSettings(this.MyActiveConfig.PrinterName);

                // This throws before the fields are assigned, yet the finally block still clears
                // the layers queued earlier.
                if (null == printerSettings)
                {
                    throw new DeviceException(DeviceErrorCode.TicketPrintError, "no valid printer defined");
                }

                // The PrintPage handler receives only event args, so the image and layers reach it
                // through these fields and must stay set until the print or preview call returns.
                _bitmap = imprint;
                _barcodeLayers = barcodeLayers;

                WindowsPrinterConfig config = this.MyActiveConfig;

                // With both flags set the printer dialog is followed by preview. With preview
                // only, a preview is shown and nothing is printed unless the user prints from it.
                // With the printer dialog only, the job is printed after confirmation. With
                // neither flag set, the job is printed directly.
                if (config.ShowPrinterDialog && config.ShowPrintPreviewDialog)
                {
                    PrintTicketImpl3(printerSettings, barcodeLayers, imprint, printParams);
                }
                else if (!config.ShowPrinterDialog && config.ShowPrintPreviewDialog)
                {
                    PrintTicketImpl2(printerSettings, barcodeLayers, imprint, printParams);
                }
                else if (config.ShowPrinterDialog && !config.ShowPrintPreviewDialog)
                {
                    PrintTicketImpl1(printerSettings, barcodeLayers, imprint, printParams);
                }
                else
                {
                    PrintTicketImpl0(printerSettings, barcodeLayers, imprint, printParams);
                }
            }
            finally
            {
                // Clears the buffer even after an exception. The layer list is cleared in place as
                // well as dropped, which empties the same list object that the buffered
                // PrintTicket passed in.
                if (null != _bitmap)
                {
                    _bitmap = null;
                }

                if (null != _barcodeLayers)
                {
                    _barcodeLayers.Clear();
                    _barcodeLayers = null;
                }
            }
        }

        /// <summary>
        /// Prints straight to the printer without any dialog.
        /// </summary>
        private void PrintTicketImpl0(PrinterSettings printer,
            List<BarcodeLayer> barcodeLayers, Bitmap imprint, TicketPrintParams printParams)
        {
            using (PrintDocument printDocument = new PrintDocument())
            {
                printDocument.PrinterSettings = printer;
                printDocument.DocumentName = "Ticket Imprint";

                if (null != imprint)
                {
                    // The page resolution follows the imprint's DPI, truncated to int; for
                    // example, a 300.0 dpi bitmap sets 300.
                    printDocument.DefaultPageSettings.PrinterResolution.X =
                        (int)imprint.HorizontalResolution;

                    printDocument.DefaultPageSettings.PrinterResolution.Y =
                        (int)imprint.VerticalResolution;
                }

                // StandardPrintController spools without the progress dialog that the default
                // controller shows.
                printDocument.PrintController = new StandardPrintController();
                printDocument.PrintPage +=
                    new PrintPageEventHandler(this.PrintDoc_PrintPage);
                printDocument.Print();
            }
        }

        /// <summary>
        /// Preview only: the document is rendered in the preview dialog, and it goes to paper only
        /// if the user prints from there.
        /// </summary>
        private void PrintTicketImpl2(PrinterSettings printer,
            List<BarcodeLayer> barcodeLayers, Bitmap imprint, TicketPrintParams printParams)
        {
            var config = this.MyActiveConfig;

            using (PrintDocument printDocument = new PrintDocument())
            {
                printDocument.PrinterSettings = printer;

                if (null != imprint)
                {
                    printDocument.DefaultPageSettings.PrinterResolution.X =
                        (int)imprint.HorizontalResolution;

                    printDocument.DefaultPageSettings.PrinterResolution.Y =
                        (int)imprint.VerticalResolution;
                }

                printDocument.PrintController = new StandardPrintController();
                printDocument.PrintPage +=
                    new PrintPageEventHandler(this.PrintDoc_PrintPage);

                ShowPrintPreviewDlg(config, printDocument);
            }
        }

        /// <summary>
        /// The user must confirm the print dialog, which edits the same PrinterSettings object the
        /// document then uses. Cancelling throws TicketPrintError.
        /// </summary>
        private void PrintTicketImpl1(PrinterSettings printer,
            List<BarcodeLayer> barcodeLayers, Bitmap imprint, TicketPrintParams printParams)
        {
            using (PrintDialog printDialog = new PrintDialog())
            {
                printDialog.PrinterSettings = printer;

                if (DialogResult.OK == printDialog.ShowDialog())
                {
                    using (PrintDocument printDocument = new PrintDocument())
                    {
                        printDocument.DocumentName = "Ticket Imprint";
                        printDocument.PrinterSettings = printer;

                        if (null != imprint)
                        {
                            printDocument.DefaultPageSettings.PrinterResolution.X =
                                (int)imprint.HorizontalResolution;

                            printDocument.DefaultPageSettings.PrinterResolution.Y =
                                (int)imprint.VerticalResolution;
                        }

                        printDocument.PrintController = new StandardPrintController();
                        printDocument.PrintPage +=
                            new PrintPageEventHandler(this.PrintDoc_PrintPage);
                        printDocument.Print();
                    }
                }
                else
                {
                    throw new DeviceException(DeviceErrorCode.TicketPrintError,
                        "Printing of ticket has been cancelled by the user.");
                }
            }
        }

        /// <summary>
        /// Printer dialog first, then preview with the confirmed settings; cancelling the dialog
        /// throws TicketPrintError before any preview.
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
        private void PrintTicketImpl3(PrinterSettings printerSettings, List<BarcodeLayer> barcodeLayers, Bitmap imprint,
            TicketPrintParams printParams)
        {
            var config = this.MyActiveConfig;

            using (var printDialog = new PrintDialog())
            {
                printDialog.PrinterSettings = printerSettings;

                if (DialogResult.OK == printDialog.ShowDialog())
                {
                    using (PrintDocument printDocument = new PrintDocument())
                    {
                        printDocument.PrinterSettings = printerSettings;
                        printDocument.DocumentName = "Ticket Imprint";

                        if (null != imprint)
                        {
                            printDocument.DefaultPageSettings.PrinterResolution.X =
                                (int)imprint.HorizontalResolution;

                            printDocument.DefaultPageSettings.PrinterResolution.Y =
                                (int)imprint.VerticalResolution;
                        }

                        printDocument.PrintController = new StandardPrintController();
                        printDocument.PrintPage +=
                            new PrintPageEventHandler(this.PrintDoc_PrintPage);

                        ShowPrintPreviewDlg(config, printDocument);
                    }
                }
                else
                {
                    throw new DeviceException(DeviceErrorCode.TicketPrintError,
                        "Printing of ticket has been cancelled by the user.");
                }
            }
        }

        /// <summary>
        /// Shows a modal preview of the document, sized and titled from configuration.
        /// </summary>
        private void ShowPrintPreviewDlg(WindowsPrinterConfig wpConfig, PrintDocument printDocument)
        {
            if (null == wpConfig)
            {
                throw new ArgumentNullException("wpConfig");
            }

            if (null == printDocument)
            {
                throw new ArgumentNullException("printDocument");
            }

            using (PrintPreviewDialog ppdialog = new PrintPreviewDialog())
            {
                if (!String.IsNullOrEmpty(wpConfig.PrintPreviewDialogCaption))
                {
                    // The configured caption is put in front of the dialog's default title, joined
                    // by " - ".
                    ppdialog.Text = wpConfig.PrintPreviewDialogCaption + " - " + ppdialog.Text;
                }

                // 1.5 means a 150 percent zoom.
                ppdialog.PrintPreviewControl.Zoom = 1.5;
                ppdialog.Width = wpConfig.PrintPreviewDialogSize.Width;
                ppdialog.Height = wpConfig.PrintPreviewDialogSize.Height;
                ppdialog.TopLevel = true;
                ppdialog.ShowInTaskbar = true;
                ppdialog.Document = printDocument;
                // Modal: this returns only when the preview is closed, and PrintDoc_PrintPage runs
                // while the preview renders, so the buffer fields are still set.
                ppdialog.ShowDialog();
            }
        }

        /// <summary>
        /// Draws exactly one page. Any exception cancels the job and is passed on to the caller.
        /// </summary>
        private void PrintDoc_PrintPage(object sender, PrintPageEventArgs args)
        {
            // Millimetres let the imprint be sized from its own DPI, independent of the device
            // resolution.
            args.Graphics.PageUnit = GraphicsUnit.Millimeter;

            try
            {
                // Device DPI is read once and used below to convert barcode millimetres into
                // device pixels.
                float dpiX = args.Graphics.DpiX;
                float dpiY = args.Graphics.DpiY;

                // imprint size in mm
                float widthMM = (null != this._bitmap)
                    ? this._bitmap.Width / this._bitmap.HorizontalResolution * 25.4f : 0.0f;
                float heightMM = (null != this._bitmap)
                    ? this._bitmap.Height / this._bitmap.VerticalResolution * 25.4f : 0.0f;

                // Example: a 600 px wide bitmap at 300 dpi is 600 / 300 × 25.4 = 50.8 mm wide.
                // With no bitmap, both sizes are 0 and nothing is drawn.
                if (null != this._bitmap)
                {
                    args.Graphics.PageUnit = GraphicsUnit.Millimeter;
                    // The whole bitmap, measured in pixels, is scaled into the millimetre
                    // rectangle at the page origin, so it prints at its physical size whatever the
                    // printer's DPI.
                    args.Graphics.DrawImage(this._bitmap,
                        new RectangleF(0.0f, 0.0f, widthMM, heightMM), new RectangleF(0.0f, 0.0f, this._bitmap.Width, this._bitmap.Height),
                        GraphicsUnit.Pixel);
                }

                if (this.MyActiveConfig.PrintTicketBorder)
                {
                    args.Graphics.PageUnit = GraphicsUnit.Millimeter;
                    // The frame uses the same rectangle as the imprint; the pen width 0.3 is in
                    // page units, here millimetres.
                    args.Graphics.DrawRectangle(Constants.FramePen, 0.0f, 0.0f, widthMM, heightMM);
                }

                if (null != _barcodeLayers && _barcodeLayers.Count > 0)
                {
                    // The barcode rectangle below is computed in device pixels, so the unit is
                    // switched to Pixel before drawing.
                    args.Graphics.PageUnit = GraphicsUnit.Pixel;

                    foreach (var layer in _barcodeLayers)
                    {
                        BarcodeGenerator.Resolution res =
                            new BarcodeGenerator.Resolution(dpiX, dpiY);

                        PointF position = new PointF(1.0f, 63.0f); // write position in mm
                        SizeF size = new SizeF(53.0f, 10.0f); // barcode size in mm
                        float angle = 0.0f; // angle in degree
                        StringAlignment alignment = StringAlignment.Near;

                        // Without a WritePosition, the defaults above apply: 1 mm by 63 mm, 53 by
                        // 10 mm, no rotation, near alignment.
                        if (null != layer.WritePosition)
                        {
                            BarcodePosition barcodePosition = layer.WritePosition;

                            // If either coordinate is non-zero, both replace the default position,
                            // so a position of exactly 0,0 cannot be requested.
                            if (0.0f != barcodePosition.X || 0.0f != barcodePosition.Y)
                            {
                                position = new PointF(barcodePosition.X, barcodePosition.Y);
                            }

                            // The size is replaced only when width and height are both non-zero;
                            // otherwise the 53 by 10 mm default remains.
                            if (0.0f != barcodePosition.Width && 0.0f != barcodePosition.Height)
                            {
                                size = new SizeF(barcodePosition.Width, barcodePosition.Height);
                            }

                            angle = barcodePosition.Angle;
                            alignment = barcodePosition.Alignment;
                        }

                        System.Drawing.Point locationPixel = new System.Drawing.Point();
                        // Example at 300 dpi with the default position: X = 300 × 1 / 25.4 = 11.8,
                        // truncated to 11 px; Y = 300 × 63 / 25.4 = 744.09, truncated to 744 px.
                        locationPixel.X = (int)(dpiX * (position.X / 25.4f));
                        locationPixel.Y = (int)(dpiY * (position.Y / 25.4f));

                        System.Drawing.Size sizePixel = new System.Drawing.Size();
                        // At 300 dpi the default size becomes 625 by 118 px, from 625.98 and
                        // 118.11 truncated.
                        sizePixel.Width = (int)(dpiX * (size.Width / 25.4f));
                        sizePixel.Height = (int)(dpiY * (size.Height / 25.4f));

                        Rectangle rect = new Rectangle();
                        rect.X = locationPixel.X;
                        rect.Y = locationPixel.Y;
                        rect.Width = sizePixel.Width;
                        rect.Height = sizePixel.Height;

                        // Layer bytes are read as ASCII, so any byte above 127 becomes a
                        // replacement character.
                        string data = System.Text.Encoding.ASCII.GetString(layer.GetData());

                        BarcodeGenerator generator = new BarcodeGenerator();
                        // The generator receives the size in millimetres together with the device
                        // resolution, while the rectangle it is drawn into is in pixels.
                        Image bitmap = generator.EncodeInterleaved2of5(data, res, size, alignment);

                        try
                        {
                            GraphicsHelper.DrawBitmap(args.Graphics, bitmap, rect, angle, RotationMode.RotateCenter);
                        }
                        finally
                        {
                            // Each generated barcode image is disposed after drawing, even if
                            // drawing throws.
                            if (null != bitmap)
                            {
                                bitmap.Dispose();
                            }
                        }
                    }
                }

                // Always exactly one page per job.
                args.HasMorePages = false;
            }
            catch
            {
                args.Cancel = true;
                throw;
            }
        }

        /// <summary>
        /// Holds the lazily created GDI pen used for ticket borders, shared by all instances.
        /// </summary>
        private class Constants
        {
            private static Pen _framePen;

            private Constants() { }

            public static Pen FramePen
            {
                get
                {
                    // Created on first use; not synchronised, so concurrent first calls could each
                    // create a pen.
                    if (null == _framePen)
                    {
                        _framePen = new Pen(Color.Gray, 0.3f);
                    }

                    return _framePen;
                }
            }

            /// <summary>
            /// Releases the pen and clears the field, so FramePen works again afterwards by
            /// creating a new one.
            /// </summary>
            public static void DisposeAllGdiObjects()
            {
                if (null != _framePen)
                {
                    _framePen.Dispose();
                    _framePen = null;
                }
            }
        }
        #endregion TicketPrinter Interface Methods + Members


        #region Member Fields
        /// <summary>
        /// Owned device; set to null on disposal.
        /// </summary>
        private WindowsPrinter _theDevice;
        /// <summary>
        /// Image to print. It is set by UpdatePrintBuffer or PrintTicketImpl, read by the PrintPage
        /// handler, and set to null after each print.
        /// </summary>
        private Bitmap _bitmap;
        /// <summary>
        /// Barcode layers queued by WriteDataCarrier; they are consumed and emptied by the next
        /// print.
        /// </summary>
        private List<BarcodeLayer> _barcodeLayers;
        #endregion

        #region ITicketPrinter2
        /// <summary>
        /// Does nothing; the parameters are ignored.
        /// </summary>
        public void PrintTestCard(TicketTestCardParams printParams)
        {
            // not supported
        }

        /// <summary>
        /// Does nothing; the buffer is emptied only after a print.
        /// </summary>
        public void ClearPrintBuffer()
        {
            // not supported
        }

        public void UpdatePrintBuffer(Bitmap imprint)
        {
            // Stores the given bitmap reference as it is, replacing any earlier one; it stays
            // until the next print clears it.
            _bitmap = imprint;
        }

        /// <summary>
        /// Prints the buffered bitmap and queued layers. If no bitmap was buffered, the page gets
        /// only barcodes and the border, whose size is then zero.
        /// </summary>
        public TicketPrintResult PrintTicket(TicketPrintParams printParams)
        {
            var result = new TicketPrintResult();
            try
            {
                CheckPrinterOnlineState();
                PrintTicketImpl(_barcodeLayers, _bitmap, printParams);
                // Ejected is set only when printing returns without an exception; failures are
                // rethrown as TicketPrintError.
                result.Ejected = true;
            }
            catch (Exception ex)
            {
                throw new DeviceException(DeviceErrorCode.TicketPrintError, ex);
            }

            return result;
        }

        #endregion

        #region IDataCarrierWriter
        /// <summary>
        /// Queues the carrier's barcode layers for the next print; a carrier without a barcode
        /// layer queues nothing.
        /// </summary>
        public void WriteDataCarrier(DataCarrier dataCarrier)
        {
            CheckPrinterOnlineState();
            if (dataCarrier.ContainsBarcodeLayer())
            {
                SendBarcodeLayer(dataCarrier);
            }
        }

        /// <summary>
        /// The write parameters are ignored; this behaves exactly like the single-argument
        /// overload.
        /// </summary>
        public void WriteDataCarrier(DataCarrier dataCarrier, DataCarrierWriteParams writeParams)
        {
            CheckPrinterOnlineState();
            if (dataCarrier.ContainsBarcodeLayer())
            {
                SendBarcodeLayer(dataCarrier);
            }
        }

        /// <summary>
        /// Takes the layers marked for Write and queues each one whose data is not empty.
        /// </summary>
        private void SendBarcodeLayer(DataCarrier dataCarrier)
        {
            IList<BarcodeLayer> coll = dataCarrier.RetrieveLayers<BarcodeLayer>(LayerAction.Write);
            foreach (BarcodeLayer layer in coll)
            {
                if (layer.GetData().Length > 0)
                {
                    SendBarcodeLayer(layer);
                }
            }
        }

        /// <summary>
        /// Appends a clone to the queue, creating the list on first use. Repeated writes
        /// accumulate, so the same layer written twice is printed twice.
        /// </summary>
        private void SendBarcodeLayer(BarcodeLayer barcodeLayer)
        {
            if (null == _barcodeLayers)
            {
                _barcodeLayers = new List<BarcodeLayer>();
            }
            _barcodeLayers.Add((BarcodeLayer)barcodeLayer.Clone());
        }
        #endregion
    } // end of class
} // end of namespace
