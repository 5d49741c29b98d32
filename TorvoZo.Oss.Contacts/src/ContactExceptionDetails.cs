using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TorvoZo.Oss.ServiceCommon;

namespace TorvoZo.Oss.Contacts
{
	// ***** Specialized exceptions bounded to Contacts-Service *****

	#region ContactExceptionDetails
	[Serializable]
	public class ContactExceptionDetails : ExtendedServerExceptionDetails
	{
		/// <summary>
		/// Never null: the setter ignores a null value and only clears the current list.
		/// </summary>
		List<ContactValidationError> _contactValidationErrors = new List<ContactValidationError>();
		public List<ContactValidationError> ContactValidationErrors
		{ 
			get 
			{
				return _contactValidationErrors;
			}

			// Clears the old list before replacing it. A null value therefore leaves an empty
			// list, and the list object passed in is kept by reference, not copied.
			set 
			{
				this._contactValidationErrors.Clear();

				if (value != null)
				{
					this._contactValidationErrors = value;
				} 
			}
		}
		/// <summary>
		/// Constructor of class ContactExceptionDetails
		/// </summary>
		/// <param name="exceptionName">The name of the exception to be transmitted</param>
		/// <param name="errorMessage">This element/attribute is not intended to be used by applications (mainly for debugging purposes). 
		///                            It provides a human readable explanation of what went wrong.</param>
		/// <param name="errorNumber">This element/attribute may contain information for automatic 
		///                           error processing (e.g. a reference to the fault). The implementation and 
		///                           interpretation is application defined.</param>
		/// <param name="faultCode">MustUnderstand faults are faults called <code>SOAP-ENV:MustUnderstand</code>. 
		///                         The element is intended to be used to indicate that a specific SOAP header block. 
		///                         See <see cref="http://www.w3.org/TR/2000/NOTE-SOAP-20000508/">SOAP faults</see> for reference.</param>
		/// <param name="faultString">This element/attribute is intended to provide a human readable explanation of the fault.</param>
		/// <param name="faultActor">This element/attribute is intended to provide information about who caused the fault to happen.</param> 
		public ContactExceptionDetails(string exceptionName, string errorMessage, string errorNumber, string faultCode, string faultString, string faultActor)
			: base(exceptionName, errorMessage, errorNumber, faultCode, faultString, faultActor)
		{
		}

		/// <summary>
		/// Adds each validation error after the base text, for example ",
		/// ContactValidationErrors={ContactValidationError={ContactProperty='X' ErrorNumber='1'
		/// ErrorMessage='m'} }". Nothing is added when the list is empty.
		/// </summary>
		public override string ToExtendedString()
		{
			StringBuilder buffer = new StringBuilder();

			buffer.Append(base.ToExtendedString());

			if (_contactValidationErrors.Count > 0)
			{
				buffer.Append(@", ContactValidationErrors={");
				foreach (ContactValidationError contactValidationError in _contactValidationErrors)
				{
					buffer.Append("ContactValidationError={ContactProperty='");
					buffer.Append(contactValidationError.ContactProperty.ToString());
					buffer.Append(@"' ErrorNumber='");
					buffer.Append(contactValidationError.ErrorNumber);
					buffer.Append(@"' ErrorMessage='");
					buffer.Append(contactValidationError.ErrorMessage);
					buffer.Append(@"'} ");
				}
			}

			return buffer.ToString();
		}

		/// <summary>
		/// True only when at least one validation error is present.
		/// </summary>
		public bool IsContactValidationError()
		{
			bool result = false;

			result = (_contactValidationErrors.Count > 0);

			return result;
		}
	}
	#endregion

}
