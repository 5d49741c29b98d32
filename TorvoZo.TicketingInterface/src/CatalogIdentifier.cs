using System;

namespace TorvoZo.TicketingInterface
{
	/// <summary>
	/// Catalog identifier.
	/// </summary>
	[Serializable]
	public class CatalogIdentifier : IComparable
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="id">catalog identifier</param>
		/// <param name="version">catalog version</param>
		/// <param name="languageCode">language code</param>
		public CatalogIdentifier (Guid id, int version, string languageCode )
		{
			// An empty language code is accepted; only null is rejected.
			if( languageCode == null )
			{
				throw new ArgumentNullException( "languageCode" );
			}

			_id = id;
			_version = version;
			_languageCode = languageCode;
		}

		/// <summary>
		/// Exists in order to support serialization/deserialization.
		/// </summary>
		private CatalogIdentifier ()
		{
		}
		
		/// <summary>
		/// Catalog identifier.
		/// </summary>
		private Guid _id;

		/// <summary>
		/// Returns the catalog identifier.
		/// </summary>
		public Guid Id
		{
			get{ return _id; }
		}

		/// <summary>
		/// Catalog version.
		/// </summary>
		private int _version;

		/// <summary>
		/// Returns the catalog version.
		/// </summary>
		public int Version
		{
			get{ return _version; }
		}

		/// <summary>
		/// Language code.
		/// </summary>
		private string _languageCode;

		/// <summary>
		/// Returns the language code.
		/// </summary>
		public string LanguageCode
		{
			get{ return _languageCode; }
		}
	
		/// <summary>
		/// CompareTo.
		/// </summary>
		public int CompareTo ( object obj )
		{
			// Objects that are not CatalogIdentifier instances, including null, compare as -1.
			CatalogIdentifier ci2 = obj as CatalogIdentifier;
			if( ci2 != null )
			{
				// A different id or language code also yields -1 in both directions, so this is
				// not a total order and sorting by it alone is not stable.
				if( ci2.Id != Id )
				{
					return -1;
				}

				if( ci2.LanguageCode != LanguageCode )
				{
					return -1;
				}

				// Only identifiers with the same id and language code are ordered, and then by
				// version alone, for example version 3 against version 5 gives -1.
				if( ci2.Version > Version )
				{
					return -1;
				}

				if( ci2.Version < Version )
				{
					return 1;
				}

				return 0;
			}

			return -1;
		}

		/// <summary>
		/// Equals.
		/// </summary>
		public override bool Equals( object obj )
		{
			if( obj == null )
			{
				return false;
			}

			if( obj as CatalogIdentifier == null )
			{
				return false;
			}

			// Equality means the same id, language code and version, because CompareTo returns 0
			// only in that case.
			return( this.CompareTo( obj ) == 0 );
		}

		/// <summary>
		/// operator <.
		/// </summary>
		public static bool operator < (CatalogIdentifier objA, CatalogIdentifier objB)
		{
			if( objA == null )
			{
				throw new ArgumentNullException( "objA" );
			}

			return( objA.CompareTo( objB ) < 0 );
		}

		/// <summary>
		/// operator >.
		/// </summary>
		public static bool operator > (CatalogIdentifier objA, CatalogIdentifier objB)
		{
			if( objA == null )
			{
				throw new ArgumentNullException( "objA" );
			}

			return( objA.CompareTo( objB ) > 0 );
		}

		/// <summary>
		/// operator ==.
		/// </summary>
		public static bool operator == (CatalogIdentifier objA, CatalogIdentifier objB)
		{
			// This calls object.Equals, which handles null on either side before reaching the
			// override.
			return Equals( objA, objB );
		}

		/// <summary>
		/// operator !=.
		/// </summary>
		public static bool operator != (CatalogIdentifier objA, CatalogIdentifier objB)
		{
			return !Equals( objA, objB );
		}

		/// <summary>
		/// Hash function.
		/// </summary>
		/// <returns>the hash code</returns>
		public override int GetHashCode()
		{
			// The hash combines the id, language code and version, the same fields Equals compares.
			return _id.GetHashCode() ^ ( _languageCode == null ? 0 : _languageCode.GetHashCode() ) ^ _version;
		}
	}
}
