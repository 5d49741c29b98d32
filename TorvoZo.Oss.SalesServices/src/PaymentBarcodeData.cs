/*
 * Carries a pair of optional barcode strings, one online and one offline, as a serializable
 * production parameter, and either may be null. The copy constructor and ToString read the same
 * two properties, so a new property must be added to both.
 */
using System;
using System.Text;
using TorvoZo.Oss.Devices;

namespace TorvoZo.Oss.SalesServices
{
  [Serializable]
  public class PaymentBarcodeData : ProductionParamsBase
  {

    #region Construction

    public PaymentBarcodeData()
    {
    }

    public PaymentBarcodeData(String? onlineValue, String? offlineValue)
    {
      OnlineValue = onlineValue;
      OfflineValue = offlineValue;
    }

    /// <summary>
    /// Copies both strings, and because strings are immutable the copy stays independent. A null
    /// source throws before any property is set.
    /// </summary>
    public PaymentBarcodeData(PaymentBarcodeData source)
    {
      if (source is null)
        throw new ArgumentNullException(nameof(source));

      OnlineValue = source.OnlineValue;
      OfflineValue = source.OfflineValue;
    }

    #endregion
    #region Properties

    public String? OnlineValue
    {
      get;
      set;
    }

    public String? OfflineValue
    {
      get;
      set;
    }

    #endregion
    #region Methods

    /// <summary>
    /// Each value is written only when it is non-null. For example, OnlineValue "A" with
    /// OfflineValue null gives "PaymentBarcodeData { OnlineValue=A} ".
    /// </summary>
    public override string ToString()
    {
      StringBuilder sb = new StringBuilder();
      sb.Append("PaymentBarcodeData {");

      if (OnlineValue != null)
      {
        sb.Append(" OnlineValue=");
        sb.Append(OnlineValue);
      }

      if (OfflineValue != null)
      {
        sb.Append(" OfflineValue=");
        sb.Append(OfflineValue);
      }

      sb.Append("} ");
      return sb.ToString();
    }

    #endregion

  }
}
