/*
 * Attaches display settings to a catalog id: localized alias names, a sort order and a pickup-only
 * flag. VmProfile sorts its catalogs in ascending SortOrder and counts those not marked
 * PickupOnly.
 */
using System;
using System.Collections.Generic;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.DeviceProfileConfiguration
{
    [Serializable]
    public class CatalogAlias
    {
        private Guid _catalogId;
        private List<LocalizedText> _catalogNameAlias = new List<LocalizedText>();
        private int _sortOrder;

        public Guid CatalogId
        {
            get
            {
                return this._catalogId;
            }
        }

        /// <summary>
        /// Assigning null empties the current list rather than storing null, so the getter never
        /// returns null.
        /// </summary>
        public List<LocalizedText> CatalogNameAlias
        {
            get
            {
                return _catalogNameAlias;
            }
            set
            {
                if (value != null)
                    _catalogNameAlias = value;
                else
                    _catalogNameAlias.Clear();
            }
        }

        public int SortOrder
        {
            get
            {
                return this._sortOrder;
            }
        }

        public bool PickupOnly
        {
            get;
            set;
        }

        public CatalogAlias(Guid catalogId, int sortOrder, bool pickupOnly)
        {
            this._catalogId = catalogId;
            this._sortOrder = sortOrder;
            this.PickupOnly = pickupOnly;
        }

        /// <summary>
        /// Leaves CatalogId as the empty Guid and SortOrder at zero, and can only be called from
        /// inside the class.
        /// </summary>
        private CatalogAlias()
        {
        }
    }
}
