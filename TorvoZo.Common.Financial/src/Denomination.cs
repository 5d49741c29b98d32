/*
 * Denomination is an immutable value that pairs a Currency with a nominal amount and a
 * DenominationTypes kind. Parse turns a dash-separated code such as "B-EUR-10" into an instance,
 * and ToString/Code turn it back into that form. Custom ISerializable members write the currency
 * as its ISO text code and the type as its enum name, and the serialization constructor also
 * accepts streams where these are stored as objects. Equality compares all four fields, while the
 * hash leaves out isOldVariant.
 */
namespace TorvoZo.Common.Financial
{
    #region used namespaces

    using System;
    using System.Globalization;
    using System.Security.Permissions;
    using System.Text.RegularExpressions;
    using System.Runtime.Serialization;

    #endregion


    /// <summary>
    ///     Denomination for money is defined by its currency and its nominal value
    /// </summary>
    [Serializable]
    public sealed class Denomination : ISerializable
    {
        #region constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="TorvoZo.Common.Financial.Denomination"/> class.
        /// </summary>
        /// <param name="currencyCode">Currency code.</param>
        /// <param name="nominalValue">Nominal value.</param>
        /// <param name="type">Type.</param>
        public Denomination( string currencyCode, decimal nominalValue, DenominationTypes type ) :
            this(
                new Currency( currencyCode ),
                nominalValue,
                type
            )
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TorvoZo.Common.Financial.Denomination"/> class.
        /// </summary>
        /// <param name="currencyCode">Currency code.</param>
        /// <param name="nominalValue">Nominal value.</param>
        /// <param name="type">Type.</param>
        public Denomination( string currencyCode, decimal nominalValue, DenominationTypes type, bool isOldVariant ) :
            this( new Currency( currencyCode ), nominalValue, type, isOldVariant )
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TorvoZo.Common.Financial.Denomination"/> class.
        /// </summary>
        /// <param name="currency">Currency.</param>
        /// <param name="nominalValue">Nominal value.</param>
        /// <param name="type">Type.</param>
        public Denomination( Currency currency, decimal nominalValue, DenominationTypes type )
        {
            // A null currency is rejected here because ToString, GetObjectData and GetHashCode all
            // dereference it without checks.
            if ( currency == null ) throw new ArgumentNullException( "currency" );

            this.currency = currency;
            this.nominalValue = nominalValue;
            this.type = type;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TorvoZo.Common.Financial.Denomination"/> class.
        /// </summary>
        /// <param name="currency">Currency.</param>
        /// <param name="nominalValue">Nominal value.</param>
        /// <param name="type">Type.</param>
        public Denomination( Currency currency, decimal nominalValue, DenominationTypes type, bool isOldVariant )
        {
            if ( currency == null ) throw new ArgumentNullException( "currency" );

            this.currency = currency;
            this.nominalValue = nominalValue;
            this.type = type;
            this.isOldVariant = isOldVariant;
        }

        #endregion


        #region serialization

        /// <summary>
        /// Initializes a new instance of the <see cref="TorvoZo.Common.Financial.Denomination"/> class.
        /// </summary>
        [SecurityPermission( SecurityAction.Demand, SerializationFormatter = true )]
        Denomination( SerializationInfo info, StreamingContext context )
        {
            // Each field has a fallback for streams written in a different shape. isOldVariant is
            // not stored, so it is false after deserialization.
            try
            {
                try
                {
                    // GetObjectData writes the ISO code as a string under "currencyCode", so this
                    // path handles its own output.
                    string currencyCode = info.GetString( "currencyCode" );
                    currency = new Currency( currencyCode );
                }
                catch ( InvalidCastException )
                {
                    // Reached when "currencyCode" holds something that is not a string. The
                    // Currency is then read as an object under "currency".
                    currency = (Currency)info.GetValue( "currency", typeof( Currency ) );
                }
                catch ( SerializationException )
                {
                    // Reached when the stream has no "currencyCode" entry at all.
                    currency = (Currency)info.GetValue( "currency", typeof( Currency ) );
                }

                hashCode = info.GetInt32( "hashCode" );
                try
                {
                    // If the value was stored as text instead, Convert.ToDecimal parses it with
                    // the current culture.
                    nominalValue = (decimal)info.GetValue( "nominalValue", typeof( decimal ) );
                }
                catch ( InvalidCastException )
                {
                    nominalValue = Convert.ToDecimal( info.GetString( "nominalValue" ) );
                }

                try
                {
                    // The type is normally its enum name, such as "Coin", as written by
                    // GetObjectData. Otherwise it is read back as an enum value.
                    type = (DenominationTypes)Enum.Parse( typeof ( DenominationTypes ), info.GetString( "type" ) );
                }
                catch ( InvalidCastException )
                {
                    type = (DenominationTypes)info.GetValue( "type", typeof( DenominationTypes ) );
                }
            }
            catch ( Exception )
            {
                throw;
            }
        }

        /// <summary>
        /// Gets the data of the object.
        /// </summary>
        /// <param name="info">Serialization info.</param>
        /// <param name="context">Streaming context.</param>
        [SecurityPermission( SecurityAction.Demand, SerializationFormatter = true )]
        public void GetObjectData( SerializationInfo info, StreamingContext context )
        {
            if ( info == null ) throw new ArgumentNullException( "info" );

            // The currency is stored as its code rather than as an object, and the type as its
            // name, so the first branch of each read in the serialization constructor applies.
            info.AddValue( "currencyCode", currency.ISOTextCode );
            // hashCode is written back unchanged, so whatever value was read in survives a round
            // trip.
            info.AddValue( "hashCode", hashCode );
            info.AddValue( "nominalValue", nominalValue, typeof( decimal ) );
            info.AddValue( "type", type.ToString() );
        }

        #endregion


        #region parse

        /// <summary>
        /// A null s makes Regex.Match throw ArgumentNullException. Group 1 is the kind letter,
        /// group 2 the currency code and group 3 the amount.
        /// </summary>
        public static Denomination Parse( string s )
        {
            var match = denominationRegex.Match( s );
            if ( !match.Success )
                throw new FormatException( String.Format( CultureInfo.InvariantCulture,
                    "<{0}> does not match the required pattern <{1}> for a valid denomination string.",
                    s, DenominationPattern ) );

            var dt = DenominationTypes.None;
            // "N" matches no case and leaves the type as None.
            switch ( match.Groups[1].ToString() )
            {
                case "B":
                    dt = DenominationTypes.Banknote;
                    break;

                case "C":
                    dt = DenominationTypes.Coin;
                    break;

                case "T":
                    dt = DenominationTypes.Token;
                    break;
            }

            // The amount is parsed with the invariant culture, so the dot is the separator. Group
            // 3 can match several dot sections such as "1.2.3", and decimal.Parse then throws
            // FormatException.
            return new Denomination(
                match.Groups[2].ToString(),
                decimal.Parse( match.Groups[3].ToString(), CultureInfo.InvariantCulture ),
                dt );
        }

        #endregion


        #region convert

        /// <summary>
        /// PCS denomination string
        /// </summary>
        public string Code
        {
            get { return ToString(); }
        }

        public override string ToString()
        {
            string format;
            // decimal.GetBits()[3] holds the scale in bits 16–23, so on little-endian platforms
            // byte 2 is the number of stored decimal places. For 0.125m the scale is 3, giving
            // "0.125". For 10m the scale is 0, giving "10.00".
            if ( System.BitConverter.GetBytes( decimal.GetBits( NominalValue )[3] )[2] == 3 )
                format = "{0}-{1}-{2,5:0.000}";
            else
                format = "{0}-{1}-{2,4:0.00}";

            // The first character of the type's name becomes the leading letter: 'C', 'B', 'T' or
            // 'N'. The widths only pad short amounts with leading spaces.
            return String.Format( CultureInfo.InvariantCulture,
                format.ToString(),
                type.ToString()[0], currency.ISOTextCode, nominalValue );
        }

        #endregion


        #region equality

        public static bool operator ==( Denomination denomination1, Denomination denomination2 )
        {
            // Object.Equals deals with nulls and identical references before calling the virtual
            // Equals, so comparing two null denominations yields true.
            return Object.Equals( denomination1, denomination2 );
        }

        public static bool operator !=( Denomination denomination1, Denomination denomination2 )
        {
            return !Object.Equals( denomination1, denomination2 );
        }

        public override bool Equals( object obj )
        {
            var other = obj as Denomination;
            if ( other == null )
                return false;

            return this.Equals( other );
        }

        /// <summary>
        /// Unlike GetHashCode, this also compares isOldVariant. Two instances that differ only in
        /// that flag are unequal but hash alike, which is still consistent.
        /// </summary>
        public bool Equals( Denomination denomination )
        {
            if ( denomination == null )
                return false;

            // This uses Currency's own != operator.
            if ( this.currency != denomination.currency )
                return false;
            if ( this.nominalValue != denomination.nominalValue )
                return false;
            if ( this.type != denomination.type )
                return false;
            if ( this.isOldVariant != denomination.isOldVariant )
                return false;

            return true;
        }


        public override int GetHashCode()
        {
            // XOR combines the hashes of the three fields that Equals always compares.
            return currency.GetHashCode() ^ nominalValue.GetHashCode() ^ type.GetHashCode();
        }

        #endregion


        #region fields

        /// <summary>
        /// The values are bit flags, so kinds can be combined. Any is Coin|Banknote (3) and does
        /// not include Token.
        /// </summary>
        [Serializable]
        [Flags]
        public enum DenominationTypes
        {
            None = 0x00,
            /// <summary>
            /// Denomination is a physical currency - a coin.
            /// </summary>
            Coin = 0x01,
            /// <summary>
            /// Denomination is a physical currency - a banknote.
            /// </summary>
            Banknote = 0x02,
            Any = Coin | Banknote,
            /// <summary>
            /// Denomination is intended for internal use only - no actual currency.
            /// </summary>
            Token = 0x04
        };

        #endregion


        #region constants

        /// <summary>
        /// The letter is one of N, C, B or T. The currency is either three capital letters or an
        /// underscore followed by two. The amount is digits, optionally followed by dot-and-digits
        /// sections.
        /// </summary>
        public const string DenominationPattern = @"^([NCBT])-(_[A-Z]{2}|[A-Z]{3})-(\d+(\.\d*)*)$";

        #endregion


        #region static predefined denominations

        /// <summary>
        /// Every predefined instance has a zero nominal value and differs only in its currency and
        /// kind.
        /// </summary>
        public static readonly Denomination Any = new Denomination( Currency.Any, decimal.Zero, DenominationTypes.Any );
        public static readonly Denomination None = new Denomination( Currency.None, decimal.Zero, DenominationTypes.None );
        public static readonly Denomination Unknown = new Denomination( Currency.Unknown, decimal.Zero, DenominationTypes.None );
        public static readonly Denomination UnknownCoin = new Denomination( Currency.Unknown, decimal.Zero, DenominationTypes.Coin );
        public static readonly Denomination UnknownNote = new Denomination( Currency.Unknown, decimal.Zero, DenominationTypes.Banknote );

        #endregion


        #region private

        /// <summary>
        /// This field is only read and written during serialization.
        /// </summary>
        int hashCode; // hier nur wegen Backward-Kompatibilitaet

        Currency currency;
        decimal nominalValue;
        DenominationTypes type;

        [NonSerialized]
        bool isOldVariant;

        // denomination string
        private static readonly Regex denominationRegex =
            new Regex( Denomination.DenominationPattern );

        #endregion


        #region public

        public Currency Currency
        {
            get { return currency; }
        }

        public decimal NominalValue
        {
            get { return nominalValue; }
        }

        public DenominationTypes Type
        {
            get { return type; }
        }

        public bool IsOldVariant
        {
            get { return isOldVariant; }
        }

        #endregion
    }
}
