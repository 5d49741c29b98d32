/*
 * Builds a PaymentForm2 for 12.50 EUR with cash, card and invoice payment types and one card
 * issuer. It then drives the form only through its child list boxes, which are found by control
 * name anywhere in the form. Each change of the selected payment item replaces form.Payment, so
 * after every selection the test checks the new payment object and whether the issuer list is
 * enabled.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TorvoZo.ApplicationBase.PaymentShiftGui;
using TorvoZo.Common.Financial;
using TorvoZo.Oss.PaymentConfiguration;
using TorvoZo.Oss.PaymentShifts;
using Xunit;

namespace TorvoZo.Tests.ApplicationBase
{
    public class PaymentFormTests
    {
        [Fact]
        public void PaymentFormOffersOneItemPerPaymentTypeForTheWholeAmount()
        {
            var cash = new PaymentType(PaymentTypeEnum.Cash, "CASH", "Cash", false, true, true);
            var card = new PaymentType(PaymentTypeEnum.Electronic, "EC", "Card", false, false, true);
            var invoice = new PaymentType(PaymentTypeEnum.Invoice, "INV", "Invoice", false, false, true);
            var issuer = new BankCardIssuer("VISA", "Visa", true);
            var amount = new Money(12.50m, "EUR");

            using (var form = new PaymentForm2(new List<PaymentType> { cash, card, invoice }, new List<BankCardIssuer> { issuer },
                new DateTime(2026, 1, 2, 10, 0, 0), amount, "T-1"))
            {
                // Find with searchAll true also looks inside nested containers; index 0 throws if
                // no control has that name.
                var items = (ListBox)form.Controls.Find("listBoxPaymentItems", true)[0];
                var issuers = (ListBox)form.Controls.Find("listBoxBankcardIssuer", true)[0];
                Assert.Equal(3, items.Items.Count);
                // Items are shown as "code, name", so the card type at index 1 reads "EC, Card".
                Assert.Equal("EC, Card", items.Items[1]);

                // The first type is preselected; the issuer list is only usable for a card payment.
                Assert.Same(cash, form.Payment.PaymentType);
                Assert.False(issuers.Enabled);

                // Setting SelectedIndex raises the selection change just as a click would, which
                // makes the form build a new payment.
                items.SelectedIndex = 1;
                var electronic = Assert.IsType<ElectronicPaymentItem>(form.Payment);
                Assert.True(issuers.Enabled);
                Assert.Same(issuer, electronic.BankCardIssuer);
                Assert.Equal(PaymentItemUsage.Payment, electronic.PaymentItemUsage);
                Assert.Equal("T-1", electronic.TransactionNumber);

                items.SelectedIndex = 2;
                Assert.Same(invoice, form.Payment.PaymentType);
                Assert.NotNull(form.Payment.ContactId);
                Assert.Equal(amount, form.Payment.Amount);
            }
        }
    }
}
