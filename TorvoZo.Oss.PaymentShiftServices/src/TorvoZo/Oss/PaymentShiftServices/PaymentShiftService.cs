/*
 * Wraps the payment and shift web service client in static calls that take and return the
 * program's own payment shift types. Each public method builds a proxy request from its arguments,
 * calls the matching client operation with client.AuthenticationHeader, and converts the response
 * back. IDs are sent as strings made by ConvertGuid and read back with new Guid, which throws on a
 * null or badly formed string; times pass through ServiceTimeConverter both ways. List reads turn
 * a null array from the service into an empty list, and reads of shift items can add one
 * GetReceipt call per element through LastReceipt. No state is kept between calls: each method
 * depends only on its arguments and on the client it is given.
 */
using System;
using System.Collections.Generic;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Time;
using TorvoZo.Oss.PaymentShifts;
using TorvoZo.Oss.PaymentShiftServices.Proxy;
using TorvoZo.Oss.ServiceCommon;

namespace TorvoZo.Oss.PaymentShiftServices
{
    /// <summary>
    /// Calls of the payment and shift service: converts the payment shift objects to the proxy types,
    /// calls the service with the client's authentication header and converts the answers back.
    /// </summary>
    public static partial class PaymentShiftService
    {
        /// <summary>Converts an ID to its service form.</summary>
        public static string ConvertGuid(Guid id)
        {
            // Guid.ToString() uses the default "D" format, for example
            // 00000000-0000-0000-0000-000000000000 with groups of 8-4-4-4-12 hex digits. Every ID
            // sent by this class goes through here, so changing the format changes every request.
            return id.ToString();
        }

        /// <summary>Creates a user shift on the server; returns its server ID.</summary>
        public static Guid CreateUserShift(TorvozoPaymentShiftServiceInterfaceClient client, UserShift userShift, string languageCode)
        {
            var request = new CreateUserShiftRequest { Shift = new Proxy.Shift(userShift) };
            // The server's answer carries the new shift's ID as a string, and new Guid parses it.
            // A null or malformed ShiftId throws here rather than returning an empty ID.
            return new Guid(client.CreateUserShift(client.AuthenticationHeader, request).ShiftId);
        }

        /// <summary>Creates a point of sale shift on the server; returns its server ID.</summary>
        public static Guid CreatePointOfSaleShift(TorvozoPaymentShiftServiceInterfaceClient client, PointOfSaleShift pointOfSaleShift, string languageCode)
        {
            var request = new CreatePointOfSaleShiftRequest { Shift = new Proxy.Shift(pointOfSaleShift) };
            // Same as CreateUserShift: both kinds of shift are wrapped in the one proxy Shift
            // type, and only the create operation called differs.
            return new Guid(client.CreatePointOfSaleShift(client.AuthenticationHeader, request).ShiftId);
        }

        /// <summary>
        /// Closes a shift at the given time. The accounting date is optional; when it is null, the
        /// request carries no accounting date at all.
        /// </summary>
        public static void CloseShift(TorvozoPaymentShiftServiceInterfaceClient client, Guid shiftId, DateTime closeTimestamp, Date? accountingDate)
        {
            var request = new CloseShiftRequest
            {
                ShiftId = ConvertGuid(shiftId),
                CloseDateTime = ServiceTimeConverter.ConvertTimeToService(closeTimestamp)
            };
            // The proxy pairs the optional value-type field with a Specified flag, and
            // XmlSerializer writes AccountingDate only when AccountingDateSpecified is true. That
            // is why both are set together and only when a date was given.
            if (accountingDate.HasValue)
            {
                request.AccountingDate = accountingDate.Value.DateTime;
                request.AccountingDateSpecified = true;
            }
            client.CloseShift(client.AuthenticationHeader, request);
        }

        /// <summary>
        /// Pauses a shift at the given time; nothing is returned, so a failing call shows only as
        /// an exception from the client.
        /// </summary>
        public static void PauseShift(TorvozoPaymentShiftServiceInterfaceClient client, Guid shiftId, DateTime pauseTimestamp)
        {
            client.PauseShift(client.AuthenticationHeader, new PauseShiftRequest
            {
                ShiftId = ConvertGuid(shiftId),
                PauseDateTime = ServiceTimeConverter.ConvertTimeToService(pauseTimestamp)
            });
        }

        /// <summary>
        /// Counterpart of PauseShift: resumes the shift, sending the resume time converted to the
        /// service's time form.
        /// </summary>
        public static void ContinueShift(TorvozoPaymentShiftServiceInterfaceClient client, Guid shiftId, DateTime continueTimestamp)
        {
            client.ContinueShift(client.AuthenticationHeader, new ContinueShiftRequest
            {
                ShiftId = ConvertGuid(shiftId),
                ContinueDateTime = ServiceTimeConverter.ConvertTimeToService(continueTimestamp)
            });
        }

