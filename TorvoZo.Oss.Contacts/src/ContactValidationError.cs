/*
 * Describes one validation failure for a single contact field. ContactExceptionDetails collects
 * these and writes each one's field, number and message in ToExtendedString.
 */
using System;

namespace TorvoZo.Oss.Contacts
{
	[Serializable]
	public class ContactValidationError
	{
		public Common.ContactFieldType ContactProperty { get; private set; }

		public string ErrorNumber { get; private set; }

		public string ErrorMessage { get; private set; }

		public ContactValidationError(Common.ContactFieldType contactProperty,
		                              string errorNumber,
		                              string errorMessage)
		{
			ContactProperty = contactProperty;
			ErrorNumber = errorNumber;
			ErrorMessage = errorMessage;
		}
	}
}
