namespace TorvoZo.Oss.Contacts
{
	/// <summary>
	/// Defines the attributes the sorting of the ContactGroups can be based on.
	/// </summary>
	public enum ContactGroupSortOrderAttribute
	{
		/// <summary>
		/// Fields that contact group results can be sorted by.
		/// </summary>
		Name,
		Description,
		OwnerId,
		GroupOwnerId
	}
}
