using System; 

namespace TorvoZo.Oss.Common
{
    /// <summary>
    /// Marked serializable so instances can be copied by value; every field, including the sort
    /// order, is part of the serialized state.
    /// </summary>
    [Serializable]
    public class ProductIdentifier {
       
        private Guid _productId;
        private Guid? _consumerCategoryId;      // Kuchipakete: { Erwachsene, Kind, Senioren, Schule/Gruppe }
        private Guid? _priceCategoryId;         // Preiskategorien, null=für alle
        private Guid? _contractorId;            // Nur Tickets des eigenen Lifts verkaufen, für Karten immer null
        private string _sortOrder;              // interne VTL-Reihefolge  (nicht in Datenbank gespeicher)

        /// <summary>
        /// Read-only: the product id is fixed at construction, while the category, contractor and
        /// sort order ids stay settable afterwards.
        /// </summary>
        public Guid ProductId
        { 
            get { return _productId; }
        }

        /// <summary>
        /// Kuchipakete: { Erwachsene, Kind, Senioren, Schule/Gruppe }
        /// </summary>
        public Guid? ConsumerCategoryId
        { 
            get { return _consumerCategoryId; }
            set { _consumerCategoryId = value; }
        }
        
        /// <summary>
        /// Preiskategorien, null=für alle
        /// </summary>
        public Guid? PriceCategoryId
        {
            get { return _priceCategoryId; }
            set { _priceCategoryId = value; }
        }

        /// <summary>
        /// Nur Tickets des eigenen Lifts verkaufen, für Karten immer null
        /// </summary>
        public Guid? ContractorId
        { 
            get { return _contractorId; }
            set { _contractorId = value; }
        }

        public string SortOrder
        { 
            get { return _sortOrder; }
            set {
                // Null clears the sort order and is always accepted; only a non-null string longer
                // than 256 characters is rejected, e.g. length 257 throws while 256 is stored.
                if (value != null && value.Length > 256)
                    throw new ArgumentOutOfRangeException("value", "Length must not exceed 256 characters");
                _sortOrder = value; 
            }
        }

        /// <summary>
        /// Only the product id is required; all optional ids and the sort order start as null.
        /// </summary>
        public ProductIdentifier(Guid productId) { 
            _productId = productId;
        }
    }
}
