/*
 * Rounds a Money amount to a multiple of a Rounding's unit under its rule, and returns the rounded
 * amount and the leftover difference together, both in the input currency. The sign is set aside;
 * the magnitude is divided by the unit, rounded, multiplied back and re-signed, so Floor rounds
 * toward zero and Ceiling away from it.
 */
using System;
using TorvoZo.Common.Financial;

namespace TorvoZo.Oss.PaymentConfiguration
{
    /// <summary>
    /// Money rounding opertions
    /// </summary>
    public sealed class MoneyRounding
    {
        /// <summary>
        /// Rounds Money amount
        /// </summary>
        /// <param name="money">Money object to round</param>
        /// <param name="rounding">rounding parameters</param>
        /// <returns>Rounding result</returns>
        public static MoneyRounded Round(Money money, Rounding rounding)
        {
            if (rounding == null)
            {
                throw new ArgumentNullException("rounding");
            }
            decimal origValue = money.Amount;
            decimal origSign = (money.Amount >= decimal.Zero ? 1.0m : -1.0m);
            decimal retValue = origValue;
            decimal absValue = Math.Abs(origValue);

            RoundingRule roundingRule = rounding.RoundingRule;

            // A zero unit switches rounding off, which also keeps the division below from dividing
            // by zero.
            if (rounding.RoundingUnit == decimal.Zero)
            {
                roundingRule = RoundingRule.None;
            }

            if (roundingRule != RoundingRule.None && rounding.RoundingUnit != decimal.Zero)
            {
                absValue /= rounding.RoundingUnit;
            }

            switch (roundingRule)
            {
                case RoundingRule.Floor:
                    retValue = Math.Floor(absValue);
                    break;
                case RoundingRule.Ceiling:
                    retValue = Math.Ceiling(absValue);
                    break;
                case RoundingRule.Round1:
                    retValue = Math.Round(absValue, MidpointRounding.AwayFromZero);
                    break;
                case RoundingRule.Round2:
                    retValue = Math.Round(absValue, MidpointRounding.ToEven);
                    break;
            }
            // For example, -12.37 with unit 0.05 under Round1 gives 247.4, which rounds to 247;
            // times 0.05 that is 12.35, and re-signed it is -12.35, leaving a difference of -0.02.
            if (roundingRule != RoundingRule.None)
            {
                retValue *= rounding.RoundingUnit;
                retValue *= origSign;
            }

            // Under None, retValue still holds the original amount, so the difference is zero.
            return new MoneyRounded(new Money(retValue, money.Currency), new Money(origValue - retValue, money.Currency));
        }
    }
}
