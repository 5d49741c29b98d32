/*
 * Members are numbered implicitly from zero in declaration order, so Empty is the default value of
 * an unset States field.
 */
namespace TorvoZo.OposCashDesk
{
    /// <summary>
    /// All possible states of Opos
    /// </summary>
    public enum States
    {
        Empty,
        Filled,
        FilledWithReservation,
        Production,
        ReservationProduction,
        ShoppingBasketCorrected,
        ProductionError,
        ProductionCompletedSuccessfully,
        ProductionOfReservationCompletedSuccessfully,
        ProductionCompletedWithError,
        Reservation
    }
}
