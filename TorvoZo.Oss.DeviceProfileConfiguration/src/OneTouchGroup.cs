/*
 * A group of one-touch products with a localized name, an optional sort order, and vending and
 * reload flags fixed by the constructor. Unlike MultiStepGroup, it has no colors and no
 * parameterless constructor.
 */
using System;
using System.Collections.Generic;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.DeviceProfileConfiguration
{
    [Serializable]
    public class OneTouchGroup
    {
        #region Public Properties
        public int? SortOrder { get; set; }
        public bool UseForVending { get; private set; }
        public bool UseForReload { get; private set; }
        public Guid? Id { get; set; }

        private List<LocalizedText> _name = new List<LocalizedText>();
        public List<LocalizedText> Name
        {
            get { return _name; }
            // Null clears the existing name list rather than storing null, so Name is never null.
            set
            {
                if (value != null)
                    _name = value;
                else
                    _name.Clear();
            }
        }
        private List<OneTouchProduct> _oneTouchProducts = new List<OneTouchProduct>();
        public List<OneTouchProduct> OneTouchProducts { get { return _oneTouchProducts; } }
        #endregion

        #region Constructors

        public OneTouchGroup(bool useForVending, bool useForReload)
        {
            this.UseForVending = useForVending;
            this.UseForReload = useForReload;
        }
        #endregion
    }
}
