using System;
using System.Collections.ObjectModel;

namespace TorvoZo.Oss.Permissions
{
	/// <summary>
	/// Collection of <see cref="PermissionData"/> instances.
	/// </summary>
	[Serializable]
	public class PermissionDataCollection : Collection<PermissionData>
	{
		#region Methods

		/// <summary>
		/// Enables to add a range of items.
		/// </summary>
		public void AddRange(Collection<PermissionData> items)
		{
			// Throws if items is null; duplicates and null entries are added as they are.
			foreach (PermissionData item in items)
			{
				this.Add(item);
			}
		} 

		#endregion Methods
	}
}
