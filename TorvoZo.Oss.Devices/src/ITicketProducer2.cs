using System.Drawing;
using TorvoZo.Oss.DataCarriers;

namespace TorvoZo.Oss.Devices
{
  /// <summary>
  /// This is the concept used for the new ticket producer interface.
  /// The ticket producer device class is the parent for all custom devices.
  /// </summary>
  public interface ITicketProducer2
  {
    /// <summary>
    /// Method to initialize the production session.
    /// </summary>
    /// <param name="prodParamsList">A list of data carrier import parameter.</param>
    void InitProduction(params ProductionParamsBase[] prodParamsList);

    /// <summary>
    /// Method to read the data carrier.
    /// </summary>
    /// <param name="feedParams"> Data carrier feed parameter.</param>
    /// <param name="readParams">Data carrier reading parameter.</param>
    /// <param name="timeout">Timeout used for detection.</param>
    /// <returns>The read data carrier.</returns>
    DataCarrier ReadTicket(TicketFeedParams feedParams, DataCarrierReadParams readParams, int timeout);

    /// <summary>
    /// Method to set (or update) the print buffer of the label printer.
    /// </summary>
    /// <param name="imprint">A one bit, monochrome printer bitmap.</param>
    void SetImprint(Bitmap imprint);

    void SetImprint(Bitmap imprint, SizeF originalSize);

    /// <summary>
    /// Method to set the data carrier.
    /// </summary>
    /// <param name="dataCarrier">The data carrier to use by method Produce.</param>
    void SetDataCarrier(DataCarrier dataCarrier);

    /// <summary>
    /// Method to start the production.
    /// </summary>
    void Produce();

    /// <summary>
    /// Method to end the production process.
    /// </summary>
    void EndProduction();
  }
}
