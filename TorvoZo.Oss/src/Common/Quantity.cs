using System;
using System.Diagnostics;
using System.Globalization;

namespace TorvoZo.Oss.Common
{
    /// <summary>
    /// A Quantity represents any quantity of a physical but also of a logical measurable object.
    /// It owns a <see cref="QuantityUnit"/>. See the SI base unit relationship for the QuantityUnit
    /// models: http://physics.nist.gov/cuu/Units/checklist.html
    ///
    /// <para>
    /// The quantity is immutable after instantiation through the class constructor. Operations on an instance will
    /// return a new instance of the total carrying the result of the operation.
    /// </para>
    /// </summary>
    /// <remarks>
    /// Quantities of different units are converted to the unit of the left operand by
    /// <see cref="QuantityUnit.Convert(Quantity, QuantityUnit)"/> before they are compared or combined.
    /// </remarks>
    [Serializable]
    [DebuggerDisplay("{Number} {QuantityUnit.UnitName}")]
    public struct Quantity : IComparable
    {
        private decimal number;
        private QuantityUnit quantityUnit;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="number">The number of the quantity to construct.</param>
        /// <param name="quantityUnit">The unit of the quantity to construct.</param>
        /// <exception cref="ArgumentNullException">Is thrown when quantityUnit is null.</exception>
        public Quantity(decimal number, QuantityUnit quantityUnit)
        {
            if (quantityUnit == null)
            {
                throw new ArgumentNullException("quantityUnit");
            }

            this.number = number;
            this.quantityUnit = quantityUnit;
        }

        /// <summary>
        /// Constructor for a certain rather unit-less placeholder
        /// with the unit set to null.
        /// </summary>
        /// <param name="number">The number of the quantity to construct.</param>
        private Quantity(decimal number)
        {
            this.number = number;
            // Only Zero uses this constructor. The null unit marks it as unit-less, and every
            // operator treats a null unit as a special case.
            this.quantityUnit = null;
        }

        /// <summary>
        /// Gets the number of the quantity.
        /// </summary>
        public decimal Number
        {
            get { return number; }
        }

        /// <summary>
        /// Gets the QuantityUnit of the quantity.
        /// In the case the quantity has been constructed 
        /// with the constructor <see cref="Quantity(decimal)"/> the property returns null.
        /// </summary>
        public QuantityUnit QuantityUnit
        {
            get
            {
                return quantityUnit;
            }
        }

        #region Statics

        #region Construction

        /// <summary>
        /// Gets a unit-less zero <see cref="Quantity"/>.
        /// </summary>
        public static Quantity Zero
        {
            get
            {
                return new Quantity(Decimal.Zero);
            }
        }
        #endregion

        #endregion

        #region ToString

        /// <summary>
        /// Represents the ToString-method with a standard formatter.
        /// The string representation of the quantity, in the form of "{number} {unit}".
        /// </summary>
        /// <returns>The string representation of the quantity.</returns>
        public override String ToString()
        {
            if (this.quantityUnit == null) return "null";
            else return ToString("N") + " " + ToString("U");
        }

