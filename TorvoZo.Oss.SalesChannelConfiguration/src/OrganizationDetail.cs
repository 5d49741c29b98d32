/*
 * Gathers an organization's contact, banking, logo and shift settings around three identity values
 * fixed at construction; every other value is optional and set afterwards through public setters.
 */
using System;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.SalesChannelConfiguration
{
	[Serializable]
	public class OrganizationDetail
	{
		public string Email { get; set; }

		public string Fax { get; set; }

		public string Website { get; set; }

		public Address Address { get; set; }

		public string Phone { get; set; }

		public Photo Logo { get; set; }

		public ShiftType? ShiftType { get; set; }

		public int? ShiftClosureHour { get; set; }

		public string Iban { get; set; }

		public string TaxIdentificationNumber { get; set; }

		public string LegalIdentificationNumber { get; set; }

		/// <summary>
		/// Optional and distinct from OrganizationId, which the constructor always sets.
		/// </summary>
		public Guid? Id { get; set; }

		public string OrganizationName { get; private set; }

		public string OrganizationShortName { get; private set; }

		public Guid OrganizationId { get; private set; }

		public OrganizationDetail(string organizationName, string organizationShortName, Guid organizationId)
		{
			OrganizationName = organizationName;
			OrganizationShortName = organizationShortName;
			OrganizationId = organizationId;
		}
	}
}