        /// <summary>
        /// Marks the shift as validated at the given time. ConvertShift and ConvertShiftHeader read
        /// this time back as ValidatedDateTime.
        /// </summary>
        public static void ValidateShift(TorvozoPaymentShiftServiceInterfaceClient client, Guid shiftId, DateTime validationTimestamp)
        {
            client.ValidateShift(client.AuthenticationHeader, new ValidateShiftRequest
            {
                ShiftId = ConvertGuid(shiftId),
                ValidationDateTime = ServiceTimeConverter.ConvertTimeToService(validationTimestamp)
            });
        }

        /// <summary>
        /// Begins a shift transaction on the server; returns the server's ID of the started transaction and its
        /// transaction number.
        /// </summary>
        public static Tuple<Guid, string> BeginShiftTransaction(TorvozoPaymentShiftServiceInterfaceClient client, Guid shiftId, Guid externalId,
            string offlineTransactionNumber, Guid pointOfSaleId, Guid salesChannelId)
        {
            // All four IDs go out as strings through ConvertGuid. The offline transaction number
            // is passed on unchanged and may be null.
            var response = client.BeginShiftTransaction(client.AuthenticationHeader, new BeginShiftTransactionRequest
            {
                ShiftId = ConvertGuid(shiftId),
                ExternalId = ConvertGuid(externalId),
                OfflineTransactionNumber = offlineTransactionNumber,
                PointOfSaleId = ConvertGuid(pointOfSaleId),
                SalesChannelId = ConvertGuid(salesChannelId)
            });
            // Item1 is the server's transaction ID, parsed from its string; Item2 is the
            // transaction number exactly as the server returned it.
            return Tuple.Create(new Guid(response.ShiftTransactionId), response.TransactionNumber);
        }

        /// <summary>Commits a shift transaction begun with <see cref="BeginShiftTransaction"/>.</summary>
        public static BookShiftTransactionResultData CommitShiftTransaction(TorvozoPaymentShiftServiceInterfaceClient client,
            PaymentShifts.ShiftTransaction shiftTransaction, Guid temporaryShiftTransactionId, Guid shiftId, Guid? commitId, string languageCode)
        {
            // The temporary transaction ID goes into ShiftTransactionId to name the transaction
            // being committed. The transaction's content is converted with the language code.
            var request = new CommitShiftTransactionRequest
            {
                ShiftId = ConvertGuid(shiftId),
                ShiftTransactionId = ConvertGuid(temporaryShiftTransactionId),
                ShiftTransaction = new Proxy.ShiftTransaction(shiftTransaction, languageCode)
            };
            // Without a commitId, CommitId stays unset on the request.
            if (commitId.HasValue)
            {
                request.CommitId = ConvertGuid(commitId.Value);
            }
            var response = client.CommitShiftTransaction(client.AuthenticationHeader, request);
            // Commit always asks CreateBookResult to map temporary IDs to server IDs (true).
            // SaveShiftTransaction leaves that choice to its caller.
            return CreateBookResult(shiftTransaction, response.ShiftTransaction, true);
        }

        /// <summary>
        /// Books a shift transaction in one call. With <paramref name="resolveIds"/> the result maps the
        /// temporary IDs of the payment and its items to the IDs the server gave them.
        /// </summary>
        public static BookShiftTransactionResultData SaveShiftTransaction(TorvozoPaymentShiftServiceInterfaceClient client,
            PaymentShifts.ShiftTransaction shiftTransaction, Guid shiftId, Guid cartId, string languageCode, bool resolveIds)
        {
            // Unlike CommitShiftTransaction, no begin step or temporary transaction ID is
            // involved; the whole transaction is booked in this one request.
            var request = new SaveShiftTransactionRequest
            {
                ShiftId = ConvertGuid(shiftId),
                ShiftTransaction = new Proxy.ShiftTransaction(shiftTransaction, languageCode)
            };
            // Guid.Empty stands for "no cart", so CartId is sent only for a real cart ID.
            if (cartId != Guid.Empty)
            {
                request.CartId = ConvertGuid(cartId);
            }
            var response = client.SaveShiftTransaction(client.AuthenticationHeader, request);
            // The sent transaction is passed along with the booked one so that CreateBookResult
            // can pair their payment and payment item IDs.
            return CreateBookResult(shiftTransaction, response.ShiftTransaction, resolveIds);
        }

        /// <summary>Saves a money level; returns its server ID.</summary>
        public static Guid SaveMoneyLevel(TorvozoPaymentShiftServiceInterfaceClient client, PaymentShifts.MoneyLevel moneyLevel)
        {
            // The domain money level is wrapped in its proxy form; the returned ID string is
            // parsed like the other Save methods.
            var request = new SaveMoneyLevelRequest { MoneyLevel = new Proxy.MoneyLevel(moneyLevel) };
            return new Guid(client.SaveMoneyLevel(client.AuthenticationHeader, request).MoneyLevelId);
        }

        /// <summary>Saves a money movement of a shift; returns its server ID.</summary>
        public static Guid SaveMoneyMovement(TorvozoPaymentShiftServiceInterfaceClient client, PaymentShifts.MoneyMovement moneyMovement, Guid shiftId, string languageCode)
        {
            // ConvertMoneyMovement picks the proxy type from the movement's runtime type, so a
            // MoneyMovementApm keeps its subtype on the wire.
            var request = new SaveMoneyMovementRequest
            {
                ShiftId = ConvertGuid(shiftId),
                MoneyMovement = ConvertMoneyMovement(moneyMovement, languageCode)
            };
            return new Guid(client.SaveMoneyMovement(client.AuthenticationHeader, request).MoneyMovementId);
        }

