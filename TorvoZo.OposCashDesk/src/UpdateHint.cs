/*
 * Hints passed to IVintageOposView.UpdateView. Members get implicit numbers from zero in
 * declaration order. Inserting a member in the middle renumbers every later one, which matters
 * wherever these values are stored or compared as integers.
 */
namespace TorvoZo.OposCashDesk
{
    public enum UpdateHint
    {
        /// <summary>
        /// None is 0, the default value of an unset UpdateHint.
        /// </summary>
        None,
        ConfigChanged,
        ReadTicket,
        ProductChanged,
        ShowDataCarrierChanged,
        ShowShoppingBasketChanged,
        StartProduction,
        StartReservation,
        ProductionNew,
        ProductionCompleted,
        QuantityChanged,
        ResetShoppingBasket,
        ResetPreviousProduction,
        ShoppingBasketUpdate,
        ShoppingBasketCorrected,
        LockCashdeskBeforeProduction,
        UnlockCashdeskAfterProduction,
        ValidFromChanged,
        ProductionError,
        PostConfigChangeFailure,
        PostRebootOfBusinessLogicSuccessful,
        RemoteProductionMode,
        PostChangeOfCodingDeviceSuccessful,
        BeginRemotePriceListFetch,
        EndRemotePriceListFetch,
        AllowReceiptPrintingFromRecentTransactionListConfigChanged
    }
}
