/*
 * Places one product at a row and column of the multi-step selection grid, with an optional
 * catalog id, an optional id and a localized name alias.
 */
using System;
using System.Collections.Generic;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.DeviceProfileConfiguration
{
    [Serializable]
    public class MultiStepProduct
    {
        #region Public Properties
        public Guid ProductId { get; private set; }
        public Guid? CatalogId { get; set; }
        public int GridRow { get; private set; }
        public int GridColumn { get; private set; }
        public Guid? Id { get; set; }
        private List<LocalizedText> _productNameAlias = new List<LocalizedText>();
        public List<LocalizedText> ProductNameAlias
        {
            get { return _productNameAlias; }
            // Null empties the alias list instead of replacing it, so the getter never returns
            // null.
            set
            {
                if (value != null)
                    _productNameAlias = value;
                else
                    _productNameAlias.Clear();
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// The product and grid position can only be set here, and row and column are not
        /// range-checked.
        /// </summary>
        public MultiStepProduct(Guid productId, int gridRow, int gridColumn)
        {
            GridRow = gridRow;
            GridColumn = gridColumn;
            ProductId = productId;
        }

        /// <summary>
        /// Leaves ProductId as the empty Guid and row and column at zero.
        /// </summary>
        private MultiStepProduct() { }
        #endregion
    }
}
