/*
 * Selects whether shifts are kept per user or per point of sale.
 */
using System;

namespace TorvoZo.Oss.SalesChannelConfiguration
{
	[Serializable]
	public enum ShiftType
	{
		UserShift,
		PointOfSaleShift
	}
}
