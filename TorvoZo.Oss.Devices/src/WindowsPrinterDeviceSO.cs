/*
 * Wraps a WindowsPrinter as a ticket printer that prints composed bitmap tickets through
 * System.Drawing.Printing, optionally behind a print dialog, a preview dialog or both.
 * Capabilities come from the Windows printer settings of the configured printer name when the
 * device is alive, and from fixed defaults otherwise. One path buffers cloned imprints
 * (UpdatePrintBuffer) and barcode layers (WriteDataCarrier) in _bitmaps and _barcodeLayers until
 * PrintTicket composes and prints them. The other path runs InitProduction, then
 * SetImprint/SetDataCarrier, then Produce, then EndProduction around a single
 * WindowsPrinterProductionContext guarded by _productionContextSynchronizer. Connecting and
 * disposing clear both the buffers and any production context.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using TorvoZo.Common.Trace;
using TorvoZo.Communications;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.DataCarriers;
using TraceLevel = System.Diagnostics.TraceLevel;

namespace TorvoZo.Oss.Devices {


    public class WindowsPrinterDeviceSO : DeviceSO, ITicketPrinter, ITicketPrinterDevice, ITicketPrinter2, IDataCarrierWriter {
        /// <summary>
        /// Created by either public constructor, returned through BaseDevice, and disposed and set
        /// to null in Dispose.
        /// </summary>
        private WindowsPrinter _theDevice;
        /// <summary>
        /// Stays null until SendBarcodeLayer adds the first non-empty layer, and is reset to null
        /// rather than emptied when cleared, so PrintTicketImpl may pass null on to DeviceHelper.
        /// </summary>
        private List<BarcodeLayer> _barcodeLayers;
        /// <summary>
        /// Non-null only between a successful InitProduction and EndProduction, a device connect or
        /// Dispose; every read and write goes through _productionContextSynchronizer.
        /// </summary>
        private WindowsPrinterProductionContext _productionContext;
        /// <summary>
        /// Holds clones made by AddImprint, owned by this class; ClearPrintBufferAndBarcodeLayers
        /// disposes them.
        /// </summary>
        private List<Bitmap> _bitmaps = new List<Bitmap>();
        private Synchronizer _productionContextSynchronizer = new Synchronizer();

        /// <summary>
        /// Leaves _theDevice null, so an instance made this way has no BaseDevice.
        /// </summary>
        private WindowsPrinterDeviceSO() {}

        public WindowsPrinterDeviceSO(Communication comm) {
            _theDevice = new WindowsPrinter(comm);
        }

        public WindowsPrinterDeviceSO(DeviceConfig config) {
            _theDevice = new WindowsPrinter(config);
        }

        /// <summary>
        /// Cleanup runs only once and only for explicit disposal: Shutdown comes first, then the
        /// production context, the buffered bitmaps and the device. base.Dispose sits in finally so
        /// it runs even if a cleanup step throws.
        /// </summary>
        protected override void Dispose(Boolean disposing) {
            try {
                if (!this.Disposed) {
                    if (disposing) {
                        Shutdown();
                        ClearProductionContext();

                        ClearPrintBufferAndBarcodeLayers();

                        if (_theDevice != null) {
                            _theDevice.Dispose();
                            _theDevice = null;
                        }
                    }
                }
            }
            finally {
                base.Dispose(disposing);
            }
        }


        protected override BaseDevice BaseDevice {
            get { return _theDevice; }
        }


        /// <summary>
        /// Plain cast, so an active config of another type throws InvalidCastException; ApplyConfig
        /// rejects such configs before they reach the base class.
        /// </summary>
        private WindowsPrinterConfig MyActiveConfig {
            get { return (WindowsPrinterConfig) base.ActiveConfig; }
        }


        /// <summary>
        /// A new connection starts with no production context and no buffered imprints or barcode
        /// layers left from an earlier session.
        /// </summary>
        protected override void OnDeviceConnected() {
            base.OnDeviceConnected();

            ClearProductionContext();

            ClearPrintBufferAndBarcodeLayers();
        }


        protected override void OnDeviceInitialized() {
            base.OnDeviceInitialized();
        }



        /// <summary>
        /// Any non-null communication is accepted; its type is not checked.
        /// </summary>
        public override Boolean IsValidDeviceComm(Communication comm) {
            return comm != null;
        }


        /// <summary>
        /// After the null and type checks, a device in Download state keeps its current config: the
        /// call only traces a warning and returns without applying the new one.
        /// </summary>
        protected override void ApplyConfig(DeviceConfig config) {
            if (config == null) {
                throw new ArgumentNullException("config", "config must not be a null instance");
            }
            if (!(config is WindowsPrinterConfig)) {
                throw new ArgumentException("Specified configuration must be of type WindowsPrinterConfig", "config");
            }
            if (_theDevice.DeviceState == DeviceState.Download) {
                Trace.Write("WindowsPrinterDeviceSO.ApplyConfig() is in boot kernel mode!", TraceLevel.Warning, base.TraceGroup);
                return;
            }

            base.ApplyConfig(config);
        }



        /// <summary>
        /// Precondition for every print, produce and data carrier write; a dead printer surfaces as
        /// DeviceException with DeviceError.
        /// </summary>
        private void CheckPrinterOnlineState() {
            if (!_theDevice.IsAlive()) {
                throw new DeviceException(DeviceErrorCode.DeviceError, "windows printer is not alive!");
            }
        }


        /// <summary>
        /// An alive printer reports ticket production functions, a print head, single-sheet paper
        /// and caps read from the printer; a dead one gets only the default printing caps, with no
        /// functionality and no equipment added.
        /// </summary>
        protected override DeviceCapabilities CreateDeviceCapabilities() {
            DeviceCapabilities result = new DeviceCapabilities();
            if (_theDevice.IsAlive()) {
                result.AddDeviceFunctionality(DeviceFunction.ProduceTicket, TicketMediaType.Undefined);
                result.AddDeviceFunctionality(DeviceFunction.ProduceTicket, TicketMediaType.Keyticket);
                result.AddDeviceFunctionality(DeviceFunction.ProduceTicket, TicketMediaType.Keyticket);

                DeviceEquipment equipment = DeviceEquipment.None;
                equipment = equipment | DeviceEquipment.PrintHead;
                result.Equipment = equipment;
                result.PaperType = PaperType.Single;
                result.PrintingCaps = CreateTicketPrinterCapabilities();
            }
            else {
                result.PrintingCaps = CreateDefaultTicketPrinterCapabilities();
            }
            return result;
        }


        /// <summary>
        /// Starts at 100 dpi and may raise it from the printer's resolution list, then sizes the
        /// printable area in pixels from that resolution.
        /// </summary>
        private TicketPrinterCapabilities CreateTicketPrinterCapabilities() {
            PrinterSettings printerSettings = WindowsPrinterHelper.CreatePrinterSettings(this.MyActiveConfig.PrinterName);
            TicketPrinterCapabilities printerCaps = new TicketPrinterCapabilities();
            printerCaps.BitsPerPixel = 1;

            Int32 defaultResolution = 100;
            Int32 absMaxResolution = MyActiveConfig.PrintResolutionUpperLimit;
            printerCaps.HorizontalResolution = defaultResolution;
            printerCaps.VerticalResolution = defaultResolution;

            // Only Custom entries count; an entry wins if its X beats the best so far and stays
            // within PrintResolutionUpperLimit, and its Y comes along with it. For Custom 200x200,
            // 300x300 and 600x600 with a limit of 300, the result is 300x300. If nothing
            // qualifies, both axes stay at 100.
            if (printerSettings.PrinterResolutions != null && printerSettings.PrinterResolutions.Count > 0) {
                Int32 xOpt = defaultResolution;
                Int32 yOpt = defaultResolution;
                foreach (PrinterResolution printerResolution in printerSettings.PrinterResolutions) {
                    if (printerResolution.Kind == PrinterResolutionKind.Custom) {
                        if (printerResolution.X > xOpt && printerResolution.X <= absMaxResolution) {
                            xOpt = printerResolution.X;
                            yOpt = printerResolution.Y;
                        }
                    }
                }

                if (xOpt > defaultResolution) {
                    printerCaps.HorizontalResolution = xOpt;
                }
                // A winning Y of 100 or less leaves VerticalResolution at 100, so a 300x100 entry
                // gives 300 by 100.
                if (yOpt > defaultResolution) {
                    printerCaps.VerticalResolution = yOpt;
                }
            }
            else {
                // With no resolution list, the default page resolution is used, and a Y of 0 falls
                // back to X.
                printerCaps.HorizontalResolution = printerSettings.DefaultPageSettings.PrinterResolution.X;
                if (printerSettings.DefaultPageSettings.PrinterResolution.Y == 0) {
                    printerCaps.VerticalResolution = printerSettings.DefaultPageSettings.PrinterResolution.X;
                }
                else {
                    printerCaps.VerticalResolution = printerSettings.DefaultPageSettings.PrinterResolution.Y;
                }
            }

            // PrintableArea is in hundredths of an inch, so dividing by 100 gives inches; 200
            // hundredths at 300 dpi gives 2.0 in and 600 pixels, and the cast to Int32 truncates
            // any fraction.
            Single printAreaWidthInches = (printerSettings.DefaultPageSettings.PrintableArea.Right - printerSettings.DefaultPageSettings.PrintableArea.Left) / 100.0F;
            Single printAreaHeightInches = (printerSettings.DefaultPageSettings.PrintableArea.Bottom - printerSettings.DefaultPageSettings.PrintableArea.Top) / 100.0F;
            printerCaps.Width = (Int32)(printerCaps.HorizontalResolution * printAreaWidthInches);
            printerCaps.Height = (Int32)(printerCaps.VerticalResolution * printAreaHeightInches);

            printerCaps.HorizontalOffset = 0;
            printerCaps.VerticalOffset = 0;

            // Intensity and pressure are fixed: print intensity only 100, erase intensity and
            // print head pressure only 0.
            printerCaps.ValidPrintIntensities = new Range<Single>(100, 100);
            printerCaps.ValidEraseIntensities = new Range<Single>(0, 0);
            printerCaps.ValidPrintHeadPressures = new Range<Int32>(0, 0);
            return printerCaps;
        }


        /// <summary>
        /// Fallback for a printer that is not alive: 100 dpi on both axes, giving 212 by 337 pixels
        /// after truncation of 212.598 and 337.007.
        /// </summary>
        private TicketPrinterCapabilities CreateDefaultTicketPrinterCapabilities() {
            PrinterSettings printerSettings = WindowsPrinterHelper.CreatePrinterSettings(this.MyActiveConfig.PrinterName);

            TicketPrinterCapabilities printerCaps = new TicketPrinterCapabilities();
            printerCaps.BitsPerPixel = 1;
            printerCaps.HorizontalResolution = 100;
            printerCaps.VerticalResolution = 100;
            printerCaps.Width = (Int32)(printerCaps.HorizontalResolution * 2.12598425197);
            printerCaps.Height = (Int32)(printerCaps.VerticalResolution * 3.37007874016);

            printerCaps.HorizontalOffset = 0;
            printerCaps.VerticalOffset = 0;

            printerCaps.ValidPrintIntensities = new Range<Single>(100, 100);
            printerCaps.ValidEraseIntensities = new Range<Single>(0, 0);
            printerCaps.ValidPrintHeadPressures = new Range<Int32>(0, 0);
            return printerCaps;
        }



        public override String RetrieveXmlData() {
            return _theDevice.GetXmlData();
        }




        public TicketPrinterCapabilities TicketPrinterCapabilities {
            get { return Capabilities.PrintingCaps; }
        }

        /// <summary>
        /// Prints just the given imprint together with any barcode layers buffered by
        /// WriteDataCarrier; bitmaps in _bitmaps are not used here. The argument checks throw
        /// directly, other failures are wrapped as TicketPrintError, and the buffer and layers are
        /// cleared only after a successful print.
        /// </summary>
        public void PrintTicket(Bitmap imprint, TicketPrintParams printParams) {
            if (imprint == null) {
                throw new ArgumentNullException("imprint");
            }
            if (printParams == null) {
                throw new ArgumentNullException("printParams");
            }

            try {
                CheckPrinterOnlineState();
                PrintTicketImpl(Capabilities.PrintingCaps, new List<Bitmap>() { imprint }, _barcodeLayers, printParams);
                ClearPrintBufferAndBarcodeLayers();
            }
            catch (Exception excp) {
                throw new DeviceException(DeviceErrorCode.TicketPrintError, excp);
            }
        }


        /// <summary>
        /// Merges the imprints and barcode layers into one bitmap at the printable resolution,
        /// using the border from the active config; the merged bitmap is disposed once printing or
        /// preview returns.
        /// </summary>
        private void PrintTicketImpl(TicketPrinterCapabilities printingCaps, List<Bitmap> imprints, List<BarcodeLayer> barcodeLayers, TicketPrintParams printParams) {
            using (Bitmap resultingImprint = DeviceHelper.CreateResultingImprint(new SizeF(55.0F, 85.7F), printingCaps.PrintableResolution, imprints, barcodeLayers, MyActiveConfig.PrintTicketBorder)) {
                this.PrintTicketImpl(MyActiveConfig, resultingImprint, printParams);
            }
        }

        /// <summary>
        /// Picks one of four paths from two flags: both set means print dialog then preview,
        /// preview alone means preview only, dialog alone means dialog then print, and neither
        /// means a direct print.
        /// </summary>
        private void PrintTicketImpl(WindowsPrinterConfig wpConfig, Bitmap imprint, TicketPrintParams printParams) {
            if (wpConfig == null) {
                throw new ArgumentNullException("wpConfig");
            }

            PrinterSettings printerSettings = WindowsPrinterHelper.CreatePrinterSettings(wpConfig.PrinterName);
            if (printerSettings == null) {
                throw new DeviceException(DeviceErrorCode.TicketPrintError, "no valid printer defined");
            }

            Margins pageMargins = wpConfig.PageMargins;
            if (wpConfig.ShowPrinterDialog && wpConfig.ShowPrintPreviewDialog) {
                this.PrintTicketImpl3(printerSettings, pageMargins, imprint, printParams);
            }
            else if (!wpConfig.ShowPrinterDialog && wpConfig.ShowPrintPreviewDialog) {
                this.PrintTicketImpl2(printerSettings, pageMargins, imprint, printParams);
            }
            else if (wpConfig.ShowPrinterDialog && !wpConfig.ShowPrintPreviewDialog) {
                this.PrintTicketImpl1(printerSettings, pageMargins, imprint, printParams);
            }
            else {
                this.PrintTicketImpl0(printerSettings, pageMargins, imprint, printParams);
            }
        }

        /// <summary>
        /// Direct print. The page resolution is taken from the bitmap's DPI, truncated to whole
        /// numbers, and StandardPrintController prints without showing a progress dialog.
        /// </summary>
        private void PrintTicketImpl0(PrinterSettings printerSettings, Margins pageMargins, Bitmap imprint, TicketPrintParams printParams) {
            using (WindowsPrinterPrintDocument printDoc = new WindowsPrinterPrintDocument(imprint, pageMargins)) {
                printDoc.PrinterSettings = printerSettings;
                printDoc.DocumentName = "Ticket Imprint";
                printDoc.DefaultPageSettings.PrinterResolution.X = (Int32) imprint.HorizontalResolution;
                printDoc.DefaultPageSettings.PrinterResolution.Y = (Int32) imprint.VerticalResolution;
                printDoc.PrintController = new StandardPrintController();
                printDoc.PrintPage += this.PrintDoc_PrintPage;
                printDoc.Print();
            }
        }

        /// <summary>
        /// Preview only: the page is rendered into the preview through PrintDoc_PrintPage, and
        /// output reaches the printer only if the user prints from the preview window.
        /// </summary>
        private void PrintTicketImpl2(PrinterSettings printerSettings, Margins pageMargins, Bitmap imprint, TicketPrintParams printParams) {
            WindowsPrinterConfig wpConfig = MyActiveConfig;
            using (WindowsPrinterPrintDocument printDoc = new WindowsPrinterPrintDocument(imprint, pageMargins)) {
                printDoc.PrinterSettings = printerSettings;
                printDoc.DefaultPageSettings.PrinterResolution.X = (Int32) imprint.HorizontalResolution;
                printDoc.DefaultPageSettings.PrinterResolution.Y = (Int32) imprint.VerticalResolution;
                printDoc.PrintController = new StandardPrintController();
                printDoc.PrintPage += this.PrintDoc_PrintPage;
                this.ShowPrintPreviewDlg(wpConfig, printDoc);
            }
        }

        /// <summary>
        /// The dialog edits the same PrinterSettings instance that is then given to the document,
        /// so the user's choices are used. Cancelling throws DeviceException, and the public
        /// callers wrap it again as TicketPrintError.
        /// </summary>
        private void PrintTicketImpl1(PrinterSettings printerSettings, Margins pageMargins, Bitmap imprint, TicketPrintParams printParams) {
            using (PrintDialog printDialog = new PrintDialog()) {
                printDialog.PrinterSettings = printerSettings;

                if (printDialog.ShowDialog() == DialogResult.OK) {
                    using (WindowsPrinterPrintDocument printDoc = new WindowsPrinterPrintDocument(imprint, pageMargins)) {
                        printDoc.DocumentName = "Ticket Imprint";
                        printDoc.PrinterSettings = printerSettings;
                        printDoc.DefaultPageSettings.PrinterResolution.X = (Int32) imprint.HorizontalResolution;
                        printDoc.DefaultPageSettings.PrinterResolution.Y = (Int32) imprint.VerticalResolution;
                        printDoc.PrintController = new StandardPrintController();
                        printDoc.PrintPage += this.PrintDoc_PrintPage;
                        printDoc.Print();
                    }
                }
                else {
                    throw new DeviceException(DeviceErrorCode.TicketPrintError, "Printing of ticket has been cancelled by the user.");
                }
            }
        }

        /// <summary>
        /// Print dialog first, then the preview on the settings the user picked; cancelling the
        /// dialog throws just as in PrintTicketImpl1.
        /// </summary>
        private void PrintTicketImpl3(PrinterSettings printerSettings, Margins pageMargins, Bitmap imprint, TicketPrintParams printParams) {
            WindowsPrinterConfig wpConfig = MyActiveConfig;
            using (PrintDialog printDialog = new PrintDialog()) {
                printDialog.PrinterSettings = printerSettings;
                if (printDialog.ShowDialog() == DialogResult.OK) {
                    using (WindowsPrinterPrintDocument printDoc = new WindowsPrinterPrintDocument(imprint, pageMargins)) {
                        printDoc.PrinterSettings = printerSettings;
                        printDoc.DocumentName = "Ticket Imprint";
                        printDoc.DefaultPageSettings.PrinterResolution.X = (Int32) imprint.HorizontalResolution;
                        printDoc.DefaultPageSettings.PrinterResolution.Y = (Int32) imprint.VerticalResolution;
                        printDoc.PrintController = new StandardPrintController();
                        printDoc.PrintPage += this.PrintDoc_PrintPage;
                        this.ShowPrintPreviewDlg(wpConfig, printDoc);
                    }
                }
                else {
                    throw new DeviceException(DeviceErrorCode.TicketPrintError, "Printing of ticket has been cancelled by the user.");
                }
            }
        }


        /// <summary>
        /// Shows a modal preview that blocks until closed. The configured caption goes in front of
        /// the dialog's default title, zoom 1.5 shows the page at 150 percent, and the size comes
        /// from config.
        /// </summary>
        private void ShowPrintPreviewDlg(WindowsPrinterConfig wpConfig, PrintDocument printDocument) {
            if (wpConfig == null) {
                throw new ArgumentNullException("wpConfig");
            }
            if (printDocument == null) {
                throw new ArgumentNullException("printDocument");
            }

            using (PrintPreviewDialog printPreviewDialog = new PrintPreviewDialog()) {
                if (!String.IsNullOrEmpty(wpConfig.PrintPreviewDialogCaption)) {
                    printPreviewDialog.Text = wpConfig.PrintPreviewDialogCaption + " - " + printPreviewDialog.Text;
                }
                printPreviewDialog.PrintPreviewControl.Zoom = 1.5;
                printPreviewDialog.Width = wpConfig.PrintPreviewDialogSize.Width;
                printPreviewDialog.Height = wpConfig.PrintPreviewDialogSize.Height;
                printPreviewDialog.TopLevel = true;
                printPreviewDialog.ShowInTaskbar = true;
                printPreviewDialog.Document = printDocument;
                printPreviewDialog.ShowDialog();
            }
        }

        /// <summary>
        /// Draws the whole bitmap at its physical size by switching the page unit to millimetres:
        /// pixels divided by DPI, times 25.4. For example, 300 pixels at 300 dpi gives 1 inch, or
        /// 25.4 mm. Every ticket is exactly one page.
        /// </summary>
        private void PrintDoc_PrintPage(Object sender, PrintPageEventArgs args) {
            WindowsPrinterPrintDocument printDoc = sender as WindowsPrinterPrintDocument;
            // A sender of another type leaves the page untouched and HasMorePages unchanged.
            if (printDoc == null) {
                return;
            }

            try {
                if (printDoc.Imprint != null) {
                    Bitmap bmp = printDoc.Imprint;
                    Single widthInMm = (bmp.Width / bmp.HorizontalResolution) * 25.4F;
                    Single heightInMm = (bmp.Height / bmp.VerticalResolution) * 25.4F;
                    args.Graphics.PageUnit = GraphicsUnit.Millimeter;
                    args.Graphics.DrawImage(bmp, new RectangleF(0, 0, widthInMm, heightInMm), new RectangleF(0, 0, bmp.Width, bmp.Height), GraphicsUnit.Pixel);
                }

                args.HasMorePages = false;
            }
            catch {
                args.Cancel = true;
                throw;
            }
        }



        /// <summary>
        /// Does nothing; no test card is produced.
        /// </summary>
        public void PrintTestCard(TicketTestCardParams printParams) {
            //
            // not supported
            // 
        }

        /// <summary>
        /// Only the bitmaps are disposed; the barcode layer list is simply dropped.
        /// </summary>
        private void ClearPrintBufferAndBarcodeLayers() {
            foreach (Bitmap imprint in _bitmaps) {
                imprint.Dispose();
            }
            _bitmaps.Clear();
            _barcodeLayers = null;
        }

        /// <summary>
        /// Stores a clone so the caller may dispose its own bitmap; null is ignored.
        /// </summary>
        private void AddImprint(Bitmap imprint) {
            if (imprint != null) {
                _bitmaps.Add((Bitmap) imprint.Clone());
            }
        }



        public void ClearPrintBuffer() {
            ClearPrintBufferAndBarcodeLayers();
        }

        public void UpdatePrintBuffer(Bitmap imprint) {
            AddImprint(imprint);
        }

        /// <summary>
        /// Prints every buffered bitmap with the buffered barcode layers as one ticket. Ejected is
        /// set only after a successful print, and the buffer is cleared only then, so a failed
        /// print leaves it in place for a retry.
        /// </summary>
        public TicketPrintResult PrintTicket(TicketPrintParams printParams) {
            TicketPrintResult result = new TicketPrintResult();
            try {
                CheckPrinterOnlineState();
                PrintTicketImpl(Capabilities.PrintingCaps, _bitmaps, _barcodeLayers, printParams);
                ClearPrintBufferAndBarcodeLayers();
                result.Ejected = true;
            }
            catch (Exception excp) {
                throw new DeviceException(DeviceErrorCode.TicketPrintError, excp);
            }
            return result;
        }

        /// <summary>
        /// Prints nothing: it only checks that the printer is alive and adds the carrier's barcode
        /// layers to the buffer used by the next PrintTicket.
        /// </summary>
        public void WriteDataCarrier(DataCarrier dataCarrier) {
            CheckPrinterOnlineState();
            if (dataCarrier.ContainsBarcodeLayer()) {
                SendBarcodeLayer(dataCarrier);
            }
        }

        /// <summary>
        /// Same as the overload without params; writeParams is not consulted.
        /// </summary>
        public void WriteDataCarrier(DataCarrier dataCarrier, DataCarrierWriteParams writeParams) {
            CheckPrinterOnlineState();
            if (dataCarrier.ContainsBarcodeLayer()) {
                SendBarcodeLayer(dataCarrier);
            }
        }

        /// <summary>
        /// Takes only layers with LayerAction.Create and non-empty data, and appends clones, so
        /// layers pile up across calls until the buffer is cleared.
        /// </summary>
        private void SendBarcodeLayer(DataCarrier dataCarrier) {
            foreach (BarcodeLayer barcodeLayer in dataCarrier.RetrieveLayers<BarcodeLayer>(LayerAction.Create)) {
                if (barcodeLayer.GetData().Length > 0) {
                    if (_barcodeLayers == null) {
                        _barcodeLayers = new List<BarcodeLayer>();
                    }
                    _barcodeLayers.Add( (BarcodeLayer) barcodeLayer.Clone() );
                }
            }
        }



        /// <summary>
        /// The test for an existing context and the assignment happen under one lock, so of two
        /// racing InitProduction calls only one installs its context and the other gets
        /// TicketProductionInterference.
        /// </summary>
        private void AssignNewProductionContext(WindowsPrinterProductionContext productionContext) {
            if (productionContext == null) {
                throw new ArgumentNullException("productionContext");
            }

            lock (_productionContextSynchronizer) {
                if (_productionContext != null) {
                    throw new DeviceException(DeviceErrorCode.TicketProductionInterference);
                }
                _productionContext = productionContext;
                _productionContext.CoveredProduction = true;
            }
        }


        /// <summary>
        /// Disposes and drops the context under the lock; with no context it does nothing.
        /// </summary>
        private void ClearProductionContext() {
            lock (_productionContextSynchronizer) {
                if (_productionContext != null) {
                    _productionContext.Dispose();
                    _productionContext = null;
                }
            }
        }


        private Boolean InProductionMode() {
            lock (_productionContextSynchronizer) {
                return (_productionContext != null);
            }
        }


        /// <summary>
        /// Only the read is locked; callers then use the returned context outside the lock.
        /// </summary>
        private WindowsPrinterProductionContext ProductionContext {
            get {
                lock (_productionContextSynchronizer) {
                    return _productionContext;
                }
            }
        }



        /// <summary>
        /// Sorts the params by runtime type; a later entry of the same type replaces an earlier
        /// one, DataCarrierWriteParams, TicketEraseParams and unknown types are ignored, and
        /// printParams defaults to a new instance. The early InProductionMode check fails fast,
        /// while AssignNewProductionContext makes the binding check.
        /// </summary>
        public void InitProduction(params ProductionParamsBase[] prodParamsList) {
            if (prodParamsList == null) {
                throw new ArgumentNullException("prodParamsList");
            }

            if (InProductionMode()) {
                throw new DeviceException(DeviceErrorCode.TicketProductionInterference);
            }

            Trace.Write("WindowsPrinterDeviceSO.InitProduction()", TraceLevel.Verbose, "WindowsPrinter");

            ProductionParams prodParams = null;
            TicketFeedParams feedParams = null;
            TicketPrintParams printParams = new TicketPrintParams();
            for (Int32 ii = 0; ii < prodParamsList.Length; ii++) {
                if (prodParamsList[ii] is ProductionParams) {
                    prodParams = (ProductionParams) prodParamsList[ii];
                }
                else if (prodParamsList[ii] is TicketFeedParams) {
                    feedParams = (TicketFeedParams) prodParamsList[ii];
                }
                else if (prodParamsList[ii] is DataCarrierWriteParams) {
                }
                else if (prodParamsList[ii] is TicketPrintParams) {
                    printParams = (TicketPrintParams) prodParamsList[ii];
                }
                else if (prodParamsList[ii] is TicketEraseParams) {
                }
            }

            WindowsPrinterProductionContext prodContext = new WindowsPrinterProductionContext(MyActiveConfig, Capabilities, prodParams, feedParams, printParams);
            // The stripe is cloned so later changes to the caller's params do not reach the
            // context.
            if (prodParams != null && prodParams.TicketStripe != null) {
                prodContext.TicketStripe = (TicketStripe) prodParams.TicketStripe.Clone();
            }
            AssignNewProductionContext(prodContext);
        }


        /// <summary>
        /// Returns a new carrier with an empty barcode ticket identification whatever the
        /// arguments; the device is not read.
        /// </summary>
        public DataCarrier ReadTicket(TicketFeedParams feedParams, DataCarrierReadParams readParams, Int32 timeout) {
            return new DataCarrier(IdentificationHelper.CreateEmptyBarcodeTicketIdentification());
        }


        /// <summary>
        /// Derives the size in millimetres from pixels and DPI; 600 by 900 pixels at 300 dpi gives
        /// 50.8 by 76.2 mm.
        /// </summary>
        public void SetImprint(Bitmap imprint) {
            Int32 imprintPixelsWidth = imprint.Width;
            Int32 imprintPixelsHeight = imprint.Height;
            Single imprintMillimeterWidth = (imprintPixelsWidth / imprint.HorizontalResolution) * 25.4F;
            Single imprintMillimeterHeight = (imprintPixelsHeight / imprint.VerticalResolution) * 25.4F;
            this.SetImprint(imprint, new SizeF(imprintMillimeterWidth, imprintMillimeterHeight));
        }

        /// <summary>
        /// Needs a context from InitProduction; the context receives a clone, so the caller keeps
        /// ownership of the imprint.
        /// </summary>
        public void SetImprint(Bitmap imprint, SizeF size) {
            WindowsPrinterProductionContext prodContext = this.ProductionContext;
            if (prodContext == null) {
                throw new InvalidOperationException("The method 'WindowsPrinterDevice.InitProduction()' was not called!");
            }

            prodContext.AddImprint( (Bitmap) imprint.Clone(), size);
        }

        /// <summary>
        /// Uses the same Create-and-non-empty filter as SendBarcodeLayer, but adds the clones to
        /// the production context instead of the print buffer.
        /// </summary>
        public void SetDataCarrier(DataCarrier dataCarrier) {
            WindowsPrinterProductionContext prodContext = this.ProductionContext;
            if (prodContext == null) {
                throw new InvalidOperationException("The method 'WindowsPrinterDevice.InitProduction()' was not called!");
            }

            foreach (BarcodeLayer barcodeLayer in dataCarrier.RetrieveLayers<BarcodeLayer>(LayerAction.Create)) {
                if (barcodeLayer.GetData().Length > 0) {
                    prodContext.AddBarcodeLayer( (BarcodeLayer) barcodeLayer.Clone() );
                }
            }
        }

        /// <summary>
        /// The missing-context error is thrown before the try, so it is not wrapped. The context
        /// stays after printing, so Produce can run again with the same imprints and layers until
        /// EndProduction.
        /// </summary>
        public void Produce() {
            WindowsPrinterProductionContext prodContext = this.ProductionContext;
            if (prodContext == null) {
                throw new InvalidOperationException("The method 'WindowsPrinterDevice.InitProduction()' was not called!");
            }

            try {
                this.CheckPrinterOnlineState();
                WindowsPrinterConfig config = this.MyActiveConfig;
                using (Bitmap resultingImprint = prodContext.CreateResultingImprint()) {
                    ProduceTicketImpl(config, resultingImprint, prodContext.PrintParams);
                }
            }
            catch (Exception excp) {
                throw new DeviceException(DeviceErrorCode.TicketPrintError, excp);
            }
        }

        /// <summary>
        /// Same four-way dialog dispatch as the config-based PrintTicketImpl, with an extra null
        /// check on the imprint.
        /// </summary>
        private void ProduceTicketImpl(WindowsPrinterConfig wpConfig, Bitmap imprint, TicketPrintParams printParams) {
            if (wpConfig == null) {
                throw new ArgumentNullException("wpConfig");
            }
            if (imprint == null) {
                throw new ArgumentNullException("imprint");
            }

            PrinterSettings printerSettings = WindowsPrinterHelper.CreatePrinterSettings(wpConfig.PrinterName);
            if (printerSettings == null) {
                throw new DeviceException(DeviceErrorCode.TicketPrintError, "no valid printer defined");
            }

            Margins pageMargins = wpConfig.PageMargins;
            if (wpConfig.ShowPrinterDialog && wpConfig.ShowPrintPreviewDialog) {
                this.PrintTicketImpl3(printerSettings, pageMargins, imprint, printParams);
            }
            else if (!wpConfig.ShowPrinterDialog && wpConfig.ShowPrintPreviewDialog) {
                this.PrintTicketImpl2(printerSettings, pageMargins, imprint, printParams);
            }
            else if (wpConfig.ShowPrinterDialog && !wpConfig.ShowPrintPreviewDialog) {
                this.PrintTicketImpl1(printerSettings, pageMargins, imprint, printParams);
            }
            else {
                this.PrintTicketImpl0(printerSettings, pageMargins, imprint, printParams);
            }
        }


        /// <summary>
        /// Safe to call with no production running; it then does nothing.
        /// </summary>
        public void EndProduction() {
            ClearProductionContext();
        }


        /// <summary>
        /// Does nothing; no eject command is sent.
        /// </summary>
        public void EjectTicket() {
        }
    }

}
