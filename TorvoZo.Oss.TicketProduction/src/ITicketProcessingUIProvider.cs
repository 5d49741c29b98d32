namespace TorvoZo.Oss.TicketProduction
{
    using System.Windows.Forms;


    /// <summary>
    /// This interface defines the callback API between the ticket processing classes
    /// and the user interface to display processing messages and change processing state.
    /// </summary>
    public interface ITicketProcessingUIProvider
    {
        //
        // public methods
        //

        /// <overloads>Handles 'TicketProcessing' events.</overloads>
        /// <summary>Handles 'TicketProcessing' events.</summary>
        /// <param name="sender">Event provider (usually a 'TicketProducer' instance).</param>
        /// <param name="args">Event arguments.</param>
        void HandleTicketProcessingEvent(object sender, TicketProcessingEventArgsBase args);

        /// <overloads>Pushes a parent form.</overloads>
        /// <summary>Pushes a parent form.</summary>
        /// <param name="parentForm">Parent form instance.</param>
        void PushParent(Form parentForm);

        /// <overloads>Pops a parent form.</overloads>
        /// <summary>Pops a parent form.</summary>
        void PopParent();

    }
}