        /// <summary>Saves a money level and the money movement that led to it in one call.</summary>
        public static SaveMoneyLevelAndMovementResultData SaveMoneyLevelAndMovement(TorvozoPaymentShiftServiceInterfaceClient client,
            PaymentShifts.MoneyLevel moneyLevel, PaymentShifts.MoneyMovement moneyMovement, Guid shiftId, string languageCode)
        {
            // The level and the movement go out in one request, and both are tied to the given
            // shift.
            var request = new SaveMoneyLevelAndMovementRequest
            {
                ShiftId = ConvertGuid(shiftId),
                MoneyLevel = new Proxy.MoneyLevel(moneyLevel),
                MoneyMovement = ConvertMoneyMovement(moneyMovement, languageCode)
            };
            var response = client.SaveMoneyLevelAndMovement(client.AuthenticationHeader, request);
            // One response yields three results: both server IDs, parsed from strings, and the
            // transaction number passed on unchanged.
            return new SaveMoneyLevelAndMovementResultData(new Guid(response.MoneyLevelId), new Guid(response.MoneyMovementId), response.TransactionNumber);
        }

        /// <summary>Saves an identification replacement of a shift; returns its server ID.</summary>
        public static Guid SaveIdentificationReplacement(TorvozoPaymentShiftServiceInterfaceClient client,
            PaymentShifts.IdentificationReplacement identificationReplacement, Guid shiftId)
        {
            // The replacement is wrapped in its proxy form and sent under the shift's ID.
            var request = new SaveIdentificationReplacementRequest
            {
                ShiftId = ConvertGuid(shiftId),
                IdentificationReplacement = new Proxy.IdentificationReplacement(identificationReplacement)
            };
            return new Guid(client.SaveIdentificationReplacement(client.AuthenticationHeader, request).IdentificationReplacementId);
        }

        /// <summary>Saves the receipt printed for a shift item; returns its server ID.</summary>
        public static Guid SaveReceipt(TorvozoPaymentShiftServiceInterfaceClient client, ReceiptData receipt)
        {
            // The ReceiptData is wrapped in the proxy Receipt type before sending.
            var request = new SaveReceiptRequest { Receipt = new Receipt(receipt) };
            return new Guid(client.SaveReceipt(client.AuthenticationHeader, request).ReceiptId);
        }

        /// <summary>Records a duplicate of the receipt of a shift item; returns the server ID of the duplicate.</summary>
        public static Guid SaveDuplicateReceipt(TorvozoPaymentShiftServiceInterfaceClient client, Guid shiftItemId, DateTime printedTimestamp)
        {
            // A duplicate is recorded only by the shift item's ID and the print time; no receipt
            // content is sent.
            var request = new SaveDuplicateReceiptRequest
            {
                ShiftItemId = ConvertGuid(shiftItemId),
                DateTimePrinted = ServiceTimeConverter.ConvertTimeToService(printedTimestamp)
            };
            // The answer's ReceiptId is the duplicate's own server ID.
            return new Guid(client.SaveDuplicateReceipt(client.AuthenticationHeader, request).ReceiptId);
        }

        /// <summary>The status the server holds for a shift.</summary>
        public static PaymentShifts.ShiftStatusEnum GetShiftStatus(TorvozoPaymentShiftServiceInterfaceClient client, Guid shiftId)
        {
            var response = client.GetShiftStatus(client.AuthenticationHeader, new GetShiftStatusRequest { ShiftId = ConvertGuid(shiftId) });
            // ShiftStatusEnumHelper maps the proxy status onto the domain ShiftStatusEnum, the
            // same mapping ConvertShift and ConvertShiftHeader use.
            return ShiftStatusEnumHelper.Convert(response.ShiftStatus);
        }

        /// <summary>Reads a shift: a user shift or a point of sale shift, with its number, times and status.</summary>
        public static PaymentShifts.Shift GetShift(TorvozoPaymentShiftServiceInterfaceClient client, Guid shiftId)
        {
            // ConvertShift decides between a user shift and a point of sale shift from the
            // returned UserId.
            return ConvertShift(client.GetShift(client.AuthenticationHeader, new GetShiftRequest { ShiftId = ConvertGuid(shiftId) }).Shift);
        }

        /// <summary>Reads the header of a shift: its number, owner, times and status.</summary>
        public static PaymentShifts.ShiftHeader GetShiftHeader(TorvozoPaymentShiftServiceInterfaceClient client, Guid shiftId)
        {
            // ConvertShiftHeader keeps both the point of sale ID and the user ID as nullable
            // values instead of choosing a shift subtype.
            return ConvertShiftHeader(client.GetShiftHeader(client.AuthenticationHeader, new GetShiftHeaderRequest { ShiftId = ConvertGuid(shiftId) }).ShiftHeader);
        }

