/*
 * Describes the kinds of identification: an abstract base holds an Active flag, and each
 * serializable subclass adds the data its kind needs, which is a barcode symbology, a generic type
 * and subtype string pair, a chip id, or nothing at all. Parameterless constructors leave Active
 * false and the extra data at its default value.
 */
using System;

using TorvoZo.Oss.Common.Identifications;

namespace TorvoZo.Oss.Inventory
{	
	[Serializable]
	public abstract class VAIdentificationType {
		private bool active;
		
		/// <summary>
		/// Leaves Active false.
		/// </summary>
		public VAIdentificationType () {}
		
		public VAIdentificationType (bool active)
		{
			this.active = active;
		}
		
		
		
		/// <summary>
		/// The setter assigns only when the value differs, which ends in the same state as a plain
		/// assignment.
		/// </summary>
		public bool Active {
			get {
				return active;
			}
			set { 
				if (active != value) {
					active = value;
				}	
			}
		}
		
	}
	 
	[Serializable]
	public class VAHashedCreditCardIdentificationType : VAIdentificationType {
		/// <summary>
		/// Adds no data of its own; the type alone is what tells this kind apart.
		/// </summary>
		public VAHashedCreditCardIdentificationType () : base() {}
	}
	
	/// <summary>
	/// Identification by barcode, limited to the given symbology.
	/// </summary>
	[Serializable]
	public class VABarcodeIdentificationType : VAIdentificationType {
		private BarcodeSymbology symbology;
		
		public VABarcodeIdentificationType () : base() {}
		
		public VABarcodeIdentificationType (BarcodeSymbology symbology) : base() {
			this.symbology = symbology;
		}
		
		
		
		public BarcodeSymbology Symbology {
			get {
				return symbology;
			}
			set { 
				if (symbology != value) {
					symbology = value;
				}	
			}
		}
		
	}
	
	/// <summary>
	/// Free-form kind described by two strings, both null when the parameterless constructor is
	/// used.
	/// </summary>
	[Serializable]
	public class VAGenericIdentificationType : VAIdentificationType {
		private string identificationType;
		private string subType;
		
		public VAGenericIdentificationType () : base() {}
		
		public VAGenericIdentificationType (string identificationType, string subType) : base() {
			this.identificationType = identificationType;
			this.subType = subType;
		}
		
		
		
		public string IdentificationType {
			get {
				return identificationType;
			}
			set { 
				if (identificationType != value) {
					identificationType = value;
				}	
			}
		}
		
		
		public string SubType {
			get {
				return subType;
			}
			set { 
				if (subType != value) {
					subType = value;
				}	
			}
		}
		
	}
	
	[Serializable]
	public class VALicensePlateIdentificationType : VAIdentificationType {
		public VALicensePlateIdentificationType () : base() {}
	}
	
	/// <summary>
	/// Identification by an RF card, carrying an optional chip id string.
	/// </summary>
	[Serializable]
	public class VARFCardIdentificationType : VAIdentificationType {
		private string chipId;
		
		public VARFCardIdentificationType () : base() {}
		
		public VARFCardIdentificationType (string chipId) : base() {
			this.chipId = chipId;
		}
		
		
		
		public string ChipId {
			get {
				return chipId;
			}
			set { 
				if (chipId != value) {
					chipId = value;
				}	
			}
		}
		
	}
	
}
