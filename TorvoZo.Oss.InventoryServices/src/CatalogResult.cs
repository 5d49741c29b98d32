/*
 * Pairs a converted catalog with the report of its conversion, so callers get the result and its
 * issues from one return value.
 */
using TorvoZo.Oss.Inventory;

namespace TorvoZo.Oss.InventoryServices
{
    public struct CatalogResult
    {
        private Catalog catalog;
        private ConversionReport conversionReport;

        public CatalogResult(Catalog catalog, ConversionReport conversionReport)
        {
            this.catalog = catalog;
            this.conversionReport = conversionReport;
        }

        public Catalog Catalog
        {
            get
            {
                return catalog;
            }
        }

        public ConversionReport ConversionReport
        {
            get
            {
                return conversionReport;
            }
        }

        /// <summary>
        /// True only when the report counts no errors. A report built with critical error details
        /// counts one error even when it holds no items, so this reads false for it.
        /// </summary>
        public bool ConversionOkay
        {
            get
            {
                return conversionReport.CountErrors == 0;
            }
        }
    }
}