        /// <summary>Reads a saved receipt.</summary>
        public static ReceiptData GetReceipt(TorvozoPaymentShiftServiceInterfaceClient client, Guid receiptId)
        {
            // The receipt is looked up by its ID string and converted back into ReceiptData.
            // LastReceipt also calls this for each item whose receipt it fetches.
            return client.GetReceipt(client.AuthenticationHeader, new GetReceiptRequest { ReceiptId = ConvertGuid(receiptId) }).Receipt.Convert();
        }

        /// <summary>Gives a shift a new accounting date.</summary>
        public static void ChangeAccountingDate(TorvozoPaymentShiftServiceInterfaceClient client, Date newAccountingDate, Guid shiftId)
        {
            // Only the DateTime inside the Date is sent, and it is sent without a Specified flag,
            // so the date is always part of the request.
            client.ChangeAccountingDate(client.AuthenticationHeader, new ChangeAccountingDateRequest
            {
                ShiftId = ConvertGuid(shiftId),
                AccountingDate = newAccountingDate.DateTime
            });
        }

        /// <summary>The last transaction numbers a point of sale gave while it was offline.</summary>
        public static LastOfflineTransactionNumbers GetLastOfflineTransactionNumber(TorvozoPaymentShiftServiceInterfaceClient client, Guid pointOfSaleId)
        {
            // The point of sale's ID is the only input; the answer holds a separate last number
            // for each of the three kinds of record.
            var response = client.GetLastOfflineTransactionNumber(client.AuthenticationHeader,
                new GetLastOfflineTransactionNumberRequest { PointOfSaleId = ConvertGuid(pointOfSaleId) });
            // The numbers go into the result in the order shift transaction, money movement,
            // identification replacement.
            return new LastOfflineTransactionNumbers(response.ShiftTransactionNumber, response.MoneyMovementTransactionNumber,
                response.IdentificationReplacementTransactionNumber);
        }

        /// <summary>
        /// Reads a booked payment by its transaction number; its items get their payment types and bank card
        /// issuers from the dictionaries.
        /// </summary>
        public static PaymentShifts.Payment GetPayment(TorvozoPaymentShiftServiceInterfaceClient client, string paymentTransactionNumber,
            IDictionary<Guid, PaymentConfiguration.PaymentType> paymentTypeDictionary, IDictionary<Guid, PaymentConfiguration.BankCardIssuer> bankCardIssuerDictionary)
        {
            // The payment is looked up by its transaction number string, not by a GUID.
            var response = client.GetPayment(client.AuthenticationHeader, new GetPaymentRequest { TransactionNumber = paymentTransactionNumber });
            // The dictionaries are handed to Convert, which uses them to look up the payment types
            // and bank card issuers of the payment's items by their GUIDs.
            return response.Payment.Convert(paymentTypeDictionary, bankCardIssuerDictionary);
        }

        /// <summary>The shifts that match the criteria, converted like <see cref="GetShift"/>.</summary>
        public static List<PaymentShifts.Shift> GetShifts(TorvozoPaymentShiftServiceInterfaceClient client, PaymentShifts.ShiftSearchCriteria searchCriteria)
        {
            var result = new List<PaymentShifts.Shift>();
            // A null array from the service is replaced by an empty one, so no matches gives an
            // empty list rather than a null.
            foreach (Proxy.Shift read in client.GetShifts(client.AuthenticationHeader, new GetShiftsRequest { ShiftSearchCriteria = new Proxy.ShiftSearchCriteria(searchCriteria) }) ?? new Proxy.Shift[0])
            {
                // Each shift is converted on its own, so a single entry with a bad ID string makes
                // the whole call throw.
                result.Add(ConvertShift(read));
            }
            return result;
        }

        /// <summary>The headers of the shifts that match the criteria.</summary>
        public static List<PaymentShifts.ShiftHeader> GetShiftHeaders(TorvozoPaymentShiftServiceInterfaceClient client, PaymentShifts.ShiftSearchCriteria searchCriteria)
        {
            var result = new List<PaymentShifts.ShiftHeader>();
            // Same null-to-empty handling as GetShifts, but each entry is converted to a header
            // instead of a shift.
            foreach (Proxy.ShiftHeader read in client.GetShiftHeaders(client.AuthenticationHeader, new GetShiftHeadersRequest { ShiftSearchCriteria = new Proxy.ShiftSearchCriteria(searchCriteria) }) ?? new Proxy.ShiftHeader[0])
            {
                result.Add(ConvertShiftHeader(read));
            }
            return result;
        }

