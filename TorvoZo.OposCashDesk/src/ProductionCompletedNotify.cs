/*
 * Handler signature for ICashDeskController.OnProductionCompletedNotify, passing
 * CashDeskControllerEventArgs with the sender.
 */
namespace TorvoZo.OposCashDesk
{
    public delegate void ProductionCompletedNotify(object sender, CashDeskControllerEventArgs e);
}
