/*
 * Event data that carries a contact, its error info and a create flag, all fixed at construction.
 * NoCompletion is the only settable member and stays null until a handler sets it.
 */
using System;
using TorvoZo.Oss.Contacts;

namespace TorvoZo.Oss.SalesServices;

public class ContactDataCompletionRequestedEventArgs : EventArgs
{
	public Contact Contact { get; private set; }

	public ContactException ErrorInfo { get; private set; }

	public bool CreateContact { get; private set; }

	public bool? NoCompletion { get; set; }

	public ContactDataCompletionRequestedEventArgs(Contact contact, ContactException errorInfo, bool createContact)
	{
		Contact = contact;
		ErrorInfo = errorInfo;
		CreateContact = createContact;
	}
}
