#region Using Directives
using System;
#endregion

namespace TorvoZo.Oss.Common
{
	/// <summary>
    /// Represents a quantity-unit which allow to get a factor depending on a base quantity
	/// </summary>
	[Serializable]
	public class QuantityUnit
	{
		/// <summary>
		/// static predefined units
		/// </summary>
		#region static QuantityBaseUnit
        [NonSerialized]
        static QuantityUnit itemQuantityUnit;
        [NonSerialized]
        static QuantityUnit pointQuantityUnit;
        [NonSerialized]
        static QuantityUnit valuePursePointQuantityUnit;
        [NonSerialized]
        static QuantityUnit usageQuantityUnit;
        [NonSerialized]
        static QuantityUnit millisecondQuantityUnit;
        [NonSerialized]
        static QuantityUnit secondQuantityUnit;
        [NonSerialized]
        static QuantityUnit minuteQuantityUnit;
        [NonSerialized]
        static QuantityUnit seasonQuantityUnit;
        [NonSerialized]
        static QuantityUnit hourQuantityUnit;
        [NonSerialized]
        static QuantityUnit dayQuantityUnit;
        [NonSerialized]
        static QuantityUnit weekQuantityUnit;
        [NonSerialized]
        static QuantityUnit monthQuantityUnit;
        [NonSerialized]
        static QuantityUnit yearQuantityUnit;
		#endregion

		#region static constructor
		/// <summary>
		/// The order below matters. Each property reads its static field, so a base unit must be
		/// assigned before any unit built on it. Otherwise the cast yields null, and the unit gets
		/// no base unit and is never registered. The cast throws InvalidCastException if the
		/// property holds a plain QuantityUnit.
		/// </summary>
		static QuantityUnit()
		{
            pointQuantityUnit = new QuantityBaseUnit("point", Type.Point);

            usageQuantityUnit = new QuantityBaseUnit("usage", QuantityUnit.Type.Usage);

            weekQuantityUnit = new QuantityBaseUnit("week", Type.Time);

            itemQuantityUnit = new QuantityBaseUnit("item", Type.Item);

			valuePursePointQuantityUnit = new QuantityBaseUnit("VP", Type.ValuePursePoint);

            monthQuantityUnit = new QuantityBaseUnit("month", Type.Time);

			seasonQuantityUnit = new QuantityBaseUnit("season", Type.Time);

            // Factor is how many of this unit make one base unit: 7 × 24 × 60 × 60 × 1000 =
            // 604800000 milliseconds per week.
            millisecondQuantityUnit = new QuantityUnit("ms", (QuantityBaseUnit)QuantityUnit.WeekQuantityUnit, 604800000.0000M, Type.Time);

			secondQuantityUnit = new QuantityUnit("second", (QuantityBaseUnit)QuantityUnit.WeekQuantityUnit, 604800.0000M, Type.Time);

			minuteQuantityUnit = new QuantityUnit("minute", (QuantityBaseUnit)QuantityUnit.WeekQuantityUnit, 10080.000M, Type.Time);			

			hourQuantityUnit = new QuantityUnit("hour", (QuantityBaseUnit)QuantityUnit.WeekQuantityUnit, 168.00M, Type.Time);

			// One week is 7 days, so 2 days in hours is 2 × 168 / 7 = 48.
			dayQuantityUnit = new QuantityUnit("day", (QuantityBaseUnit)QuantityUnit.WeekQuantityUnit, 7.0M, Type.Time);

			// Year hangs off month, not week, so year and day have different base units.
			yearQuantityUnit = new QuantityUnit("year", (QuantityBaseUnit)QuantityUnit.MonthQuantityUnit, 1.0M / 12.0M, Type.Time);
		}
		#endregion       


     

		/// <summary>
		/// initializes a new instance of the QuantityUnit class
		/// </summary>
		/// <param name="unitName"></param>
		/// <param name="unitType"></param>
		public QuantityUnit(string unitName, QuantityUnit.Type unitType)
            : this(unitName, null, 1, unitType)
		{
		}

		/// <summary>
		/// initializes a new instance of the QuantityUnit class based on a base unit
		/// </summary>
		/// <param name="unitName"></param>
		/// <param name="baseUnit"></param>
		/// <param name="factor"></param>
		/// <param name="unitType"></param>
		public QuantityUnit(string unitName, QuantityBaseUnit baseUnit, decimal factor, QuantityUnit.Type unitType)
		{
			this.unitName = unitName;
			this.baseUnit = baseUnit;
			this.factor = factor;
			this.unitType = unitType;

			// A unit with a null base unit is not registered with any base unit.
			if (baseUnit != null)
			{
				// Registers this with the base unit before any subclass constructor body has run.
				this.baseUnit.AddUnit(this);
			}
		}

