/*
 * Carries one contact's expiration dates together with its three consent flags. The contact id and
 * the flags are fixed by the constructor, while both dates stay settable and start as null.
 */
using System;
using TorvoZo.Oss.Common;

namespace TorvoZo.Oss.Contacts
{
	[Serializable]
	public class ContactExpirationDates
	{
		private Guid _contactId;
		private Date? _contactExpirationDate;
		private Date? _imageExpirationDate;

		public Guid ContactId
		{
			get { return _contactId; }
		}

		public Date? ContactExpirationDate
		{
			get { return _contactExpirationDate; }
			set { _contactExpirationDate = value; }
		}

		public Date? ImageExpirationDate
		{
			get { return _imageExpirationDate; }
			set { _imageExpirationDate = value; }
		}

		/// <summary>
		/// Plain bool here, unlike the nullable flags on Contact, so a caller building this object
		/// must give a definite true or false.
		/// </summary>
		public bool AcceptsMailing { get; private set; }

		public bool AcceptPersonalDataUsage { get; private set; }

		public bool AcceptSubmissionOfPersonalDataForThirdParties { get; private set; }

		public ContactExpirationDates(Guid contactId,
		                              bool acceptsMailing,
		                              bool acceptPersonalDataUsage,
		                              bool acceptSubmissionOfPersonalDataForThirdParties)
		{
			_contactId = contactId;
			AcceptsMailing = acceptsMailing;
			AcceptPersonalDataUsage = acceptPersonalDataUsage;
			AcceptSubmissionOfPersonalDataForThirdParties = acceptSubmissionOfPersonalDataForThirdParties;
		}
	}
}
