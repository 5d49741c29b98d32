/*
 * Sales profile that fixes at construction whether a receipt is mandatory. The maximum receipt
 * quantity is optional and stays null unless set.
 */
using System;

using TorvoZo.Oss.ServiceCommon;

namespace TorvoZo.Oss.DeviceProfileConfiguration
{
  [Serializable]
  public class FiscalComplianceProfile : SalesDeviceProfile
  {
    public FiscalComplianceProfile( string name, bool receiptMandatory )
      : base( name )
    {
      this.ReceiptMandatory = receiptMandatory;
    }

    public bool ReceiptMandatory { get; private set; }

    public uint? MaxReceiptQuantity { get; set; }
  }
}
