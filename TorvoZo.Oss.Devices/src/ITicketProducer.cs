using TorvoZo.Oss.DataCarriers;

namespace TorvoZo.Oss.Devices
{
  /// <summary>
  /// Combines reading, writing and the buffered ITicketPrinter2 steps; a session runs
  /// InitializeTicketProduction, then ProduceNow, then FinalizeTicketProduction.
  /// </summary>
  public interface ITicketProducer :
    ITicketPrinterDevice,
    IDataCarrierReader,
    IDataCarrierWriter,
    ITicketPrinter2
  {
    /// <summary>
    /// Prepare the external SMC module and reset the device with the
    /// specification of various parameters.
    /// </summary>
    /// <param name="prodParamsList">A list of SMC parameters.</param>
    void InitializeTicketProduction(params ProductionParamsBase[] prodParamsList);

    /// <summary>
    /// Start the production session. The call blocks until the process is finished.
    /// The function is stopped when:
    /// <list type="bullet">
    ///   <item>The cut command has been issued.
    ///   <item>The imprint has been printed and no further write statements are pending.
    ///   <item>The write process has failed/has been successful
    /// </list>
    /// </summary>
    void ProduceNow();

    /// <summary>
    /// Closes the session opened by InitializeTicketProduction.
    /// </summary>
    void FinalizeTicketProduction();
  }
}
