/*
 * Records a change to one named order field as a name and value string. The change time,
 * organization, user and point of sale are kept by the base history entry. Clone builds a new
 * instance through the copy constructor.
 */
using System;

namespace TorvoZo.Oss.Orders
{
	[Serializable()]
	public class GenericOrderStateHistory : OrderStateHistory
	{
		public string FieldName
		{
			get;
			private set;
		}

		public string FieldValue
		{
			get;
			private set;
		}

		public GenericOrderStateHistory(string fieldName, string fieldValue, DateTime changedAt, string organizationShortName,
										string organizationExternalId, string userName, string pointOfSaleName) : base(changedAt, organizationShortName,
										organizationExternalId, userName, pointOfSaleName)
		{
			FieldName = fieldName;
			FieldValue = fieldValue;
		}

		/// <summary>
		/// Copies the base values through the base constructor, then the field name and value.
		/// </summary>
		public GenericOrderStateHistory(GenericOrderStateHistory genericOrderStateHistory) : base(genericOrderStateHistory.ChangedAt, 
			genericOrderStateHistory.ChangedByOrganizationShortName, genericOrderStateHistory.ChangedByOrganizationExternalId,
			genericOrderStateHistory.ChangedByUserName, genericOrderStateHistory.ChangedByPointOfSaleName)
		{
			FieldName = genericOrderStateHistory.FieldName;
			FieldValue = genericOrderStateHistory.FieldValue;
		}

		/// <summary>
		/// Returns a GenericOrderStateHistory rather than a base entry, so the copy keeps its field
		/// name and value.
		/// </summary>
		public override OrderStateHistory Clone()
		{
			return new GenericOrderStateHistory(this);
		}
	}
}
