/*
 * Extends the processing context with contractor, product and category names. Each constructor
 * requires every name it takes to be non-empty, throwing ArgumentNullException even for an empty
 * string, and leaves the other names as empty strings. The property setters reject only null, with
 * ArgumentException, so an empty name can still be set after construction.
 */
using System;

namespace TorvoZo.Oss.TicketProduction
{
    [Serializable]
    public class TicketProductionContext : TicketProcessingContext
    {
        // product specific properties
        private string _contractorName = String.Empty;
        private string _productName = String.Empty;
        private string _category = String.Empty;


        public TicketProductionContext()
        {
        }

        public TicketProductionContext(string productName)
        {
            if (String.IsNullOrEmpty(productName))
            {
                throw new ArgumentNullException("productName");
            }
            this._productName = productName;
        }

        public TicketProductionContext(string productName, string consumerCategory)
        {
            if (String.IsNullOrEmpty(productName))
            {
                throw new ArgumentNullException("productName");
            }
            if (String.IsNullOrEmpty(consumerCategory))
            {
                throw new ArgumentNullException("consumerCategory");
            }

            this._productName = productName;
            this._category = consumerCategory;
        }

        /// <summary>
        /// Only this overload sets the contractor name.
        /// </summary>
        public TicketProductionContext(string contractorName, string productName, string consumerCategory)
        {
            if (String.IsNullOrEmpty(contractorName))
            {
                throw new ArgumentNullException("contractorName");
            }
            if (String.IsNullOrEmpty(productName))
            {
                throw new ArgumentNullException("productName");
            }
            if (String.IsNullOrEmpty(consumerCategory))
            {
                throw new ArgumentNullException("consumerCategory");
            }
            
            _contractorName = contractorName;
            this._productName = productName;
            this._category = consumerCategory;
        }

        
        public string ContractorName
        {
            get { return this._contractorName; }
            set 
            {
                if (value == null)
                {
                    throw new ArgumentException("ContractorName");
                }
                _contractorName = value; 
            }
        }

        public string ProductName
        {
            get { return this._productName; }
            set 
            {
                if (value == null)
                {
                    throw new ArgumentException("ProductName");
                }
                this._productName = value; 
            }
        }
        /// <summary>
        /// Backed by _category, which the constructors fill from consumerCategory; the setter's
        /// exception names Category.
        /// </summary>
        public string ProductCategory
        {
            get { return this._category; }
            set 
            {
                if (value == null)
                {
                    throw new ArgumentException("Category");
                }
                this._category = value; 
            }
        }
    }
}
