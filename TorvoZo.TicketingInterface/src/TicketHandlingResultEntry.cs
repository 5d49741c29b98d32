using System;

namespace TorvoZo.TicketingInterface
{
	/// <summary>
	/// TicketHandlingResultEntry base class containing a contractorName, productName,
	/// consumerCategory, taxRate, errorMessage, successful status.
	/// </summary>
	[Serializable]
	public abstract class TicketHandlingResultEntry
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public TicketHandlingResultEntry(
			string contractorName,
			string productName,
			string consumerCategory,
			decimal taxRate )
		{
			// The consumer category may be null or empty, while contractor and product names must
			// not.
			if ( string.IsNullOrEmpty( contractorName ) )
			{
				throw new ArgumentNullException( "contractorName" );
			}
			if ( string.IsNullOrEmpty( productName ) )
			{
				throw new ArgumentNullException( "productName" );
			}

			_contractorName = contractorName;
			_productName = productName;
			_consumerCategory = consumerCategory;
			_taxRate = taxRate;
			// The success flag follows from the constructor used, but it can still be changed
			// later through the setter.
			_successful = true;
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public TicketHandlingResultEntry(
			string contractorName,
			string productName,
			string consumerCategory,
			string errorMessage )
		{
			if ( string.IsNullOrEmpty( contractorName ) )
			{
				throw new ArgumentNullException( "contractorName" );
			}
			if ( string.IsNullOrEmpty( productName ) )
			{
				throw new ArgumentNullException( "productName" );
			}
			// A failed entry must carry a message, so ErrorMessage is never empty on this path.
			if( string.IsNullOrEmpty( errorMessage ) )
			{
				throw new ArgumentNullException( "errorMessage" );
			}

			_contractorName = contractorName;
			_productName = productName;
			_consumerCategory = consumerCategory;
			_errorMessage = errorMessage;
			// The tax rate stays 0 for failed entries.
			_successful = false;
		}

		/// <summary>
		/// Exists in order to support serialization/deserialization.
		/// </summary>
		protected TicketHandlingResultEntry()
		{
		}
		
		/// <summary>
		/// ContractorName.
		/// </summary>
		private string _contractorName;

		/// <summary>
		/// ProductName.
		/// </summary>
		private string _productName;

		/// <summary>
		/// ConsumerCategory.
		/// </summary>
		private string _consumerCategory;

		/// <summary>
		/// TaxRate.
		/// </summary>
		private decimal _taxRate;

		/// <summary>
		/// ErrorMessage.
		/// </summary>
		private string _errorMessage;

		/// <summary>
		/// Successful.
		/// </summary>
		private bool _successful;

		/// <summary>
		/// ContractorName.
		/// </summary>
		public string ContractorName
		{
			get{ return _contractorName; }
			set{ _contractorName = value; }
		}

		/// <summary>
		/// ProductName.
		/// </summary>
		public string ProductName
		{
			get{ return _productName; }
			set{ _productName = value; }
		}

		/// <summary>
		/// ConsumerCategory.
		/// </summary>
		public string ConsumerCategory
		{
			get{ return _consumerCategory; }
			set{ _consumerCategory = value; }
		}

		/// <summary>
		/// TaxRate.
		/// </summary>
		public decimal TaxRate
		{
			get{ return _taxRate; }
			set{ _taxRate = value; }
		}

		/// <summary>
		/// ErrorMessage
		/// </summary>
		public string ErrorMessage
		{
			get{ return _errorMessage; }
			set{ _errorMessage = value; }
		}
		
		/// <summary>
		/// Successful.
		/// </summary>
		public bool Successful
		{
			get{ return _successful; }
			set{ _successful = value; }
		}
	}
}
