/*
 * Holds the advertising elements for one screen type, along with an active flag fixed by the
 * constructor and an optional id.
 */
using System;
using System.Collections.Generic;

namespace TorvoZo.Oss.DeviceProfileConfiguration
{
    [Serializable]
    public class AdvertisingPlaylist
    {
        public AdvertisingScreenType ScreenType
        {
            get;
            private set;
        }

        public bool Active
        {
            get;
            private set;
        }

        public Guid? Id { get; set; }

        /// <summary>
        /// The list is exposed with no setter, so elements are added or removed through
        /// AdvertisingElements, and the list itself is never null.
        /// </summary>
        private List<AdvertisingElement> _advertisingElements = new List<AdvertisingElement>();

        public IList<AdvertisingElement> AdvertisingElements
        {
            get
            {
                return this._advertisingElements;
            }
        }

        public AdvertisingPlaylist(AdvertisingScreenType screenType, bool active)
        {
            this.ScreenType = screenType;
            this.Active = active;
        }
    }
}
