namespace TorvoZo.Oss.TicketProduction;

/// <summary>
/// Base class representing the ticket production process of a ticket producer in general.
/// </summary>
public abstract class TicketProcessingWorkflow
{
    /// <summary>
    /// After an instance of a subclass of this class is created, the ProduceNow method must be called 
    /// to start ticket production.
    /// </summary>
    /// <returns>The result of ticket production (TicketProcessingResult instance).</returns>
    public abstract TicketProcessingResult ProduceNow();
}
