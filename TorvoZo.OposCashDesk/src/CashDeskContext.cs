/*
 * Holds only an enum whose members take consecutive implicit values from zero in declaration
 * order, so inserting, removing or reordering a member renumbers every member after it and changes
 * any stored or compared number.
 */
using Microsoft.Win32;

using TorvoZo.Common.Trace;
using TorvoZo.Common;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.Devices;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.Permissions;
using TorvoZo.Oss.SalesServices;
using TorvoZo.Oss.TicketProduction;
using TorvoZo.OposCashDesk.ReportGui2;


namespace TorvoZo.OposCashDesk
{
    /// <summary>
    /// Hints passed to observers naming where a change in the sales controller happened; observers
    /// branch on these values.
    /// </summary>
    public enum CashDeskContext
    {
        /// <summary>
        /// None is 0, the value default(CashDeskContext) gives, so an unset hint reads as None.
        /// </summary>
        None,
        WaitCursorSet,
        WaitCursorReset,
        BootApplication,
        ShowLogonInfo,
        /// <summary>
        /// Counting from None as 0, this member is 5.
        /// </summary>
        BootApplicationConfigOnly,
        LoadContractors,
        CalculatorQuantity,
        RefreshCatalog,
        ClearPreorder,
        CheckIsDepotAvailable,
        CheckIsValidAnyXAvailable,
        UpdateTicketMediaAvailable,
        UpdateForceManualFeedButtonStatus,
        SetTicketMediaType,
        CheckDepotUpdate,
        ProductionStart,
        ProductionStop,
        ProductionDonePartly,
        ProductionDone,
        ProductionNew,
        ReservationStart,
        LockCashdeskBeforeProduction,
        UnlockCashdeskAfterProduction,
        SelectTicket,
        SelectMerchandise,
        SelectPackage,
        SelectConsumerCategory,
        SelectProductCategory,
        SelectTicketMedia,
        ShoppingBasketAdd,
        ShoppingBasketRemove,
        ShoppingBasketEdit,
        ShoppingBasketInfo,
        ShoppingBasketUpdate,
        /// <summary>
        /// PreOrderRefresh (35) and RefreshPreorder (38) are separate members with different
        /// values, not aliases.
        /// </summary>
        PreOrderRefresh,
        ShoppingBasketUpdateMerchandiseOnly,
        ShoppingBasketTotalAmount,
        RefreshPreorder,
        LockCashDeskControlsSystemPanel,
        ValidAny,
        ValidTomorrow,
        /// <summary>
        /// ValidDepot is 42, the last value before the members below.
        /// </summary>
        ValidDepot,

        /// <summary>
        /// These members come after the others, so their implicit numeric values depend on every
        /// member above them.
        /// </summary>
        PostChangeOfCodingDeviceSuccessful,
        PostRebootOfBusinessLogicSuccessful,
        /// <summary>
        /// PostConfigChangeFailure is 45, the highest value.
        /// </summary>
        PostConfigChangeFailure
    }

}
