/*
 * Describes a history entry that records the changed properties of a permission, and reads unit
 * balances out of those changes. The private lookups find the first PropertyChange whose Key
 * matches, then turn its Before or After value into a Quantity only when that value holds a boxed
 * long. PreviousUnits and RemainingUnits try pointsRemaining, minutesRemaining, hoursRemaining,
 * daysRemaining and ridesRemaining in that order, pairing each key with its own QuantityUnit, and
 * return the first hit. DeductedUnits combines the two results and returns a value only when both
 * exist with the same unit.
 */
using TorvoZo.Oss.Common;
using System;
using System.Collections.Generic;

namespace TorvoZo.Oss.Permissions
{
    public class PropertyUpdateEntry : HistoryEntry
    {
        /// <summary>
        /// Set only by the constructor, since the property has no setter.
        /// </summary>
        private string _accessTransactionId;
        public string AccessTransactionId { get { return _accessTransactionId; } }

        public List<PropertyChange> PropertyChanges
        {
            get { return _propertyChanges; }
            set { _propertyChanges = value; }
        }
        /// <summary>
        /// Starts as an empty list so lookups still have something to scan when the constructor
        /// receives null.
        /// </summary>
        private List<PropertyChange> _propertyChanges = new();

        public PropertyUpdateEntry(
            string id,
            string permissionSerialNumber,
            DateTime timeStamp,
            string accessTransactionId,
            List<PropertyChange> propertyChanges
        ) : base(id, permissionSerialNumber, timeStamp)
        {
            _accessTransactionId = accessTransactionId;
            // A null argument keeps the empty default list instead of storing null.
            if (propertyChanges != null)
            {
                _propertyChanges = propertyChanges;
            }
        }

        /// <summary>
        /// Scans in list order with ordinal string equality, so if several entries share a key the
        /// first one wins; null means no entry matched.
        /// </summary>
        private PropertyChange GetPropertyChangeFromKey(string key)
        {
            foreach (PropertyChange propertyChange in _propertyChanges)
            {
                if (propertyChange.Key == key)
                {
                    return propertyChange;
                }
            }
            return null;
        }

        private Quantity? GetPreviousQuantityFromKey(
            string key,
            QuantityUnit unit
        )
        {
            var propertyChange = GetPropertyChangeFromKey(key);
            if (propertyChange != null)
            {
                // The as long? conversion yields null unless Before holds a boxed long, so a boxed
                // int or a string is treated the same as a null Before.
                var previous = propertyChange.Before as long?;
                if (previous.HasValue)
                {
                    return new Quantity(previous.Value, unit);
                }
                return null;
            }
            return null;
        }

        private Quantity? GetRemainingQuantityFromKey(
            string key,
            QuantityUnit unit
        )
        {
            var propertyChange = GetPropertyChangeFromKey(key);
            if (propertyChange != null)
            {
                // Mirrors the previous-value lookup but reads After.
                var remaining = propertyChange.After as long?;
                if (remaining.HasValue)
                {
                    return new Quantity(remaining.Value, unit);
                }
                return null;
            }
            return null;
        }

        public Quantity? PreviousUnits
        {
            get
            {
                Quantity? previous;
                // Keys are tried in fixed priority and the first long Before wins. For example, if
                // pointsRemaining has Before null and minutesRemaining has Before 10, the result
                // is 10 in MinuteQuantityUnit.
                previous = GetPreviousQuantityFromKey(
                    "pointsRemaining",
                    QuantityUnit.PointQuantityUnit
                );
                if (previous.HasValue)
                {
                    return previous;
                }
                previous = GetPreviousQuantityFromKey(
                    "minutesRemaining",
                    QuantityUnit.MinuteQuantityUnit
                );
                if (previous.HasValue)
                {
                    return previous;
                }
                previous = GetPreviousQuantityFromKey(
                    "hoursRemaining",
                    QuantityUnit.HourQuantityUnit
                );
                if (previous.HasValue)
                {
                    return previous;
                }
                previous = GetPreviousQuantityFromKey(
                    "daysRemaining",
                    QuantityUnit.DayQuantityUnit
                );
                if (previous.HasValue)
                {
                    return previous;
                }
                previous = GetPreviousQuantityFromKey(
                    "ridesRemaining",
                    QuantityUnit.UsageQuantityUnit
                );
                if (previous.HasValue)
                {
                    return previous;
                }
                return null;
            }
        }

        public Quantity? RemainingUnits
        {
            get
            {
                Quantity? remaining;
                // Uses the same key order as PreviousUnits, but the two searches run independently
                // and can settle on different keys.
                remaining = GetRemainingQuantityFromKey(
                    "pointsRemaining",
                    QuantityUnit.PointQuantityUnit
                );
                if (remaining.HasValue)
                {
                    return remaining;
                }
                remaining = GetRemainingQuantityFromKey(
                    "minutesRemaining",
                    QuantityUnit.MinuteQuantityUnit
                );
                if (remaining.HasValue)
                {
                    return remaining;
                }
                remaining = GetRemainingQuantityFromKey(
                    "hoursRemaining",
                    QuantityUnit.HourQuantityUnit
                );
                if (remaining.HasValue)
                {
                    return remaining;
                }
                remaining = GetRemainingQuantityFromKey(
                    "daysRemaining",
                    QuantityUnit.DayQuantityUnit
                );
                if (remaining.HasValue)
                {
                    return remaining;
                }
                remaining = GetRemainingQuantityFromKey(
                    "ridesRemaining",
                    QuantityUnit.UsageQuantityUnit
                );
                if (remaining.HasValue)
                {
                    return remaining;
                }
                return null;
            }
        }

        public Quantity? DeductedUnits
        {
            get
            {
                // Uses Quantity's subtraction, previous minus remaining; for example,
                // minutesRemaining going from 10 to 7 yields 10 minutes minus 7 minutes.
                var previous = PreviousUnits;
                if (previous.HasValue)
                {
                    var remaining = RemainingUnits;
                    if (remaining.HasValue)
                    {
                        // If points had only a Before value and minutes only an After value, the
                        // two sides come from different keys and units, so null is returned.
                        if (previous.Value.QuantityUnit == remaining.Value.QuantityUnit)
                        {
                            return previous.Value - remaining.Value;
                        }
                    }
                }
                // Reached when either side is missing or the units differ.
                return null;
            }
        }
    }
}
