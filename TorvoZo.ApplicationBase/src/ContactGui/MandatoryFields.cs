namespace TorvoZo.ApplicationBase.ContactGui
{
    /// <summary>
    /// The contact fields a sale may require beyond first and last name.
    /// </summary>
    public enum ContactMandatoryFields
    {
        Birthdate,
        Email,
        Gender,
        Phone,
        Salutation
    }

    /// <summary>
    /// The address fields a sale may require.
    /// </summary>
    public enum AddressMandatoryFields
    {
        Address,
        City,
        Nation,
        Region,
        Zip
    }
}
