/*
 * Builds a ski item for the fiscal device that carries sale details beyond the base item. These
 * are permission serial numbers, consumer category and short names, the validity start, depot and
 * cancelation flags, and fiscal transaction numbers.
 */
namespace TorvoZo.Oss.SalesServices.FiscalDevices
{
    using System;
    using TorvoZo.FiscalDevices;
    using Collections = System.Collections.Generic;

    /// <summary>
    /// Extension of TorvoZo.FiscalDevices.SkiItem.
    /// </summary>
    internal class SkiItemEx : TorvoZo.FiscalDevices.SkiItem
    {
        #region constructor

        /// <summary>
        /// Initializes a new instance of the SkiItemEx class.
        /// </summary>
        public SkiItemEx(
            string id,
            string name,
            string description,
            string consumerCategoryName,
            string shortName,
            string shortConsumerCategoryName,
            string quantityUnit,
            decimal unitPrice,
            decimal totalPrice,
            string taxId,
            ItemType itemType,
            Discount discount,
            string[] dataCarrierIds,
            Collections.Dictionary<string, string> permissionSerialNumbers,
            DateTime validFrom,
            bool isDepotTicket,
            bool isCancelation,
            Collections.Dictionary<string, int> fiscalTransactionNumbers)
            : base(id, name, description, quantityUnit, unitPrice, totalPrice, taxId, itemType, discount, dataCarrierIds)
        {
            // The base constructor gets only the shared item data. The remaining arguments are
            // assigned to base-class properties here, after it has run.
            this.PermissionSerialNumbers = permissionSerialNumbers;
            this.ConsumerCategoryName = consumerCategoryName;
            this.ShortName = shortName;
            this.ShortConsumerCategoryName = shortConsumerCategoryName;
            this.ValidFrom = validFrom;
            // The isDepotTicket argument is stored under the base property IsDepot.
            this.IsDepot = isDepotTicket;
            this.IsCancelation = isCancelation;
            this.FiscalTransactionNumbers = fiscalTransactionNumbers;            
        }
        #endregion
    }
}
