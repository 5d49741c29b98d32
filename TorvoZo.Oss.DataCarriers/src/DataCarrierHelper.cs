#define CODE_ANALYSIS

using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Text;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Identifications;

namespace TorvoZo.Oss.DataCarriers
{
	/// <summary>
	/// This class provides helper methods for data carriers and their layers.
	/// </summary>
	public static class DataCarrierHelper
	{
		#region public methods

		/// <summary>
		/// Converts an OSS date object into an array of byte, because
		/// some index databases in the OSS system returns a free-space
		/// date as byte array.
		/// </summary>
		/// <param name="date">a valid OSS date, inclusive 01/01/1996</param>
		/// <returns>byte array with two entries which represents the date</returns>
		public static byte[] CreateFreeSpaceDateBytes(Date date)
		{
			if (date < new Date( 1996, 1, 1 ))
			{
				throw new ArgumentException("specified date must not undercut 01.01.1996", "date");
			}
			if (date > new Date( 2166, 8, 31 ))
			{
				throw new ArgumentException("specified date must not exceed 31.08.2166", "date");
			}
			// The month offset from January 1996 goes into the upper 11 bits and the day into the
			// lower 5 bits. Example for 1996-03-15: offset 2, so (2<<5)+15 = 79. The upper limit
			// 2166-08-31 gives offset 170*12+7 = 2047 and (2047<<5)+31 = 65535, the largest
			// ushort, so any later date would not fit.
			ushort number = (ushort)( ( ( date.Month - 1 + ( date.Year - 1996 ) * 12 ) << 5 ) + date.Day );
			// BitConverter uses the machine byte order, and the reader uses it as well, so both
			// sides agree on the same architecture. On little-endian hardware 79 becomes { 0x4F,
			// 0x00 }.
			byte[] dateBytes = BitConverter.GetBytes( number );
			return dateBytes;
		}

		/// <summary>
		/// Converts an array of bytes into an OSS date object. Often
		/// some index databases in the system provides the free-space
		/// date in form of a byte array. With this method the client
		/// system can parse this byte array.
		/// </summary>
		/// <param name="dateBytes">array of at least two bytes of a free-space date</param>
		/// <returns>the OSS date object on success</returns>
		public static Date CreateFreeSpaceDate(byte[] dateBytes)
		{
			if (dateBytes == null)
			{
				throw new ArgumentNullException("dateBytes");
			}
			if (dateBytes.Length < 2)
			{
				throw new ArgumentException("dateBytes");
			}
			ushort number = BitConverter.ToUInt16( dateBytes, 0 );
			// The day field ranges from 0 to 31. Here zero is read as the first day, whereas the
			// expiry reader reads zero as the last day. The day is not checked against the length
			// of the month before it goes to the Date constructor.
			int lastDayOfMonth = number & ( ( 1 << 5 ) - 1 ); // 5 bits
			if (lastDayOfMonth == 0)
			{
				lastDayOfMonth = 1; // set first day of month by default
			}
			// The 11 bits give offsets 0 to 2047, which covers years 1996 to 2166. For example, 79
			// decodes to day 15 and offset 2, which is March 1996. Bytes after the first two are
			// ignored.
			int monthOffsetFromStartYear = number >> 5; // remaining 11 bits
			int year = 1996 + monthOffsetFromStartYear / 12;
			int monthOfYear = 1 + monthOffsetFromStartYear % 12;
			return new Date(year, monthOfYear, lastDayOfMonth);
		}

		/// <summary>
		/// Determines whether an array of card read positions contains an explicit one.
		/// </summary>
		/// <param name="array">an array of read positions</param>
		/// <param name="valueRequested">the read position we're interested in</param>
		/// <returns><b>True</b> if the array contains the explicit read position, in all other cases <b>False</b></returns>
		public static bool ArrayContainsValue(DataCarrierReadWritePosition[] array, DataCarrierReadWritePosition valueRequested)
		{
			// Items are matched with ==. An empty array gives false, and a null array throws in
			// the foreach.
			bool arrayContainsValue = false;
			foreach (DataCarrierReadWritePosition position in array)
			{
				if (position==valueRequested)
				{
					arrayContainsValue = true;
					break;
				}
			}
			return arrayContainsValue;
		}

		/// <summary>
		/// Extracts the manufacturer name from chip flags.
		/// </summary>
		/// <param name="dataCarrier">the data carrier</param>
		/// <returns>
		/// The manufacturer name; if no chip flags are 
		/// available; the manufacturer is not available,
		/// then <b>Null</b> are returned.
		/// </returns>
		public static string ExtractManufacturerNameFromCardFlags(DataCarrier dataCarrier)
		{
			string manufacturerName = null;
			// The result is null when CardFlags is null or the manufacturer is Undefined. For a
			// value not defined in the enum, Enum.ToString returns the number as text.
			if (dataCarrier.CardFlags != null && dataCarrier.CardFlags.ManufacturerInfo != CardFlags.Manufacturer.Undefined)
			{
				manufacturerName = dataCarrier.CardFlags.ManufacturerInfo.ToString();
			}
			return manufacturerName;
		}

		/// <summary>
		/// Extracts the manufacturer code from chip flags.
		/// </summary>
		/// <param name="dataCarrier">the data carrier</param>
		/// <returns>
		/// The manufacturer code as integer value; if no chip
		/// flags are available or the manufacturer is not available,
		/// then <b>Null</b> are returned.
		/// </returns>
		public static int? ExtractManufacturerCodeFromCardFlags(DataCarrier dataCarrier)
		{
			int? manufacturerCode = null;
			if (dataCarrier.CardFlags != null && dataCarrier.CardFlags.ManufacturerInfo != CardFlags.Manufacturer.Undefined)
			{
				// The cast yields the underlying numeric value of the enum.
				manufacturerCode = (int)dataCarrier.CardFlags.ManufacturerInfo;
			}
			return manufacturerCode;
		}

