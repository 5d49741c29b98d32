/*
 * Places one product on the one-touch grid with a background color, a localized name alias, two
 * localized extra lines and optional catalog, consumer-category and price-category ids. The
 * product, grid position and background color are fixed by the public constructor, which rejects a
 * null color. The catalog and category ids can be changed later.
 */
using System;
using System.Collections.Generic;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Apm;

namespace TorvoZo.Oss.DeviceProfileConfiguration
{
    [Serializable]
    public class OneTouchProduct
    {
        #region Private Properties
        private Guid _productId;
        private int _gridRow;
        private int _gridColumn;
        private VmColor _backgroundColor;
        private Guid? _consumerCategoryId;
        private Guid? _priceCategoryId;
        #endregion

        #region Public Properties
        public Guid ProductId { get { return _productId; } }
        public Guid? CatalogId { get; set; }
        public int GridRow { get { return _gridRow; } }
        public int GridColumn { get { return _gridColumn; } }
        public VmColor BackgroundColor { get { return _backgroundColor; } }
        private List<LocalizedText> _productNameAlias = new List<LocalizedText>();
        public List<LocalizedText> ProductNameAlias
        {
            get { return _productNameAlias; }
            // This setter and the two extra-line setters handle null the same way: they clear the
            // existing list and keep it, so none of the three getters returns null.
            set
            {
                if (value != null)
                    _productNameAlias = value;
                else
                    _productNameAlias.Clear();
            }
        }
        public Guid? ConsumerCategoryId
        {
            get { return _consumerCategoryId; }
            set { _consumerCategoryId = value; }
        }
        public Guid? PriceCategoryId
        {
            get { return _priceCategoryId; }
            set { _priceCategoryId = value; }
        }
        private List<LocalizedText> _additionalLine1 = new List<LocalizedText>();
        public List<LocalizedText> AdditionalLine1
        {
            get { return _additionalLine1; }
            set
            {
                if (value != null)
                    _additionalLine1 = value;
                else
                    _additionalLine1.Clear();
            }
        }

        /// <summary>
        /// Unlike the other text lists, this one is typed as IList, so any IList implementation can
        /// be assigned, and it is kept by reference.
        /// </summary>
        private IList<LocalizedText> _additionalLine2 = new List<LocalizedText>();
        public IList<LocalizedText> AdditionalLine2
        {
            get { return _additionalLine2; }
            set
            {
                if (value != null)
                    _additionalLine2 = value;
                else
                    _additionalLine2.Clear();
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// A null background color throws ArgumentNullException before any field is written. Grid
        /// row and column are not range-checked.
        /// </summary>
        public OneTouchProduct(Guid productId, int gridRow, int gridColumn, VmColor backgroundColor)
        {
            if (backgroundColor == null)
                throw new ArgumentNullException("backgroundColor");

            _productId = productId;
            _gridRow = gridRow;
            _gridColumn = gridColumn;
            _backgroundColor = backgroundColor;
        }

        /// <summary>
        /// Skips the null check and leaves the background color at its default and ProductId as the
        /// empty Guid.
        /// </summary>
        private OneTouchProduct() { }
        #endregion
    }
}