        /// <summary>Reads a booked shift transaction with the number and ID of its shift.</summary>
        public static PaymentShifts.ExtendedShiftTransaction GetShiftTransaction(TorvozoPaymentShiftServiceInterfaceClient client, Guid shiftTransactionId,
            IDictionary<Guid, PaymentConfiguration.PaymentType> paymentTypeDictionary, IDictionary<Guid, PaymentConfiguration.BankCardIssuer> bankCardIssuerDictionary)
        {
            Proxy.ExtendedShiftTransaction read = client.GetShiftTransaction(client.AuthenticationHeader,
                new GetShiftTransactionRequest { ShiftTransactionId = ConvertGuid(shiftTransactionId) }).ShiftTransaction;
            // skipReceiptHandling is fixed at false, so a transaction with a LastReceiptId costs a
            // second service call. Convert returns the base type, and the cast to
            // ExtendedShiftTransaction throws InvalidCastException if it returns anything else.
            return (PaymentShifts.ExtendedShiftTransaction)read.Convert(paymentTypeDictionary, bankCardIssuerDictionary, LastReceipt(client, read, false));
        }

        /// <summary>A block of the shift transactions that match the criteria; each with its last receipt unless skipped.</summary>
        public static GetShiftTransactionsResultData GetShiftTransactions(TorvozoPaymentShiftServiceInterfaceClient client, PaymentShifts.ShiftTransactionSearchCriteria searchCriteria,
            PaymentShifts.ShiftTransactionPagingRequestData pagingRequestData, IDictionary<Guid, PaymentConfiguration.PaymentType> paymentTypeDictionary,
            IDictionary<Guid, PaymentConfiguration.BankCardIssuer> bankCardIssuerDictionary, bool skipReceiptHandling)
        {
            // A null paging argument is sent as a null PagingRequest; otherwise it is wrapped in
            // the proxy paging type.
            var response = client.GetShiftTransactionsPaging(client.AuthenticationHeader, new GetShiftTransactionsPagingRequest
            {
                ShiftTransactionSearchCriteria = new Proxy.ShiftTransactionSearchCriteria(searchCriteria),
                PagingRequest = pagingRequestData != null ? new ShiftTransactionPagingRequest(pagingRequestData) : null
            });
            var transactions = new List<PaymentShifts.ExtendedShiftTransaction>();
            // LastReceipt runs once per transaction. With 20 transactions that all carry a receipt
            // ID, the method makes 21 service calls: one for the block and one for each receipt.
            // Setting skipReceiptHandling brings that down to one.
            foreach (Proxy.ExtendedShiftTransaction read in response.ShiftTransactions ?? new Proxy.ExtendedShiftTransaction[0])
            {
                transactions.Add((PaymentShifts.ExtendedShiftTransaction)read.Convert(paymentTypeDictionary, bankCardIssuerDictionary, LastReceipt(client, read, skipReceiptHandling)));
            }
            // The null-conditional leaves the paging result null when the response carries no
            // PagingResponse.
            return new GetShiftTransactionsResultData(transactions, response.PagingResponse?.Convert());
        }

        /// <summary>A block of the shift items that match the criteria; each with its last receipt unless skipped.</summary>
        public static GetShiftItemsResultData GetShiftItems(TorvozoPaymentShiftServiceInterfaceClient client, PaymentShifts.ShiftItemSearchCriteria searchCriteria,
            PaymentShifts.ShiftItemPagingRequestData pagingRequestData, bool skipReceiptHandling)
        {
            var response = client.GetShiftItemsPaging(client.AuthenticationHeader, new GetShiftItemsPagingRequest
            {
                ShiftItemSearchCriteria = new Proxy.ShiftItemSearchCriteria(searchCriteria),
                PagingRequest = pagingRequestData != null ? new ShiftItemPagingRequest(pagingRequestData) : null
            });
            var items = new List<PaymentShifts.ExtendedShiftItem>();
            foreach (Proxy.ExtendedShiftItem read in response.ShiftItems ?? new Proxy.ExtendedShiftItem[0])
            {
                // No payment type or bank card issuer dictionaries are passed (null, null) when
                // shift items are converted.
                items.Add((PaymentShifts.ExtendedShiftItem)read.Convert(null, null, LastReceipt(client, read, skipReceiptHandling)));
            }
            return new GetShiftItemsResultData(items, response.PagingResponse?.Convert());
        }

        /// <summary>A block of the payments that match the criteria.</summary>
        public static GetPaymentsResultData GetPayments(TorvozoPaymentShiftServiceInterfaceClient client, PaymentShifts.PaymentSearchCriteria searchCriteria,
            PaymentShifts.PaymentPagingRequestData pagingRequestData, IDictionary<Guid, PaymentConfiguration.PaymentType> paymentTypeDictionary,
            IDictionary<Guid, PaymentConfiguration.BankCardIssuer> bankCardIssuerDictionary)
        {
            var response = client.GetPaymentsPaging(client.AuthenticationHeader, new GetPaymentsPagingRequest
            {
                PaymentSearchCriteria = new Proxy.PaymentSearchCriteria(searchCriteria),
                PagingRequest = pagingRequestData != null ? new PaymentPagingRequest(pagingRequestData) : null
            });
            var payments = new List<PaymentShifts.Payment>();
            foreach (Proxy.Payment read in response.Payments ?? new Proxy.Payment[0])
            {
                // Payments are converted directly with the dictionaries; no receipt lookup is done
                // here, unlike the shift item reads.
                payments.Add(read.Convert(paymentTypeDictionary, bankCardIssuerDictionary));
            }
            return new GetPaymentsResultData(payments, response.PagingResponse?.Convert());
        }

