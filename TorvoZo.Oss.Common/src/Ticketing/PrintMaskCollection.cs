using System.Collections.ObjectModel;
using System;

namespace TorvoZo.Oss.Common.Ticketing
{
  /// <summary>
  /// collection of print masks
  /// </summary>
  [Serializable]
  public class PrintMaskCollection : Collection<PrintMask>
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="PrintMaskCollection"/> class.
    /// </summary>
    public PrintMaskCollection()
    {
    }
  }
}
