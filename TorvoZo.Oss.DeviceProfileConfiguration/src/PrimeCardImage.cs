using System;

namespace TorvoZo.Oss.DeviceProfileConfiguration
{
  [Serializable]
  public class PrimeCardImage
  {
    public PrimeCardImage(
      ContentDownloadInfo downloadInfo, string fileName = null)
    {
      // Download info is required; the file name is optional.
      if (downloadInfo == null)
      {
        throw new ArgumentNullException("downloadInfo");
      }

      this.DownloadInfo = downloadInfo;
      _fileName = fileName;
    }

    private PrimeCardImage()
    { }

    /// <summary>
    /// DownloadInfo that links to the primeCardImage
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
      get { return this.CreateCachedContentFileName(); }
    }

    private string CreateCachedContentFileName()
    {
      // A blank or whitespace fileName falls back to the default prefix.
      string cachFilePrefix = string.IsNullOrWhiteSpace(_fileName) ? _CachedFilePrefix : _fileName;
      if (this.DownloadInfo != null && !string.IsNullOrEmpty(this.DownloadInfo.DownloadUri))
      {
        int slashIndex = this.DownloadInfo.DownloadUri.LastIndexOf("/");
        string fileNamePart = slashIndex != -1 ? this.DownloadInfo.DownloadUri.Substring(slashIndex + 1) : "_";

        string timestampPart = this.DownloadInfo.LastUpdate.HasValue ?
          string.Format("{0}{1}{2}", _FileNameTimestampMarkerStart, this.DownloadInfo.LastUpdate.Value.ToString("yyyy-mm-dd hh.MM.ss"), 
          _FileNameTimestampMarkerEnd) : null;
        // The layout is "prefix_TS-...-TS_file". Without a LastUpdate the timestamp part is empty
        // and a double underscore results.
        return $"{cachFilePrefix}_{timestampPart}_{fileNamePart}";
      }
      else
      {
        return null;
      }
    }

    private const string _FileNameTimestampMarkerStart = "TS-";
    private const string _FileNameTimestampMarkerEnd = "-TS";

    private const string _CachedFilePrefix = "PrimeCardButtonImage";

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
      // A start marker at index 0 is not counted as a timestamp.
      if (prefixMarkerStartIndex > 0)
      {
        int prefixMarkerEndIndex = fileName.Substring(prefixMarkerStartIndex).IndexOf(_FileNameTimestampMarkerEnd);

        isWithTimestamp = prefixMarkerEndIndex > 0;
      }

      return isWithTimestamp;
    }

    private string _fileName;
  }

}
