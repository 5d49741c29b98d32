/*
 * Money pairs a decimal amount with a Currency and offers arithmetic, comparison, rounding,
 * validation, display formatting and binary serialization; no member assigns the two fields
 * outside a constructor, so every operation returns a new value. Arithmetic operators treat
 * Currency.None as a missing operand. Mismatched real currencies throw ArgumentException in
 * addition, subtraction, Min and comparison. The rounding methods turn the currency's
 * DecimalDigits into a rounding unit, and the formatting methods clone the current culture's
 * NumberFormatInfo and adjust it per currency before applying the "C" format.
 */
using System;
using System.Runtime.Serialization;
using System.Globalization;

namespace TorvoZo.Common.Financial
{
    /// <summary>
    /// Some money abstraction.
    /// </summary>
    [Serializable()]
    public struct Money : ISerializable, IComparable
    {
        private decimal _amount;
        private Currency _currency;

        /// <summary>
        /// Shared result for operations that have no usable currency; its amount is 0.0m and its
        /// currency is Currency.None.
        /// </summary>
        private static readonly Money _zero = new Money( 0.0m, Currency.None );

        public decimal Amount
        {
            get
            {
                return _amount;
            }
        }
        public Currency Currency
        {
            get
            {
                return _currency;
            }
        }
        /// <summary>
        /// Constructor. Throws exception if ISO currency code invalid.
        /// </summary>
        /// <param name="amount"></param>
        /// <param name="currencyCode"></param>
        public Money( decimal amount, string currencyCode )
            : this( amount, new Currency( currencyCode ) )
        {
        }
        