		/// <summary>
		/// The constructors overwrite this, so a null name passed in stays null.
		/// </summary>
		string unitName = "";
		/// <summary>
		/// returns some information about this quantity unit
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return this.unitName;
		}

		QuantityUnit.Type unitType;
		QuantityBaseUnit baseUnit;
		decimal factor;
		/// <summary>
		/// Fixed at 3; nothing shown here changes it.
		/// </summary>
		private int decimalPoints = 3;


		#region predefined QuantityUnits

		/// <summary>
		/// predefined quantity-unit
		/// </summary>
		public static QuantityUnit ItemQuantityUnit
		{
			get
			{
				return itemQuantityUnit;
			}
        }

        /// <summary>
        /// predefined quantity-unit
        /// </summary>
        public static QuantityUnit PointQuantityUnit
        {
            get
            {
                return pointQuantityUnit;
            }
        }


		/// <summary>
		/// predefined quantity-unit
		/// </summary>
		public static QuantityUnit ValuePursePointQuantityUnit
		{
			get
			{
				return valuePursePointQuantityUnit;
			}
		}



		/// <summary>
		/// predefined quantity-unit
		/// </summary>
		public static QuantityUnit UsageQuantityUnit
		{
			get
			{
                return usageQuantityUnit;
			}
		}

		/// <summary>
		/// predefined quantity-unit
		/// </summary>
		public static QuantityUnit MillisecondQuantityUnit
		{
			get
			{
                return millisecondQuantityUnit;
			}
		}

		/// <summary>
		/// predefined quantity-unit
		/// </summary>
		public static QuantityUnit SecondQuantityUnit
		{
			get
			{
				return secondQuantityUnit;
			}
		}


		/// <summary>
		/// predefined quantity-unit
		/// </summary>
		public static QuantityUnit MinuteQuantityUnit
		{
			get
			{
				return minuteQuantityUnit;
			}
		}

		
		/// <summary>
		/// predefined quantity-unit
		/// </summary>
		public static QuantityUnit SeasonQuantityUnit
		{
			get
			{
				return seasonQuantityUnit;
			}
		}


		/// <summary>
		/// predefined quantity-unit
		/// </summary>
		public static QuantityUnit HourQuantityUnit
		{
			get
			{
				return hourQuantityUnit;
			}
		}


		/// <summary>
		/// predefined quantity-unit
		/// </summary>
		public static QuantityUnit DayQuantityUnit
		{
			get
			{
				return dayQuantityUnit;
			}
		}

		/// <summary>
		/// predefined quantity-unit
		/// </summary>
		public static QuantityUnit WeekQuantityUnit
		{
			get
			{
				return weekQuantityUnit;
			}
		}


		/// <summary>
		/// predefined quantity-unit
		/// </summary>
		public static QuantityUnit MonthQuantityUnit
		{
			get
			{
				return monthQuantityUnit;
			}
		}


		/// <summary>
		/// predefined quantity-unit
		/// </summary>
		public static QuantityUnit YearQuantityUnit
		{
			get
			{
				return yearQuantityUnit;
			}
		}
		#endregion

		#region public properties

		/// <summary>
		/// returns the Quantity-name of this QuantityUnit
		/// </summary>
		public string UnitName
		{
			get
			{
				return this.unitName;
			}
		}

		/// <summary>
		/// returns the type of this Quantity
		/// </summary>
		public QuantityUnit.Type UnitType
		{
			get
			{
				return this.unitType;
			}
		}

