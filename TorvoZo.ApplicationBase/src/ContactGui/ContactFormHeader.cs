/*
 * Holds a contact form's header captions and builds a product title from them. Values are set only
 * by the constructors and exposed through read-only properties. GetComposedProductName joins the
 * product caption with a quoted name and category part, leaving out empty pieces.
 */
using System;
using System.Linq;
using System.Text;

namespace TorvoZo.ApplicationBase.ContactGui {
    public class ContactFormHeader {
        private string _formCaption;
        public string FormCaption { get { return _formCaption; } }

        private string _productCaption;
        public string ProductCaption { get { return _productCaption; } }

        private string _productName;
        public string ProductName { get { return _productName; } }

        private string _consumerCategory;
        public string ConsumerCategory { get { return _consumerCategory; } }

        public string GetComposedProductName {
            get {
                var sb = new StringBuilder();
                if (!String.IsNullOrEmpty(_productCaption))
                    sb.Append(_productCaption);

                // add product name part
                if (!String.IsNullOrEmpty(_productName) || !String.IsNullOrEmpty(_consumerCategory)) {
                    // The quoted part is added only when the name or the category is non-empty.
                    // For example, caption "Loan", name "Gold" and category "Youth" give Loan
                    // "Gold Youth". An empty caption still leaves the leading space, as in
                    // "Gold".
                    sb.Append(" \"");
                    if (!String.IsNullOrEmpty(_productName))
                        sb.Append(_productName);

                    if (!String.IsNullOrEmpty(_consumerCategory)) {
                        // The separating space is written only when both name and category are
                        // present, so a lone category gives "Youth" with no stray space.
                        if (!String.IsNullOrEmpty(_productName))
                            sb.Append(" ");

                        sb.Append(_consumerCategory);
                    }
                    sb.Append("\"");
                }

                return sb.ToString();
            }
        }

        /// <summary>
        /// Stays null when the header has no position in a series, which is the case for the
        /// four-argument and one-argument constructors.
        /// </summary>
        private int? _sequenceNumber;
        public int? SequenceNumber { get { return _sequenceNumber; } }

        private int? _totalNumber;
        public int? TotalNumber { get { return _totalNumber; } }

        public ContactFormHeader( string formCaption, string productCaption, string productName, string consumerCategory, int sequenceNumber, int totalNumber )
        {
            _formCaption = formCaption;
            _productCaption = productCaption;
            _productName = productName;
            _consumerCategory = consumerCategory;
            _sequenceNumber = sequenceNumber;
            _totalNumber = totalNumber;
        }

        public ContactFormHeader(string formCaption, string productCaption, string productName, string consumerCategory) {
            _formCaption = formCaption;
            _productCaption = productCaption;
            _productName = productName;
            _consumerCategory = consumerCategory;
            _sequenceNumber = null;
            _totalNumber = null;
        }

        /// <summary>
        /// The product fields are set to empty so GetComposedProductName returns an empty string.
        /// Sequence and total keep their default of null.
        /// </summary>
        public ContactFormHeader(string formCaption) {
            _formCaption = formCaption;
            _productCaption = String.Empty;
            _productName = String.Empty;
            _consumerCategory = String.Empty;
        }
    }
}
