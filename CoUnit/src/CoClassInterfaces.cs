/*
 * Declares the interfaces through which the CoUnit COM classes are created and called from C#.
 * Each one is empty and only inherits a default interface, plus an _Event interface where a class
 * raises events, so a reference typed as the coclass interface reaches all those members without a
 * cast. The CoClass attribute lets code write new on the interface, and the compiler turns that
 * into creating the named class and casting the result. Casting a COM object to one of these asks
 * the object for the interface by its Guid, so that Guid must stay equal to the Guid of the
 * interface it stands for.
 */
namespace CoUnit
{
    using System.Runtime.InteropServices;

    // The coclass interfaces of the CoUnit type library, as a generated interop assembly holds them:
    // each carries the IID of its coclass's default interface and names the coclass that "new" creates.

    [ComImport, Guid("9EF2758F-02A7-11D1-A9B3-0020AFED1553"), CoClass(typeof(SDBarcodeClass))]
    public interface SDBarcode : IDataMedium
    {
    }

    /// <summary>
    /// SDCo360TD, SDCo360TT, SDCoNULL, SDKeyDetector and SDOposPrinter all carry this same Guid
    /// over the same ISDCodingDevice base. They differ only in the class that new creates, so one
    /// variable of type ISDCodingDevice can hold any of them.
    /// </summary>
    [ComImport, Guid("CA062265-ACC4-11D0-8FFB-0020AFED1758"), CoClass(typeof(SDCo360TDClass))]
    public interface SDCo360TD : ISDCodingDevice
    {
    }

    [ComImport, Guid("CA062265-ACC4-11D0-8FFB-0020AFED1758"), CoClass(typeof(SDCo360TTClass))]
    public interface SDCo360TT : ISDCodingDevice
    {
    }

    /// <summary>
    /// The second base adds its members to this interface but not its Guid, which stays the one
    /// shared by the plain coding-device entries.
    /// </summary>
    [ComImport, Guid("CA062265-ACC4-11D0-8FFB-0020AFED1758"), CoClass(typeof(SDCo460Class))]
    public interface SDCo460 : ISDCodingDevice, _ISDDeviceEventSink_Event
    {
    }

    [ComImport, Guid("CA062265-ACC4-11D0-8FFB-0020AFED1758"), CoClass(typeof(SDCoNULLClass))]
    public interface SDCoNULL : ISDCodingDevice
    {
    }

    [ComImport, Guid("CA062273-ACC4-11D0-8FFB-0020AFED1758"), CoClass(typeof(SDCodingJobClass))]
    public interface SDCodingJob : ISDCoding
    {
    }

    [ComImport, Guid("B4175FEF-F6DA-11D0-901C-0020AFED1758"), CoClass(typeof(SDCodingUnitClass))]
    public interface SDCodingUnit : ISDCodingUnit, ISDNotify_Event
    {
    }

    [ComImport, Guid("9B830543-0401-11D1-9025-0020AFED1758"), CoClass(typeof(SDCodingUnitContainerClass))]
    public interface SDCodingUnitContainer : ICodingUnitContainer
    {
    }

    [ComImport, Guid("CA062262-ACC4-11D0-8FFB-0020AFED1758"), CoClass(typeof(SDCommDeviceClass))]
    public interface SDCommDevice : ISDCommDevice, ISDCommDeviceNotifySink_Event
    {
    }

    /// <summary>
    /// SDBarcode, SDCommonTicket and SDDataMedium share this Guid and the IDataMedium base, so an
    /// object made by any of the three classes answers to all three types.
    /// </summary>
    [ComImport, Guid("9EF2758F-02A7-11D1-A9B3-0020AFED1553"), CoClass(typeof(SDCommonTicketClass))]
    public interface SDCommonTicket : IDataMedium
    {
    }

    [ComImport, Guid("9EF2758F-02A7-11D1-A9B3-0020AFED1553"), CoClass(typeof(SDDataMediumClass))]
    public interface SDDataMedium : IDataMedium
    {
    }

    [ComImport, Guid("CA062288-ACC4-11D0-8FFB-0020AFED1758"), CoClass(typeof(SDDeviceVersionInfoClass))]
    public interface SDDeviceVersionInfo : ISDDeviceVersionInfo
    {
    }

