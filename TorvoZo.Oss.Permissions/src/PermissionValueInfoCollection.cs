using System;
using System.Collections.ObjectModel;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.Permissions
{
	/// <summary>
	/// Collection of <see cref="PermissionValueInfo"/> instances.
	/// </summary>
	[Serializable]
	public class PermissionValueInfoCollection : Collection<PermissionValueInfo>
	{ }

}
