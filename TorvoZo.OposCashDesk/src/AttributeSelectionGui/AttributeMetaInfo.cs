/*
 * Builds display strings for an attribute selection view: the attribute's name, a localized type
 * label and a range text. The three static methods are independent of each other. Each reads an
 * AttributeInstance's Name, UnderlyingType or AttributeType range data and returns a string.
 */
using System;
using System.Text;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Attributes;
using TorvoZo.OposCashDesk.Properties;

namespace TorvoZo.OposCashDesk.AttributeSelectionGui
{
	class AttributeMetaInfo
	{
		/// <summary>
		/// Returns the name, or an empty string when the attribute is null or its name is empty.
		/// </summary>
		public static string AttributeName( AttributeInstance attribute )
		{
			StringBuilder sb = new StringBuilder();
			if( attribute != null )
			{
				if( !string.IsNullOrEmpty( attribute.Name ) )
				{
					sb.Append( attribute.Name );
				}
			}
			else
			{
				sb.Append( "" );
			}

			return sb.ToString();
		}

		public static string AttributeType( AttributeInstance attribute )
		{
			String s = string.Empty;
			// Enumeration is tested first, so an enumerated string attribute is labelled as an
			// enumeration, not as text.
			if( attribute.AttributeType.HasRange && attribute.AttributeType.RangeType == RangeType.Enumeration )
			{
				s = Resources.AttributeTypeEnumeration;
			}
			else if( attribute.UnderlyingType == typeof( string ) )
			{
				s = Resources.AttributeTypeText;
			}
			else if( SupportedAttributeTypes.Numbers.ContainsKey( attribute.UnderlyingType ) )
			{
				s = Resources.AttributeTypeNumber;
			}
			else if( attribute.UnderlyingType == typeof( Boolean ) )
			{
				s = Resources.AttributeTypeBoolean;
			}
			else if( attribute.UnderlyingType == typeof( DateTime ) )
			{
				s = Resources.AttributeTypeDateTime;
			}
			else if( attribute.UnderlyingType == typeof( Date ) )
			{
				s = Resources.AttributeTypeDate;
			}
			else
			{
				// Any type not matched above raises instead of getting a blank label.
				throw new ArgumentException( "Unknown attribute Type " + attribute.UnderlyingType.ToString() );
			}
			return s;
		}

		/// <summary>
		/// Range text is produced only for named attributes, and enumeration ranges are skipped.
		/// </summary>
		public static string AttributeRange( AttributeInstance attribute )
		{
			StringBuilder sb = new StringBuilder();
			if( attribute != null )
			{
				if( !string.IsNullOrEmpty( attribute.Name ) )
				{
					if( attribute.AttributeType.HasRange && attribute.AttributeType.RangeType != RangeType.Enumeration )
					{
						String[] range = attribute.AttributeType.GetDisplayRange();
						// The first two entries are parsed as integers, so {"1","10"} gives " [ 1
						// - 10 ] ".
						if( range.Length >= 2 )
						{
							// A failed parse appends " ?" after the text already written, so
							// {"1","x"} gives " [ 1 -  ?".
							try
							{
								sb.Append( " [ " );
								sb.Append( Convert.ToInt32( range[ 0 ] ).ToString() );
								sb.Append( " - " );
								sb.Append( Convert.ToInt32( range[ 1 ] ).ToString() );
								sb.Append( " ] " );
							}
							catch( Exception ) { sb.Append( " ?" ); }
						}
						else
						{
							if( range.Length == 1 ) { sb.Append( range[ 0 ] ); }
						}
					}
					else if( attribute.UnderlyingType.IsAssignableFrom( typeof( UInt64 ) ) )
					{
						sb.Append( "0 - n" );
					}
				}
			}
			else
			{
				sb.Append( "" );
			}
			return sb.ToString();
		}
	}
}
