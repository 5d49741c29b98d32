/*
 * Keycard refund settings: the catalog and product used, whether several keycards can be handled
 * at once, and optional warning and maximum levels.
 */
using System;

namespace TorvoZo.Oss.DeviceProfileConfiguration
{
    [Serializable]
    public class KeycardRefundSettings
    {
        #region Public Properties
        public Guid? Id { get; set; }
        public Guid CatalogId { get; private set; }
        public Guid ProductId { get; set; }
        public bool SeveralKeycardsAtOnce { get; set; }
        public ulong? WarningLevel { get; set; }
        public ulong? MaximumLevel { get; set; }
        #endregion

        #region Constructors

        public KeycardRefundSettings(Guid catalogId, Guid productId, bool severalKeycardsAtOnce)
        {
            CatalogId = catalogId;
            ProductId = productId;
            SeveralKeycardsAtOnce = severalKeycardsAtOnce;
        }

        /// <summary>
        /// Leaves CatalogId as the empty Guid, and because its setter is private it cannot be
        /// changed from outside. VmProfile uses this constructor for its default and when null is
        /// assigned.
        /// </summary>
        public KeycardRefundSettings() { }
        #endregion
    }
}
