// Written from its callers (the first commit names it but does not hold it): turns the values of
// coding mask items into the bits written onto data carriers. The layouts are those the device
// layer (part 026) decodes: most significant bit first; time as 5 bits hour and 6 bits minute;
// dates as months since 1996 (8 bits) and day (5 bits);
// ASCII 8 bits a character; compressed text 6 bits a character (code - 32, with Ä Ö Ü ß in the
// places of @ [ \ ]).
using System;
using System.Collections;

namespace TorvoZo.Oss.Common.Ticketing
{
	/// <summary>
	/// Encoders of the coding mask item values.
	/// </summary>
	public static class CodingMaskEncoder
	{
		/// <summary>
		/// The value in bitLength bits, most significant first; higher bits are cut off.
		/// </summary>
		public static BitArray EncodeInteger(int value, int bitLength)
		{
			BitArray bits = new BitArray(bitLength);
			for (int i = 0; i < bitLength; i++)
			{
				int shift = bitLength - 1 - i;
				bits[i] = shift < 32 && ((value >> shift) & 1) == 1;
			}
			return bits;
		}

		/// <summary>
		/// 11 bits: hour (5 bits) then minute (6 bits).
		/// </summary>
		public static BitArray EncodeTime(Time.Time time)
		{
			if (time == null)
				throw new ArgumentNullException("time");

			return EncodeInteger((time.Hour << 6) | time.Minute, 11);
		}

		/// <summary>
		/// 13 bits: months since January 1996 (8 bits, counted modulo 256) then day (5 bits).
		/// </summary>
		public static BitArray EncodeDate(Date date)
		{
			return EncodeInteger((MonthsSince1996(date.Year, date.Month) << 5) | date.Day, 13);
		}

		/// <summary>
		/// 24 bits: months since January 1996 (8 bits, modulo 256), day (5), hour (5), minute (6).
		/// </summary>
		public static BitArray EncodeDateTime(DateTime dateTime)
		{
			return EncodeInteger((MonthsSince1996(dateTime.Year, dateTime.Month) << 16) | (dateTime.Day << 11) | (dateTime.Hour << 6) | dateTime.Minute, 24);
		}

		private static int MonthsSince1996(int year, int month)
		{
			return ((year - 1996) * 12 + month - 1) & 0xFF;
		}

		/// <summary>
		/// charCount characters of 8 bits; a shorter text is filled up with blanks, a longer one cut
		/// off; null gives all zero bits.
		/// </summary>
		public static BitArray EncodeStringAscii(string value, int charCount)
		{
			BitArray bits = new BitArray(charCount * 8);
			if (value == null)
				return bits;

			for (int c = 0; c < charCount; c++)
			{
				int code = c < value.Length ? value[c] & 0xFF : ' ';
				Put(bits, c * 8, code, 8);
			}
			return bits;
		}

		/// <summary>
		/// charCount characters of 6 bits; lower case is written as upper case, a character that has
		/// no code as blank; null gives all zero bits.
		/// </summary>
		public static BitArray EncodeStringCompressed(string value, int charCount)
		{
			BitArray bits = new BitArray(charCount * 6);
			if (value == null)
				return bits;

			string upper = value.ToUpperInvariant();
			for (int c = 0; c < charCount; c++)
			{
				int code = 0; // blank
				if (c < value.Length)
				{
					char ch = value[c] == 'ß' ? 'ß' : upper[c];
					switch (ch)
					{
						case 'Ä': ch = '@'; break;
						case 'Ö': ch = '['; break;
						case 'Ü': ch = '\\'; break;
						case 'ß': ch = ']'; break;
					}
					if (ch >= 32 && ch < 96)
						code = ch - 32;
				}
				Put(bits, c * 6, code, 6);
			}
			return bits;
		}

		private static void Put(BitArray bits, int offset, int value, int length)
		{
			for (int i = 0; i < length; i++)
				bits[offset + i] = ((value >> (length - 1 - i)) & 1) == 1;
		}
	}
}