        /// <summary>A block of the money levels that match the criteria.</summary>
        public static GetMoneyLevelsResultData GetMoneyLevels(TorvozoPaymentShiftServiceInterfaceClient client, PaymentShifts.MoneyLevelSearchCriteria searchCriteria,
            PaymentShifts.MoneyLevelPagingRequestData pagingRequestData)
        {
            var response = client.GetMoneyLevelsPaging(client.AuthenticationHeader, new GetMoneyLevelsPagingRequest
            {
                MoneyLevelSearchCriteria = new Proxy.MoneyLevelSearchCriteria(searchCriteria),
                PagingRequest = pagingRequestData != null ? new MoneyLevelPagingRequest(pagingRequestData) : null
            });
            var moneyLevels = new List<PaymentShifts.MoneyLevel>();
            foreach (Proxy.MoneyLevel read in response.MoneyLevels ?? new Proxy.MoneyLevel[0])
            {
                // Money levels take no dictionaries and no receipt.
                moneyLevels.Add(read.Convert());
            }
            return new GetMoneyLevelsResultData(moneyLevels, response.PagingResponse?.Convert());
        }

        /// <summary>The latest money level that matches the criteria; null when there is none.</summary>
        public static PaymentShifts.MoneyLevel GetLastMoneyLevel(TorvozoPaymentShiftServiceInterfaceClient client, PaymentShifts.LastMoneyLevelSearchCriteria searchCriteria)
        {
            Proxy.MoneyLevel read = client.GetLastMoneyLevel(client.AuthenticationHeader,
                new GetLastMoneyLevelRequest { LastMoneyLevelSearchCriteria = new Proxy.LastMoneyLevelSearchCriteria(searchCriteria) }).MoneyLevel;
            // When the response holds no money level, null is returned instead of calling Convert
            // on it.
            return read != null ? read.Convert() : null;
        }

        /// <summary>A block of the money movements that match the criteria; each with its last receipt unless skipped.</summary>
        public static GetMoneyMovementsResultData GetMoneyMovements(TorvozoPaymentShiftServiceInterfaceClient client, PaymentShifts.MoneyMovementSearchCriteria searchCriteria,
            PaymentShifts.MoneyMovementPagingRequestData pagingRequestData, bool skipReceiptHandling)
        {
            var response = client.GetMoneyMovementsPaging(client.AuthenticationHeader, new GetMoneyMovementsPagingRequest
            {
                MoneyMovementSearchCriteria = new Proxy.MoneyMovementSearchCriteria(searchCriteria),
                PagingRequest = pagingRequestData != null ? new MoneyMovementPagingRequest(pagingRequestData) : null
            });
            var moneyMovements = new List<PaymentShifts.MoneyMovement>();
            foreach (Proxy.MoneyMovement read in response.MoneyMovements ?? new Proxy.MoneyMovement[0])
            {
                // Each movement is passed to LastReceipt and Convert as a shift item and cast back
                // to MoneyMovement after conversion.
                moneyMovements.Add((PaymentShifts.MoneyMovement)read.Convert(null, null, LastReceipt(client, read, skipReceiptHandling)));
            }
            return new GetMoneyMovementsResultData(moneyMovements, response.PagingResponse?.Convert());
        }

        /// <summary>Reads a saved identification replacement with its last receipt.</summary>
        public static PaymentShifts.IdentificationReplacement GetIdentificationReplacement(TorvozoPaymentShiftServiceInterfaceClient client, Guid identificationReplacementId)
        {
            Proxy.IdentificationReplacement read = client.GetIdentificationReplacement(client.AuthenticationHeader,
                new GetIdentificationReplacementRequest { IdentificationReplacementId = ConvertGuid(identificationReplacementId) }).IdentificationReplacement;
            // The receipt is always fetched here (false), so a replacement with a LastReceiptId
            // takes a second service call.
            return (PaymentShifts.IdentificationReplacement)read.Convert(null, null, LastReceipt(client, read, false));
        }

        /// <summary>The identification replacements that match the criteria; each with its last receipt unless skipped.</summary>
        public static List<PaymentShifts.IdentificationReplacement> GetIdentificationReplacements(TorvozoPaymentShiftServiceInterfaceClient client,
            PaymentShifts.IdentificationReplacementSearchCriteria searchCriteria, bool skipReceiptHandling)
        {
            var result = new List<PaymentShifts.IdentificationReplacement>();
            foreach (Proxy.IdentificationReplacement read in client.GetIdentificationReplacements(client.AuthenticationHeader,
                new GetIdentificationReplacementsRequest { IdentificationReplacementSearchCriteria = new Proxy.IdentificationReplacementSearchCriteria(searchCriteria) }) ?? new Proxy.IdentificationReplacement[0])
            {
                // These results are not paged: every match comes back at once, and each one can
                // cost a receipt call unless skipReceiptHandling is set.
                result.Add((PaymentShifts.IdentificationReplacement)read.Convert(null, null, LastReceipt(client, read, skipReceiptHandling)));
            }
            return result;
        }

