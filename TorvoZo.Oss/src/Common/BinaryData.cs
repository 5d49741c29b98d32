using System;

namespace TorvoZo.Oss.Common
{
	/// <summary>
	/// Implements the base class for all generic binary objects.
	/// </summary>
	[Serializable]
	public class BinaryData : IComparable
	{
		private byte[] _bytes;
		private string _mimeType;

		/// <summary>
		/// Gets the byte array.
		/// </summary>
		/// <value>
		/// The byte array.
		/// </value>
		public byte[] Bytes
		{
			get { return _bytes; }
		}

		/// <summary>
		/// Gets the MIME type.
		/// </summary>
		/// <value>
		/// The object's MIME type.
		/// </value>
		public string MimeType
		{
			get { return _mimeType; }
		}

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="BinaryData"/> class.
		/// </summary>
		/// <param name="value">The byte array.</param>
		/// <param name="mimeType">Type of the MIME.</param>
		public BinaryData(byte[] value, string mimeType)
		{
			_bytes = value;
			_mimeType = mimeType;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="BinaryData"/> class.
		/// </summary>
		/// <param name="value">The byte array.</param>
		public BinaryData(byte[] value)
			: this(value, null)
		{
		}

		#endregion  // Constructors

		#region Public Methods

		/// <summary>
		/// Determines whether the specified object is equal to the current object.
		/// </summary>
		/// <param name="obj">The object to compare with the current object.</param>
		/// <returns>
		/// true if the specified object  is equal to the current object; otherwise, false.
		/// </returns>
		public override bool Equals(object obj)
		{
			// Equal means CompareTo returns 0: the same MIME type, the same length and the same
			// bytes.
			return CompareTo(obj) == 0;
		}


		/// <summary>
		/// Serves as a hash function for a particular type.
		/// </summary>
		/// <returns>
		/// A hash code for the current <see cref="T:System.Object"/>.
		/// </returns>
		public override int GetHashCode()
		{
			// The hash code is built from the MIME type and the bytes, so two instances that are
			// Equal hash the same in hashed collections.
			unchecked
			{
				int hash = _mimeType == null ? 0 : _mimeType.GetHashCode();
				if (_bytes != null)
				{
					foreach (byte b in _bytes)
					{
						hash = hash * 31 + b;
					}
				}
				return hash;
			}
		}


		/// <summary>
		/// Operator !=
		/// </summary>
		/// <param name="binaryData1">A binary data.</param>
		/// <param name="binaryData2">A binary data.</param>
		/// <returns>True if the binary data are not equal, otherwise false</returns>
		public static bool operator !=(BinaryData binaryData1, BinaryData binaryData2)
		{
			return !(binaryData1 == binaryData2);
		}

		/// <summary>
		/// Operator ==
		/// </summary>
		/// <param name="binaryData1">A binary data.</param>
		/// <param name="binaryData2">A binary data.</param>
		/// <returns>True if the binary data are equal, otherwise false</returns>
		public static bool operator ==(BinaryData binaryData1, BinaryData binaryData2)
		{
			if (ReferenceEquals(binaryData1, null))
			{
				return ReferenceEquals(binaryData2, null);
			}
			return binaryData1.CompareTo(binaryData2) == 0;
		}

		/// <summary>
		/// Operator &gt; (Larger than)
		/// </summary>
		/// <param name="binaryData1">A binary data.</param>
		/// <param name="binaryData2">A binary data.</param>
		/// <returns>True if the first is larger than the second one, otherwise false</returns>
		public static bool operator >(BinaryData binaryData1, BinaryData binaryData2)
		{
			return binaryData1.CompareTo(binaryData2) > 0;
		}

		/// <summary>
		/// Operator &lt; (Smaller than)
		/// </summary>
		/// <param name="binaryData1">A binary data.</param>
		/// <param name="binaryData2">A binary data.</param>
		/// <returns>True if the first is smaller than the second one, otherwise false</returns>
		public static bool operator <(BinaryData binaryData1, BinaryData binaryData2)
		{
			return binaryData1.CompareTo(binaryData2) < 0;
		}

		#endregion  // Public Methods

		#region Implementation of IComparable

		/// <summary>Compares this instance to a specified object and returns an indication of their relative values.</summary>
		/// <param name="obj">The object to compare to this instance.</param>
		/// <returns>
		/// A signed number indicating the relative values of this instance and <paramref name="obj"/>.
		/// </returns>
		public int CompareTo(object obj)
		{
			if (obj is BinaryData)
			{
				BinaryData actualData = (BinaryData) obj;
				// A MIME type mismatch always returns -1 in both directions, so this comparison is
				// not a consistent ordering across types.
				if (MimeType != actualData.MimeType) // is actually only used for persons and groups => enough to check the mime type
				{
					return -1;
				}
				// A shorter array sorts first. Byte values are compared only when both lengths are
				// equal.
				if (Bytes.Length != actualData.Bytes.Length)
				{
					return Bytes.Length.CompareTo(actualData.Bytes.Length);
				}
				for (int i = 0; i < Bytes.Length; ++i)
				{
					int byteCompare = Bytes[i].CompareTo(actualData.Bytes[i]);
					if (byteCompare != 0)
					{
						return byteCompare;
					}
				}
				return 0;
			}
			else
			{
				return -1;
			}
		}

		#endregion  // Implementation of IComparable
	}
}
