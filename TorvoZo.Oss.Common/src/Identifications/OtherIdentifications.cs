// Written from their callers (the first commit names them but does not hold them): the
// identifications by licence plate, by credit card and the generic one (identificator with a
// free type).
using System;

namespace TorvoZo.Oss.Common.Identifications
{
	/// <summary>
	/// A vehicle identified by its licence plate (parking).
	/// </summary>
	[Serializable]
	public class LicensePlateIdentification : Identification
	{
		public LicensePlateIdentification(string licenseNumber, string licenseType, CountryCode country, string province, string vehicle)
		{
			if (licenseNumber == null)
				throw new ArgumentNullException("licenseNumber");

			LicenseNumber = licenseNumber;
			LicenseType = licenseType;
			Country = country;
			Province = province;
			Vehicle = vehicle;
		}

		public string LicenseNumber { get; private set; }

		public string LicenseType { get; private set; }

		public CountryCode Country { get; private set; }

		public string Province { get; private set; }

		public string Vehicle { get; private set; }

		public override IdentificationSearchCriteria CreateIdentificationSearchCriteria()
		{
			LicensePlateIdentificationSearchCriteria criteria = new LicensePlateIdentificationSearchCriteria();
			criteria.Identificator = LicenseNumber;
			criteria.CountryCode = Country;
			criteria.Province = Province;
			criteria.LicenseType = LicenseType;
			criteria.Vehicle = Vehicle;
			return criteria;
		}

		public override string ToString()
		{
			return LicenseNumber + " (" + Country + "/" + Province + "/" + LicenseType + "/" + Vehicle + ")";
		}
	}

	/// <summary>
	/// A credit card, known by the hash of its number; the masked number and card type are for
	/// display only.
	/// </summary>
	[Serializable]
	public class CreditCardIdentification : PaymentIdentification
	{
		public CreditCardIdentification(string hashedNumber)
		{
			if (hashedNumber == null)
				throw new ArgumentNullException("hashedNumber");

			HashedNumber = hashedNumber;
		}

		public string HashedNumber { get; private set; }

		public string MaskedNumber { get; set; }

		public string CardType { get; set; }

		public override IdentificationSearchCriteria CreateIdentificationSearchCriteria()
		{
			CreditCardIdentificationSearchCriteria criteria = new CreditCardIdentificationSearchCriteria();
			criteria.Identificator = HashedNumber;
			criteria.MaskedNumber = MaskedNumber;
			criteria.CardType = CardType;
			return criteria;
		}

		public override string ToString()
		{
			return HashedNumber;
		}
	}

	/// <summary>
	/// An identificator of any other kind, told apart by its type and sub type.
	/// </summary>
	[Serializable]
	public class GenericIdentification : Identification
	{
		public GenericIdentification(string identificator)
			: this(identificator, null, null, null)
		{
		}

		public GenericIdentification(string identificator, string type, string subType, string externalId)
		{
			if (identificator == null)
				throw new ArgumentNullException("identificator");

			Identificator = identificator;
			Type = type;
			SubType = subType;
			ExternalId = externalId;
		}

		public string Identificator { get; private set; }

		public string Type { get; private set; }

		public string SubType { get; private set; }

		public string ExternalId { get; private set; }

		public override IdentificationSearchCriteria CreateIdentificationSearchCriteria()
		{
			GenericIdentificationSearchCriteria criteria = new GenericIdentificationSearchCriteria();
			criteria.Identificator = Identificator;
			criteria.Type = Type;
			criteria.SubType = SubType;
			criteria.ExternalId = ExternalId;
			return criteria;
		}

		public override string ToString()
		{
			return Identificator + " (" + Type + "/" + SubType + ")";
		}
	}
}