		/// <summary>
		/// returns the basic-quantity which is the basis of this unit
		/// </summary>
		public QuantityBaseUnit BaseUnit
		{
			get
			{
				return this.baseUnit;
			}
			protected set
			{
                // Rejected so that a unit that already has a base unit is never left without one.
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }

                // Detach from the old base unit first, so the unit is listed under one base unit
                // only.
                if (this.baseUnit != null)
				{
					this.baseUnit.RemoveUnit(this);
				}

				this.baseUnit = value;
				this.baseUnit.AddUnit(this);
			}
		}

		/// <summary>
		/// returns a factor by which a number has to be multiplied (converted) in the base quantity unit
		/// </summary>
		public decimal Factor
		{
			get
			{
				return this.factor;
			}
		}

		/// <summary>
		/// returns a value specifying the number of decimal places (accuracy) that shall be displayed
		/// </summary>
		public int DecimalPoints
		{
			get
			{
				return this.decimalPoints;
			}
		}

		#endregion

		#region public methods

		/// <summary>
		/// Converts one Quantity into another
		/// </summary>
		/// <param name="sourceQuantity"></param>
		/// <param name="targetQuantityUnit"></param>
		/// <returns></returns>
		[System.Diagnostics.CodeAnalysis.SuppressMessage(
			"Microsoft.Globalization",
			"CA1303:DoNotPassLiteralsAsLocalizedParameters",
			MessageId = "System.InvalidOperationException.#ctor(System.String)")]
		public static Quantity Convert(Quantity sourceQuantity, QuantityUnit targetQuantityUnit)
		{
			if (targetQuantityUnit == null)
			{
				throw new ArgumentNullException("targetQuantityUnit");
			}

			// Checked on the source's base unit, so a null sourceQuantity, or a source unit with
			// no base unit, throws NullReferenceException here.
			if (!sourceQuantity.QuantityUnit.BaseUnit.ConversationPossible(targetQuantityUnit))
			{
				throw new InvalidOperationException("Conversation from " +
					sourceQuantity.QuantityUnit.UnitName + " to " +
					targetQuantityUnit.UnitName + " is not possible!");
			}

			// Divides by the source factor, so a source factor of zero throws
			// DivideByZeroException. Example: 90 minutes to hours is 90 × 168 / 10080 = 1.5.
			Quantity target = new Quantity(sourceQuantity.Number * targetQuantityUnit.Factor / sourceQuantity.QuantityUnit.Factor, targetQuantityUnit);

			return target;
		}


		/// <summary>
		/// test if a conversation ist possible
		/// </summary>
		/// <param name="unit"></param>
		/// <returns></returns>
		public bool ConversationPossible(QuantityUnit unit)
		{
			// Delegates to the base unit, so a unit with no base unit throws
			// NullReferenceException here.
			return this.baseUnit.ConversationPossible(unit);
		}

		#endregion

		#region equality

		/// <summary>
		/// Compares two QuantityUnit's with help of their Unitnames
		/// </summary>
		/// <param name="quantityUnit1"></param>
		/// <param name="quantityUnit2"></param>
		/// <returns></returns>
		public static bool operator ==(QuantityUnit quantityUnit1, QuantityUnit quantityUnit2)
		{
			// both null -> equ.
			if ((object)quantityUnit1 == null && (object)quantityUnit2 == null)
			{
				// The null checks cast to object so they compare references and do not re-enter
				// this operator.
				return true;
			}

			// one null & the other is not -> not equ.
			if (((object)quantityUnit1 == null && (object)quantityUnit2 != null) || ((object)quantityUnit1 != null && (object)quantityUnit2 == null))
			{
				return false;
			}

			return quantityUnit1.Equals(quantityUnit2);
		}

		/// <summary>
		/// Compares two QuantityUnits against inequality
		/// </summary>
		/// <param name="quantityUnit1"></param>
		/// <param name="quantityUnit2"></param>
		/// <returns></returns>
		public static bool operator !=(QuantityUnit quantityUnit1, QuantityUnit quantityUnit2)
		{
			return !(quantityUnit1 == quantityUnit2);
		}

		/// <summary>
		/// Compares two QuantityUnit's with help of their Unitnames
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool Equals(Object obj)
		{
			QuantityUnit quantityUnit = obj as QuantityUnit;

			if (quantityUnit == null)
			{
				return false;
			}

			// Only the name counts, ignoring case, so "Day" equals "day" even with a different
			// factor or type. Two null names compare equal.
			return String.Compare(this.UnitName, quantityUnit.unitName, StringComparison.OrdinalIgnoreCase) == 0;
		}

		/// <summary>
		/// Creates a hashcode for this object. Necessary for the keys in a hashlist
		/// </summary>
		/// <returns></returns>
		public override Int32 GetHashCode()
		{
			if (this.unitName == null)
			{
				return 0;
			}

			// Uses the same case-insensitive ordinal comparison as Equals, so units that compare
			// equal hash alike.
			return StringComparer.OrdinalIgnoreCase.GetHashCode(this.unitName);
		}

		#endregion


        /// <summary>
        /// enumerates the different types of base QuantityUnits
        /// </summary>
        public enum Type
        {
            /// <summary>
            /// Underlying values follow declaration order, so inserting a member shifts the values
            /// of all later ones.
            /// </summary>
            Item,
            Lenght,
            Area,
            Volume,
            Weight,
            Time,
            Point,
            ValuePursePoint,
            Usage
        }
	}
}
