using System;
using System.Collections.Generic;

namespace TorvoZo.TicketingInterface
{
	/// <summary>
	/// ApplicationTag class represents the configuration of a ticket production or
	/// dispensing application. This corresponds to a configuration of availability
	/// of product catalogs, representing available, ready to use product data for
	/// merchandising, ticket production and other process steps.
	/// </summary>
	[Serializable]
	public class ApplicationTag : IComparable
	{		
		/// <summary>
		/// CatalogIdentifiers collection.
		/// </summary>
		private IList<CatalogIdentifier> _catalogIdentfiers = new List<CatalogIdentifier>();

		/// <summary>
		/// Catalog identifiers.
		/// </summary>
		public IList<CatalogIdentifier> CatalogIdentfiers
		{
			// The live list is returned, so callers add and remove catalogs directly on the tag.
			get{ return _catalogIdentfiers; }
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public ApplicationTag ()
		{
		}

		/// <summary>
		/// CompareTo.
		/// </summary>
		public int CompareTo ( object obj )
		{
			ApplicationTag tag = ( obj as ApplicationTag );
			if( tag != null )
			{
				//Same count of entries ?
				if( tag.CatalogIdentfiers.Count != this.CatalogIdentfiers.Count )
				{
					// Tags with different entry counts are never equal, and the result is -1
					// whichever side is larger.
					return -1;
				}
				
				//Sort the identifiers of both tags
				IList<CatalogIdentifier> sortedThis = CatalogIdentifierSorter.SortIdentifiers(_catalogIdentfiers);
				// Both sides are sorted by Guid string so that entries are paired by position
				// regardless of insertion order.
				IList<CatalogIdentifier> sortedParameter = CatalogIdentifierSorter.SortIdentifiers(tag._catalogIdentfiers);

				//Compare all identifiers one by one in the same order
				for( int i=0; i<sortedParameter.Count; i++ )
				{
					// This tag is compared against the parameter, so a higher version here gives 1.
					int compareTo = sortedThis[i].CompareTo( sortedParameter[i] ); 
					if( compareTo != 0 )
					{
						return compareTo;
					}
				}
				// Two empty tags compare as equal.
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

			if( obj as ApplicationTag == null )
			{
				return false;
			}

			return( this.CompareTo( obj ) == 0 );
		}

		/// <summary>
		/// operator <.
		/// </summary>
		public static bool operator < (ApplicationTag objA, ApplicationTag objB)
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
		public static bool operator > (ApplicationTag objA, ApplicationTag objB)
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
		public static bool operator == (ApplicationTag objA, ApplicationTag objB)
		{
			return Equals( objA, objB );
		}

		/// <summary>
		/// operator !=.
		/// </summary>
		public static bool operator != (ApplicationTag objA, ApplicationTag objB)
		{
			return !Equals( objA, objB );
		}

		/// <summary>
		/// Hash function.
		/// </summary>
		/// <returns>the hash code</returns>
		public override int GetHashCode()
		{
			// Equal tags always hold the same number of identifiers, so the count is a consistent hash.
			return _catalogIdentfiers.Count;
		}
	}
}