        /// <summary>
        /// Every other public constructor chains to or copies into these two fields; no validation
        /// happens here.
        /// </summary>
        public Money( decimal amount, Currency currency )
        {
            _amount = amount;
            _currency = currency;
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="money"></param>
        public Money( Money money )
        {
            _amount = money.Amount;
            _currency = money.Currency;
        }

        /// <summary>
        /// An amount with no currency gets Currency.None, so arithmetic operators treat it as an
        /// absent operand.
        /// </summary>
        public Money( decimal amount )
            : this( amount, Currency.None )
        {
        }

        [System.Security.Permissions.SecurityPermission( System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true )]
        public void GetObjectData( SerializationInfo info, StreamingContext context )
        {
            if ( info == null )
                throw new ArgumentNullException( "info" );

            // The key names "amount" and "currency" must match those read by the deserialization
            // constructor below.
            info.AddValue( "amount", _amount );
            info.AddValue( "currency", _currency, typeof( Currency ) );
        }

        /// <summary>
        /// Deserializaton constructor
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        [System.Security.Permissions.SecurityPermission( System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true )]
        private Money( SerializationInfo info, StreamingContext context )
        {
            // A stored zero is rebuilt as 0.0, which has scale 1; the value still compares equal
            // to zero.
            if ( info.GetDecimal( "amount" ) == decimal.Zero )
                _amount = new decimal( 0, 0, 0, false, 1 );
            else
                _amount = info.GetDecimal( "amount" );

            // The `as` cast yields null if the stored object is not a Currency, leaving the
            // currency null.
            _currency = info.GetValue( "currency", typeof( Currency ) ) as Currency;
        }

        public static Money Zero
        {
            get
            {
                return _zero;
            }
        }
        public override bool Equals(object obj)
        {
            // If parameter is null return false.
            if ( !( obj is Money ) )
                return false;

            // Delegates to operator==, so equality needs the same currency and numerically equal
            // amounts; 1.0 and 1.00 count as equal.
            return ( this == (Money)obj );
        }
        public static bool operator==( Money money1, Money money2 )
        {
            // Currency is compared with the Currency type's own == operator, which may be
            // reference or overloaded equality.
            return ( ( money1.Currency == money2.Currency ) && ( money1.Amount == money2.Amount ) );
        }

        public static bool operator!=( Money money1, Money money2 )
        {
            return !( money1 == money2 );
        }
        public static Money operator+( Money money1, Money money2 )
        {
            // should ignore if only 1 is zero currency...
            if ((money1._currency == Currency.None) && 
                (money2._currency == Currency.None))
                return Zero;

            // A None operand acts as absent: adding None to 5 in a real currency returns that 5
            // unchanged, and the other amount is dropped.
            if ( money1._currency == Currency.None )
                return money2;

            if ( money2._currency == Currency.None )
                return money1;

            // Only two real, different currencies reach this check.
            if ( money1._currency != money2._currency )
                throw new ArgumentException( "Cannot add monies with different currencies" );

            return new Money( money1._amount + money2._amount, money1._currency );
        }

        public static Money Add( Money money1, Money money2 )
        {
            return money1 + money2;
        }

        public static Money operator-( Money money1, Money money2 )
        {
            // should ignore if only 1 is zero currency...
            if ( ( money1._currency == Currency.None ) &&
                ( money2._currency == Currency.None ) )
                return Zero;

            // None minus 5 in a real currency becomes -5 in that currency through unary negation.
            if ( money1._currency == Currency.None )
                return -money2;

            if ( money2._currency == Currency.None )
                return money1;

            if ( money1._currency != money2._currency )
                throw new ArgumentException( "Cannot subtract monies with different currencies" );

            return new Money( money1._amount - money2._amount, money1._currency );
        }

        public static Money Subtract( Money money1, Money money2 )
        {
            return money1 - money2;
        }

        public static Money operator-( Money money )
        {
            // Negating a None value yields Zero rather than a negated amount.
            if ( money.Currency == Currency.None )
                return Zero;
            return new Money( -money.Amount, money.Currency );
        }

        public static Money operator*( Money money, decimal factor )
        {
            // Multiplying a None value gives Zero whatever the factor.
            if ( money._currency == Currency.None )
                return Zero;

            return new Money( money._amount * factor, money._currency );
        }
        public static Money Multiply( Money money, decimal multiplier )
        {
            return money * multiplier;
        }
        public static Money operator/( Money money, decimal denominator )
        {
            // Unlike the other operators, this checks for a null currency, not for Currency.None.
            if (money.Currency == null)
                return Zero;
			
			// A zero denominator raises InvalidOperationException here instead of the
			// DivideByZeroException that decimal division would raise.
			if (denominator==0.0m)
				throw new InvalidOperationException ("Money division by null !");
            return new Money( money.Amount / denominator, money.Currency );
        }

        public static Money Divide( Money money, decimal denominator )
        {
            return money / denominator;
        }

        public static bool operator<( Money money1, Money money2 )
        {
            // Both relational operators go through CompareTo, so mismatched currencies throw
            // ArgumentException here too.
            return (money1.CompareTo( money2 ) < 0);
        }

        public static bool operator>( Money money1, Money money2 )
        {
            return ( money1.CompareTo( money2 ) > 0 );
        }

        public static Money Negate( Money money )
        {
            return -money;
        }

        public static Money Min( Money money1, Money money2 )
        {
            // Unlike operator+, Min does not skip Currency.None, so a None value against a real
            // currency throws.
            if ( money1._currency != money2._currency )
                throw new ArgumentException( "Cannot compare monies with different currencies" );

            return new Money( Math.Min( money1._amount, money2._amount ), money1._currency );
        }

        #region AmountString and Round Impl

        #region Round
        /// <summary>
        /// Determines the decimal 10^(-digits) value that can be used as the rounding unit for this currency.
        /// Returns 1 if the currency has no decimal digits.
        /// </summary>
        /// <param name="currency"></param>
        /// <returns></returns>
        private static decimal CalculateRoundingPrecision( Currency currency )
        {
            // new decimal(10,0,0,false,1) is 1.0, so a currency with zero digits, or a null
            // currency, rounds to whole units.
            var result = new decimal( 10, 0, 0, false, 1 ); // no decimal digits -> rounds to whole units
            if ( currency != null && currency.DecimalDigits > 0 )
                result = Convert.ToDecimal( Math.Pow( 10, Convert.ToDouble( currency.DecimalDigits * ( -1 ) ) ) );

            return result;
        }
        /// <summary>
        /// Rounding to the nearest value based on currency's ISO 4217 default digits
        /// </summary>
        /// <returns></returns>
        public Money Round()
        {
            // The three parameterless rounding methods differ only in which overload receives the
            // precision from CalculateRoundingPrecision.
            return Round( CalculateRoundingPrecision( Currency ) );
        }
        /// <summary>
        /// Rounding up based on currency's ISO 4217 default digits
        /// </summary>
        /// <returns></returns>
        public Money RoundUp()
        {
            return RoundUp( CalculateRoundingPrecision( Currency ) );
        }
        /// <summary>
        /// Rounding down based on currency's ISO 4217 default digits
        /// </summary>
        /// <returns></returns>
        public Money RoundDown()
        {
            return RoundDown( CalculateRoundingPrecision( Currency ) );
        }
        
        /// <summary>
        /// Rounding to the nearest multiple of the given rounding unit.
        /// </summary>
        /// <param name="roundingUnit">If zero, no rounding takes place.</param>
        /// <returns></returns>
        public Money Round( decimal roundingUnit )
        {
            // A null currency rounds to two decimal places regardless of roundingUnit.
            if ( Currency == null )
                return new Money( Math.Round( Amount, 2 ), Currency );

            decimal result = Amount;

            if ( roundingUnit != decimal.Zero )
                result = Math.Round( Amount / roundingUnit ) * roundingUnit;
            
            return new Money( result, Currency );
        }
        public Money RoundUp( decimal roundingUnit )
        {
            // A null currency rounds up to cents: 1.231 becomes ceiling(123.1) = 124, then 1.24.
            if ( _currency == null )
                return new Money( (decimal)Math.Ceiling( (double)( _amount * 100.0m ) ) / 100.0m, _currency );
            
            // Goes through double for Math.Ceiling; 1.231 with unit 0.05 gives 24.62, ceiling 25,
            // result 1.25. A zero unit throws DivideByZeroException from decimal division.
            return new Money( (decimal)Math.Ceiling( (double)( _amount / roundingUnit ) ) * roundingUnit, _currency );
        }
        public Money RoundDown( decimal roundingUnit )
        {
            // This branch tests Currency.None, not null, and floors to two decimal places.
            if (_currency == Currency.None)
                return new Money( (decimal)Math.Floor( (double)( _amount * 100.0m ) ) / 100.0m, _currency );
            
            // Floors the amount to a multiple of the unit: 1.249 with unit 0.01 gives floor(124.9)
            // = 124, so 1.24.
            return new Money( (decimal)Math.Floor( (double)( _amount / roundingUnit ) ) * roundingUnit, _currency );
        }
        /// <summary>
        /// checks whether amount is rounded to rounding currency accuracy.
        /// </summary>
        /// <returns>true if value's mantissa accuracy is within the rounding precision</returns>
        public bool IsAmountValid()
        {
            bool roundingOk = true;
            bool fractionOk = true;
            // A None currency skips both checks and the amount is reported valid.
            if (_currency != Currency.None)
            {
                if (CalculateRoundingPrecision( _currency ) != 0)
                {
                    // The amount must be a whole number of rounding units: 1.234 / 0.01 = 123.4,
                    // which differs from its long truncation 123, so the amount fails.
                    decimal roundedAmount = _amount / CalculateRoundingPrecision( _currency );
                    roundingOk = (roundedAmount == (long)roundedAmount);
                }

                // if fractionalunit > 0, there is an upper value to the decimal digits...
                if ( _currency.FractionalUnit > 0 )
                     fractionOk = ( _amount % 1.0m < (decimal)_currency.FractionalUnit );

            }

            return roundingOk && fractionOk;
        }
        #endregion Round

        public override int GetHashCode()
        {
            // Combines the same two fields that operator== compares, keeping equal values on equal
            // hash codes.
            return _amount.GetHashCode() ^ _currency.GetHashCode();
        }

        public string AmountString
        {
            get
            {

                // Unknown and None currencies skip number formatting and get a placeholder
                // instead.
                if (_currency != Currency.Unknown && _currency != Currency.None)
                {
                    // NumberFormatInfo.CurrentInfo can be read-only, so the code clones it before
                    // changing any property.
                    var nfi = (NumberFormatInfo) NumberFormatInfo.CurrentInfo.Clone();
                    nfi.CurrencyDecimalDigits = _currency.DecimalDigits;
                    nfi.CurrencySymbol        = string.Empty;
                    // Negative pattern 2 is "$-n" and positive pattern 0 is "$n"; with an empty
                    // symbol these print just "-n" and "n".
                    nfi.CurrencyNegativePattern = 2;
                    nfi.CurrencyPositivePattern = 0;
                    return _amount.ToString( "C", nfi ); // "C" - Use currency format
                }

                var nfin = (NumberFormatInfo)NumberFormatInfo.CurrentInfo.Clone();
                // The placeholder uses the culture's decimal separator, for example "-.--" where
                // the separator is a period.
                return "-" + nfin.NumberDecimalSeparator + "--";
            }
        }


        public override string ToString()
		{
            var nfi = (NumberFormatInfo)NumberFormatInfo.CurrentInfo.Clone();
            // Dereferences the currency, so a null currency throws NullReferenceException here.
            nfi.CurrencyDecimalDigits = _currency.DecimalDigits;
            if (string.IsNullOrEmpty( this.Currency.CurrencySymbol ) )
            {
                nfi.CurrencySymbol = string.Empty;
                nfi.CurrencyNegativePattern = 2;
                nfi.CurrencyPositivePattern = 0;
            }
            else
            {
                nfi.CurrencySymbol = _currency.CurrencySymbol;
                // Pattern 12 is "$ -n" and pattern 2 is "$ n", putting a space between symbol and
                // amount, as in "X -5.00" for a symbol X and two digits.
                nfi.CurrencyNegativePattern = 12;
                nfi.CurrencyPositivePattern = 2;
            }
		    return _amount.ToString("C", nfi); // "C" - Use currency format
		}

        public string ToString( string format )
        {
            // The format's content is never used; any non-empty string gives the same output as
            // ToString(). An empty one gives the ISO code, a space and the invariant amount, like
            // "code 12.50".
            if ( string.IsNullOrEmpty( format ) )
                return _currency.ISOTextCode + " " + _amount.ToString( CultureInfo.InvariantCulture );

            var nfi = (NumberFormatInfo)NumberFormatInfo.CurrentInfo.Clone();
            nfi.CurrencyDecimalDigits = _currency.DecimalDigits;
            if ( string.IsNullOrEmpty( _currency.CurrencySymbol ) )
            {
                nfi.CurrencySymbol = string.Empty;
                nfi.CurrencyNegativePattern = 2;
                nfi.CurrencyPositivePattern = 0;
            }
            else
            {
                nfi.CurrencySymbol = _currency.CurrencySymbol;
                nfi.CurrencyNegativePattern = 12;
                nfi.CurrencyPositivePattern = 2;
            }
            return _amount.ToString( "C", nfi ); // "C" - Use currency format
        }

        public string ToDefaultFormat()
        {
            var nfi = (NumberFormatInfo)NumberFormatInfo.CurrentInfo.Clone();
            nfi.CurrencyDecimalDigits = _currency.DecimalDigits;
            // Only the symbol is set here, so the current culture's own positive and negative
            // patterns decide symbol placement.
            if ( string.IsNullOrEmpty( this.Currency.CurrencySymbol ) )
                nfi.CurrencySymbol = string.Empty;
            else
                nfi.CurrencySymbol = _currency.CurrencySymbol;
                
            return _amount.ToString( "C", nfi ); // "C" - Use currency format
        }

        public string WithCurrencyFormat()
        {
            var nfi = (NumberFormatInfo)NumberFormatInfo.CurrentInfo.Clone();
            nfi.CurrencyDecimalDigits = _currency.DecimalDigits;
            if ( string.IsNullOrEmpty( _currency.CurrencySymbol ) )
                nfi.CurrencySymbol = _currency.ISOTextCode;
            else
                nfi.CurrencySymbol = _currency.CurrencySymbol;

            return _amount.ToString( "C", nfi ); // "C" - Use currency format
        }
        #endregion AmountString and Round Impl

        #region IComparable Members

        public int CompareTo(object obj)
        {
            // A null currency makes this value sort before anything, without inspecting obj.
            if (_currency == null)
                return -1;

            if (obj is Money)
            {
                Money other = (Money) obj;
                // Currencies must match exactly before the amounts are compared.
                if (other.Currency != _currency)
                    throw new ArgumentException("cannot compare monies of different currency !", "obj");

                return _amount.CompareTo(other.Amount);
            }
            else
            {
                // Any non-Money argument, including null, throws rather than returning an
                // ordering.
                throw new ArgumentException("can only compare money objects !", "obj");
            }
        }

        #endregion IComparable Members
    }
}
