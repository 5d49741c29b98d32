/*
 * Describes one advertising item and derives the name of its cached content file from the screen
 * type, content type, a timestamp and the last segment of the download URI.
 * CreateCachedContentFileName puts the timestamp between the "TS-" and "-TS" markers in the
 * "yyyy-MM-dd HH.mm.ss" format. The static GetTimestampFromFileName reads it back using the same
 * markers and format, so the two methods must change together. Content type and element type are
 * fixed at construction; the download info, cached file name and other settings are set
 * afterwards.
 */
using System;
using System.Globalization;

namespace TorvoZo.Oss.DeviceProfileConfiguration
{
    [Serializable]
    public class AdvertisingElement
    {
        /// <summary>
        /// These markers surround the timestamp in cached file names. Both are three characters
        /// long, and GetTimestampFromFileName relies on that when it works out the length of the
        /// enclosed timestamp.
        /// </summary>
        private const string _FileNameTimestampMarkerStart = "TS-";
        private const string _FileNameTimestampMarkerEnd = "-TS";

        public AdvertisingContentType ContentType
        {
            get;
            private set;
        }

        public AdvertisingElementType ElementType
        {
            get;
            private set;
        }

        public ContentDownloadInfo ContentDownloadInfo
        {
            get;
            set;
        }

        public uint? DisplayDurationSeconds
        {
            get;
            set;
        }

        public string CachedContentFileName
        {
            get;
            set;
        }

        public Guid? Id { get; set; }

        public string UserName { get; set; }
        public string Password { get; set; }
        public bool? Muted { get; set; }

        public AdvertisingElement(AdvertisingContentType contentType, AdvertisingElementType elementType, uint? displayDurationSeconds = null)
        {
            this.ContentType = contentType;
            this.ElementType = elementType;
            this.DisplayDurationSeconds = displayDurationSeconds;
        }

        /// <summary>
        /// Builds "{screen}_{content}_{timestamp}_{file}{suffix}" and returns null when DownloadUri
        /// is null or empty. ContentDownloadInfo is read without a null check, so it must be set
        /// before this call.
        /// </summary>
        public string CreateCachedContentFileName(AdvertisingScreenType screenType, DateTime? lastUpdatedTimestamp)
        {
            string cachedContentFileName = null;
            string screenTypeKey = null;
            {
                // A screen type with no case here leaves the key null, and String.Format writes
                // that as an empty segment, giving a name such as "_V_...".
                switch (screenType)
                {
                    case AdvertisingScreenType.FullScreen_Landscape_1024x768:
                        {
                            screenTypeKey = "FSL";
                            break;
                        }

                    case AdvertisingScreenType.FullScreen_Portrait_1080x1920:
                        {
                            screenTypeKey = "FSP";
                            break;
                        }

                    case AdvertisingScreenType.HalfScreen_Landscape_1080x810:
                        {
                            screenTypeKey = "HSL";
                            break;
                        }
                }
            }

            if (!String.IsNullOrEmpty(this.ContentDownloadInfo.DownloadUri))
            {
                int lastIndexOfDownloadSeparator = this.ContentDownloadInfo.DownloadUri.LastIndexOf("/");
                // Takes everything after the last slash, so "media/ads/clip.mp4" gives "clip.mp4".
                // A URI with no slash gives "_" rather than its whole text.
                String downloadFileNameWithExtension = lastIndexOfDownloadSeparator != -1 ? this.ContentDownloadInfo.DownloadUri.Substring(lastIndexOfDownloadSeparator + 1) : "_";

                string contentTypeKey = null;
                {
                    switch (this.ContentType)
                    {
                        case AdvertisingContentType.Image:
                            {
                                contentTypeKey = "I";
                                break;
                            }

                        case AdvertisingContentType.Video:
                            {
                                contentTypeKey = "V";
                                break;
                            }

                        case AdvertisingContentType.WebContent:
                            {
                                contentTypeKey = "W";
                                break;
                            }
                    }
                }

                // The download info's own LastUpdate takes precedence, and the
                // lastUpdatedTimestamp argument is only a fallback. With neither, the timestamp
                // segment is empty.
                String timeStampInFileName = this.ContentDownloadInfo.LastUpdate.HasValue ? String.Format("{0}{1}{2}", _FileNameTimestampMarkerStart, this.ContentDownloadInfo.LastUpdate.Value.ToString("yyyy-MM-dd HH.mm.ss"), _FileNameTimestampMarkerEnd) : null;
                if (timeStampInFileName == null)
                {
                    timeStampInFileName = lastUpdatedTimestamp.HasValue ? String.Format("{0}{1}{2}", _FileNameTimestampMarkerStart, lastUpdatedTimestamp.Value.ToString("yyyy-MM-dd HH.mm.ss"), _FileNameTimestampMarkerEnd) : null;
                }

                // For a portrait screen, a video and the download name "clip.mp4", this gives
                // "FSP_V_TS-<stamp>-TS_clip.mp4". Web content gets "WebContent.html" appended
                // directly after the download name, as in "pageWebContent.html".
                cachedContentFileName = String.Format("{0}_{1}_{2}_{3}{4}", screenTypeKey, contentTypeKey, timeStampInFileName, downloadFileNameWithExtension, contentTypeKey == "W" ? "WebContent.html" : null);
            }

            return cachedContentFileName;
        }

        /// <summary>
        /// Returns null when "TS-" is missing or sits at index 0, and also when no "-TS" follows
        /// it. Throws ArgumentNullException for a null name, and ParseExact throws FormatException
        /// if the text between the markers does not match the format.
        /// </summary>
        public static DateTime? GetTimestampFromFileName(string fileName)
        {
            if (fileName == null)
                throw new ArgumentNullException("fileName");

            DateTime? result = null;
            int indexOfTsStart = fileName.IndexOf(_FileNameTimestampMarkerStart);
            if (indexOfTsStart > 0)
            {
                // The search starts at the start marker, so indexOfTsEnd is relative to it. For a
                // 19-character stamp, "-TS" is found at 3 + 19 = 22, and 22 - 3 = 19 characters
                // are parsed starting just after "TS-".
                int indexOfTsEnd = fileName.Substring(indexOfTsStart).IndexOf(_FileNameTimestampMarkerEnd);
                if (indexOfTsEnd > 0)
                {
                    result = DateTime.ParseExact(fileName.Substring(indexOfTsStart + _FileNameTimestampMarkerStart.Length, indexOfTsEnd - _FileNameTimestampMarkerEnd.Length), "yyyy-MM-dd HH.mm.ss", CultureInfo.InvariantCulture);
                }
            }

            return result;
        }
    }
}
