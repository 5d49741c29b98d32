/*
 * Device operation schedule extended with localized out-of-order texts, an empty list from
 * construction, and an optional out-of-order image set afterwards.
 */
using System;
using System.Collections.Generic;

using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.DeviceProfileConfiguration
{
  [Serializable]
  public class DeviceOperationWithOutOfOrderDefinition : DeviceOperation
  {
    public DeviceOperationWithOutOfOrderDefinition()
      : base()
    {
      this.OutOfOrderText = new List<LocalizedText>();
    }

    public IList<LocalizedText> OutOfOrderText { get; private set; }

    public OutOfOrderImage OutOfOrderPicture { get; set; }
  }
}
