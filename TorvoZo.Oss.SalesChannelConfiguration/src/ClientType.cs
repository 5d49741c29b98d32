/*
 * Lists the three kinds of client a ClientDescriptor can refer to.
 */
using System;

namespace TorvoZo.Oss.SalesChannelConfiguration
{
	[Serializable]
	public enum ClientType
	{
		Organization,
		Contractor,
		SalesChannel
	}
}
