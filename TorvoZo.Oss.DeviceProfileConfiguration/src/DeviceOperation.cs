/*
 * Schedule made of operation elements. The list is created in the constructor, and only its
 * contents change afterwards.
 */
using System;
using System.Collections.Generic;

using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.DeviceProfileConfiguration
{
  [Serializable]
  public class DeviceOperation
  {
    public DeviceOperation()
    {
      this.Elements = new List<DeviceOperationElement>();
    }

    public IList<DeviceOperationElement> Elements { get; private set; }
  }
}
