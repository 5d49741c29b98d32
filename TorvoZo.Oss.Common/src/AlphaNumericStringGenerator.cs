using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;

namespace TorvoZo.Oss.Common
{
	/// <summary>
	/// provides an generator for pseudo random alpha numeric strings
	/// </summary>
	/// <remarks>uses Cryptographic Service Provider to generate more secured random strings</remarks>
	public sealed class AlphaNumericStringGenerator
	{
		/// <summary>
		/// Gets a secure random string consisting of ([1-9]|[A-Z])-{O}
		/// </summary>
		/// <param name="length">The length of the generated random string. Has to be greater then 0</param>
		/// <exception cref="ArgumentOutOfRangeException">if length is less than or equal to 0</exception>
		/// <returns>A new pseudo unique string of the given length.</returns>
		public string GetRandomString( int length )
		{
			// Zero or negative lengths are rejected before the byte buffer below is sized from
			// length times 8.
			if ( length <= 0 )
			{
				throw new ArgumentOutOfRangeException( "length", "Value must be positive!" );
			}

			// From all digits and uppercase characters exclude 0 and O, since those cannot be distinguished in most fonts.
			char[] charsetForServiceRequestCode = "ABCDEFGHIJKLMNPQRSTUVWXYZ123456789".Distinct().ToArray();

			// allocate 8 bytes for each character, because each character is
			// derived from a 64-bit random value.
			Byte[] rndBits = new Byte[length * 8];

			// One shared static provider fills the whole buffer in a single call rather than one
			// call per character.
			_rngCsp.GetBytes( rndBits ); // get the generated bits from the random number generator to the new created array rndBits

			// Now pick the characters from the characterSet
			// NOTE: this is NOT unbiased for any character set sizes != power of 2
			StringBuilder serviceCodeBuilder = new StringBuilder( length );

			for ( int i = 0; i < length; ++i )
			{
				// Each character consumes its own 8 byte window, so character i reads bytes i*8
				// through i*8+7.
				UInt64 randomBits = BitConverter.ToUInt64( rndBits, i * 8 ); // translate 8 bytes (=64 bit) into an unsigned 64-bit integer
				// The set has 34 distinct characters, so the 64-bit value is reduced modulo 34;
				// the remainder 2^64 mod 34 makes the lowest indices very slightly more likely.
				serviceCodeBuilder.Append( charsetForServiceRequestCode[randomBits % ( UInt64 )charsetForServiceRequestCode.Length] );
			}

			return serviceCodeBuilder.ToString();
		}

		private static readonly RNGCryptoServiceProvider _rngCsp = new RNGCryptoServiceProvider();
	}
}
