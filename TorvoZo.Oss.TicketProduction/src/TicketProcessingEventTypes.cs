namespace TorvoZo.Oss.TicketProduction
{
    using System;
    using System.Collections.Generic;

    using TorvoZo.Oss.Common.Ticketing;
    using TorvoZo.Oss.DataCarriers;
    using TorvoZo.Oss.Devices;

    /// <summary>This enumeration defines ticket processing activities which are used in the 'TicketProcessing' event to evaluate which user interface changes, to consider.</summary>
    public enum TicketProcessingActivity
    {
        /// <summary>The ticket processing activity is undefined.</summary>
        Undefined = 0,

        /// <summary>The ticket processing activity refers to a keycard login.</summary>
        KeycardLogin = 1,

        /// <summary>The ticket processing activity refers to a data carrier read (i.e. scan).</summary>
        ReadTicket = 2,

        /// <summary>The ticket processing activity refers to a data carrier write (i.e. encode).</summary>
        WriteTicket = 3,

        /// <summary>The ticket processing activity refers to a data carrier erase.</summary>
        EraseTicket = 4,

        /// <summary>The ticket processing activity refers to an image output print.</summary>
        ProduceTicket = 5,

        /// <summary>The ticket processing activity refers to a re-encoding after an error occured.</summary>
        RestoreTicket = 6,

        /// <summary>The ticket processing activity refers to a receipt output print.</summary>
        ProduceReceipt = 7,

        /// <summary>The ticket processing activity refers to physically removing a ticket from the device.</summary>
        RecycleTicket = 8
    }

    /// <summary>This enumeration defines ticket processing event reasons which are used in the 'TicketProcessing' event to evaluate which user interface changes, to consider.</summary>
    public enum TicketProcessingEventReason
    {
        /// <summary>The ticket processing event yields a question, i.e. the user has to decide.</summary>
        Question = 0,

        /// <summary>The ticket processing refers to an information, i.e. the user is informed about some stuff.</summary>
        Information,

        /// <summary>The ticket processing yields a warning, i.e. the user is alerted.</summary>
        Warning,

        /// <summary>The ticket processing reports an error.</summary>
        Error,

        /// <summary>The ticket processing announces placement of a ticket (i.e. printed layer).</summary>
        WaitForTicketPlacedBegin,

        /// <summary>The ticket processing announces successful placement of a ticket (i.e. printed layer).</summary>
        WaitForTicketPlacedEnd,

        /// <summary>On return from a ticket user activation, the ticket processing announces removal of a ticket (i.e. encoded layer).</summary>
        WaitForTicketRemovedBegin,

        /// <summary>On return from a ticked user activation, the ticket processing announces successful removal of a ticket (i.e. encoded layer).</summary>
        WaitForTicketRemovedEnd,

        /// <summary>The ticket processing announces showing an asynchronous message.</summary>
        AsyncMessageBegin,

        /// <summary>The ticket processing announces hiding of a previously announced asynchronous message.</summary>
        AsyncMessageEnd,
        RequestNote,
        RequestShouldBeExtended,
    }

    /// <summary>This enumeration defines ticket processing event reason details which are used in the 'TicketProcessing' event to specify event reasons more detailed.</summary>
    public enum TicketProcessingEventReasonDetail
    {
        /// <summary>The ticket processing event yields no detail.</summary>
        NoDetail = 0,

        /// <summary>The ticket processing event yields a question to confirm abortion of a ticket production order.</summary>
        QuestionConfirmAbortTicketProduction,

        /// <summary>The ticket processing event yields a question to confirm deletion of an active ticket layer.</summary>
        QuestionConfirmActiveLayerDeletion,

        /// <summary>The ticket processing event yields an information to inform the user that a ticket is not permitted for a certain operation.</summary>
        InformationTicketNotAllowed,

        /// <summary>The ticket processing event yields an information to inform the user that a basic ticket with a secure layer and electronic content (i.e. non secure ticket) is used.</summary>
        InformationUsageOfUnsecureTicket,

        /// <summary>The ticket processing event yields a warning to alert a user that a basic ticket with a secure layer and electronic content (i.e. non secure ticket) is used.</summary>
        WarningUsageOfUnsecureTicket,

        /// <summary>The ticket processing event yields an information to inform the user that a ticket's surface is not erasable.</summary>
        InformationTicketSurfaceNotErasable,

        /// <summary>The ticket processing event yields an information to inform the user that a ticket's layer is not deleteable.</summary>
        InformationTicketLayerNotDeleteable,
        UnsecureDataCarrierOpenMajor,
        UnsecureDataCarrierOpenRecordless,
    }

    /// <summary>This event callback is used with the ticket production class to handle ticket production events.</summary>
    public delegate void TicketProcessingErrorCallback(TicketProducer producer, Exception exc, object userData);

    /// <summary>This event callback is used with the ticket production class to handle ticket event processing.</summary>
    public delegate TicketProcessingResult TicketProcessingFinishedCallback(TicketProducer producer, DataCarrier dc, object userData, ProductionParamsBase[] paramsList);

    /// <summary>This event callback is used with the ticket production class to handle ticket event processing.</summary>
    public delegate TicketProcessingResult TicketProcessingUpdateCallback(TicketProducer producer, DataCarrier dc, Dictionary<PrintMask, object> printMasks, object userData, ProductionParamsBase[] paramsList);

}
