/*
 * Names the kinds of device profile as one flat enum whose values are implicit, counting up from
 * ApmConfig as 0.
 */
using System;

namespace TorvoZo.Oss.DeviceProfileConfiguration
{
    [Serializable]
    public enum DeviceProfileType
    {
        /// <summary>
        /// Values come from position, so inserting or reordering a member changes the number of
        /// every member after it, and any value kept as a number would then map to a different
        /// member; adding members at the end leaves existing numbers unchanged.
        /// </summary>
        ApmConfig,
        ApmTimeout,
        ApmVending,
        AccessScene,
        AccessTimer,
        BarcodeParameter,
        CashContainer,
        CashPayment,
        CoderUnlimited,
        CustomerDisplay,
        CustomizedPictures,
        CustomizedTexts,
        InterfaceBoard,
        IntermecScanner,
        Keydetector,
        DoorReader,
        OnboardSound,
        ParkingColumnDisplay,
        ParkingColumn,
        TrafficJam,
        JobSchedule,
        Turnstile350,
        TurnstileADA,
        AccessAgent,
        SalesAgent,
        AreaState,
        AccessCheckFallback,
        OperationMode,
        AccessOfflineBehavior,
        RfidFreemotionGate,
        RfidVarioGate,
        RfidEasyGate,
        RfidColumnGate,
        RfidDoorReader,
        RfidDoorOpener,
        RfidPowerGate,
        RfidLiteGate,
        UserInteractionSettings,
        WindowsUpdate,
        Xmpp,
        Ecam,
        OSCIService,
        PhotoServiceCleanup,
        PhotoServiceAspi,
        PulseEvent,
        CommendIntercomService,
        FiscalCompliance,
        Advertising,
        ApmIntercom,
        ThirdPartyServices,
        DeviceOperation,
        /// <summary>
        /// PrimeCardService is the 52nd member, so its value is 51.
        /// </summary>
        PrimeCardService
    }
}
