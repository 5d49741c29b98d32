/*
 * One-touch selection settings: whether catalogs are shown on cards, an optional id, and the group
 * list, which starts empty and is filled through its getter.
 */
using System;
using System.Collections.Generic;

namespace TorvoZo.Oss.DeviceProfileConfiguration
{
    [Serializable]
    public class OneTouchSettings
    {
        #region Public Properties
        public bool ShowCatalogOnCards { get; set; }
        private List<OneTouchGroup> _oneTouchGroups = new List<OneTouchGroup>();
        public List<OneTouchGroup> OneTouchGroups { get { return _oneTouchGroups; } }
        public Guid? Id { get; set; }
        #endregion

        #region Constructors
        public OneTouchSettings(bool showCatalogOnCards)
        {
            this.ShowCatalogOnCards = showCatalogOnCards;
        }

        /// <summary>
        /// Leaves ShowCatalogOnCards false. VmProfile's short constructor uses this.
        /// </summary>
        public OneTouchSettings() { }
        #endregion
    }
}
