namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Specifies the power state of a device.
    /// </summary>
    public enum PowerState
    {
        /// <summary>
        /// Zero is the default, so an unset state reads as Unknown.
        /// </summary>
        Unknown = 0,

        Online = 1,

        Offline = 2,

        Off = 3,

        OffOrOffline = 4,

        /// <summary>
        /// Names the Ski370 plug-in (043) and the sales services (064) use for Off and Unknown.
        /// </summary>
        PowerOff = Off,

        PowerUnknown = Unknown,
    }
}
