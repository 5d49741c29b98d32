namespace GGCLient.GDeclaration
{
    /// <summary>
    /// The tables an order is written to: EWTEdit while it is being edited (not yet sold).
    /// </summary>
    public enum EOrderWorkTable
    {
        EWTEdit = 0,
        EWTValid = 1,
    }

    /// <summary>
    /// The client field an extra information of a sale is filled from.
    /// </summary>
    public enum EInfoClient
    {
        EICNone = 0,
        EICCode,
        EICName,
        EICSurName,
        EICSex,
        EICBirthDate,
        EICAdresse1,
        EICAdresse2,
        EICAdresse3,
        EICAdresse4,
        EICPostCode,
        EICTown,
        EICCountry,
        EICNationality,
        EICPhoto,
    }
}