    [ComImport, Guid("CA06226E-ACC4-11D0-8FFB-0020AFED1758"), CoClass(typeof(SDEpsonTM267Class))]
    public interface SDEpsonTM267 : ISDTextPrinterDevice, _ISDDeviceEventSink_Event
    {
    }

    [ComImport, Guid("CA06226E-ACC4-11D0-8FFB-0020AFED1758"), CoClass(typeof(SDEpsonTM300Class))]
    public interface SDEpsonTM300 : ISDTextPrinterDevice, _ISDDeviceEventSink_Event
    {
    }

    [ComImport, Guid("3669C44B-DF3D-4298-A654-B2E984F5775E"), CoClass(typeof(SDGenericPermissionClass))]
    public interface SDGenericPermission : ISDGenericPermission2
    {
    }

    [ComImport, Guid("CA062265-ACC4-11D0-8FFB-0020AFED1758"), CoClass(typeof(SDKeyDetectorClass))]
    public interface SDKeyDetector : ISDCodingDevice
    {
    }

    [ComImport, Guid("AE0711C6-38B6-11D1-A9C7-0020AFED1553"), CoClass(typeof(SDMIZDefinitionClass))]
    public interface SDMIZDefinition : ISDMIZDefinition
    {
    }

    [ComImport, Guid("CA062265-ACC4-11D0-8FFB-0020AFED1758"), CoClass(typeof(SDOposPrinterClass))]
    public interface SDOposPrinter : ISDCodingDevice
    {
    }

    [ComImport, Guid("A79E4466-2970-11D3-AB71-0060080FE659"), CoClass(typeof(SDPermFromDBClass))]
    public interface SDPermFromDB : ISDPermFromDB
    {
    }

    [ComImport, Guid("BF385B91-0330-11D1-A9B3-0020AFED1553"), CoClass(typeof(SDPermissionClass))]
    public interface SDPermission : IPermission
    {
    }

    [ComImport, Guid("9FB69EC5-76B2-11D1-9759-0060080FE659"), CoClass(typeof(SDPersonalienClass))]
    public interface SDPersonalien : IPersonalien
    {
    }

    [ComImport, Guid("17CAC2C0-34BB-11D1-A9C6-0020AFED1553"), CoClass(typeof(SDPoolDefClass))]
    public interface SDPoolDef : IPoolDef
    {
    }

    [ComImport, Guid("CA062274-ACC4-11D0-8FFB-0020AFED1758"), CoClass(typeof(SDPrivilege300Class))]
    public interface SDPrivilege300 : ISDTicketPrinterDevice
    {
    }

    [ComImport, Guid("CA06226E-ACC4-11D0-8FFB-0020AFED1758"), CoClass(typeof(SDSeikoDPU3372Class))]
    public interface SDSeikoDPU3372 : ISDTextPrinterDevice, _ISDDeviceEventSink_Event
    {
    }

    /// <summary>
    /// Unlike the other entries that share this Guid, this one has no _ISDDeviceEventSink_Event
    /// base, so events cannot be reached through it without a cast.
    /// </summary>
    [ComImport, Guid("CA06226E-ACC4-11D0-8FFB-0020AFED1758"), CoClass(typeof(SDStarTxP400Class))]
    public interface SDStarTxP400 : ISDTextPrinterDevice
    {
    }

    [ComImport, Guid("CA06226F-ACC4-11D0-8FFB-0020AFED1758"), CoClass(typeof(SDTextPrintJobClass))]
    public interface SDTextPrintJob : ISDTextPrint
    {
    }

    /// <summary>
    /// SDCodingJob and SDTicketPrintJob are the job objects that the device classes hand out from
    /// CreateCodingJob and CreatePrintJob. The device classes take them back as the first argument
    /// of their underscore-prefixed calls.
    /// </summary>
    [ComImport, Guid("CA062275-ACC4-11D0-8FFB-0020AFED1758"), CoClass(typeof(SDTicketPrintJobClass))]
    public interface SDTicketPrintJob : ISDTicketPrint
    {
    }
}
