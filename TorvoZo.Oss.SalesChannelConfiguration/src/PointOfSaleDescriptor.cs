/*
 * Identifies a point of sale, the sales channel it belongs to and whether it is active; only the
 * name can be changed after construction.
 */
using System;

namespace TorvoZo.Oss.SalesChannelConfiguration
{
	[Serializable]
	public class PointOfSaleDescriptor
	{
		#region c'tors

		public PointOfSaleDescriptor(Guid id, Guid salesChannelId, bool active)
		{
			Id = id;
			SalesChannelId = salesChannelId;
			Active = active;
		}

		#endregion c'tors

		public Guid SalesChannelId { get; private set; }

		public string Name { get; set; }

		public bool Active { get; private set; }

		public Guid Id { get; private set; }
	}
}
