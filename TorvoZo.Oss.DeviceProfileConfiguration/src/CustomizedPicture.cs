using System;

namespace TorvoZo.Oss.DeviceProfileConfiguration
{
  /// <summary>
  /// A picture override identified by a key, with optional download info for caching its content.
  /// </summary>
  [Serializable]
  public class CustomizedPicture
  {
    private const string _FileNameTimestampMarkerStart = "TS-";
    private const string _FileNameTimestampMarkerEnd = "-TS";

    public CustomizedPicture( string pictureKey )
    {
      if( pictureKey == null )
      {
        throw new ArgumentNullException( "pictureKey" );
      }

      // Keys longer than 256 characters are rejected; exactly 256 is allowed.
      if( pictureKey.Length > 256 )
      {
        throw new ArgumentOutOfRangeException( "Length must not exceed 256 characters." );
      }

      this.PictureKey = pictureKey;
    }

    /// <summary>
    /// Parameterless constructor for deserialisation; it leaves PictureKey null.
    /// </summary>
    protected CustomizedPicture() 
    { }

    /// <summary>
    /// Gets or sets the identifier in case the data object is part of a persistance layer.
    /// </summary>
    public Guid? Id { get; set; }

    /// <summary>
    /// Gets the key which identifies a picture to be customized.
    /// </summary>
    public string PictureKey { get; private set; }

    /// <summary>
    /// Gets or sets the Content download information for a content resource (e.g. CustomizedPicture).
    /// </summary>
    /// <remarks>
    /// When present and an HTTP URL the content will be first time retreived and cached. Next time the content will be read from cache.
    /// </remarks>
    public ContentDownloadInfo ContentDownloadInfo { get; set; }

    /// <summary>
    /// Gets or sets the file name for a customized picture on the APM local file system.
    /// </summary>
    public string CachedContentFileName { get; set; }

    /// <summary>
    /// Creates a file name based on the cache key and the ContentDownloadInfo.
    /// </summary>
    /// <remarks>
    /// This name will preferable be used to cache content in a file.
    /// When CachedContentFileName is not yet known for this obkect it's value will automatically set to this value when reading customized data.
    /// When no ContentDownloadInfo is defined the name cannot constructed.
    /// </remarks>
    public string CreateCachedContentFileName()
    {
      // Without download info no name can be built, and null is returned.
      if( this.ContentDownloadInfo != null )
      {
        // DownloadUri is optional; when it is null it is treated like a URI without a slash.
        int slashIndex = this.ContentDownloadInfo.DownloadUri != null ? this.ContentDownloadInfo.DownloadUri.LastIndexOf( "/" ) : -1;
        // With no slash in the URI, "_" stands in for the file name part.
        string fileNamePart = slashIndex != -1 ? this.ContentDownloadInfo.DownloadUri.Substring( slashIndex + 1 ) : "_";

        // A null timestamp part formats as empty, so the result takes the form "key__file" with a
        // double underscore.
        string timestampPart = this.ContentDownloadInfo.LastUpdate.HasValue ?
          string.Format( "{0}{1}{2}", _FileNameTimestampMarkerStart, this.ContentDownloadInfo.LastUpdate.Value.ToString( "yyyy-mm-dd hh.MM.ss" ), _FileNameTimestampMarkerEnd )
          : null;
        // The result looks like "key_TS-...-TS_file", so the TS markers are what
        // IsFileNameWithTimestamp searches for.
        return string.Format( "{0}_{1}_{2}", PictureKey, timestampPart, fileNamePart );
      }
      else
      {
        return null;
      }
    }

    /// <summary>
    /// Verifies whether a file name contains a timestamp.
    /// </summary>
    public static bool IsFileNameWithTimestamp( string fileName )
    {
      if( fileName == null )
      {
        throw new ArgumentNullException( "fileName" );
      }

      bool isWithTimestamp = false;
      int prefixMarkerStartIndex = fileName.IndexOf( _FileNameTimestampMarkerStart );
      // A start marker at index 0 does not count, because a generated name always begins with the
      // key before the marker.
      if( prefixMarkerStartIndex > 0 )
      {
        // The end marker is searched only from the start marker onward. An end index of 0 cannot
        // match because "TS-" occupies that position.
        int prefixMarkerEndIndex = fileName.Substring( prefixMarkerStartIndex ).IndexOf( _FileNameTimestampMarkerEnd );

        isWithTimestamp = prefixMarkerEndIndex > 0;
      }

      return isWithTimestamp;
    }

  }
}
