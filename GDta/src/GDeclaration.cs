namespace GDta.GDeclaration
{
    public enum EOperationType
    {
        EOTSale = 0,
        EOTCancel = 1,
    }

    /// <summary>
    /// Where an internet order item or ticket stands in its integration into the cash desks'
    /// data.
    /// </summary>
    public enum EIntegrationStatus
    {
        EDWaiting = 0,
        EDEnded = 1,
        EDError = 2,
    }

    /// <summary>
    /// What identifies the holder of a ticket: nothing, a keycard number, or a person.
    /// </summary>
    public enum EIdentificationType
    {
        None = 0,
        KeyCard = 1,
        Person = 2,
    }

    public enum EOrderType
    {
        Sale = 0,
        Reservation = 1,
    }

    public enum EGender
    {
        Man = 0,
        Woman = 1,
    }

    public enum EAttributeType
    {
        OAString = 0,
        OANumeric = 1,
        OADate = 2,
    }
}
