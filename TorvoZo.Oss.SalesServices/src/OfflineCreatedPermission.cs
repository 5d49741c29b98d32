/*
 * Serializable record that links a ticket item id to a permission serial number and an
 * identification. The constructor sets all three, and they cannot be changed from outside.
 */
using System;
using TorvoZo.Oss.Common.Identifications;

namespace TorvoZo.Oss.SalesServices;

[Serializable]
public class OfflineCreatedPermission
{
	public Guid TicketItemId { get; private set; }

	public string PermissionSerialNumber { get; private set; }

	public Identification Identification { get; private set; }

	public OfflineCreatedPermission(Guid ticketItemId, string permissionSerialNumber, Identification identification)
	{
		TicketItemId = ticketItemId;
		PermissionSerialNumber = permissionSerialNumber;
		Identification = identification;
	}
}
