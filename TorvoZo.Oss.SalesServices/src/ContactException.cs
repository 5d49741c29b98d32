using System;
using System.Collections.Generic;
using TorvoZo.Oss.Contacts;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// Error of the contact service: a contact the back office refused, with the validation errors it named.
    /// </summary>
    [Serializable]
    public class ContactException : Exception
    {
        public List<ContactValidationError> ContactValidationErrors { get; private set; }

        public ContactException(string message, Exception innerException, List<ContactValidationError> contactValidationErrors)
            : base(message, innerException)
        {
            ContactValidationErrors = contactValidationErrors ?? new List<ContactValidationError>();
        }
    }
}