        /// <summary>
        /// Represents the ToString-method with a customized formatter.
        /// <list type="tag">
        /// <listheader>
        /// handled formats:
        /// </listheader>
        /// <item><description>N: the number of the quantity as an integer
        /// </description></item>
        /// <item><description>U: the name of the unit, singular for a number of one, otherwise plural
        /// </description></item>
        /// </list>
        /// </summary>
        /// <param name="format">a string representing the formatter of the ToString method.</param>
        /// <returns>The string representation of the quantity.</returns>
        /// <example>
        /// Quantity q = new Quantity(100000, QuantityUnit.ItemQuantityUnit);
        /// string s1 = q.ToString("N"); // &quot;100000&quot;
        /// </example>
        /// <exception cref="ArgumentOutOfRangeException">Is thrown when the format for the quantity is unknown.</exception>
        public String ToString(String format)
        {
            if (format == "N")
            {
                // The fraction is dropped toward zero, so 2.7 prints as "2".
                return Decimal.Truncate(number).ToString("0", NumberFormatInfo.CurrentInfo);
            }
            else if (format == "U")
            {
                if (this.quantityUnit == null) return "null";
                else if (this.Number == 1)
                {
                    if (this.QuantityUnit == QuantityUnit.ItemQuantityUnit)
                        return "item";
                    else if (this.QuantityUnit == QuantityUnit.MillisecondQuantityUnit)
                        return "millisecond";
                    else if (this.QuantityUnit == QuantityUnit.SecondQuantityUnit)
                        return "second";
                    else if (this.QuantityUnit == QuantityUnit.MinuteQuantityUnit)
                        return "minute";
                    else if (this.QuantityUnit == QuantityUnit.HourQuantityUnit)
                        return "hour";
                    else if (this.QuantityUnit == QuantityUnit.DayQuantityUnit)
                        return "day";
                    else if (this.QuantityUnit == QuantityUnit.WeekQuantityUnit)
                        return "week";
                    else if (this.QuantityUnit == QuantityUnit.MonthQuantityUnit)
                        return "month";
                    else if (this.QuantityUnit == QuantityUnit.YearQuantityUnit)
                        return "year";
                    else if (this.QuantityUnit == QuantityUnit.PointQuantityUnit)
                        return "point";
                    else if (this.QuantityUnit == QuantityUnit.ValuePursePointQuantityUnit)
                        return "valuepurse point";
                    else if (this.QuantityUnit == QuantityUnit.SeasonQuantityUnit)
                        return "season";
                    else if (this.QuantityUnit == QuantityUnit.UsageQuantityUnit)
                        return "x";
                    else
                        return this.QuantityUnit.UnitName;
                }
                else
                {
                    if (this.QuantityUnit == QuantityUnit.ItemQuantityUnit)
                        return "items";
                    else if (this.QuantityUnit == QuantityUnit.MillisecondQuantityUnit)
                        return "milliseconds";
                    else if (this.QuantityUnit == QuantityUnit.SecondQuantityUnit)
                        return "seconds";
                    else if (this.QuantityUnit == QuantityUnit.MinuteQuantityUnit)
                        return "minutes";
                    else if (this.QuantityUnit == QuantityUnit.HourQuantityUnit)
                        return "hours";
                    else if (this.QuantityUnit == QuantityUnit.DayQuantityUnit)
                        return "days";
                    else if (this.QuantityUnit == QuantityUnit.WeekQuantityUnit)
                        return "weeks";
                    else if (this.QuantityUnit == QuantityUnit.MonthQuantityUnit)
                        return "months";
                    else if (this.QuantityUnit == QuantityUnit.YearQuantityUnit)
                        return "years";
                    else if (this.QuantityUnit == QuantityUnit.PointQuantityUnit)
                        return "points";
                    else if (this.QuantityUnit == QuantityUnit.ValuePursePointQuantityUnit)
                        return "valuepurse points";
                    else if (this.QuantityUnit == QuantityUnit.SeasonQuantityUnit)
                        return "seasons";
                    else if (this.QuantityUnit == QuantityUnit.UsageQuantityUnit)
                        return "x";
                    else
                        return this.QuantityUnit.UnitName;
                }
            }
            else
            {
                throw new ArgumentOutOfRangeException("format", "unknown formatter: " + format);
            }
        }
        #endregion

        #region Object Methods

        /// <summary>
        ///  Determines whether the specified Object is equal to the current Object.
        /// </summary>
        /// <param name="obj">an Object to compare with the current Object.</param>
        /// <returns>Returns true if the specified Object is equal to the current Object; otherwise, false.</returns>
        public override bool Equals(System.Object obj)
        {
            return obj is Quantity && this == (Quantity)obj;
        }
        #endregion

        #region Relational Operators

