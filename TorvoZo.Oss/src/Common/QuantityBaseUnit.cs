using System;
using System.Collections.Generic;

namespace TorvoZo.Oss.Common
{
    /// <summary>
    /// A base unit that keeps the units which can be converted to it.
    /// </summary>
    [Serializable]
    public class QuantityBaseUnit : QuantityUnit
    {
        private List<QuantityUnit> units = new List<QuantityUnit>();

        /// <summary>
        /// Creates a base unit that is its own base unit.
        /// </summary>
        public QuantityBaseUnit(string unitName, QuantityUnit.Type unitType)
            :base(unitName, unitType)
        {
            // A base unit is its own base unit, so conversion to itself needs no entry in the
            // list.
            BaseUnit = this;
        }

        /// <summary>
        /// Adds a unit convertible to this base unit, unless it is already known.
        /// </summary>
        public void AddUnit(QuantityUnit unit)
        {
            if(!units.Contains(unit))
            {
                units.Add(unit);
            }
        }

        /// <summary>
        /// Removes a unit from the convertible units.
        /// </summary>
        public void RemoveUnit(QuantityUnit unit)
        {
            units.Remove(unit);
        }

        /// <summary>
        /// Gets whether the given unit has the same name or is a convertible unit of this base unit.
        /// </summary>
        public bool ConversationPossible(QuantityUnit unit)
        {
            // Units with the same name are accepted by name alone, while other units must have
            // been registered by reference through AddUnit.
            if(this.UnitName == unit.UnitName)
                return true;

            return units.Contains(unit);
        }
    }
}
