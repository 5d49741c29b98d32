/*
 * Converts money between the common financial Money type and this namespace's Money type. Amounts
 * pass between decimal and double, and the currency becomes its ISO text code on the way out.
 */
using System;
using TorvoZo.Common.Financial;

namespace TorvoZo.Oss.ContractServices.Proxy
{
    class MoneyConverter
    {
        internal static Money Convert(TorvoZo.Common.Financial.Money money)
        {
            Money moneyForOpenApi = null;

            // A value equal to Money.Zero gives null rather than an object, so callers must expect
            // null.
            if (money != TorvoZo.Common.Financial.Money.Zero)
            {
                moneyForOpenApi = new Money()
                {
                    Amount = Decimal.ToDouble(money.Amount),
                    CurrencyCode = GetCurrencyCode(money.Currency)
                };
            }

            return moneyForOpenApi;
        }

        internal static TorvoZo.Common.Financial.Money Convert(Money money)
        {
            // The reverse overload turns null back into Money.Zero.
            TorvoZo.Common.Financial.Money result = TorvoZo.Common.Financial.Money.Zero;

            if (money != null)
            {
                result = new TorvoZo.Common.Financial.Money(System.Convert.ToDecimal(money.Amount), money.CurrencyCode);
            }

            return result;
        }

        internal static string GetCurrencyCode(Currency currency)
        {
            return currency.ISOTextCode;
        }
    }
}
