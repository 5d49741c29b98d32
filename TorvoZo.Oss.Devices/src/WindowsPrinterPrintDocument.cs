/*
 * A PrintDocument that also carries the bitmap imprint to print and the page margins. The
 * parameterless constructor leaves both of them null.
 */
using System.Drawing;
using System.Drawing.Printing;

namespace TorvoZo.Oss.Devices {


    internal class WindowsPrinterPrintDocument : PrintDocument {
        private Bitmap _imprint;
        private Margins _pageMargins;

        public WindowsPrinterPrintDocument() {}

        /// <summary>
        /// Stores both references as given, with no null checks.
        /// </summary>
        public WindowsPrinterPrintDocument(Bitmap imprint, Margins pageMargins) {
            _imprint = imprint;
            _pageMargins = pageMargins;
        }


        public Bitmap Imprint {
            get { return _imprint; }
        }


        public Margins PageMargins {
            get { return _pageMargins; }
        }

    }
}
