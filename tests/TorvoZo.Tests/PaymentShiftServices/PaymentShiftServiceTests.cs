/*
 * Drives the PaymentShiftService wrapper methods against a back-office host started on a local
 * HTTP port. It checks that shifts, shift transactions, receipts, identification replacements,
 * money levels and credit notes come back as saved. xUnit creates a new class instance for every
 * test, so each test gets a fresh host and client from the constructor, and Dispose tears both
 * down. Tests call the wrapper with the client, and some read results straight through the
 * generated proxy to see what the service stored. Sale builds the unsaved transactions the tests
 * book.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using TorvoZo.Common.Financial;
using TorvoZo.Oss.PaymentConfiguration;
using TorvoZo.Oss.PaymentShifts;
using TorvoZo.Oss.PaymentShiftServices;
using Proxy = TorvoZo.Oss.PaymentShiftServices.Proxy;
using Xunit;

namespace TorvoZo.Tests.PaymentShiftServices
{
    /// <summary>
    /// Joins the collection defined with DisableParallelization, so these tests never run beside
    /// other test classes.
    /// </summary>
    [Collection("BackOffice stand-in serial")]
    public class PaymentShiftServiceTests : IDisposable
    {
        /// <summary>
        /// Relative path that UriOf resolves against the host's base address to give the endpoint
        /// the client calls.
        /// </summary>
        private const string ServicePath = "webservice/payment/v1/services/DTAPaymentShiftServiceInterfacePort";
        /// <summary>
        /// Fixed ids let the tests compare what the service returns with what they sent, and search
        /// by point of sale.
        /// </summary>
        private static readonly Guid PointOfSale = new Guid("8c4a2e10-5f6b-4a7c-9d8e-1f2a3b4c5d6e");
        private static readonly Guid Cashier = new Guid("3a1e5c77-0b2d-4c1f-9e6a-5d8b7c4f2a10");
        private static readonly Guid SalesChannel = new Guid("1e2d3c4b-5a69-4788-97a6-b5c4d3e2f1a0");
        /// <summary>
        /// Cash has a fixed Id so GetPayment can map the returned payment type back through a
        /// dictionary keyed by it, which is why a test can assert the very same instance comes
        /// back.
        /// </summary>
        private static readonly PaymentType Cash = new PaymentType(PaymentTypeEnum.Cash, "CASH", "Cash", false, true, true) { Id = new Guid("c0ffee00-1111-4222-8333-444455556666") };
        /// <summary>
        /// Base time for every timestamp; tests add hours to it to keep open, pause, continue and
        /// close in order.
        /// </summary>
        private static readonly DateTime Morning = new DateTime(2026, 12, 14, 8, 0, 0);

        private readonly Stubs.BackOffice.BackOfficeHost _backOffice;
        private readonly Proxy.TorvozoPaymentShiftServiceInterfaceClient _client;

        /// <summary>
        /// Because xUnit builds a new instance for every test, each test runs against a host and
        /// client of its own.
        /// </summary>
        public PaymentShiftServiceTests()
        {
            // Listening on port 0 makes the system pick a free loopback port; stopping the
            // listener releases it so the host can bind that number.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _backOffice = new Stubs.BackOffice.BackOfficeHost(new Uri("http://127.0.0.1:" + port + "/"));
            _backOffice.Start();
            // The endpoint configuration supplies the binding, and the address argument points it
            // at this host's service path.
            _client = new Proxy.TorvozoPaymentShiftServiceInterfaceClient(
                Proxy.TorvozoPaymentShiftServiceInterfaceClient.EndpointConfiguration.Torvozo_PaymentShiftServicePort,
                _backOffice.UriOf(ServicePath).AbsoluteUri);
            // The header is kept on the client; every direct proxy call in these tests passes it
            // back explicitly.
            _client.AuthenticationHeader = new Proxy.AuthenticationHeader("RESORT", "RESORT", "cashier", "secret", null);
        }

        public void Dispose()
        {
            // Abort ends the channel at once and, unlike Close, does not throw on a faulted
            // channel; the client goes before the host it talks to.
            _client.Abort();
            _backOffice.Dispose();
        }

        private Proxy.ShiftStatusEnum StatusOf(Guid shiftId)
        {
            // Reads the status through the proxy, bypassing the wrapper, so the result is the
            // proxy's enum as the service stored it.
            return _client.GetShiftStatus(_client.AuthenticationHeader, new Proxy.GetShiftStatusRequest { ShiftId = shiftId.ToString() }).ShiftStatus;
        }

        /// <summary>
        /// Builds an unsaved transaction with one cash EUR item per amount: Sale(45.00m, 12.50m)
        /// gives items of 45.00 and 12.50 with sort orders 0 and 1, and an order total of 57.50.
        /// </summary>
        private static ShiftTransaction Sale(params decimal[] amounts)
        {
            var items = new List<PaymentItem>();
            decimal total = 0m;
            for (short i = 0; i < amounts.Length; i++)
            {
                // Each item gets a new Guid, the temporary id that a commit later maps to a server
                // id.
                items.Add(new PaymentItem(Cash, new Money(amounts[i], "EUR"), PaymentItemUsage.Payment) { Id = Guid.NewGuid(), SortOrder = i });
                total += amounts[i];
            }
            // The payment, dated one hour after Morning, also gets a temporary id.
            var payment = new Payment(Morning.AddHours(1), items) { Id = Guid.NewGuid() };
            // The transaction takes its timestamp from the payment and ties it to the fixed point
            // of sale, cashier and sales channel.
            return new ShiftTransaction(payment.PaymentTimestamp, PointOfSale, Cashier, SalesChannel, new Money(total, "EUR"), payment, Guid.NewGuid(), null);
        }

        [Fact]
        public void OpensAPointOfSaleShiftAndAUserShift()
        {
            // A point-of-sale shift and a user shift opened at the same moment must get distinct
            // ids.
            Guid posShift = PaymentShiftService.CreatePointOfSaleShift(_client, new PointOfSaleShift(PointOfSale, Morning, ShiftStatusEnum.Open), "de");
            Guid userShift = PaymentShiftService.CreateUserShift(_client, new UserShift(Cashier, Morning, ShiftStatusEnum.Open), "de");

            Assert.NotEqual(posShift, userShift);
            Assert.Equal(Proxy.ShiftStatusEnum.Open, StatusOf(posShift));
            // Opening a second point-of-sale shift for the same point of sale while the first is
            // open faults with the ShiftAlreadyOpen error number.
            var second = Assert.Throws<FaultException<Proxy.BusinessExceptionInfo>>(
                () => PaymentShiftService.CreatePointOfSaleShift(_client, new PointOfSaleShift(PointOfSale, Morning, ShiftStatusEnum.Open), "de"));
            Assert.Equal("ShiftAlreadyOpen", second.Detail.errorNumber);

            // The user shift is paused at +2 h, continued at +3 h and closed at +9 h with an
            // accounting date.
            PaymentShiftService.PauseShift(_client, userShift, Morning.AddHours(2));
            Assert.Equal(Proxy.ShiftStatusEnum.Paused, StatusOf(userShift));
            PaymentShiftService.ContinueShift(_client, userShift, Morning.AddHours(3));
            PaymentShiftService.CloseShift(_client, userShift, Morning.AddHours(9), new Oss.Common.Date(2026, 12, 14));
            Assert.Equal(Proxy.ShiftStatusEnum.Closed, StatusOf(userShift));
            // A closed shift can't be paused.
            Assert.Throws<FaultException<Proxy.BusinessExceptionInfo>>(() => PaymentShiftService.PauseShift(_client, userShift, Morning.AddHours(10)));
        }

        [Fact]
        public void BeginsAndCommitsAShiftTransaction()
        {
            Guid shift = PaymentShiftService.CreatePointOfSaleShift(_client, new PointOfSaleShift(PointOfSale, Morning, ShiftStatusEnum.Open), "de");
            ShiftTransaction sale = Sale(45.00m, 12.50m);
            // The temporary ids are read before the commit so the returned dictionary can be
            // checked for them.
            Guid temporaryPayment = sale.Payment.Id;
            Guid temporarySecondItem = sale.Payment.PaymentItems[1].Id;

            // No offline number is passed, so the service assigns the transaction number checked
            // below.
            Tuple<Guid, string> begun = PaymentShiftService.BeginShiftTransaction(_client, shift, Guid.NewGuid(), null, PointOfSale, SalesChannel);
            BookShiftTransactionResultData committed = PaymentShiftService.CommitShiftTransaction(_client, sale, begun.Item1, shift, Guid.NewGuid(), "de");

            Assert.Equal("POS1-000001", begun.Item2);
            Assert.Equal(begun.Item1, committed.ShiftTransactionId);
            // Three entries: one for the payment and one for each of its two items.
            Assert.Equal(3, committed.TemporaryAndServerIdDictionary.Count);
            Assert.True(committed.TemporaryAndServerIdDictionary.ContainsKey(temporaryPayment));
            Assert.True(committed.TemporaryAndServerIdDictionary.ContainsKey(temporarySecondItem));
            // The begun transaction is used up by the commit.
            Assert.Throws<FaultException<Proxy.BusinessExceptionInfo>>(
                () => PaymentShiftService.CommitShiftTransaction(_client, Sale(1m), begun.Item1, shift, null, "de"));
        }

        [Fact]
        public void SavesTheReceiptOfABookedTransaction()
        {
            Guid shift = PaymentShiftService.CreatePointOfSaleShift(_client, new PointOfSaleShift(PointOfSale, Morning, ShiftStatusEnum.Open), "de");
            // Booked in one call, without a separate begin.
            BookShiftTransactionResultData booked = PaymentShiftService.SaveShiftTransaction(_client, Sale(20m), shift, Guid.Empty, "de", false);
            var receipt = new ReceiptData(booked.ShiftTransactionId, "POS1-000001", Morning.AddHours(1)) { CustomerName = "Anna Muster" };
            receipt.FiscalReceiptElements.Add(new FiscalReceiptElement("https://fiscal.example/r/1", FiscalReceiptElementType.Barcode, FiscalReceiptPosition.Bottom, FiscalReceiptBarcodeType.QRCode));

            Guid receiptId = PaymentShiftService.SaveReceipt(_client, receipt);
            // Recording a duplicate raises the printed count from 1 to 2, as asserted below.
            PaymentShiftService.SaveDuplicateReceipt(_client, booked.ShiftTransactionId, Morning.AddHours(2));

            // Unlike the commit in the previous test, this booking returns no id mappings.
            Assert.Empty(booked.TemporaryAndServerIdDictionary);
            Proxy.Receipt stored = _client.GetReceipt(_client.AuthenticationHeader, new Proxy.GetReceiptRequest { ReceiptId = receiptId.ToString() }).Receipt;
            Assert.Equal(booked.ShiftTransactionId.ToString(), stored.ShiftItemId);
            Assert.Equal("Anna Muster", stored.CustomerName);
            Assert.Equal(2u, stored.NumberOfReceiptsPrinted);
            Assert.Equal(Proxy.FiscalReceiptBarcodeTypeEnum.QRCode, stored.FiscalReceiptElements[0].BarcodeType);
            // A receipt for a transaction id that was never booked faults.
            Assert.Throws<FaultException<Proxy.BusinessExceptionInfo>>(
                () => PaymentShiftService.SaveReceipt(_client, new ReceiptData(Guid.NewGuid(), null, Morning)));
        }

        [Fact]
        public void ReadsBackAShiftsStatusReceiptAccountingDateAndOfflineNumbers()
        {
            Guid shift = PaymentShiftService.CreatePointOfSaleShift(_client, new PointOfSaleShift(PointOfSale, Morning, ShiftStatusEnum.Open), "de");
            // Begun with an offline transaction number, which the point of sale's last offline
            // numbers report afterwards.
            Tuple<Guid, string> begun = PaymentShiftService.BeginShiftTransaction(_client, shift, Guid.NewGuid(), "POS1-OFF-000007", PointOfSale, SalesChannel);
            PaymentShiftService.CommitShiftTransaction(_client, Sale(9m), begun.Item1, shift, null, "de");
            Guid receiptId = PaymentShiftService.SaveReceipt(_client, new ReceiptData(begun.Item1, begun.Item2, Morning.AddHours(1)) { CustomerName = "Anna Muster" });

            ReceiptData receipt = PaymentShiftService.GetReceipt(_client, receiptId);
            Assert.Equal(begun.Item1, receipt.ShiftItemId);
            Assert.Equal("Anna Muster", receipt.CustomerName);
            // The dictionary maps payment type ids to local types; the read item carries the
            // passed Cash instance itself.
            Payment payment = PaymentShiftService.GetPayment(_client, begun.Item2, new Dictionary<Guid, PaymentType> { { Cash.Id, Cash } }, null);
            Assert.Equal(9m, payment.PaymentItems[0].Amount.Amount);
            Assert.Same(Cash, payment.PaymentItems[0].PaymentType);
            LastOfflineTransactionNumbers numbers = PaymentShiftService.GetLastOfflineTransactionNumber(_client, PointOfSale);
            Assert.Equal("POS1-OFF-000007", numbers.ShiftTransactionNumber);
            // Only a shift transaction was booked, so no money movement number exists.
            Assert.Null(numbers.MoneyMovementTransactionNumber);

            // Changed while the shift is still open; the closed shift keeps this date.
            PaymentShiftService.ChangeAccountingDate(_client, new TorvoZo.Oss.Common.Date(2026, 12, 15), shift);
            PaymentShiftService.CloseShift(_client, shift, Morning.AddHours(9), null);
            // Unlike StatusOf, the wrapper returns the domain enum.
            Assert.Equal(ShiftStatusEnum.Closed, PaymentShiftService.GetShiftStatus(_client, shift));
            var closed = Assert.IsType<PointOfSaleShift>(PaymentShiftService.GetShift(_client, shift));
            Assert.Equal(new TorvoZo.Oss.Common.Date(2026, 12, 15), closed.AccountingDate);
            Assert.Equal(ShiftStatusEnum.Closed, closed.Status);
            ShiftHeader header = PaymentShiftService.GetShiftHeader(_client, shift);
            Assert.Equal(closed.ShiftNumber, header.ShiftNumber);
            Assert.Equal(PointOfSale, header.PointOfSaleId);
            // A point-of-sale shift's header has no user.
            Assert.Null(header.UserId);
            Assert.Equal(closed.CloseTimestamp, header.CloseTimestamp);
            // A closed shift keeps its accounting date.
            Assert.Throws<FaultException<Proxy.BusinessExceptionInfo>>(
                () => PaymentShiftService.ChangeAccountingDate(_client, new TorvoZo.Oss.Common.Date(2026, 12, 16), shift));
        }

        [Fact]
        public void SearchesTheShiftsAndReadsBackTheirTransactionsWithTheLastReceipt()
        {
            Guid shift = PaymentShiftService.CreatePointOfSaleShift(_client, new PointOfSaleShift(PointOfSale, Morning, ShiftStatusEnum.Open), "de");
            // Two transactions are booked: 7 EUR, then 20 + 15 EUR; only the second gets a receipt
            // before the shift closes.
            PaymentShiftService.SaveShiftTransaction(_client, Sale(7m), shift, Guid.Empty, "de", false);
            Guid transaction = PaymentShiftService.SaveShiftTransaction(_client, Sale(20m, 15m), shift, Guid.Empty, "de", false).ShiftTransactionId;
            var receipt = new ReceiptData(transaction, null, Morning.AddHours(1));
            Guid receiptId = PaymentShiftService.SaveReceipt(_client, receipt);
            PaymentShiftService.CloseShift(_client, shift, Morning.AddHours(9), null);

            var types = new Dictionary<Guid, PaymentType> { { Cash.Id, Cash } };
            var issuers = new Dictionary<Guid, BankCardIssuer>();
            // Searching by point of sale and Closed finds just this shift, typed as a
            // point-of-sale shift; searching for Open finds none.
            List<Shift> closed = PaymentShiftService.GetShifts(_client, new ShiftSearchCriteria { PointOfSaleId = PointOfSale, ShiftStatus = ShiftStatusEnum.Closed });
            Assert.Equal(shift, Assert.Single(closed).Id);
            Assert.IsType<PointOfSaleShift>(closed[0]);
            Assert.Empty(PaymentShiftService.GetShifts(_client, new ShiftSearchCriteria { PointOfSaleId = PointOfSale, ShiftStatus = ShiftStatusEnum.Open }));

            var criteria = new ShiftTransactionSearchCriteria { ShiftId = shift };
            // With these paging values TotalNumberOfEntries counts both transactions, while the
            // page holds only the later one, read with its payment and last receipt.
            GetShiftTransactionsResultData secondOn = PaymentShiftService.GetShiftTransactions(_client, criteria, new ShiftTransactionPagingRequestData(10, 1, true, ShiftItemSortOrderAttribute.DateTime), types, issuers, false);
            Assert.Equal(2, secondOn.PagingInfo.TotalNumberOfEntries);
            ExtendedShiftTransaction read = Assert.Single(secondOn.ShiftTransactions);
            Assert.Equal(transaction, read.Id);
            Assert.Equal(shift, read.ShiftId);
            // 20 + 15 = 35 EUR.
            Assert.Equal(new Money(35m, "EUR"), read.OrderTotalPrice);
            Assert.Equal(2, read.Payment.PaymentItems.Count);
            Assert.Equal(receiptId, read.LastReceipt.Id);

            Assert.Equal(transaction, PaymentShiftService.GetShiftTransaction(_client, transaction, types, issuers).Id);
            // The payments of both transactions are found by point of sale; no paging data is
            // passed.
            Assert.Equal(2, PaymentShiftService.GetPayments(_client, new PaymentSearchCriteria { PointOfSaleId = PointOfSale }, null, types, issuers).Payments.Count);
        }

        [Fact]
        public void SavesAKeycardReplacedByACreditCardAndFindsItByTheCard()
        {
            Guid shift = PaymentShiftService.CreatePointOfSaleShift(_client, new PointOfSaleShift(PointOfSale, Morning, ShiftStatusEnum.Open), "de");
            // The card identification serves both as the new identification and later as the
            // search key.
            var card = new Oss.Common.Identifications.CreditCardIdentification("9f86d081884c7d65") { MaskedNumber = "4111********1111", CardType = "VISA" };
            // A generic keycard identification is replaced by the card, transferring one
            // permission.
            var replacement = new IdentificationReplacement(Morning.AddHours(1), PointOfSale, Cashier, new Oss.Common.Identifications.GenericIdentification("KC-0001"),
                card, new List<PermissionReplacement> { new PermissionReplacement("1001", "1001") }, IdentificationReplacementType.PermissionTransferal);
            Guid saved = PaymentShiftService.SaveIdentificationReplacement(_client, replacement, shift);

            // Searching by the card finds exactly this replacement and rebuilds the new
            // identification as a credit card with its masked number.
            IdentificationReplacement found = Assert.Single(PaymentShiftService.GetIdentificationReplacements(_client,
                new IdentificationReplacementSearchCriteria { Identification = card }, true));
            Assert.Equal(saved, found.Id);
            var read = Assert.IsType<Oss.Common.Identifications.CreditCardIdentification>(found.NewIdentification);
            Assert.Equal("4111********1111", read.MaskedNumber);
        }

        [Fact]
        public void ReadsBackMoneyLevelsDenominationsCreditNotesAndTheNextClosureRange()
        {
            Guid shift = PaymentShiftService.CreatePointOfSaleShift(_client, new PointOfSaleShift(PointOfSale, Morning, ShiftStatusEnum.Open), "de");
            // Two money levels are saved; each timestamp adds amount / 100 hours, so 200 EUR is at
            // 10:00 and 350 EUR at 11:30, making 350 the latest.
            foreach (decimal amount in new[] { 200m, 350m })
            {
                var level = new MoneyLevel(PointOfSale, null, Morning.AddHours((double)amount / 100), new Money(amount, "EUR"), MoneyLevelSource.Cashier, null) { ShiftId = shift };
                PaymentShiftService.SaveMoneyLevel(_client, level);
            }
            // A credit note issued over 20 EUR, 15 EUR of it redeemed in a later payment.
            ShiftTransaction issue = Sale(20m);
            // The first item is swapped for a credit note item of -20 EUR that issues credit.
            issue.Payment.PaymentItems[0] = new CreditNotePaymentItem(Cash, new Money(-20m, "EUR"), PaymentItemUsage.Payment, CreditNoteType.CreditIssued) { Id = Guid.NewGuid(), SortOrder = 0 };
            PaymentShiftService.SaveShiftTransaction(_client, issue, shift, Guid.Empty, "de", true);
            // The issued note's id comes straight from the proxy, filtered to this point of sale.
            Proxy.CreditNote issued = _client.GetCreditNotes(_client.AuthenticationHeader, new Proxy.GetCreditNotesRequest()).Single(c => c.PointOfSaleId == PointOfSale.ToString());
            ShiftTransaction redeem = Sale(15m);
            // Redeeming 15 EUR against that note leaves 20 - 15 = 5 EUR open.
            redeem.Payment.PaymentItems[0] = new CreditNotePaymentItem(Cash, new Money(15m, "EUR"), PaymentItemUsage.Payment, CreditNoteType.CreditRedeemed)
                { Id = Guid.NewGuid(), SortOrder = 0, RedeemedCreditNoteId = issued.Id };
            PaymentShiftService.SaveShiftTransaction(_client, redeem, shift, Guid.Empty, "de", true);
            // Closed on today's accounting date, which no other closed shift passes, whatever day the test runs.
            DateTime today = DateTime.Today;
            PaymentShiftService.CloseShift(_client, shift, Morning.AddHours(9), new TorvoZo.Oss.Common.Date(today.Year, today.Month, today.Day));

            // The last level is the 350 EUR one saved at the later time.
            MoneyLevel last = PaymentShiftService.GetLastMoneyLevel(_client, new LastMoneyLevelSearchCriteria { ShiftId = shift });
            Assert.Equal(new Money(350m, "EUR"), last.Amount);
            Assert.Equal(shift, last.ShiftId);
            Assert.Equal(2, PaymentShiftService.GetMoneyLevels(_client, new MoneyLevelSearchCriteria { ShiftId = shift }, null).MoneyLevels.Count);
            // With OnlyWithOpenAmount the partly redeemed note is still found.
            CreditNote creditNote = Assert.Single(PaymentShiftService.GetCreditNotes(_client, new CreditNoteSearchCriteria { PointOfSaleId = PointOfSale, OnlyWithOpenAmount = true }));
            Assert.Equal(new Money(20m, "EUR"), creditNote.IssuedAmount);
            Assert.Equal(new Money(5m, "EUR"), creditNote.OpenAmount);
            List<DenominationInfo> denominations = PaymentShiftService.GetDenominations(_client, "EUR");
            // The service returns the EUR denominations in this order; the first carries a
            // modification time and the third none.
            Assert.Equal(new[] { 50m, 20m, 2m }, denominations.Select(d => d.Denomination.NominalValue));
            Assert.Equal(new DateTime(2026, 11, 2, 8, 0, 0), denominations[0].LastModified);
            Assert.Null(denominations[2].LastModified);
            // The next closure falls from the day after the closed accounting date on.
            Assert.Equal(new TorvoZo.Oss.Common.Date(today.AddDays(1).Year, today.AddDays(1).Month, today.AddDays(1).Day), PaymentShiftService.GetNextPossibleClosureRange(_client, PointOfSale).Start);
        }
    }
}
