using System;

namespace TorvoZo.Oss.Common
{
    /// <summary>
    /// Represents an unit for a quantity of a certain type. Used by  <see cref="Quantity"/> objects.
    /// </summary>
    /// <seealso cref="Quantity"/>
    /// <seealso cref="QuantityBaseUnit"/>
    [Serializable]
    public class QuantityUnit
    {
        #region Type
        /// <summary>
        /// Represent a list of possible unit type categories
        /// </summary>
        public enum Type
        {
            Item,           //Item or piece
            Lenght,         //Lenght
            Area,           //Area
            Volume,         //Volume
            Weight,         //Weight
            Time,           //Time
            Point,          //Points
            ValuePursePoint,//Point of ValuePurse
            // Usage
            Usage,          // Number of allowed uses (used very specifically on holder level in special case revalidation/usage management)
        }
        #endregion

        #region Member Variables
        /// <summary>
        /// Never reassigned after construction; Equals compares units by this name alone.
        /// </summary>
        private readonly string unitName = "";
        private readonly QuantityUnit.Type unitType;

        /// <summary>
        /// Stays null for units made with the two-argument constructor, which also fixes the factor
        /// at 1.
        /// </summary>
        private QuantityBaseUnit baseUnit;
        private decimal factor;
        /// <summary>
        /// No constructor sets this, so every unit reports 3 decimal places.
        /// </summary>
        private readonly int decimalPoints = 3;

        [NonSerialized]
        private static QuantityUnit itemQuantityUnit;
        [NonSerialized]
        private static QuantityUnit pointQuantityUnit;
        [NonSerialized]
        private static QuantityUnit valuePursePointQuantityUnit;
        [NonSerialized]
        private static QuantityUnit usageQuantityUnit;

        [NonSerialized]
        private static QuantityUnit millisecondQuantityUnit;
        [NonSerialized]
        private static QuantityUnit secondQuantityUnit;
        [NonSerialized]
        private static QuantityUnit minuteQuantityUnit;
        [NonSerialized]
        private static QuantityUnit seasonQuantityUnit;
        [NonSerialized]
        private static QuantityUnit hourQuantityUnit;
        [NonSerialized]
        private static QuantityUnit dayQuantityUnit;
        [NonSerialized]
        private static QuantityUnit weekQuantityUnit;
        [NonSerialized]
        private static QuantityUnit monthQuantityUnit;
        [NonSerialized]
        private static QuantityUnit yearQuantityUnit;
        #endregion