        /// <summary>The receipts with the IDs, of the shift items or of the transaction numbers the criteria list.</summary>
        public static List<ReceiptData> GetReceipts(TorvozoPaymentShiftServiceInterfaceClient client, ReceiptDataSearchCriteria searchCriteria)
        {
            var result = new List<ReceiptData>();
            // The ReceiptDataSearchCriteria is wrapped in the proxy ReceiptSearchCriteria; a null
            // result array gives an empty list.
            foreach (Receipt read in client.GetReceipts(client.AuthenticationHeader, new GetReceiptsRequest { ReceiptSearchCriteria = new ReceiptSearchCriteria(searchCriteria) }) ?? new Receipt[0])
            {
                result.Add(read.Convert());
            }
            return result;
        }

        /// <summary>The credit notes that match the criteria.</summary>
        public static List<PaymentShifts.CreditNote> GetCreditNotes(TorvozoPaymentShiftServiceInterfaceClient client, PaymentShifts.CreditNoteSearchCriteria searchCriteria)
        {
            var result = new List<PaymentShifts.CreditNote>();
            // Credit notes are converted one by one, with no dictionaries and no receipts.
            foreach (Proxy.CreditNote read in client.GetCreditNotes(client.AuthenticationHeader, new GetCreditNotesRequest { CreditNoteSearchCriteria = new Proxy.CreditNoteSearchCriteria(searchCriteria) }) ?? new Proxy.CreditNote[0])
            {
                result.Add(read.Convert());
            }
            return result;
        }

        /// <summary>The denominations of a currency with the time their picture was last changed.</summary>
        public static List<DenominationInfo> GetDenominations(TorvozoPaymentShiftServiceInterfaceClient client, string currencyCode)
        {
            var result = new List<DenominationInfo>();
            // The currency code is sent as given, unchanged.
            foreach (Proxy.Denomination read in client.GetDenominations(client.AuthenticationHeader, new GetDenominationsRequest { CurrencyCode = currencyCode }) ?? new Proxy.Denomination[0])
            {
                result.Add(read.Convert());
            }
            return result;
        }

        /// <summary>The dates between which the next closure of the point of sale's shift may fall.</summary>
        public static DateRange GetNextPossibleClosureRange(TorvozoPaymentShiftServiceInterfaceClient client, Guid pointOfSaleId)
        {
            var response = client.GetNextPossibleClosureRange(client.AuthenticationHeader, new GetNextPossibleClosureRangeRequest { PointOfSaleId = ConvertGuid(pointOfSaleId) });
            // Both ends of the range are wrapped in Date values; FromDate becomes the start and
            // ToDate the end.
            return new DateRange(new Date(response.FromDate), new Date(response.ToDate));
        }

        /// <summary>
        /// Returns null without any service call when skipReceiptHandling is true or the item has
        /// no LastReceiptId. Otherwise it makes one GetReceipt call, so each item with a receipt
        /// costs one extra round trip. For example, an item with an empty LastReceiptId returns
        /// null even when skipReceiptHandling is false.
        /// </summary>
        private static ReceiptData LastReceipt(TorvozoPaymentShiftServiceInterfaceClient client, Proxy.ShiftItem item, bool skipReceiptHandling)
        {
            return skipReceiptHandling || String.IsNullOrEmpty(item.LastReceiptId) ? null : GetReceipt(client, new Guid(item.LastReceiptId));
        }

        /// <summary>
        /// Builds the shift subtype first, because the constructors need the open time and status.
        /// It then copies the ID and number, and copies the optional times and accounting date only
        /// when their Specified flags are set; otherwise those properties keep what the constructor
        /// gave them.
        /// </summary>
        private static PaymentShifts.Shift ConvertShift(Proxy.Shift read)
        {
            DateTime openTimestamp = ServiceTimeConverter.ConvertTimeFromService(read.OpenDateTime);
            PaymentShifts.ShiftStatusEnum status = ShiftStatusEnumHelper.Convert(read.Status);
            // An empty or null UserId makes a point of sale shift; any other value makes a user
            // shift. For example, UserId "" with a PointOfSaleId set gives a PointOfSaleShift. If
            // both IDs are empty, new Guid on PointOfSaleId throws.
            PaymentShifts.Shift shift = String.IsNullOrEmpty(read.UserId)
                ? (PaymentShifts.Shift)new PointOfSaleShift(new Guid(read.PointOfSaleId), openTimestamp, status)
                : new UserShift(new Guid(read.UserId), openTimestamp, status);
            shift.Id = new Guid(read.Id);
            shift.ShiftNumber = read.ShiftNumber;
            // A false Specified flag means the server sent no close time, so CloseTimestamp is
            // left untouched.
            if (read.CloseDateTimeSpecified)
            {
                shift.CloseTimestamp = ServiceTimeConverter.ConvertTimeFromService(read.CloseDateTime);
            }
            if (read.AccountingDateSpecified)
            {
                shift.AccountingDate = new Date(read.AccountingDate);
            }
            if (read.ValidatedDateTimeSpecified)
            {
                shift.ValidatedTimestamp = ServiceTimeConverter.ConvertTimeFromService(read.ValidatedDateTime);
            }
            return shift;
        }

