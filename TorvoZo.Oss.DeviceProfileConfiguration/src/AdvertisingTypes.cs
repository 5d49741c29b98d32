using System;

namespace TorvoZo.Oss.DeviceProfileConfiguration
{
    /// <summary>
    /// Provides the screen types of advertising profile.
    /// </summary>
    [Serializable]
    public enum AdvertisingScreenType
    {
        /// <summary>
        /// 182.05 mm x 318.07 mm
        /// </summary>
        FullScreen_Portrait_1080x1920,

        /// <summary>
        /// 182.05 mm x 136.53 mm
        /// </summary>
        HalfScreen_Landscape_1080x810,

        /// <summary>
        /// 172.61 mm x 129.46 mm
        /// </summary>
        FullScreen_Landscape_1024x768
    }

    /// <summary>
    /// Provides the types of advertising elements for RIA device information service.
    /// </summary>
    [Serializable]
    public enum AdvertisingElementType
    {
        /// <summary>
        /// Selects whether an element refers to a file or to an address.
        /// </summary>
        File,
        Url
    }

    /// <summary>
    /// Provides the types of advertising content for RIA device information service.
    /// </summary>
    [Serializable]
    public enum AdvertisingContentType
    {
        /// <summary>
        /// How the content is rendered. The numbers in the screen type names give the pixel size,
        /// for example 1080x1920 is 1080 pixels wide and 1920 high in portrait.
        /// </summary>
        Image,
        Video,
        WebContent
    }
}
