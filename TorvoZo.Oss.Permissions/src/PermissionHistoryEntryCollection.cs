using System;
using System.Collections.ObjectModel;

namespace TorvoZo.Oss.Permissions
{
	/// <summary>
	/// Collection of <see cref="HistoryEntry"/> instances.
	/// </summary>
	[Serializable]
	public class PermissionHistoryEntryCollection : Collection<HistoryEntry>
	{ }
}