        /// <summary>
        /// Follows the same Specified checks as ConvertShift, but always builds one header type.
        /// Both owner IDs can be set or null at the same time.
        /// </summary>
        private static PaymentShifts.ShiftHeader ConvertShiftHeader(Proxy.ShiftHeader read)
        {
            var header = new PaymentShifts.ShiftHeader(new Guid(read.Id), ShiftStatusEnumHelper.Convert(read.Status), ServiceTimeConverter.ConvertTimeFromService(read.OpenDateTime));
            header.ShiftNumber = read.ShiftNumber;
            // An empty ID string becomes null here rather than Guid.Empty, so callers can test
            // HasValue.
            header.PointOfSaleId = String.IsNullOrEmpty(read.PointOfSaleId) ? (Guid?)null : new Guid(read.PointOfSaleId);
            header.UserId = String.IsNullOrEmpty(read.UserId) ? (Guid?)null : new Guid(read.UserId);
            if (read.CloseDateTimeSpecified)
            {
                header.CloseTimestamp = ServiceTimeConverter.ConvertTimeFromService(read.CloseDateTime);
            }
            if (read.AccountingDateSpecified)
            {
                header.AccountingDate = new Date(read.AccountingDate);
            }
            if (read.ValidatedDateTimeSpecified)
            {
                header.ValidatedTimestamp = ServiceTimeConverter.ConvertTimeFromService(read.ValidatedDateTime);
            }
            return header;
        }

        private static Proxy.MoneyMovement ConvertMoneyMovement(PaymentShifts.MoneyMovement moneyMovement, string languageCode)
        {
            // The as cast gives null for any other runtime type, so only real MoneyMovementApm
            // instances take the subtype branch.
            var apm = moneyMovement as PaymentShifts.MoneyMovementApm;
            return apm != null ? new Proxy.MoneyMovementApm(apm, languageCode) : new Proxy.MoneyMovement(moneyMovement, languageCode);
        }

        /// <summary>
        /// The result of a booked transaction: its server ID and, if asked, the server IDs of the payment and the
        /// payment items that were sent with temporary IDs (payment items are matched by their sort order).
        /// </summary>
        private static BookShiftTransactionResultData CreateBookResult(PaymentShifts.ShiftTransaction sent, Proxy.ShiftTransaction booked, bool resolveIds)
        {
            // The result always carries the booked transaction's ID, even when no ID resolving is
            // done.
            var result = new BookShiftTransactionResultData(new Guid(booked.Id));
            // Nothing is mapped when the caller did not ask for it, or when either side has no
            // payment.
            if (!resolveIds || sent.Payment == null || booked.Payment == null)
            {
                return result;
            }

            // Only sent elements with a non-empty ID are collected: the payment and its items.
            // Each entry records the element's temporary ID and its parent's ID.
            var definitions = new List<TransactionIdDefinition>();
            if (sent.Payment.Id != Guid.Empty)
            {
                // The payment's parent is the transaction, so sent.Id is recorded as its parent.
                definitions.Add(new TransactionIdDefinition(sent.Payment.Id, sent.Id, TransactionElementType.Payment));
            }
            foreach (PaymentShifts.PaymentItem item in sent.Payment.PaymentItems)
            {
                if (item.Id != Guid.Empty)
                {
                    // The item's SortOrder is recorded because booked items are found by sort
                    // order, not by ID.
                    definitions.Add(new TransactionIdDefinition(item.Id, sent.Payment.Id, TransactionElementType.PaymentItem) { SortOrder = item.SortOrder });
                }
            }

            foreach (TransactionIdDefinition definition in definitions)
            {
                string serverId = null;
                if (definition.ElementType == TransactionElementType.Payment)
                {
                    // There is one payment per transaction, so the booked payment's ID pairs with
                    // it directly.
                    serverId = booked.Payment.Id;
                }
                else if (booked.Payment.PaymentItems != null)
                {
                    // The scan does not stop at the first hit: if several booked items share a
                    // sort order, the last one wins. Items without a specified sort order are
                    // skipped. For example, a sent item with sort order 2 and booked items with 1,
                    // 2 and 3 takes the ID of the second.
                    foreach (Proxy.PaymentItem bookedItem in booked.Payment.PaymentItems)
                    {
                        if (bookedItem.SortOrderSpecified && definition.SortOrder == bookedItem.SortOrder)
                        {
                            serverId = bookedItem.Id;
                        }
                    }
                }
                // An entry is added only when a server ID was found and it differs from the sent
                // one. For example, temporary ID A booked as B gives [A] = B, while an ID the
                // server kept adds no entry.
                if (!String.IsNullOrEmpty(serverId) && new Guid(serverId) != definition.Id)
                {
                    // Indexer assignment overwrites instead of throwing, so a temporary ID sent
                    // twice keeps its last mapping.
                    result.TemporaryAndServerIdDictionary[definition.Id] = new Guid(serverId);
                }
            }
            return result;
        }
    }
}
