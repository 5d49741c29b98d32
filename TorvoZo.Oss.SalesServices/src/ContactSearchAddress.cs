/*
 * Mutable address record of street, city and zip used in contact search results. The constructor
 * sets all three, and each property reads and writes its field without checks.
 */
namespace TorvoZo.Oss.SalesServices;

public class ContactSearchAddress
{
	private string _address;

	private string _city;

	private string _zip;

	public string Address
	{
		get
		{
			return _address;
		}
		set
		{
			_address = value;
		}
	}

	public string City
	{
		get
		{
			return _city;
		}
		set
		{
			_city = value;
		}
	}

	public string Zip
	{
		get
		{
			return _zip;
		}
		set
		{
			_zip = value;
		}
	}

	public ContactSearchAddress(string address, string city, string zip)
	{
		_address = address;
		_city = city;
		_zip = zip;
	}
}
