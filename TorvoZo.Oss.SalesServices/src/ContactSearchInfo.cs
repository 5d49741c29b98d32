/*
 * Holds one contact found by ContactSearch: id and relevance score, name parts, gender, birthdate,
 * email, contact type and a list of addresses. The constructor sets every value, and every field
 * except the id can be changed afterwards. ToString builds a one-line summary from the name, the
 * first address and the optional details.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace TorvoZo.Oss.SalesServices;

public class ContactSearchInfo
{
	private string _id;

	private double _score;

	private string _salutation;

	private string _abbreviation;

	private string _name;

	private string _firstName;

	private string _lastName;

	private string _additionalName;

	private string _gender;

	private string _birthdate;

	private string _email;

	private string _contactType;

	private List<ContactSearchAddress> _addresses;

	public string Id => _id;

	public double Score
	{
		get
		{
			return _score;
		}
		set
		{
			_score = value;
		}
	}

	public string Salutation
	{
		get
		{
			return _salutation;
		}
		set
		{
			_salutation = value;
		}
	}

	public string Abbreviation
	{
		get
		{
			return _abbreviation;
		}
		set
		{
			_abbreviation = value;
		}
	}

	public string Name
	{
		get
		{
			return _name;
		}
		set
		{
			_name = value;
		}
	}

	public string FirstName
	{
		get
		{
			return _firstName;
		}
		set
		{
			_firstName = value;
		}
	}

	public string LastName
	{
		get
		{
			return _lastName;
		}
		set
		{
			_lastName = value;
		}
	}

	public string AdditionalName
	{
		get
		{
			return _additionalName;
		}
		set
		{
			_additionalName = value;
		}
	}

	public string Gender
	{
		get
		{
			return _gender;
		}
		set
		{
			_gender = value;
		}
	}

	public string Birthdate
	{
		get
		{
			return _birthdate;
		}
		set
		{
			_birthdate = value;
		}
	}

	public string Email
	{
		get
		{
			return _email;
		}
		set
		{
			_email = value;
		}
	}

	public string ContactType
	{
		get
		{
			return _contactType;
		}
		set
		{
			_contactType = value;
		}
	}

	/// <summary>
	/// Returns the address list itself rather than a copy, so changes made through it show up in
	/// ToString.
	/// </summary>
	public List<ContactSearchAddress> ContactDataAddress
	{
		get
		{
			return _addresses;
		}
		set
		{
			_addresses = value;
		}
	}

	public ContactSearchInfo(string id, double score, string salutation, string abbreviation, string name, string firstName, string lastName, string additionalName, string gender, string birthdate, string email, string contactType, List<ContactSearchAddress> addresses)
	{
		_id = id;
		_score = score;
		_salutation = salutation;
		_abbreviation = abbreviation;
		_name = name;
		_firstName = firstName;
		_lastName = lastName;
		_additionalName = additionalName;
		_gender = gender;
		_birthdate = birthdate;
		_email = email;
		_contactType = contactType;
		_addresses = addresses;
	}

	/// <summary>
	/// Starts with the name, then adds the first address only, then gender, email and birthdate,
	/// each preceded by ", " when non-empty. For example, name "Ann", address "Main 1", zip "1010",
	/// city "Vienna" and gender "F" give "Ann, Main 1, 1010 Vienna, F".
	/// </summary>
	public override string ToString()
	{
		StringBuilder stringBuilder = new StringBuilder();
		stringBuilder.Append(_name);
		if (_addresses.Count > 0)
		{
			if (!string.IsNullOrEmpty(_addresses[0].Address))
			{
				stringBuilder.Append(", ");
				stringBuilder.Append(_addresses[0].Address);
			}
			if (!string.IsNullOrEmpty(_addresses[0].Zip))
			{
				stringBuilder.Append(", ");
				stringBuilder.Append(_addresses[0].Zip);
				// Zip and city share one ", " separator and are joined by a space. With no zip,
				// the city gets its own ", " below, so an empty zip and city "Vienna" give "Ann,
				// Vienna".
				if (!string.IsNullOrEmpty(_addresses[0].City))
				{
					stringBuilder.Append(" ");
				}
			}
			if (!string.IsNullOrEmpty(_addresses[0].City))
			{
				if (string.IsNullOrEmpty(_addresses[0].Zip))
				{
					stringBuilder.Append(", ");
				}
				stringBuilder.Append(_addresses[0].City);
			}
		}
		if (!string.IsNullOrEmpty(_gender))
		{
			stringBuilder.Append(", ");
			stringBuilder.Append(_gender);
		}
		if (!string.IsNullOrEmpty(_email))
		{
			stringBuilder.Append(", ");
			stringBuilder.Append(_email);
		}
		if (!string.IsNullOrEmpty(_birthdate))
		{
			stringBuilder.Append(", ");
			// A birthdate that parses under the current culture is shown as a short date without
			// time. Otherwise the raw string is appended as it is.
			if (DateTime.TryParse(_birthdate, out var result))
			{
				stringBuilder.Append(result.Date.ToShortDateString());
			}
			else
			{
				stringBuilder.Append(_birthdate);
			}
		}
		return stringBuilder.ToString();
	}
}
