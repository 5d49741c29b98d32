/*
 * Extra kinds a product can have, such as deposits, parking, fees and refunds; Other is zero, so
 * an unset value reads as Other.
 */
namespace TorvoZo.Oss.Inventory
{
    public enum ProductExtendedCharacteristics
    {
        Other,
        KeycardDeposit,
        CarShortTermParking,
        TruckShortTermParking,
        PostPayment,
        TicketLoss,
        Refund,
        CancelationFee,
        CarReservationParking,
        CarContractParking,
        PCDC,
        RCDC,
        Access,
        AccessOrRental,
    }
}