        /// <summary>
        /// Units are built in dependency order. The base units come first, because the millisecond
        /// to day units are registered under WeekQuantityUnit and the year unit under
        /// MonthQuantityUnit; reading those properties any earlier would pass null as the base.
        /// </summary>
        static QuantityUnit()
        {
            // Point, usage, week, item, VP, month and season are each their own base unit, so none
            // of them is registered under another unit.
            QuantityUnit.pointQuantityUnit = new QuantityBaseUnit("point", Type.Point);
            QuantityUnit.usageQuantityUnit = new QuantityBaseUnit("usage", Type.Usage);
            QuantityUnit.weekQuantityUnit = new QuantityBaseUnit("week", Type.Time);
            QuantityUnit.itemQuantityUnit = new QuantityBaseUnit("item", Type.Item);
            QuantityUnit.valuePursePointQuantityUnit = new QuantityBaseUnit("VP", Type.ValuePursePoint);
            QuantityUnit.monthQuantityUnit = new QuantityBaseUnit("month", Type.Time);
            QuantityUnit.seasonQuantityUnit = new QuantityBaseUnit("season", Type.Time);
            // The factor is how many of this unit make one base unit: 604800000 ms, 604800 s,
            // 10080 min, 168 h and 7 days to a week. Each unit sharing week as base is added to
            // the week's unit list through the constructor.
            QuantityUnit.millisecondQuantityUnit = new QuantityUnit("ms", (QuantityBaseUnit) QuantityUnit.WeekQuantityUnit, 604800000.0000M, Type.Time);
            QuantityUnit.secondQuantityUnit = new QuantityUnit("second", (QuantityBaseUnit) QuantityUnit.WeekQuantityUnit, 604800.0000M, Type.Time);
            QuantityUnit.minuteQuantityUnit = new QuantityUnit("minute", (QuantityBaseUnit) QuantityUnit.WeekQuantityUnit, 10080.000M, Type.Time);
            QuantityUnit.hourQuantityUnit = new QuantityUnit("hour", (QuantityBaseUnit) QuantityUnit.WeekQuantityUnit, 168.00M, Type.Time);
            QuantityUnit.dayQuantityUnit = new QuantityUnit("day", (QuantityBaseUnit) QuantityUnit.WeekQuantityUnit, 7.0M, Type.Time);
            // Year is registered under month, not week, so it shares no base with the day-based
            // units.
            QuantityUnit.yearQuantityUnit = new QuantityUnit("year", (QuantityBaseUnit) QuantityUnit.MonthQuantityUnit, 1.0M / 12.0M, Type.Time);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="unitName">The name of this instance of type QuantityUnit</param>
        /// <param name="unitType">The unit type</param>
        /// <remarks>
        /// This constructor expects a base unit. A access to a non-existing object will result in a <see cref="NullReferenceException"/>.
        /// </remarks>
        public QuantityUnit(string unitName, Type unitType) : this(unitName, (QuantityBaseUnit) null, 1M, unitType)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="unitName">The name of this instance of type QuantityUnit</param>
        /// <param name="baseUnit">The base unit</param>
        /// <param name="factor">The factor</param>
        /// <param name="unitType">The unit type</param>
        /// <remarks>
        /// This constructor expects a base unit. A access to a non-existing object will result in a <see cref="NullReferenceException"/>.
        /// </remarks>
        public QuantityUnit(string unitName, QuantityBaseUnit baseUnit, decimal factor, Type unitType)
        {
            // set properties
            this.unitName = unitName;
            // The base is assigned before AddUnit runs, so the base unit receives a fully
            // populated instance.
            this.baseUnit = baseUnit;
            this.factor = factor;
            // The unit type is stored as given and never checked against the base unit's type.
            this.unitType = unitType;

            // consider these instances if specified when calling this constructor
            if (this.baseUnit != null)
                this.baseUnit.AddUnit(this);
        }
        #region Properties

        /// <summary>
        /// The default quantity unit; one item or piece.
        /// </summary>
        public static QuantityUnit ItemQuantityUnit => QuantityUnit.itemQuantityUnit;

        /// <summary>
        /// A quantity unit for Points <see cref="Payment"/>).
        /// </summary>
        public static QuantityUnit PointQuantityUnit => QuantityUnit.pointQuantityUnit;

        /// <summary>
        /// A quantity unit for Value Purse Points <see cref="Payment"/>).
        /// </summary>
        public static QuantityUnit ValuePursePointQuantityUnit => QuantityUnit.valuePursePointQuantityUnit;

        /// <summary>
        /// A quantity unit for Usage
        /// </summary>
        public static QuantityUnit UsageQuantityUnit => QuantityUnit.usageQuantityUnit;

        ///<summary>
        /// A quantity unit for a time period of one millisecond.
        ///</summary>
        public static QuantityUnit MillisecondQuantityUnit => QuantityUnit.millisecondQuantityUnit;

        ///<summary>
        /// A quantity unit for a time period of one second.
        ///</summary>
        public static QuantityUnit SecondQuantityUnit => QuantityUnit.secondQuantityUnit;

        ///<summary>
        /// A quantity unit for a time period of one minute.
        ///</summary>
        public static QuantityUnit MinuteQuantityUnit => QuantityUnit.minuteQuantityUnit;

        ///<summary>
        /// A quantity unit for a time period of one season.
        ///</summary>
        public static QuantityUnit SeasonQuantityUnit => QuantityUnit.seasonQuantityUnit;

        ///<summary>
        /// A quantity unit for a time period of one hour.
        ///</summary>
        public static QuantityUnit HourQuantityUnit => QuantityUnit.hourQuantityUnit;

        ///<summary>
        /// A quantity unit for a time period of one day.
        ///</summary>
        public static QuantityUnit DayQuantityUnit => QuantityUnit.dayQuantityUnit;

        ///<summary>
        /// A quantity unit for a time period of one week.
        ///</summary>
        public static QuantityUnit WeekQuantityUnit => QuantityUnit.weekQuantityUnit;

        ///<summary>
        /// A quantity unit for a time period of one month.
        ///</summary>
        public static QuantityUnit MonthQuantityUnit => QuantityUnit.monthQuantityUnit;

        ///<summary>
        /// A quantity unit for a time period of one year.
        ///</summary>
        public static QuantityUnit YearQuantityUnit => QuantityUnit.yearQuantityUnit;

        /// <summary>
        /// Gets the name of this instance 
        /// </summary>
        public string UnitName => this.unitName;

        /// <summary>
        /// Gets the unit type.
        /// </summary>
        public Type UnitType => this.unitType;

        /// <summary>
        /// Gets the instance of the referenced object of type <see cref="QuantityBaseUnit"/>.
        /// </summary>
        public QuantityBaseUnit BaseUnit
        {
            get
            {
                return baseUnit;
            }

            // Only derived types can change the base. A null value is rejected before anything is
            // touched, and the old base drops this unit before the new base registers it.
            protected set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                // On the first assignment there is no previous base to unregister from.
                if (baseUnit != null)
                {
                    baseUnit.RemoveUnit(this);
                }
                this.baseUnit = value;
                this.baseUnit.AddUnit(this);
            }
        }

