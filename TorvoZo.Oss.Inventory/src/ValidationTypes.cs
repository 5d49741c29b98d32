namespace TorvoZo.Oss.Inventory
{
    /// <summary>
    /// Kind of discount a validation grants; sets how ValidationValue is read.
    /// </summary>
    public enum ValidationTypes
    {
        TimeDiscount,
        PercentageDiscount,
        CashDiscount
    }
}
