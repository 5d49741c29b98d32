/*
 * Holds a download URI and optional last-update time, from which the image classes derive cache
 * file names.
 */
using System;

namespace TorvoZo.Oss.DeviceProfileConfiguration
{
  [Serializable]
  public class ContentDownloadInfo
  {
    public Guid? Id { get; set; }
    public string DownloadUri { get; set; }
    public DateTime? LastUpdate { get; set; }
  }
}