        /// <summary>
        /// Gets the unit factors relatively to <see cref="QuantityUnit"/>.
        /// </summary>
        public decimal Factor => this.factor;

        /// <summary>
        /// Gets the number of possible decimal points of this unit.
        /// </summary>
        public int DecimalPoints => this.decimalPoints;

        #endregion

        #region Methodes
        /// <summary>
        /// <see cref="Object.ToString"/>
        /// </summary>
        public override string ToString()
        {
            // Yields the bare unit name, for example "hour".
            return this.unitName;
        }

        /// <summary>
        /// Convert a given <see cref="Quantity"/> by taking the factors into account to another <see cref="QuantityUnit"/>.
        /// </summary>
        /// <param name="sourceQuantity">The source quantity object to convert.</param>
        /// <param name="targetQuantityUnit">The object to add.</param>
        /// <exception cref="InvalidOperationException">Invalid base unit conversation.</exception>
        /// <exception cref="ArgumentNullException">Argument cannot be null.</exception>
        /// <returns>Converted <see cref="Quantity"/> object.</returns>
        public static Quantity Convert(Quantity sourceQuantity, QuantityUnit targetQuantityUnit)
        {
            // Only the target is checked here. A null sourceQuantity, or a source unit without a
            // base, fails on the next line with NullReferenceException.
            if (targetQuantityUnit == null)
            {
                throw new ArgumentNullException("targetQuantityUnit");
            }

            // Convertibility is decided by the source's base unit. Once it passes, the number is
            // scaled by target factor over source factor; 2 days to hours gives 2 * 168 / 7 = 48.
            if (!sourceQuantity.QuantityUnit.BaseUnit.ConversationPossible(targetQuantityUnit))
            {
                throw new InvalidOperationException("Conversation from " +
                    sourceQuantity.QuantityUnit.UnitName + " to " +
                    targetQuantityUnit.UnitName + " is not possible!");
            }

            // apply formula
            return new Quantity(sourceQuantity.Number * targetQuantityUnit.Factor / sourceQuantity.QuantityUnit.Factor,
                    targetQuantityUnit);
        }

        /// <summary>
        /// Checks if two <see cref="QuantityUnit"/> are convertible.
        /// </summary>
        /// <param name="unit">QuantityUnit to check for conversation.</param>
        public bool ConversationPossible(QuantityUnit unit)
        {
            // Delegates to the base unit, so it throws NullReferenceException for a unit built
            // without one.
            return baseUnit.ConversationPossible(unit);
        }

        /// <summary>
        /// Determines whether two specified object instances are equal.
        /// </summary>
        /// <param name="quantityUnit1"></param>
        /// <param name="quantityUnit2"></param>
        public static bool operator ==(QuantityUnit quantityUnit1, QuantityUnit quantityUnit2)
        {
            // Casting to object compares references and keeps these null checks from calling this
            // operator again.
            if ((((object)(quantityUnit1)) == null) && (((object)(quantityUnit2)) == null))
            {
                return true;
            }
            if ((((object)(quantityUnit1)) == null) || (((object)(quantityUnit2)) == null))
            {
                return false;
            }

            // After the null checks, equality is the case-insensitive name match in Equals.
            return quantityUnit1.Equals(quantityUnit2);
        }
        /// <summary>
        /// Determines whether two specified object instances are not equal.
        /// </summary>
        /// <param name="quantityUnit1"></param>
        /// <param name="quantityUnit2"></param>
        public static bool operator !=(QuantityUnit quantityUnit1, QuantityUnit quantityUnit2)
        {
            return !(quantityUnit1 == quantityUnit2);
        }

        /// <summary>
        /// <see cref="Object.Equals"/>
        /// </summary>
        public override bool Equals(object obj)
        {
            // Null and non-QuantityUnit arguments both give false here; the null test goes through
            // operator ==, which handles null via its object casts.
            if ((obj as QuantityUnit) == null)
                return false;

            // Ordinal, case-insensitive match on the name only: "Day" equals "day" whatever the
            // factor, type or base.
            return string.Compare(this.UnitName, ((QuantityUnit) obj).unitName, StringComparison.OrdinalIgnoreCase) == 0;
        }

        /// <summary>
        /// <see cref="Object.GetHashCode"/>
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            return this.unitName == null ? 0 : StringComparer.OrdinalIgnoreCase.GetHashCode(this.unitName);
        }
        #endregion
    }
}