        /// <summary>
        /// "==" operator.
        /// </summary>
        /// <param name="quantity1">the first quantity left of the operator.</param>
        /// <param name="quantity2">the second quantity right of the operator.</param>
        /// <returns>True if both quantities are equal.</returns>
        public static bool operator ==(Quantity quantity1, Quantity quantity2)
        {
            // Units are compared by reference, which is equal when both are null. A unit-less
            // quantity equals only another unit-less quantity with the same number, so Zero is not
            // equal to 0 days.
            if (quantity1.QuantityUnit == quantity2.QuantityUnit)
            {
                return quantity1.Number == quantity2.Number;
            }
            else if (quantity1.QuantityUnit == null || quantity2.QuantityUnit == null)
            {
                return false;
            }
            else if (QuantityUnit.Convert(quantity2, quantity1.QuantityUnit).Number == quantity1.Number)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// &lt; operator.
        /// </summary>
        /// <param name="quantity1">the first quantity left of the operator.</param>
        /// <param name="quantity2">the second quantity right of the operator.</param>
        /// <returns>True if the first quantity is less than the second quantity.</returns>
        public static bool operator <(Quantity quantity1, Quantity quantity2)
        {
            if (quantity1.QuantityUnit == quantity2.QuantityUnit)
            {
                return quantity1.Number < quantity2.Number;
            }
            else if (quantity1.QuantityUnit == null)
            {
                return quantity1.Number < quantity2.Number;
            }
            else if (quantity2.QuantityUnit == null)
            {
                return quantity1.Number < quantity2.Number;
            }
            else if (quantity1.Number < QuantityUnit.Convert(quantity2, quantity1.QuantityUnit).Number)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// &gt; operator.
        /// </summary>
        /// <param name="quantity1">the first quantity left of the operator.</param>
        /// <param name="quantity2">the second quantity right of the operator.</param>
        /// <returns>True if the first quantity is greater than the second quantity.</returns>
        public static bool operator >(Quantity quantity1, Quantity quantity2)
        {
            if (quantity1.QuantityUnit == quantity2.QuantityUnit)
            {
                return quantity1.Number > quantity2.Number;
            }
            else if (quantity1.QuantityUnit == null)
            {
                return quantity1.Number > quantity2.Number;
            }
            else if (quantity2.QuantityUnit == null)
            {
                return quantity1.Number > quantity2.Number;
            }
            else if (quantity1.Number > QuantityUnit.Convert(quantity2, quantity1.QuantityUnit).Number)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// &lt;= operator.
        /// </summary>
        /// <param name="quantity1">the first quantity left of the operator.</param>
        /// <param name="quantity2">the second quantity right of the operator.</param>
        /// <returns>True if the first quantity is less than or equal the second quantity.</returns>
        public static bool operator <=(Quantity quantity1, Quantity quantity2)
        {
            if (quantity1.QuantityUnit == quantity2.QuantityUnit)
            {
                return quantity1.Number <= quantity2.Number;
            }
            else if (quantity1.QuantityUnit == null)
            {
                return true;
            }
            else if (quantity2.QuantityUnit == null)
            {
                return false;
            }
            else if (quantity1.Number <= QuantityUnit.Convert(quantity2, quantity1.QuantityUnit).Number)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// &gt;= operator.
        /// </summary>
        /// <param name="quantity1">the first quantity left of the operator.</param>
        /// <param name="quantity2">the second quantity right of the operator.</param>
        /// <returns>True if the first quantity is greater than or equal the second quantity.</returns>
        public static bool operator >=(Quantity quantity1, Quantity quantity2)
        {
            if (quantity1.QuantityUnit == quantity2.QuantityUnit)
            {
                return quantity1.Number >= quantity2.Number;
            }
            else if (quantity1.QuantityUnit == null)
            {
                return false;
            }
            else if (quantity2.QuantityUnit == null)
            {
                return true;
            }
            else if (quantity1.Number >= QuantityUnit.Convert(quantity2, quantity1.QuantityUnit).Number)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// !=-Operator.
        /// </summary>
        /// <param name="quantity1">the first quantity left of the operator.</param>
        /// <param name="quantity2">the first quantity right of the operator.</param>
        /// <returns>True if the first quantity is purely not equal to the second quantity.</returns>
        public static bool operator !=(Quantity quantity1, Quantity quantity2)
        {
            return !(quantity1 == quantity2);
        }
        #endregion

        #region Numeric Operators

        /// <summary>
        /// The addition, a binary operator.
        /// If the object resides on the left hand side of the operator (the 'first'),
        /// its unit takes precedence. If the other object right of the operator (the 'second') 
        /// has another quitnet kind of quantity unit its quantity will be converted.
        /// </summary>
        /// <param name="quantity1">an object left of the '+' addition sign operator.</param>
        /// <param name="quantity2">an object right of the '+' addition sign operator.</param>
        /// <returns>The result from the addition of both quantities.</returns>
        public static Quantity operator +(Quantity quantity1, Quantity quantity2)
        {
            // Zero acts as the identity element: a unit-less operand on either side returns the
            // other operand unchanged.
            if (quantity1.quantityUnit == null) return quantity2;
            if (quantity2.quantityUnit == null) return quantity1;
            return new Quantity(quantity1.Number + QuantityUnit.Convert(quantity2, quantity1.QuantityUnit).Number, quantity1.QuantityUnit);
        }

        /// <summary>
        /// Addition of two Quantities.
        /// </summary>
        /// <param name="quantity1">The first Quantity to add.</param>
        /// <param name="quantity2">The second Quantity to add.</param>
        /// <returns>The total of a addition between the two quantities.</returns>
        /// <seealso cref="Quantity.operator +(Quantity, Quantity)">Operator '+' for the addition.</seealso>
        public static Quantity Add(Quantity quantity1, Quantity quantity2)
        {
            return quantity1 + quantity2;
        }

        /// <summary>
        /// The binary subtraction operator.
        /// If the object resides on the left hand side of the operator (the 'first'),
        /// its unit takes precedence. If the other object right of the operator (the 'second') 
        /// has another quitnet kind of quantity unit its quantity will be converted.
        /// </summary>
        /// <param name="quantity1">
        /// an object left of the '-' subtraction sign operator.
        /// The one given will be subtracted from.
        /// </param>
        /// <param name="quantity2">
        /// an object right of the '-' subtraction sign operator. 
        /// The one given will subtract.
        /// </param>
        /// <returns>The difference of both quantities.</returns>
        public static Quantity operator -(Quantity quantity1, Quantity quantity2)
        {
            // Zero - q gives -q, which keeps q's unit.
            if (quantity1.quantityUnit == null) return -quantity2;
            if (quantity2.quantityUnit == null) return quantity1;
            return new Quantity(quantity1.Number - QuantityUnit.Convert(quantity2, quantity1.QuantityUnit).Number, quantity1.QuantityUnit);
        }

        /// <summary>
        /// Subtraction of two Quantities.
        /// </summary>
        /// <param name="quantity1">The minuend of the subtraction.</param>
        /// <param name="quantity2">The subtrahend of the subtraction.</param>
        /// <returns>The difference between the two quantities.</returns>
        /// <seealso cref="Quantity.operator -(Quantity, Quantity)">Operator '-' for the subtraction.</seealso>
        public static Quantity Subtract(Quantity quantity1, Quantity quantity2)
        {
            return quantity1 - quantity2;
        }

        /// <summary>
        /// The unary negation operator.
        /// </summary>
        /// <param name="quantity">
        /// an object right of the '-' subtraction sign operator, 
        /// with the negated result of itself.
        /// </param>
        /// <returns>The negated quantity.</returns>
        public static Quantity operator -(Quantity quantity)
        {
            // Zero is returned for a unit-less value. A zero with a unit is not equal to Zero and
            // is negated as usual.
            if (quantity == Zero) return Zero;
            return new Quantity(quantity.Number * -1, quantity.quantityUnit);
        }

        /// <summary>
        /// Sign inversion.
        /// </summary>
        /// <param name="quantity">an object right of the '-' subtraction sign operator.</param>
        /// <returns>The result from the sign inversion.</returns>
        /// <seealso cref="Quantity.operator -(Quantity)">Operator '-' for the unary minus.</seealso>
        public static Quantity Negate(Quantity quantity)
        {
            return -quantity;
        }

        /// <summary>
        /// The binary multiplication operator.
        /// If the object resides on the left hand side of the operator (the 'first'),
        /// its unit takes precedence. If the other object right of the operator (the 'second') 
        /// has another quitnet kind of quantity unit its quantity will be converted.
        /// </summary>
        /// <param name="quantity1">an object left of the '*' multiplication sign operator.</param>
        /// <param name="quantity2">an object right of the '*' multiplication sign operator.</param>
        /// <returns>The result from the multiplication of both quantities.</returns>
        public static Quantity operator *(Quantity quantity1, Quantity quantity2)
        {
            // A unit-less operand makes the product Zero, not a number. The result keeps only the
            // unit of the left operand, with no squared unit.
            if (quantity1.quantityUnit == null || quantity2.quantityUnit == null) return Zero;
            return new Quantity(quantity1.Number * QuantityUnit.Convert(quantity2, quantity1.QuantityUnit).Number, quantity1.QuantityUnit);
        }

        /// <summary>
        /// Multiplication of two Quantities.
        /// </summary>
        /// <param name="quantity1">The first Quantity to multiply.</param>
        /// <param name="quantity2">The second Quantity to multiply.</param>
        /// <returns>The product/ factor from the multiplication of the two quantities.</returns>
        /// <seealso cref="Quantity.operator *(Quantity, Quantity)">Operator '*' for the multiplication.</seealso>
        public static Quantity Multiply(Quantity quantity1, Quantity quantity2)
        {
            return quantity1 * quantity2;
        }

        /// <summary>
        /// The binary divide operator. 
        /// Quantities with <see cref="QuantityUnit"/> equal to null can't be used as a numerator.
        /// </summary>
        /// <param name="quantity1">The left argument of the division i.e. the numerator.</param>
        /// <param name="quantity2">The right argument of the division i.e. the denominator.</param>
        /// <returns>The quotient from the division.</returns>
        /// <exception cref="ArgumentException">
        /// Is thrown when the <see cref="QuantityUnit"/> of the first Quantity <paramref name="quantity1"/> is null.
        /// </exception>
        public static Quantity operator /(Quantity quantity1, Quantity quantity2)
        {
            if (quantity1.quantityUnit == null)
            {
                throw new ArgumentException("Quantities with unit = null can't be divided!", "quantity1");
            }
            // A unit-less denominator, or one that converts to zero, is passed on to Convert or
            // the decimal division, which throws there.
            return new Quantity(quantity1.Number / QuantityUnit.Convert(quantity2, quantity1.QuantityUnit).Number, quantity1.QuantityUnit);
        }

        /// <summary>
        /// Division of two Quantities.
        /// </summary>
        /// <param name="quantity1">The numerator of the division.</param>
        /// <param name="quantity2">The denominator of the division.</param>
        /// <returns>The quotient of the two quantities.</returns>
        /// <seealso cref="Quantity.operator /(Quantity, Quantity)">Operator '/' for the division.</seealso>
        public static Quantity Divide(Quantity quantity1, Quantity quantity2)
        {
            return quantity1 / quantity2;
        }
        #endregion

        #region Hash Code

        public override int GetHashCode()
        {
            // The number in the unit's base unit, so values equal after conversion, such as 1 day
            // and 24 hours, hash alike.
            return quantityUnit == null ? number.GetHashCode() : (number / quantityUnit.Factor).GetHashCode();
        }
        #endregion

        #region IComparable Members


        /// <summary>
        /// Compares the two instances.
        /// Quantities of different units are converted before comparison.
        /// </summary>
        /// <param name="obj">
        /// Value to compare with current instance.
        /// </param>
        /// <returns>Returns 0 if this instance equals <paramref name="obj"/>; a negative value if this instances is less than <paramref name="obj"/> or <paramref name="obj"/> is not a Quantity; otherwise a positive value.</returns>
        public int CompareTo(object obj)
        {
            // Anything that is not a Quantity, null included, compares as smaller rather than
            // throwing, unlike Price.CompareTo.
            if (!(obj is Quantity)) return -1;
            Quantity q = (Quantity)obj;
            if (this < q) return -1;
            if (this > q) return 1;
            return 0;
        }

        #endregion
    }
}
