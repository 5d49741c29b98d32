using System;
using System.Collections.Generic;

namespace TorvoZo.TicketingInterface
{
	/// <summary>
	/// TicketHandlingOrderEntry base class containing a contractorName, productName,
	/// consumerCategory, productQuantity, ticketMediaName and transactionNumber.
	/// </summary>
	[Serializable]
	public abstract class TicketHandlingOrderEntry
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		protected TicketHandlingOrderEntry(
			string contractorName,
			string productName,
			string consumerCategory,
			int productQuantity,
			string ticketMediaName,
			string transactionNumber )
		{
			// The consumer category and transaction number may be null, but the other three names
			// must be set.
			if ( string.IsNullOrEmpty( contractorName ) )
			{
				throw new ArgumentNullException( "contractorName" );
			}
			if ( string.IsNullOrEmpty( productName ) )
			{
				throw new ArgumentNullException( "productName" );
			}
			if ( string.IsNullOrEmpty( ticketMediaName ) )
			{
				throw new ArgumentNullException( "ticketMediaName" );
			}
			
			//Unqiue Id to identify the source of the data within the process.
			_id = Guid.NewGuid();
			
			_contractorName = contractorName;
			_productName = productName;
			_consumerCategory = consumerCategory;
			// The quantity is not range-checked, so zero or negative values are accepted.
			_productQuantity = productQuantity;
			_ticketMediaName = ticketMediaName;
			_transactionNumber = transactionNumber;
		}

		/// <summary>
		/// Special constructor.
		/// </summary>
		protected TicketHandlingOrderEntry( int productQuantity )
		{
			// This constructor leaves every name null; only the quantity and a fresh id are set.
			_id = Guid.NewGuid();
			_productQuantity = productQuantity;
		}

		/// <summary>
		/// Exists in order to support serialization/deserialization.
		/// </summary>
		protected TicketHandlingOrderEntry()
		{
		}
		
		/// <summary>
		/// Id.
		/// </summary>
		private Guid _id;
		
		/// <summary>
		/// Uid.
		/// </summary>
		private string _uid;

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
		/// ProductQuantity.
		/// </summary>
		private int _productQuantity;

		/// <summary>
		/// TicketMediaName.
		/// </summary>
		private string _ticketMediaName;

		/// <summary>
		/// TransactionNumber.
		/// </summary>
		private string _transactionNumber;
		
		/// <summary>
		/// A generic string-string dictionary.
		/// </summary>
		private Dictionary<string, string> _propertyDictionary = new Dictionary<string, string>();
		
		/// <summary>
		/// Client data Id, to match his entry with result entries.
		/// </summary>
		public Guid Id
		{
			get{ return _id; }
			// The id is settable so a caller can restore it when matching result entries to their
			// order entries.
			set{ _id = value; }
		}

		/// <summary>
		/// Client data Uid
		/// </summary>
		public string Uid
		{
			get{ return _uid; }
			set{ _uid = value; }
		}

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
		/// ProductQuantity.
		/// </summary>
		public int ProductQuantity
		{
			get{ return _productQuantity; }
			set{ _productQuantity = value; }
		}

		/// <summary>
		/// TicketMediaName.
		/// </summary>
		public string TicketMediaName
		{
			get{ return _ticketMediaName; }
			set{ _ticketMediaName = value; }
		}

		/// <summary>
		/// TransactionNumber.
		/// </summary>
		public string TransactionNumber
		{
			get{ return _transactionNumber; }
			set{ _transactionNumber = value; }
		}

		/// <summary>
		/// Gets a property value specified by its name.
		/// </summary>
		public string GetProperty ( string key )
		{
			if( string.IsNullOrEmpty( key ) )
			{
				throw new ArgumentNullException ( "key" ); 
			}

			string value = null;

			// A missing key gives null rather than throwing.
			_propertyDictionary.TryGetValue( key, out value );
			return value;
		}

		/// <summary>
		/// A generic string-string dictionary.
		/// </summary>
		public Dictionary<string, string> PropertyDictionary
		{
			get
			{
				return _propertyDictionary;
			}
			set
			{
				// Assigning null here makes GetProperty throw NullReferenceException later.
				_propertyDictionary = value;
			}
		}
	}
}
