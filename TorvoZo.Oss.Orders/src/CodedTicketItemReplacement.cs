/*
 * Describes one replacement of a coded ticket item. It holds the old and new identification, each
 * required, together with the permission serial number belonging to each. All four values are set
 * once in the constructor and cannot be changed afterwards.
 */
using System;

using TorvoZo.Oss.Common.Identifications;

namespace TorvoZo.Oss.Orders
{
	/// <summary>
	/// Represents a pair of code ticket items for the replace operation.
	/// </summary>
	[Serializable()]
	public class CodedTicketItemReplacement
	{
		public string OldPermissionSerialNumber
		{
			get;
			private set;
		}
		public string NewPermissionSerialNumber
		{
			get;
			private set;
		}
		public Identification OldIdentification
		{
			get;
			private set;
		}
		public Identification NewIdentification
		{
			get;
			private set;
		}

		public CodedTicketItemReplacement(Identification oldIdentification, string oldPermissionSerialNumber, Identification newIdentification, string newPermissionSerialNumber)
		{
			// Only the two identifications are checked; either serial number may be null or empty.
			if (oldIdentification == null)
			{
				throw new ArgumentNullException("oldIdentification");
			}
			if (newIdentification == null)
			{
				throw new ArgumentNullException("newIdentification");
			}

			OldIdentification = oldIdentification;
			OldPermissionSerialNumber = oldPermissionSerialNumber;
			NewIdentification = newIdentification;
			NewPermissionSerialNumber = newPermissionSerialNumber;
		}
	}
}
