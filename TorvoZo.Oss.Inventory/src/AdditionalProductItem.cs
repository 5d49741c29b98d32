/*
 * Describes one product attached to another, with a quantity, a usage level, optional attributes,
 * a same-ticket flag, a consumer category, and print settings chosen by filter. The three-argument
 * constructor fixes product, quantity and usage. The six-argument constructor chains to it before
 * setting the rest. AddPrintInfo, RemovePrintInfo and GetPrintInfo all delegate to one
 * PrintInfoDictionary. Clone runs the copy constructor, which clones the category and attributes
 * but shares the print-info dictionary with the source.
 */
using System;
using System.Collections.Generic;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.Common.Ticketing;

namespace TorvoZo.Oss.Inventory {
    [Serializable()]
    public class AdditionalProductItem {
        /// <summary>
        /// Left null by the three-argument constructor. Only the six-argument and copy constructors
        /// set it, and after the copy constructor it is never null.
        /// </summary>
        private ObjectAttributesCollection _attributes;
        private Product _product;
        /// <summary>
        /// Quantity and usage type have no setters, so they keep the values given at construction.
        /// </summary>
        private Quantity _quantity;
        private UsageType _usageType;
        private bool _issueOnSameTicket;
        private Category _consumerCategory;

        public ObjectAttributesCollection Attributes {
            get {
                return this._attributes;
            }
        }

        public Product Product {
            get {
                return this._product;
            }
            set {
                this._product = value;
            }
        }

        public Quantity Quantity {
            get {
                return this._quantity;
            }
        }

        public UsageType Type {
            get {
                return this._usageType;
            }
        }

        public bool IssueOnSameTicket {
            get {
                return this._issueOnSameTicket;
            }
            set {
                this._issueOnSameTicket = value;
            }
        }

        public Category ConsumerCategory {
            get {
                return this._consumerCategory;
            }
            set {
                _consumerCategory = value;
            }
        }

        #region PrintInfo stuff

        /// <summary>
        /// The initializer creates a new dictionary for every item. The copy constructor then
        /// replaces it with the source's instance.
        /// </summary>
        private PrintInfoDictionary _printInfos = new PrintInfoDictionary();

        #endregion

        public enum UsageType {Mandatory, Recommended, Optional}

        public AdditionalProductItem(Product product, Quantity quantity, UsageType usageType) {
            this._product = product;
            this._quantity = quantity;
            this._usageType = usageType;
        }

        public AdditionalProductItem(Product product, Quantity quantity, UsageType usageType, ObjectAttributesCollection attributes, bool issueOnSameTicket, Category consumerCategory) : this(product, quantity, usageType) {
            this._attributes = attributes;
            this._issueOnSameTicket = issueOnSameTicket;
            this._consumerCategory = consumerCategory;
        }

        #region PrintInfo stuff

        /// <summary>
        /// Wraps media and mask in a new PrintInfo stored under the filter. What an already present
        /// filter does depends on PrintInfoDictionary.Add.
        /// </summary>
        public void AddPrintInfo(PrintInfoFilter filter, TicketMedia ticketMedia,
                                 PrintMask printMask) {
            _printInfos.Add(filter, new PrintInfo(ticketMedia, printMask));
        }

        public void RemovePrintInfo(PrintInfoFilter filter)
        {
            _printInfos.Remove(filter);
        }

        /// <summary>
        /// Only forwards; matching on media type, attributes, usage and printer type is decided
        /// inside PrintInfoDictionary.GetPrintInfo.
        /// </summary>
        public PrintInfo GetPrintInfo(
            TicketMediaType mediaType, ObjectAttributesCollection attributes, PrintMaskUsage usage, string printerType)
        {
            return _printInfos.GetPrintInfo(mediaType, attributes, usage, printerType);
        }

        #endregion

        public AdditionalProductItem(AdditionalProductItem additionalProductItem) {
            if (additionalProductItem == null) {
                throw new ArgumentNullException("additionalProductItem");
            }
            this._issueOnSameTicket = additionalProductItem._issueOnSameTicket;
            // Product and quantity are assigned directly, not cloned.
            this._product = additionalProductItem._product;
            this._quantity = additionalProductItem._quantity;
            this._usageType = additionalProductItem._usageType;

            // A null category stays null in the copy; otherwise the copy gets its own clone.
            if (additionalProductItem._consumerCategory != null)
            {
                _consumerCategory = (Category)additionalProductItem._consumerCategory.Clone();                
            }

            // Always starts a new collection, so a source with null attributes yields an empty
            // collection, not null. Each attribute instance is cloned into it.
            this._attributes = new ObjectAttributesCollection();
            if (additionalProductItem.Attributes != null) {
                foreach (AttributeInstance currAttributeInstance in additionalProductItem._attributes) {
                    this._attributes.Add((AttributeInstance)currAttributeInstance.Clone());
                }
            }

            #region PrintInfo stuff
            
            // Assigned, not copied: adding or removing print info on a clone also changes the
            // source item.
            _printInfos = additionalProductItem._printInfos;
            
            #endregion

        }

        /// <summary>
        /// Virtual; the base version builds a plain AdditionalProductItem through the copy
        /// constructor.
        /// </summary>
        public virtual AdditionalProductItem Clone() {
            return new AdditionalProductItem(this);
        }

    }

}
