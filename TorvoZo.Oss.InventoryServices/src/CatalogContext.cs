/*
 * Holds one catalog's descriptive info together with its loaded state: the catalog object, its
 * conversion report, a version number and an optional import date. A context can start from info
 * alone and be filled in later by SetCatalogLoaded, or be built already loaded by the
 * four-argument constructor. Identity properties such as CatalogId and Contractor read straight
 * through to the stored info.
 */
using TorvoZo.Oss.Inventory;
using System;

namespace TorvoZo.Oss.InventoryServices
{
    public class CatalogContext
    {
        private Catalog _catalog;
        private ConversionReport _conversionReport;
        private int _catalogVersion;
        private CatalogInfo _catalogInfo;
        private DateTime? _importDate;

        public Catalog Catalog => _catalog;
        public ConversionReport ConversionReport => _conversionReport;
        public int CatalogVersion => _catalogVersion;
        public Guid CatalogId => _catalogInfo.Id;
        public Contractor Contractor => _catalogInfo.Contractor;
        public string CatalogName => _catalogInfo.Name;
        public string CatalogShortName => _catalogInfo.ShortName;
        public CatalogInfo CatalogInfo => _catalogInfo;
        public bool Deactivated { get; set; }

        /// <summary>
        /// Chaining to this(info) checks info before catalog, and a fresh report is created so that
        /// conversion status has a report to read.
        /// </summary>
        public CatalogContext(CatalogInfo info, Catalog catalog, int version, DateTime? importDate) : this(info)
        {
            if (catalog == null)
                throw new ArgumentNullException(nameof(catalog));
            _catalog = catalog;
            _catalogVersion = version;
            _importDate = importDate;
            _conversionReport = new ConversionReport();
        }

        public CatalogContext(CatalogInfo info)
        {
            if (info == null)
                throw new ArgumentNullException(nameof(info));
            _catalogInfo = info;
        }

        public void SetCatalogLoaded(Catalog catalog, ConversionReport report, int version, DateTime? importDate)
        {
            if (catalog == null)
                throw new ArgumentNullException(nameof(catalog));
            _catalog = catalog;
            _conversionReport = report;
            _catalogVersion = version;
            _importDate = importDate;
        }

        public bool CatalogConversionOk
        {
            // Reads whichever report the loading constructor or SetCatalogLoaded stored; a context
            // built from info alone has none yet, so read this only after loading.
            get { return _conversionReport.CountErrors == 0; }
        }

        private CatalogContext() { }

        public DateTime? ImportDate => _importDate;
    }
}
