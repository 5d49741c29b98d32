/*
 * Holds Windows Update settings for a sales device: an install date series, a delay in days, a
 * search-and-download offset and an optional custom WSUS server. All but the URI and the
 * omitted-updates list are fixed by the constructor.
 */
using System;
using System.Collections.Generic;

namespace TorvoZo.Oss.DeviceProfileConfiguration
{
    [Serializable]
    public class WindowsUpdateProfile : SalesDeviceProfile
    {
        private string _installDateSeries;
        private int _installDelayInDays;
        private bool _useCustomWsus;
        private Uri _customWsusUri;
        private TimeSpan _searchAndDownloadOffsetTimespan;

        public string InstallDateSeries
        {
            get { return _installDateSeries; }
        }

        public int InstallDelayInDays
        {
            get { return _installDelayInDays; }
        }

        public bool UseCustomWsus
        {
            get { return _useCustomWsus; }
        }

        /// <summary>
        /// The constructor never sets it, so it is null until assigned, even when UseCustomWsus is
        /// true.
        /// </summary>
        public Uri CustomWsusUri
        {
            get { return _customWsusUri; }
            set { _customWsusUri = value; }
        }

        public TimeSpan SearchAndDownloadOffsetTimespan
        {
            get { return _searchAndDownloadOffsetTimespan; }
        }

        /// <summary>
        /// Created empty by the field initializer, before the constructor runs; entries are added
        /// through OmitUpdates.
        /// </summary>
        private List<string> _omitUpdates = new List<string>();
        public IList<string> OmitUpdates
        {
            get { return _omitUpdates; }
        }

        public WindowsUpdateProfile(string name, string installDateSeries, int installDelayInDays, TimeSpan searchAndDownloadOffsetTimespan, bool useCustomWsus)
            : base(name)
        {
            _installDateSeries = installDateSeries;
            _installDelayInDays = installDelayInDays;
            _useCustomWsus = useCustomWsus;
            _searchAndDownloadOffsetTimespan = searchAndDownloadOffsetTimespan;
        }
    }
}
