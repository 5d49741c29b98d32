using System;
using System.Text;
using System.Xml;
using System.Diagnostics;
using TorvoZo.CP.KeyProducts;

namespace TorvoZo.Oss.DataCarriers {
	/// <summary>
	/// Stores informations about a specific ISO15693 chip.
	/// </summary>
	[ Serializable ]
	public class Iso15693ChipInfo : ICloneable {

		/// <summary>
		/// Returns or sets the type of the chip.
		/// </summary>
		public Iso15693ChipType ChipTypeInfo { get; set; } = Iso15693ChipType.Undefined;


		#region c'tors

		/// <summary>
		/// Hide default c'tor.
		/// </summary>
		Iso15693ChipInfo() { }

		/// <summary>
		/// Initializes this chip info instance.
		/// </summary>
		/// <param name="iso15693ChipType">The chip type.</param>
		public Iso15693ChipInfo( Iso15693ChipType iso15693ChipType ) {
			this.ChipTypeInfo = iso15693ChipType;
		}

		public static
		Iso15693ChipInfo Create( UInt64 serialNumber ) {
			// Stays null when the serial number is zero or the chip type lookup throws, so callers
			// must check for null.
			Iso15693ChipInfo result = null;

			// A serial number of zero is treated as "no chip" and skips the lookup entirely.
			if ( serialNumber > 0 ) {
				try {
					result = new Iso15693ChipInfo( (Iso15693ChipType)TorvoZo.CP.KeyProducts.ChipTypeInfo.GetIso15693ChipTypeInformation( serialNumber ).ChipType );
				}
				catch ( Exception ex ) {
					Trace.WriteLine( "ChipInfo.Create() failed - " + ex.Message );
				}
			}

			return result;
		}

		/// <summary>
		/// Initializes this chip info instance.
		/// </summary>
		/// <param name="obj">The source object.</param>
		/// <exception cref="System.ArgumentNullException"><paramref name="obj"/> is a null reference.</exception>
		public Iso15693ChipInfo( Iso15693ChipInfo obj ) {
			if ( obj == null ) {
				throw new ArgumentNullException( "obj", "The specified 'chip info' instance must not be a null reference!" );
			}
			// Only the chip type is copied, which makes this a complete copy of the current state.
			this.ChipTypeInfo = obj.ChipTypeInfo;
		}

		#endregion


		#region ICloneable

		/// <summary>
		/// Returns a copy of this 'chip info' instance.
		/// </summary>
		public Iso15693ChipInfo Clone() {
			return new Iso15693ChipInfo( this );
		}

		/// <summary>
		/// Returns a copy of this 'chip info' instance.
		/// </summary>
		object ICloneable.Clone() {
			return new Iso15693ChipInfo( this );
		}

		#endregion


		#region Vaious Methods

		// Override system's ToString().
		public override string ToString() {
			StringBuilder sb = new StringBuilder();

			sb.Append( "ChipInfo:" );
			sb.Append( "  Type=" ); sb.Append( this.ChipTypeInfo.ToString() );

			return sb.ToString();
		}

		public void Xml( XmlWriter xmlWriter ) {
			if ( xmlWriter == null ) {
				throw new ArgumentNullException( "xmlWriter" );
			}

			//	Note: Chip type information will only be included if a valid type was defined.
			if ( this.ChipTypeInfo != Iso15693ChipType.Undefined ) {
				xmlWriter.WriteStartElement( "ChipInfo" );

				xmlWriter.WriteAttributeString( "ChipType", this.ChipTypeInfo.ToString() );

				xmlWriter.WriteEndElement();
			}
		}

		#endregion


		/// <summary>
		/// The available ISO15693 chip types.
		/// </summary>
		public enum Iso15693ChipType {

			/// <summary>
			/// Only Undefined is pinned to -1; the others are numbered by position from 0 (EM4034 =
			/// 0, EM4035 = 1), so reordering or inserting in the middle shifts every later value.
			/// New types belong at the end.
			/// </summary>
			Undefined = -1, // Please do not insert any explicit value assignments! This would be not compatible with the backend.

			EM4034,
			EM4035,
			EM4036,
			EM4033,
			EM4133,
			EM4233V2,
			EM4233SDV2,
			EM4233SLIC,
			mydSRF55V01P,
			mydSRF55V01PPilot,
			mydSRF55V02P,
			mydSRF55V02S,
			mydSRF55V10P,
			mydSRF55V10S,
			ICodeSLI,
			ICodeSLI_S,
			ICodeSLI_L,
			ICodeSLIX,
			ICodeSLIX_S,
			ICodeSLIX_L,
			TagITRFIDTypeIPlusInlay,
			TagITRFIDTypeIPlusChip,
			TagITRFIDTypeIStandard,
			TagITRFIDTypeIPro,
			LRI64,
			LRI2K,
			LRIS2K,
			EM4237,
			EM4333,
			A9210B,
			A9212A,
			ICodeSLIX2,
			MB89R118,
			MB89R119B,
			MB89R112,
			EM4237SLIC,
			LRI1K,
			LRIS64K,
			M24LR64_R,
			M24LR04E_R_M24LR64E_R,
			M24LR16E_R,
			ICodeDNA

		}

	}

}
