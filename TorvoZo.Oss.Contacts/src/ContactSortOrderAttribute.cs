namespace TorvoZo.Oss.Contacts
{
	/// <summary>
	/// Defines the attributes the sorting of the Contacts can be based on.
	/// </summary>
	#region enum ContactSortOrderAttribute
	public enum
		ContactSortOrderAttribute
	{
		/// <summary>
		/// Fields that contact results can be sorted by. City and ZipCode are not listed in the
		/// same order as in other types.
		/// </summary>
		FirstName,
		LastName,
		AdditionalFirstName,
		AdditionalLastName,
		Name,
		Gender,
		BirthDate,
		Nationality,
		Region,
		City,
		ZipCode,
		Email,
		Country,
		ExternalContactId
	}
	#endregion
}
