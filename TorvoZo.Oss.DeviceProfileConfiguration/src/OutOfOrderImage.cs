using System;

namespace TorvoZo.Oss.DeviceProfileConfiguration
{
  [Serializable]
  public class OutOfOrderImage
  {
    public OutOfOrderImage(
      ContentDownloadInfo downloadInfo)
    {
      // Download info is required, so CachedContentFileName returns null only when the URI is null
      // or empty.
      if (downloadInfo == null)
      {
        throw new ArgumentNullException("downloadInfo");
      }

      this.DownloadInfo = downloadInfo;
    }

    /// <summary>
    /// Private constructor for deserialisation; it leaves DownloadInfo null.
    /// </summary>
    private OutOfOrderImage()
    { }

    /// <summary>
    /// DownloadInfo that links to the OutOfOrderImage
    /// </summary>
    public ContentDownloadInfo DownloadInfo { get; private set; }

    /// <summary>
    /// Creates a file name based on the cache key and the downloadinfo.
    /// </summary>
    /// <remarks>
    /// This name will preferable be used to cache content in a file.
    /// When no downloadinfo is defined the name cannot constructed.
    /// </remarks>
    public string CachedContentFileName
    {
      // Recomputed on every read, so it follows the current DownloadUri and LastUpdate.
      get { return this.CreateCachedContentFileName(); }
    }

    private string CreateCachedContentFileName()
    {
      if (this.DownloadInfo != null && !string.IsNullOrEmpty(this.DownloadInfo.DownloadUri))
      {
        int slashIndex = this.DownloadInfo.DownloadUri.LastIndexOf("/");
        string fileNamePart = slashIndex != -1 ? this.DownloadInfo.DownloadUri.Substring(slashIndex + 1) : "_";

        string timestampPart = this.DownloadInfo.LastUpdate.HasValue ?
          string.Format("{0}{1}{2}", _FileNameTimestampMarkerStart, this.DownloadInfo.LastUpdate.Value.ToString("yyyy-mm-dd hh.MM.ss"),
          _FileNameTimestampMarkerEnd) : null;
        // The fixed prefix stands in for a picture key. The layout is
        // "OutOfOrderImage_TS-...-TS_file".
        return string.Format("{0}_{1}_{2}", _CachedFilePrefix, timestampPart, fileNamePart);
      }
      else
      {
        return null;
      }
    }

    private const string _CachedFilePrefix = "OutOfOrderImage";

    private const string _FileNameTimestampMarkerStart = "TS-";
    private const string _FileNameTimestampMarkerEnd = "-TS";

    /// <summary>
    /// Verifies whether a file name contains a timestamp.
    /// </summary>
    public static bool IsFileNameWithTimestamp(string fileName)
    {
      if (fileName == null)
      {
        throw new ArgumentNullException("fileName");
      }
      
      bool isWithTimestamp = false;
      int prefixMarkerStartIndex = fileName.IndexOf(_FileNameTimestampMarkerStart);
      // The marker must not sit at index 0, because a generated name always begins with the
      // prefix.
      if(prefixMarkerStartIndex > 0)
      {
        int prefixMarkerEndIndex = fileName.Substring(prefixMarkerStartIndex).IndexOf(_FileNameTimestampMarkerEnd);

        isWithTimestamp = prefixMarkerEndIndex > 0;
      }
      
      return isWithTimestamp;
    }
  }
}
