using System;
using TorvoZo.Oss.Common;

namespace TorvoZo.TicketingApplication
{
    /// <summary>
    /// A product of the cash desk's price lists, numbered for the order files of the text and xml interfaces.
    /// </summary>
    [Serializable]
    public class ProductDefinition
    {
        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="contractorName">The contractor name (pool) of the price list.</param>
        /// <param name="productName">The product name.</param>
        /// <param name="consumerCategory">The consumer category.</param>
        /// <param name="isPackage">A value indicating whether the product is a package.</param>
        /// <param name="isAvailable">A value indicating whether the product is available at the cash desk.</param>
        /// <param name="productNumber">The product number used in the order files.</param>
        public ProductDefinition(string contractorName, string productName, string consumerCategory, bool isPackage, bool isAvailable, uint productNumber)
        {
            _contractorName = contractorName;
            _productName = productName;
            _consumerCategory = consumerCategory;
            _isPackage = isPackage;
            _isAvailable = isAvailable;
            _productNumber = productNumber;
        }

        #endregion

        #region Properties

        private string _contractorName;
        private string _productName;
        private string _consumerCategory;
        private bool _isPackage;
        private bool _isAvailable;
        private uint _productNumber;
        private Price _unitPrice;

        /// <summary>
        /// The contractor name (pool) of the price list.
        /// </summary>
        public string ContractorName
        {
            get { return _contractorName; }
        }

        /// <summary>
        /// The product name.
        /// </summary>
        public string ProductName
        {
            get { return _productName; }
        }

        /// <summary>
        /// The consumer category.
        /// </summary>
        public string ConsumerCategory
        {
            get { return _consumerCategory; }
        }

        /// <summary>
        /// A value indicating whether the product is a package.
        /// </summary>
        public bool IsPackage
        {
            get { return _isPackage; }
        }

        /// <summary>
        /// The product number used in the order files.
        /// </summary>
        public uint ProductNumber
        {
            get { return _productNumber; }
        }

        /// <summary>
        /// The unit price.
        /// </summary>
        public Price UnitPrice
        {
            get { return _unitPrice; }
            set { _unitPrice = value; }
        }

        #endregion
    }
}