		/// <summary>
		/// Returns, if the requested bit in a byte value is set.
		/// </summary>
		/// <param name="value">the byte value</param>
		/// <param name="bitNumber">bit number</param>
		/// <returns><b>True</b> if the bit is set otherwise <b>False</b></returns>
		public static bool TestBit(byte value, int bitNumber)
		{
			if (bitNumber > 7)
			{
				throw new ArgumentOutOfRangeException("bitNumber", "bit number exceeds the range of the value");
			}
			// Bit 0 is the least significant bit, so bit 2 corresponds to mask 0x04.
			return ((value & (1 << bitNumber)) == 0) ? false : true;
		}

		/// <summary>
		/// Sets the specified bit in a byte, if it is not set yet.
		/// </summary>
		/// <param name="value">byte value to make the change</param>
		/// <param name="bitNumber">bit to set</param>
		[SuppressMessage( "Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "0#" )]
		public static void SetBit(ref byte value, int bitNumber)
		{
			if (bitNumber > 7)
			{
				throw new ArgumentException("Position out of range", "bitNumber");
			}
			bool isSet = TestBit( value, bitNumber );
			if (isSet == false)
			{
				// XOR flips the bit, so the TestBit guard above is what turns this into a pure
				// set. Without the guard, a second call on the same bit would clear it again.
				value = (byte)(value ^ ( 1 << bitNumber ));
			}
		}

		/// <summary>
		/// The OSS printing system must calculate the width of the data that is printed inside
		/// the central code field. Because our velocity printers can only part one unit,
		/// the caller must pass a <paramref name="thinLineDim"/> parameter that is calculated using
		/// the property <code>ScaleUnitPerViewUnit</code> retrieved from the ticket designer
		/// system.
		/// For the stand alone ticket designer you must set the scale to zero to tell the
		/// calculator that no division by the scale factor is required.
		/// So you must always use the property CentralCodeThinLineDim if you have get the ticket
		/// design from the ticket designer system. The ticket designer is responsible, to deliver
		/// a correct ticket design object that takes care about the velocity printer limitations.
		/// </summary>
		/// <param name="digitCount">count of characters to be printed with I-2-of-5</param>
		/// <param name="thinLineDim">a thin line dim measured in pixel</param>
		/// <param name="ratio">ratio between coarse and fine bar (coarse bar is double as fine bar, always)</param>
		/// <returns>a floating point value in pixel, which represents a predicted width of the printed barcode</returns>
		public static float CalculateI2Of5BarcodeWidth(int digitCount, float thinLineDim, float ratio)
		{
			return ((2.0f * ratio + 3.0f) * digitCount + 6.0f + ratio) * thinLineDim;
		}

		/// <summary>
		/// Creates a card flags object from chip flags version and flags for further 
		/// interpretation.
		/// </summary>
		/// <returns>the parsed card flags object</returns>
		public static CardFlags CreateCardFlags(int chipFlagsVersion, byte[] chipFlagsBytes)
		{
			return CardFlags.Create( chipFlagsVersion, chipFlagsBytes );
		}

		/// <summary>
		/// Creates the ISO15693 chip information from a chip's serial number; null when the serial
		/// number gives no chip type.
		/// </summary>
		public static Iso15693ChipInfo CreateChipInfo(ulong serialNumber)
		{
			return Iso15693ChipInfo.Create( serialNumber );
		}

		/// <summary>
		/// This method retrieves the read only information, if the data
		/// carrier has been invalidated. The operation 'Invalidation' is a
		/// one-time-write operation. You can check, if this operation has
		/// been done or not by using this method.
		/// </summary>
		/// <param name="applNr">application number</param>
		/// <param name="data">stripe layer data to read from, the data parameter will not be changed by this method</param>
		/// <returns><b>True</b> if the invalidation flag is set, otherwise <b>False</b></returns>
		public static bool InvalidatedFlagFromLayerData(int applNr, BitArray data)
		{
			// verify the argument contents
			if (data == null)
			{
				throw new ArgumentNullException("data", "data must not be a null reference");
			}
			// convert to a BitArray to a byte array
			int neededBytes = System.Convert.ToInt32( System.Math.Ceiling( data.Length / 8.0f ) );
			// BitArray.CopyTo packs bit i into bit i%8 of byte i/8, least significant bit first.
			// The size is rounded up, so 12 bits give 2 bytes and the top four bits of the last
			// byte stay zero.
			byte[] stripeData = new byte[neededBytes];
			data.CopyTo( stripeData, 0 );
			return InvalidatedFlagFromLayerData( applNr, stripeData );
		}


		/// <summary>
		/// This method retrieves the read only information, if the data
		/// carrier has been invalidated. The operation 'Invalidation' is a
		/// one-time-write operation. You can check, if this operation has
		/// been done or not by using this method.
		/// </summary>
		/// <param name="applNr">application number</param>
		/// <param name="data">stripe layer data to read from, the data parameter will not be changed by this method</param>
		/// <returns><b>True</b> if the invalidation flag is set, otherwise <b>False</b></returns>
		public static bool InvalidatedFlagFromLayerData(int applNr, byte[] data)
		{
			if (data == null)
			{
				throw new ArgumentNullException("data", "data must not be a null reference");
			}
			bool reval = false;
			if (applNr == 32) // OCC ?
			{
				if (data.Length < 4)
				{
					throw new ArgumentException("minimum data size must be four bytes", "data");
				}
				// Application 32 keeps its fix data at bytes 2 and 3, matching
				// FillFixDataWithExpirationDateOCC. The invalidation flag is bit 2 (0x04) of the
				// second fix-data byte, the bit the fillers set through SetBit.
				reval = (data[3] & 0x04) != 0;
			}
			else // standard ...
			{
				if (data.Length < 2)
				{
					throw new ArgumentException("minimum data size must be two bytes", "data");
				}
				// In the standard layout the fix data starts at byte 0, so the flag sits in bit 2
				// of byte 1.
				reval = (data[1] & 0x04) != 0;
			}
			return reval;
		}


		/// <summary>
		/// This method checks, if the stripe is a 'Depot-Ticket'.
		/// </summary>
		/// <param name="data">
		/// stripe layer data to check, the data parameter will not be changed 
		/// by this method
		/// </param>
		/// <returns><b>True</b> if the specified stripe is a depot ticket, otherwise <b>False</b></returns>
		[SuppressMessage( "Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Flag" )]
		private static bool DepotTicketFlagFromLayerDataImpl(byte[] data)
		{
			if (data == null)
			{
				throw new ArgumentNullException("data", "data must not be a null reference");
			}
			if (data.Length < 2)
			{
				throw new ArgumentException("minimum data size must be two bytes", "data");
			}
			bool reval = false;
			// Bits 3 to 7 of byte 1 hold the day field written by the fix data fillers, and the
			// shift drops bits 0 to 2, including the invalidation bit. A stripe counts as a depot
			// ticket exactly when the day field is zero. The expiry reader treats that same zero
			// as the last day of the month.
			int dayField = data[1] >> 3; 
			reval = (dayField == 0);
			return reval;
		}


		/// <summary>
		/// This method checks, if the stripe is a 'Depot-Ticket'.
		/// </summary>
		/// <param name="applNr">
		/// application number of the RF-layer, which contains this 
		/// stripe layer data
		/// </param>
		/// <param name="data">
		/// stripe layer data to check, the data parameter will not be changed 
		/// by this method
		/// </param>
		/// <returns><b>True</b> if the specified stripe is a depot ticket, otherwise <b>False</b></returns>
		[SuppressMessage( "Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Flag" )]
		public static bool DepotTicketFlagFromLayerData(int applNr, BitArray data)
		{
			// verify the argument contents
			if (data == null)
			{
				throw new ArgumentNullException("data", "data must not be a null reference");
			}
			// convert to a BitArray to a byte array
			int neededBytes = System.Convert.ToInt32( System.Math.Ceiling( data.Length / 8.0f ) );
			// The conversion is the same as in the invalidation overload, and the stripe bytes are
			// then read from offsets 0 and 1.
			byte[] stripeData = new byte[neededBytes];
			data.CopyTo( stripeData, 0 );
			return DepotTicketFlagFromLayerDataImpl( stripeData );
		}


		/// <summary>
		/// This method checks, if the stripe is a 'Depot-Ticket'.
		/// </summary>
		/// <param name="applNr">
		/// application number of the RF-layer, which contains this 
		/// stripe layer data
		/// </param>
		/// <param name="data">
		/// stripe layer data to check, the data parameter will not be changed 
		/// by this method
		/// </param>
		/// <returns><b>True</b> if the specified stripe is a depot ticket, otherwise <b>False</b></returns>
		[SuppressMessage( "Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Flag" )]
		public static bool DepotTicketFlagFromLayerData(int applNr, byte[] data)
		{
			if (data == null)
			{
				throw new ArgumentNullException("data", "data must not be a null reference");
			}
			bool reval = false;
			if (applNr == 32) // OCC ?
			{
				if (data.Length < 4)
				{
					throw new ArgumentException("minimum data size must be four bytes", "data");
				}
				// Bytes 2 and 3 are copied to the front of a two-byte buffer so the standard
				// decoder finds them at offsets 0 and 1. The caller's array is not touched.
				byte[] OCC_stripeData = new byte[2];
				OCC_stripeData[0] = data[2];
				OCC_stripeData[1] = data[3];
				reval = DepotTicketFlagFromLayerDataImpl( OCC_stripeData );
			}
			else // standard ...
			{
				if (data.Length < 2)
				{
					throw new ArgumentException("minimum data size must be two bytes", "data");
				}
				reval = DepotTicketFlagFromLayerDataImpl( data );
			}
			return reval;
		}


		/// <summary>
		/// Get the expiry date from a given stripe data.
		/// </summary>
		/// <param name="data">data array containing stripe fix data</param>
		/// <returns>the parsed expiry date</returns>
		private static Date ExpiryDateFromLayerDataImpl(byte[] data)
		{
			if (data == null)
			{
				throw new ArgumentNullException("data", "data must not be a null reference");
			}
			if (data.Length < 2)
			{
				throw new ArgumentException("minimum data size must be two bytes", "data");
			}
			// The stored byte holds only the low eight bits of the month offset from January 1996,
			// so the reader maps it back into a fixed window. Bytes 128 to 255 mean offsets 128 to
			// 255, which is September 2006 to April 2017. Bytes 0 to 127 mean offsets 256 to 383,
			// which is May 2017 to December 2027. Any stored byte decodes to a month inside this
			// 384-month window.
			int monthOffset = data[0];
			if (data[0] < 128)
			{
				monthOffset = data[0] + ( 255 + 1 );
			}
			
			int year = 1996 + monthOffset / 12;
			int month = 1 + monthOffset % 12;
			int day = data[1] >> 3;
			if (day == 0)
			{
				day = DateTime.DaysInMonth( year, month );
			}
			Date reval = new Date(year, month, day);
			return reval;
		}


		/// <summary>
		/// Get the expiry date from a given stripe data.
		/// </summary>
		/// <param name="applNr">application number of the RF-layer, which contains this stripe layer data</param>
		/// <param name="data">bit array containing stripe fix data</param>
		/// <returns>the parsed expiry date</returns>
		public static Date ExpiryDateFromLayerData(int applNr, BitArray data)
		{
			// verify the argument contents
			if (data == null)
			{
				throw new ArgumentNullException("data", "data must not be a null reference");
			}
			// convert to a BitArray to a byte array
			int neededBytes = System.Convert.ToInt32( System.Math.Ceiling( data.Length / 8.0f ) );
			// The bits are packed least significant bit first and the byte count is rounded up, so
			// 12 bits give 2 bytes.
			byte[] stripeData = new byte[neededBytes];
			data.CopyTo( stripeData, 0 );
			return ExpiryDateFromLayerData( applNr, stripeData );
		}


		/// <summary>
		/// Get the expiry date from a given stripe data.
		/// </summary>
		/// <param name="applNr">application number of the RF-layer, which contains this stripe layer data</param>
		/// <param name="data">data array containing stripe fix data</param>
		/// <returns>the parsed expiry date</returns>
		public static Date ExpiryDateFromLayerData(int applNr, byte[] data)
		{
			if (data == null)
			{
				throw new ArgumentNullException("data", "data must not be a null reference");
			}
			Date reval = new Date();
			if (applNr == 32) // OCC ?
			{
				if (data.Length < 4)
				{
					throw new ArgumentException("minimum data size must be four bytes", "data");
				}
				// Bytes 2 and 3 are copied to the front of a two-byte buffer, as for the depot
				// flag, because the decoder always reads offsets 0 and 1.
				byte[] OCC_stripeData = new byte[2];
				OCC_stripeData[0] = data[2];
				OCC_stripeData[1] = data[3];
				reval = ExpiryDateFromLayerDataImpl( OCC_stripeData );
			}
			else // standard ...
			{
				if (data.Length < 2)
				{
					throw new ArgumentException("minimum data size must be two bytes", "data");
				}
				reval = ExpiryDateFromLayerDataImpl( data );
			}
			return reval;
		}


		/// <summary>
		/// This method creates the 2-byte long data block, which controls the 
		/// expiry date and several other flags in a stripe layer.
		/// </summary>
		/// <param name="expiryDate">this should be the last day of the last month contained in the pricing structure of a fare assignment</param>
		/// <returns>a two byte long array containing encoded expiry date and additional flags
		/// which are meant to control the behavior of access control equipment</returns>
		public static byte[] CreateFixDataPrefix(Date expiryDate)
		{
			// Passing false leaves the invalidation bit (bit 2 of byte 1) clear.
			return CreateFixDataPrefix( expiryDate, false );
		}


		/// <summary>
		/// This method creates the 2-byte long data block, which controls the 
		/// expiry date and several other flags in a stripe layer.
		/// </summary>
		/// <param name="expiryDate">this should be the last day of the last month contained in the pricing structure of a fare assignment</param>
		/// <param name="invalidated">whether this data carrier has been already used to enter the facility</param>
		/// <returns>a two byte long array containing encoded expiry date and additional flags
		/// which are meant to control the behavior of access control equipment</returns>
		public static byte[] CreateFixDataPrefix(Date expiryDate, bool invalidated)
		{
			byte[] reval = new byte[2];
			FillFixDataWithExpirationDateStandard( ref reval, expiryDate, invalidated );
			return reval;
		}


		/// <summary>
		/// This method creates the 4-byte long data block, which controls the 
		/// expiry date and several other flags in a OCC conform order-stripe layer.
		/// </summary>
		/// <param name="expiryDate">this should be the last day of the last month 
		/// contained in the pricing structure of a fare assignment.
		/// The FixData portion of a stripe must be modified to contain
		/// two flags, the expiry date of the card and the 
		/// invalidation for payment machines. Furthermore, the first byte 
		/// of each band in a 900-series layer (900, 921 and 922) must contain a hex
		/// value of 80. 	
		/// </param>
		/// <returns>a four byte long array containing encoded expiry date and additional flags
		/// which are meant to control the behavior of access control equipment</returns>
		public static byte[] CreateFixDataPrefixOCC(Date expiryDate)
		{
			return CreateFixDataPrefixOCC( expiryDate, false );
		}

		/// <summary>
		/// This method creates the 4-byte long data block, which controls the 
		/// expiry date and several other flags in a OCC conform order-stripe layer.
		/// </summary>
		/// <param name="expiryDate">this should be the last day of the last month 
		/// contained in the pricing structure of a fare assignment.
		/// The FixData portion of a stripe must be modified to contain
		/// two flags, the expiry date of the card and the 
		/// invalidation for payment machines. Furthermore, the first byte 
		/// of each band in a 900-series layer (900, 921 and 922) must contain a hex
		/// value of 80. 	
		/// </param>
		/// <param name="invalidated">whether this data carrier has been already used to enter the facility</param>
		/// <returns>a four byte long array containing encoded expiry date and additional flags
		/// which are meant to control the behavior of access control equipment</returns>
		public static byte[] CreateFixDataPrefixOCC(Date expiryDate, bool invalidated)
		{
			// The new array starts as all zeros and only bytes 2 and 3 are filled, so bytes 0 and
			// 1 stay zero.
			byte[] reval = new byte[4];
			FillFixDataWithExpirationDateOCC( ref reval, expiryDate, invalidated );
			return reval;
		}


		/// <summary>
		/// This method fills up the leading bytes of two byte longer byte array with fixed
		/// data, that contains the expiry date of the RF layer.
		/// </summary>
		/// <param name="fixData">two bytes long byte array, which will be modified after this call</param>
		/// <param name="expiryDate">expiry date to put into the data to be modified</param>
		/// <param name="invalidated">whether this data carrier has been already used to enter the facility</param>
		[SuppressMessage( "Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "0#" )]
		public static void FillFixDataWithExpirationDate(ref byte[] fixData, Date expiryDate, bool invalidated)
		{
			FillFixDataWithExpirationDateStandard( ref fixData, expiryDate, invalidated );
		}


		/// <summary>
		/// This method fills up the leading bytes of a two byte longer byte array with fixed
		/// data, that contains the expiry date of the RF layer.
		/// </summary>
		/// <param name="fixData">two bytes long byte array, which will be modified after this call</param>
		/// <param name="expiryDate">
		/// expiry date to put into the data to be modified.
		/// The FixData portion of a stripe must be modified to contain
		/// two flags, the expiry date of the card and the 
		/// invalidation for payment machines.
		/// </param>
		/// <param name="invalidated">whether this data carrier has been already used to enter the facility</param>
		[SuppressMessage( "Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "0#" )]
		public static void FillFixDataWithExpirationDateStandard(ref byte[] fixData, Date expiryDate, bool invalidated)
		{
			if (fixData.Length < 2)
			{
				throw new ArgumentException("wrong data length", "fixData");
			}
			if (expiryDate.Year > 2027)
			{
				throw new ArgumentException("year of date must be less or equal to 2027", "expiryDate");
			}
			// Offsets above 255 wrap in the byte cast below, and the reader restores them up to December 2027.
			if (expiryDate.Year < 1996)
			{
				throw new ArgumentException("year of date must be greater or equal to 1996", "expiryDate");
			}
			int dYear = expiryDate.Year < 1996 ? 0 : expiryDate.Year - 1996;
			int dMonth = expiryDate.Month - 1;
			int dDay = expiryDate.Day;


			// The cast keeps only the low eight bits of the month offset, and the reader undoes
			// this within its window. Example for 2020-06-30: 24*12+5 = 293 is stored as 37, and
			// byte 1 becomes 30<<3 = 240, or 244 with the invalidation bit. Reading back, 37 is
			// below 128, so 37+256 = 293 gives June 2020.
			fixData[0] = (byte)( dYear * 12 + dMonth );
			// This assignment replaces the whole byte, so any earlier flag bits are cleared. Bits
			// 0 and 1 always end up zero, and bit 2 is set only when invalidated. A day of at most
			// 31 shifted by three is at most 248, so it fits in the byte.
			fixData[1] = (byte)( dDay << 3 );
			if (invalidated == true)
			{
				SetBit( ref fixData[1], 2 );
			}
		}


		/// <summary>
		/// This method fills up the leading bytes of a four byte longer byte array with fixed
		/// data, that contains the expiry date of the RF layer.
		/// </summary>
		/// <param name="fixData">four bytes long byte array, which will be modified after this call</param>
		/// <param name="expiryDate">expiry date to put into the data to be modified</param>
		/// <param name="invalidated">whether this data carrier has been already used to enter the facility</param>
		[SuppressMessage( "Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "0#" )]
		[SuppressMessage( "Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "invalidated" )]
		public static void FillFixDataWithExpirationDateOCC(ref byte[] fixData, Date expiryDate, bool invalidated)
		{
			if (fixData.Length < 4)
			{
				throw new ArgumentException("wrong data length", "fixData");
			}
			if (expiryDate.Year < 1996)
			{
				throw new ArgumentException("year of date must be greater or equal to 1996", "expiryDate");
			}
			int dYear = expiryDate.Year < 1996 ? 0 : expiryDate.Year - 1996;
			int dMonth = expiryDate.Month - 1;
			int dDay = expiryDate.Day;


			if (expiryDate.Year > 2027)
			{
				throw new ArgumentException("year of date must be less or equal to 2027", "expiryDate");
			}
			// Only bytes 2 and 3 are written, and bytes 0 and 1 keep whatever the caller put
			// there. The month offset is truncated to eight bits and the flags are handled exactly
			// as in the standard layout.
			fixData[2] = (byte)( dYear * 12 + dMonth );
			fixData[3] = (byte)( dDay << 3 );
			if (invalidated == true)
			{
				SetBit( ref fixData[3], 2 );
			}
		}


		/// <summary>
		/// This method checks the expiry date, which can be extracted from a <paramref name="data"/>
		/// argument and throws an exception of type <paramref name="exception"/>, if the date is not 
		/// valid. If the exception argument is a null reference, this method rethrows the original
		/// error.
		/// </summary>
		/// <param name="data">
		/// a two byte array containing the fix data of a stripe layer
		/// </param>
		/// <param name="exception">the exception to throw, if the expiry date is invalid</param>
		public static void CheckDataForValidExpirationDate(byte[] data, Exception exception)
		{
			if (data == null)
			{
				throw new ArgumentNullException("data", "data must not be a null reference");
			}
			if (data.Length < 2)
			{
				throw new ArgumentException("minimum data size must be two bytes", "data");
			}
			try
			{
				// Only the two-byte layout at offsets 0 and 1 is decoded, so for application 32
				// the caller must pass bytes 2 and 3. Any exception raised while building the date
				// counts as invalid. The decoded date itself is discarded.
				ExpiryDateFromLayerDataImpl(data);
			}
			catch
			{
				if (exception != null)
				{
					// Throwing the supplied object gives it a stack trace starting here. The bare
					// throw below keeps the trace of the original error.
					throw exception;
				}
				else
				{
					throw;
				}
			}
		}

		/// <summary>
		/// This method returns the values of a byte array as a formatted string. The
		/// values are surrounded with curly braces and each of the characters is printed
		/// hex encoded and separated by a blank.
		/// </summary>
		/// <param name="data">the byte array to convert into a string</param>
		/// <returns>the hex encoded string representation</returns>
		public static string ByteArrayToDisplayString(byte[] data)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append( "{ " );
			foreach (byte dataEntry in data)
			{
				sb.Append( "0x" );
				// Each byte prints as "0x" plus two uppercase hex digits, independent of culture.
				// The output looks like "{ 0x0A 0xFF }", and an empty array gives "{ }".
				sb.Append( dataEntry.ToString( "X2", CultureInfo.InvariantCulture ) );
				sb.Append( " " );
			}
			sb.Append( "}" );
			return sb.ToString();
		}

		/// <summary>
		/// This method returns the values of a byte array as a formatted string. The
		/// values are surrounded with curly braces and each of the characters is printed
		/// hex encoded and separated by a blank.
		/// </summary>
		/// <param name="data">the byte array to convert into a string</param>
		/// <param name="start">start index in the array</param>
		/// <param name="length">count of characters to be handled inside the array starting at index <paramref name="start"/></param>
		/// <returns>the hex encoded string representation</returns>
		public static string ByteArrayToDisplayString(byte[] data, int start, int length)
		{
			byte[] part = new byte[length];
			// Array.Copy throws if start plus length runs past the end of data.
			System.Array.Copy( data, start, part, 0, length );
			return ByteArrayToDisplayString( part );
		}

		/// <summary>
		/// This method returns the values of a <code>BitArray</code> as a formatted string. The
		/// values are surrounded with curly braces and each of the characters is printed
		/// hex encoded and separated by a blank.
		/// </summary>
		/// <param name="dataBits">the array of bits to convert into a string</param>
		/// <returns>the hex encoded string representation</returns>
		public static string BitArrayToDisplayString(BitArray dataBits)
		{
			// verify the data argument contents
			if (dataBits == null)
			{
				throw new ArgumentNullException("dataBits");
			}
			StringBuilder sb = new StringBuilder();
			int neededBytes = System.Convert.ToInt32( System.Math.Ceiling( dataBits.Length / 8.0f ) );
			byte[] dataBytes = new byte[neededBytes];
			dataBits.CopyTo( dataBytes, 0 );
			// No blank follows the opening brace here, so the output reads "{0x0A 0xFF }".
			sb.Append( "{" );
			foreach (byte dataEntry in dataBytes)
			{
				sb.Append( "0x" );
				sb.Append( dataEntry.ToString( "X2", CultureInfo.InvariantCulture ) );
				sb.Append( " " );
			}
			sb.Append( "}" );
			return sb.ToString();
		}


		/// <summary>
		/// This method converts a <code>BitArray</code> into an array of bytes
		/// </summary>
		/// <param name="bitArray">the array of bits to convert into an array of bytes</param>
		/// <returns>the converted array of bytes</returns>
		public static byte[] BitArrayToByteArray(BitArray bitArray)
		{
			int neededBytes = System.Convert.ToInt32( System.Math.Ceiling( bitArray.Length / 8.0f ) );
			byte[] reval = new byte[neededBytes];
			bitArray.CopyTo( reval, 0 );
			return reval;
		}


		/// <summary>
		/// This method checks a DC to be <b>NOT</b> equal with the other respectively.
		/// Read layers are only comparable here (which is accessible for clients as
		/// well as for components and services).
		/// </summary>
		/// <param name="dc1">DC to compare-1</param>
		/// <param name="dc2">DC to compare-2</param>
		public static bool DataCarriersAreNotEqual(DataCarrier dc1, DataCarrier dc2)
		{
			return !DataCarriersAreEqual( dc1, dc2 );
		}

		/// <summary>
		/// This method checks the DC to be equal with the other respectively.
		/// Read layers are only comparable here (which is accessible for clients as
		/// well as for components and services).
		/// </summary>
		/// <param name="dc1">DC to compare-1</param>
		/// <param name="dc2">DC to compare-2</param>
		public static bool DataCarriersAreEqual(DataCarrier dc1, DataCarrier dc2)
		{
			bool areEqual = false; // pessimist default value
			// Identification and ReadPosition are compared with ==. The read-layer counts across
			// all layer types must match, but only RF layers are compared by content. Magnet and
			// barcode layers count toward the total, but their contents are not compared.
			if (dc1.Identification == dc2.Identification && dc1.ReadPosition == dc2.ReadPosition)
			{
				List<Layer> list1 = dc1.RetrieveLayers( typeof( Layer ), LayerAction.Read );
				List<Layer> list2 = dc2.RetrieveLayers( typeof( Layer ), LayerAction.Read );
				if (list1.Count == list2.Count)
				{
					bool rfComparationEquals = false;
					IList<RFLayer> rfLayers1 = dc1.RetrieveLayers<RFLayer>( LayerAction.Read );
					IList<RFLayer> rfLayers2 = dc2.RetrieveLayers<RFLayer>( LayerAction.Read );
					rfComparationEquals = LayerCollectionsAreEqual( rfLayers1, rfLayers2 ); // compare all RF layers
					// no further layers to compare at the moment!!!
					bool magnetComparationEquals = true;
					bool barcodeComparationEquals = true;
					areEqual = rfComparationEquals && magnetComparationEquals && barcodeComparationEquals;
				}
			}
			return areEqual;
		}


		/// <summary>
		/// This method checks the Collections (Lists, Arrays) to be equal with 
		/// each other respectively. Call <b>LayersAreEqual</b> internally at 
		/// the end.
		/// </summary>
		/// <param name="rfLayers1">list of RF layers 1</param>
		/// <param name="rfLayers2">list of RF layers 2</param>
		private static bool LayerCollectionsAreEqual(IList<RFLayer> rfLayers1, IList<RFLayer> rfLayers2)
		{
			// Layers are paired by layer number. When a number occurs more than once, only the
			// first match in the other list is used, and a number with no partner makes the collections unequal.
			// Both lists are walked so that each side is looked up in the other.
			if (rfLayers1.Count != rfLayers2.Count)
			{
				return false;
			}

			// check all layers
			foreach (RFLayer layer1 in rfLayers1)
			{
				RFLayer foundLayer = FindLayerByLayerNumber( rfLayers2, layer1.LayerNumber );
				if (foundLayer == null)
				{
					return false;
				}
				if (foundLayer != null)
				{
					bool areEqual = LayersAreEqual( layer1, foundLayer );
					if (areEqual == false)
					{
						return false; // on the very first mismatch find end all (pessimistic)
					}
				}
			}
			foreach (RFLayer layer2 in rfLayers2)
			{
				RFLayer foundLayer = FindLayerByLayerNumber( rfLayers1, layer2.LayerNumber );
				if (foundLayer == null)
				{
					return false;
				}
				if (foundLayer != null)
				{
					bool areEqual = LayersAreEqual( layer2, foundLayer );
					if (areEqual == false)
					{
						return false; // on the very first mismatch find end all (pessimistic)
					}
				}
			}
			return true;
		}


		/// <summary>
		/// Checks the layers to be equal with 
		/// each other respectively.
		/// </summary>
		/// <param name="layer1">layer 1</param>
		/// <param name="layer2">layer 2</param>
		private static bool LayersAreEqual(RFLayer layer1, RFLayer layer2)
		{
			bool areEqual = false;
			if ( 
				layer1.LayerNumber == layer2.LayerNumber &&
				layer1.LayerAction == layer2.LayerAction &&
				layer1.ApplicationNumber == layer2.ApplicationNumber &&
				layer1.CompanyNumber == layer2.CompanyNumber &&
				layer1.ExpiryDate == layer2.ExpiryDate && 
				layer1.Invalidated == layer2.Invalidated &&
				LayerDataAreEqual( layer1.GetData(), layer2.GetData() ) == true &&
				LayerDataAreEqual( layer1.GetVariableData(), layer2.GetVariableData() ) == true 
				)
			{
				areEqual = true;
			}
			return areEqual;
		}


		/// <summary>
		/// Checks the layer data to be equal with 
		/// each other respectively.
		/// </summary>
		/// <param name="data1">data 1</param>
		/// <param name="data2">data 2</param>
		private static bool LayerDataAreEqual(byte[] data1, byte[] data2)
		{
			// The arrays are compared byte by byte, and two empty arrays are equal. A null array
			// throws on the Length access.
			if (data1.Length != data2.Length)
			{
				return false;
			}
			for (int i = 0; i < data1.Length; i++)
			{
				if (data1[i] != data2[i])
				{
					return false;
				}
			}
			return true;
		}


		/// <summary>
		/// This method identifies the greatest barcode layer object, that is instanciated 
		/// and is a constituent of the given data carrier.
		/// </summary>
		/// <param name="dc">the data carrier to rummage in</param>
		/// <returns>the greatest barcode layer, could be a null reference</returns>
		public static BarcodeLayer FindMainBarcodeLayerToWrite(DataCarrier dc)
		{
			BarcodeLayer reval = null;
			foreach (Layer layer in dc.Layers)
			{
				BarcodeLayer barcodeLayer = layer as BarcodeLayer;
				if (barcodeLayer != null)
				{
					// Only layers being created or updated are considered. The strict comparison
					// keeps the earliest layer when several have the same data length. The result
					// is null when no barcode layer qualifies.
					if (barcodeLayer.LayerAction == LayerAction.Create || barcodeLayer.LayerAction == LayerAction.Update)
					{
						if (reval == null)
						{
							reval = barcodeLayer;
						}
						else if (barcodeLayer.Data.Length > reval.Data.Length)
						{
							reval = barcodeLayer;
						}
					}
				}
			}
			return reval;
		}


		/// <summary>
		/// This method identifies the very first barcode layer object, that is instanciated 
		/// and is a constituent of the given data carrier.
		/// </summary>
		/// <param name="dc">the data carrier to rummage in</param>
		/// <returns>the first barcode layer, could be a null reference</returns>
		public static BarcodeLayer FindFirstBarcodeLayerToWrite(DataCarrier dc)
		{
			BarcodeLayer reval = null;
			foreach (Layer layer in dc.Layers)
			{
				BarcodeLayer layerTest = layer as BarcodeLayer;
				if (layerTest != null)
				{
					// The result is the first matching layer in dc.Layers order, or null if none
					// matches.
					if (layerTest.LayerAction == LayerAction.Create ||	layerTest.LayerAction == LayerAction.Update)
					{
						reval = layerTest;
						break;
					}
				}
			}
			return reval;
		}


		/// <summary>
		/// This method identifies the very first magnet layer object, that is instanciated 
		/// and is a constituent of the given data carrier.
		/// </summary>
		/// <param name="dc">the data carrier to rummage in</param>
		/// <returns>the first magnet layer, could be a null reference</returns>
		public static MagnetLayer FindFirstMagnetLayerToWrite(DataCarrier dc)
		{
			MagnetLayer reval = null;
			foreach (Layer layer in dc.Layers)
			{
				MagnetLayer layerTest = layer as MagnetLayer;
				if (layerTest != null)
				{
					// The result is the first magnet layer in dc.Layers order that is being
					// created or updated, or null if none is.
					if (layerTest.LayerAction == LayerAction.Create || layerTest.LayerAction == LayerAction.Update)
					{
						reval = layerTest;
						break;
					}
				}
			}
			return reval;
		}


		/// <summary>
		/// This method searches for an RF layer with the given application and company number 
		/// and the given layer action, if there exists one in the given data carrier, 
		/// otherwise this method returns a null reference.
		/// </summary>
		/// <param name="dc">the data carrier to read from</param>
		/// <param name="applicationNumber">the application number to search for</param>
		/// <param name="companyNumber">the company number to search for</param>
		/// <param name="layerAction">the layer action to search for</param>
		/// <returns></returns>
		public static RFLayer FindRFLayer(DataCarrier dc, int applicationNumber, int companyNumber, LayerAction layerAction)
		{
			RFLayer reval = null;
			// RetrieveLayers already filters by action. The first layer in the returned order that
			// matches both numbers wins.
			IList<RFLayer> rfLayers = dc.RetrieveLayers<RFLayer>( layerAction );
			foreach (RFLayer item in rfLayers)
			{
				if (item.ApplicationNumber == applicationNumber && item.CompanyNumber == companyNumber)
				{
					reval = item;
					break;
				}
			}
			return reval;
		}


		/// <summary>
		/// This method searches for an RF layer with the given layer number and the given 
		/// layer action, if there exists one in the given data carrier, 
		/// otherwise this method returns a null reference.
		/// </summary>
		/// <param name="dc">the data carrier to read from</param>
		/// <param name="layerNumber">the layer number to search for</param>
		/// <param name="layerAction">the layer action to search for</param>
		public static RFLayer FindRFLayer(DataCarrier dc, int layerNumber, LayerAction layerAction)
		{
			RFLayer reval = null;
			// The first layer in the returned order with this number wins, even if several share
			// it.
			IList<RFLayer> rfLayers = dc.RetrieveLayers<RFLayer>( layerAction );
			foreach (RFLayer item in rfLayers)
			{
				if (item.LayerNumber == layerNumber )
				{
					reval = item;
					break;
				}
			}
			return reval;
		}


        /// <summary>
        /// This method searches for an RF layer with the given layer number, 
        /// if there exists one in the given list, 
        /// otherwise this method returns a null reference.
        /// </summary>
        /// <param name="layers">the collection of layers to search in</param>
        /// <param name="layerNumber">the layer number to search for</param>
        private static RFLayer FindLayerByLayerNumber(IList<RFLayer> layers, int layerNumber)
		{
			RFLayer reval = null;
			// Only the first layer with the number is returned, so comparisons see at most one
			// layer per number.
			foreach (RFLayer layer in layers)
			{
				if (layer.LayerNumber == layerNumber)
				{
					reval = layer;
					break;
				}
			}
			return reval;
		}


		/// <summary>
		/// This method returns a collection of layers with the given 
		/// layer number, that are contained in the given list.
		/// </summary>
		/// <param name="layers">the collection of layers to find it in</param>
		/// <param name="layerNumber">the layer number to search for</param>
		public static List<RFLayer> FindLayers(IList<RFLayer> layers, int layerNumber)
		{
			// The result is never null, is empty when nothing matches, and keeps the input order.
			List<RFLayer> reval = new List<RFLayer>(); // return an empty list _IF_ there are no
			foreach (RFLayer layer in layers)
			{
				if (layer.LayerNumber == layerNumber)
				{
					reval.Add( layer );
				}
			}
			return reval;
		}


		/// <summary>
		/// This method returns a collection of layers with the given 
		/// application and company number, that are contained in the given 
		/// list.
		/// </summary>
		/// <param name="layers">the collection of layers to find it in</param>
		/// <param name="applNr">the application number to search for</param>
		/// <param name="compNr">the company number to search for</param>
		public static List<RFLayer> FindLayers(IList<RFLayer> layers, int applNr, int compNr)
		{
			// The result is never null and may hold several layers with the same application and
			// company numbers.
			List<RFLayer> reval = new List<RFLayer>(); // return an empty list _IF_ there are no
			foreach (RFLayer layer in layers)
			{
				if (layer.ApplicationNumber == applNr && layer.CompanyNumber == compNr)
				{
					reval.Add( layer );
				}
			}
			return reval;
		}

		/// <summary>
		/// This method extracts the data carriers chip ID, serial number and LUHN checksum
		/// from the string representation of a data carriers identification number.
		/// If the data carriers identification number contains the LUHN part, the method
		/// sets the out argument <paramref name="luhnNumber"/> up with the corresponding value,
		/// otherwise the LUHN checksum is calculated.
		/// </summary>
		/// <param name="dataCarrierNumber">data carriers identification number as string</param>
		/// <param name="chipId">data carriers chip ID as numeric value</param>
		/// <param name="serialNumber">data carriers serial number as numeric value</param>
		/// <param name="luhnNumber">data carriers LUHN checksum as numeric value</param>
		/// <returns>whether the string provided had been a valid data carrier number</returns>
		[SuppressMessage( "Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "3#" )]
		[SuppressMessage( "Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "2#" )]
		[SuppressMessage( "Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "1#" )]
		[Obsolete( "do not use any more, use 'DataCarrierDescriptor.FromString(string data)' instead!" )]
		public static bool TryParseDataCarrierNumber(string dataCarrierNumber, out uint chipId, out ulong serialNumber, out uint luhnNumber)
		{
			chipId = 0;
			serialNumber = 0;
			luhnNumber = 0;
			// A number in the form "12-345" gets a computed Luhn value, while "12-345-6" takes 6
			// as given. An empty part, as in "12--3", fails to parse.
			string[] numberParts = dataCarrierNumber.Split( new char[] { '-' } );
			if (numberParts.Length < 2 || numberParts.Length > 3)
			{
				return false;
			}
			// TryParse uses the current culture and accepts surrounding white space. When a later
			// part fails, outputs already parsed keep their values; for example "12-x" returns
			// false with chipId set to 12.
			if (!uint.TryParse( numberParts[0], out chipId ))
			{
				return false;
			}
			if (!ulong.TryParse( numberParts[1], out serialNumber ))
			{
				return false;
			}
			if (numberParts.Length == 3)
			{
				if (!uint.TryParse( numberParts[2], out luhnNumber ))
				{
					return false;
				}
			}
			else
			{
				luhnNumber = IdentificationHelper.CalculateLuhnNumber( chipId, serialNumber );
			}
			return true;
		}
		#endregion
	}
}
