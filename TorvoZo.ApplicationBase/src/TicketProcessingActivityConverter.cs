/*
 * Gives TicketProcessingActivity values localized display names drawn from the application
 * resources. The constructor registers each listed activity, from keycard login through ticket
 * reading, writing, erasing, production, restoring, receipt output and recycling, with the
 * LocalizedEnumConverter base, and Instance lazily provides a single shared converter.
 */
namespace TorvoZo.ApplicationBase
{
    using TorvoZo.Oss.Common;
    using TorvoZo.Oss.TicketProduction;
    using TorvoZo.ApplicationBase.Properties;

    public class TicketProcessingActivityConverter : LocalizedEnumConverter<TicketProcessingActivity>
    {
        /// <summary>
        /// Backing field for Instance; assigned on the first read and reused afterwards.
        /// </summary>
        private static TicketProcessingActivityConverter _instance;

        public TicketProcessingActivityConverter()
        {
            // Nine pairs are registered, and only when the base currently counts none, which keeps
            // a populated base from receiving them a second time.
            if (base.Count == 0)
            {
                base.AddEnumItem(TicketProcessingActivity.Undefined, global::TorvoZo.ApplicationBase.Properties.Resources.TicketProcessingActivityUndefined);
                base.AddEnumItem(TicketProcessingActivity.KeycardLogin, global::TorvoZo.ApplicationBase.Properties.Resources.TicketProcessingActivityKeycardLogin);
                base.AddEnumItem(TicketProcessingActivity.ReadTicket, global::TorvoZo.ApplicationBase.Properties.Resources.TicketProcessingActivityReadTicket);
                base.AddEnumItem(TicketProcessingActivity.WriteTicket, global::TorvoZo.ApplicationBase.Properties.Resources.TicketProcessingActivityWriteTicket);
                base.AddEnumItem(TicketProcessingActivity.EraseTicket, global::TorvoZo.ApplicationBase.Properties.Resources.TicketProcessingActivityEraseTicket);
                base.AddEnumItem(TicketProcessingActivity.ProduceTicket, global::TorvoZo.ApplicationBase.Properties.Resources.TicketProcessingActivityProduceTicket);
                base.AddEnumItem(TicketProcessingActivity.RestoreTicket, global::TorvoZo.ApplicationBase.Properties.Resources.TicketProcessingActivityRestoreTicket);
                base.AddEnumItem(TicketProcessingActivity.ProduceReceipt, global::TorvoZo.ApplicationBase.Properties.Resources.TicketProcessingActivityProduceReceipt);
                base.AddEnumItem(TicketProcessingActivity.RecycleTicket, global::TorvoZo.ApplicationBase.Properties.Resources.TicketProcessingActivityRecycleTicket);
            }
        }

        public static TicketProcessingActivityConverter Instance
        {
            get
            {
                if (_instance == null)
                {
                    // Only a null field leads to construction; after that the stored converter is
                    // returned.
                    _instance = new TicketProcessingActivityConverter();
                }
                return _instance;
            }
        }
    }
}
