/*
 * Names the trace sources passed to GTrace.GetTrace; GConfig, for example, traces under
 * GBasicError. No member has an explicit value, so they count up from 0 in declaration order and
 * GBasicError is 33; inserting a member shifts every later one.
 */
namespace GBasicCS
{
    /// <summary>
    /// The trace sources: one log file each (see GTrace._sources), named after the member.
    /// </summary>
    public enum TraceSourceEnum
    {
        GKDLibCs,
        GACDTA,
        GDTAPublish,
        GDTASale,
        GUiDta,
        GDTAImport,
        GMDB,
        GSale,
        GInvoicing,
        GICRide,
        GICSector,
        GICSectorIndiv,
        GHandshake,
        GAutomat,
        GDrvCoUnlimited,
        GDrvKDGate,
        GSD360,
        GDrvKeyDuo,
        GEvoSB,
        GDrvPF4USB,
        GDrvWinPrinter,
        Display,
        GTSKPrinting,
        GTSKPhoto,
        GAdmin,
        Template,
        GuiCheckUpdate,
        GuiKDReader,
        Crash,
        PaymentTerminal,
        FiscalDevice,
        CashDeskServices,
        TransferDatabase,
        GBasicError,
        GTSKOrder,
        GWSDTA,
        DEVICE,
        EAPP,
    }
}
