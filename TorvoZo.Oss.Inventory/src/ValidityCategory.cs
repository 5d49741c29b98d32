/*
 * A Category that also holds validity quantities: a value, an additional temporal validity, a
 * minimum, a maximum and a flag telling whether the value is variable. Every quantity starts at
 * Quantity.Zero and every setter accepts any value. The copy constructor copies the base part and
 * all five fields, and Clone builds on it to return a new category.
 */
using System;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Attributes;

namespace TorvoZo.Oss.Inventory
{
    [Serializable]
    public class ValidityCategory : Category
    {
        /// <summary>
        /// Seven time units, from Minute (zero) up to Season.
        /// </summary>
        public enum ValdidityTypeEnum
        {
            Minute,
            Hour,
            Day,
            Week,
            Month,
            Year,
            Season

        }


        #region Members
        /// <summary>
        /// Each quantity starts at Quantity.Zero instead of being left unset.
        /// </summary>
        Quantity _valueQuantity = Quantity.Zero;
        Quantity _additionalTemporalValidity = Quantity.Zero;
        Quantity _maxValueQuantity = Quantity.Zero;
        Quantity _minValueQuantity = Quantity.Zero;
        bool _variable;

        #endregion // Members

        #region Properties
        public Quantity ValueQuantity
        {
            get { return _valueQuantity; }
            set { _valueQuantity = value; }
        }

        public Quantity AdditionalTemporalValidity
        {
            get { return _additionalTemporalValidity; }
            set { _additionalTemporalValidity = value; }
        }

        public Quantity MaxValueQuantity
        {
            get { return _maxValueQuantity; }
            set { _maxValueQuantity = value; }
        }

        public Quantity MinValueQuantity
        {
            get { return _minValueQuantity; }
            set { _minValueQuantity = value; }
        }

        public bool Variable
        {
            get { return _variable; }
            set { _variable = value; }
        }
        #endregion Properties

        #region Constructor

        /// <summary>
        /// Only the base Category is set from the attribute; all quantities stay zero and Variable
        /// false.
        /// </summary>
        public ValidityCategory(AttributeInstance<string> category)
            : base(category)
        {

        }

        /// <summary>
        /// Copies all five own fields after base(obj) has copied the Category part.
        /// </summary>
        public ValidityCategory(ValidityCategory obj) : base(obj)
        {
            _additionalTemporalValidity = obj._additionalTemporalValidity;
            _maxValueQuantity = obj._maxValueQuantity;
            _minValueQuantity = obj._minValueQuantity;
            _valueQuantity = obj._valueQuantity;
            _variable = obj._variable;
        }

        /// <summary>
        /// Returns the new ValidityCategory typed as object, so callers must cast the result.
        /// </summary>
        public override object Clone()
        {
            return new ValidityCategory(this);
        }

        #endregion // Constructor
    }
}
