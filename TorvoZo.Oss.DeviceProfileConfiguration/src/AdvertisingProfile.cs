/*
 * Sales device profile that carries advertising playlists in a list that starts empty and is
 * filled through AdvertisingPlaylists, which has no setter.
 */
using System;
using System.Collections.Generic;

namespace TorvoZo.Oss.DeviceProfileConfiguration
{
    [Serializable]
    public class AdvertisingProfile : SalesDeviceProfile
    {
        private List<AdvertisingPlaylist> _advertisingPlaylists = new List<AdvertisingPlaylist>();

        public IList<AdvertisingPlaylist> AdvertisingPlaylists
        {
            get
            {
                return this._advertisingPlaylists;
            }
        }

        public AdvertisingProfile(string name)
            : base(name)
        {
        }
    }
}
