using System;
using System.Collections.Generic;
using TorvoZo.Oss.Common;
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
            return id.ToString();
        }

        /// <summary>Creates a user shift on the server; returns its server ID.</summary>
        public static Guid CreateUserShift(TorvozoPaymentShiftServiceInterfaceClient client, UserShift userShift, string languageCode)
        {
            var request = new CreateUserShiftRequest { Shift = new Proxy.Shift(userShift) };
            return new Guid(client.CreateUserShift(client.AuthenticationHeader, request).ShiftId);
        }

        /// <summary>Creates a point of sale shift on the server; returns its server ID.</summary>
        public static Guid CreatePointOfSaleShift(TorvozoPaymentShiftServiceInterfaceClient client, PointOfSaleShift pointOfSaleShift, string languageCode)
        {
            var request = new CreatePointOfSaleShiftRequest { Shift = new Proxy.Shift(pointOfSaleShift) };
            return new Guid(client.CreatePointOfSaleShift(client.AuthenticationHeader, request).ShiftId);
        }

        public static void CloseShift(TorvozoPaymentShiftServiceInterfaceClient client, Guid shiftId, DateTime closeTimestamp, Date? accountingDate)
        {
            var request = new CloseShiftRequest
            {
                ShiftId = ConvertGuid(shiftId),
                CloseDateTime = ServiceTimeConverter.ConvertTimeToService(closeTimestamp)
            };
            if (accountingDate.HasValue)
            {
                request.AccountingDate = accountingDate.Value.DateTime;
                request.AccountingDateSpecified = true;
            }
            client.CloseShift(client.AuthenticationHeader, request);
        }

        public static void PauseShift(TorvozoPaymentShiftServiceInterfaceClient client, Guid shiftId, DateTime pauseTimestamp)
        {
            client.PauseShift(client.AuthenticationHeader, new PauseShiftRequest
            {
                ShiftId = ConvertGuid(shiftId),
                PauseDateTime = ServiceTimeConverter.ConvertTimeToService(pauseTimestamp)
            });
        }

        public static void ContinueShift(TorvozoPaymentShiftServiceInterfaceClient client, Guid shiftId, DateTime continueTimestamp)
        {
            client.ContinueShift(client.AuthenticationHeader, new ContinueShiftRequest
            {
                ShiftId = ConvertGuid(shiftId),
                ContinueDateTime = ServiceTimeConverter.ConvertTimeToService(continueTimestamp)
            });
        }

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
            var response = client.BeginShiftTransaction(client.AuthenticationHeader, new BeginShiftTransactionRequest
            {
                ShiftId = ConvertGuid(shiftId),
                ExternalId = ConvertGuid(externalId),
                OfflineTransactionNumber = offlineTransactionNumber,
                PointOfSaleId = ConvertGuid(pointOfSaleId),
                SalesChannelId = ConvertGuid(salesChannelId)
            });
            return Tuple.Create(new Guid(response.ShiftTransactionId), response.TransactionNumber);
        }

        /// <summary>Commits a shift transaction begun with <see cref="BeginShiftTransaction"/>.</summary>
        public static BookShiftTransactionResultData CommitShiftTransaction(TorvozoPaymentShiftServiceInterfaceClient client,
            PaymentShifts.ShiftTransaction shiftTransaction, Guid temporaryShiftTransactionId, Guid shiftId, Guid? commitId, string languageCode)
        {
            var request = new CommitShiftTransactionRequest
            {
                ShiftId = ConvertGuid(shiftId),
                ShiftTransactionId = ConvertGuid(temporaryShiftTransactionId),
                ShiftTransaction = new Proxy.ShiftTransaction(shiftTransaction, languageCode)
            };
            if (commitId.HasValue)
            {
                request.CommitId = ConvertGuid(commitId.Value);
            }
            var response = client.CommitShiftTransaction(client.AuthenticationHeader, request);
            return CreateBookResult(shiftTransaction, response.ShiftTransaction, true);
        }

        /// <summary>
        /// Books a shift transaction in one call. With <paramref name="resolveIds"/> the result maps the
        /// temporary IDs of the payment and its items to the IDs the server gave them.
        /// </summary>
        public static BookShiftTransactionResultData SaveShiftTransaction(TorvozoPaymentShiftServiceInterfaceClient client,
            PaymentShifts.ShiftTransaction shiftTransaction, Guid shiftId, Guid cartId, string languageCode, bool resolveIds)
        {
            var request = new SaveShiftTransactionRequest
            {
                ShiftId = ConvertGuid(shiftId),
                ShiftTransaction = new Proxy.ShiftTransaction(shiftTransaction, languageCode)
            };
            if (cartId != Guid.Empty)
            {
                request.CartId = ConvertGuid(cartId);
            }
            var response = client.SaveShiftTransaction(client.AuthenticationHeader, request);
            return CreateBookResult(shiftTransaction, response.ShiftTransaction, resolveIds);
        }

        /// <summary>Saves a money level; returns its server ID.</summary>
        public static Guid SaveMoneyLevel(TorvozoPaymentShiftServiceInterfaceClient client, PaymentShifts.MoneyLevel moneyLevel)
        {
            var request = new SaveMoneyLevelRequest { MoneyLevel = new Proxy.MoneyLevel(moneyLevel) };
            return new Guid(client.SaveMoneyLevel(client.AuthenticationHeader, request).MoneyLevelId);
        }

        /// <summary>Saves a money movement of a shift; returns its server ID.</summary>
        public static Guid SaveMoneyMovement(TorvozoPaymentShiftServiceInterfaceClient client, PaymentShifts.MoneyMovement moneyMovement, Guid shiftId, string languageCode)
        {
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
            var request = new SaveMoneyLevelAndMovementRequest
            {
                ShiftId = ConvertGuid(shiftId),
                MoneyLevel = new Proxy.MoneyLevel(moneyLevel),
                MoneyMovement = ConvertMoneyMovement(moneyMovement, languageCode)
            };
            var response = client.SaveMoneyLevelAndMovement(client.AuthenticationHeader, request);
            return new SaveMoneyLevelAndMovementResultData(new Guid(response.MoneyLevelId), new Guid(response.MoneyMovementId), response.TransactionNumber);
        }

        /// <summary>Saves an identification replacement of a shift; returns its server ID.</summary>
        public static Guid SaveIdentificationReplacement(TorvozoPaymentShiftServiceInterfaceClient client,
            PaymentShifts.IdentificationReplacement identificationReplacement, Guid shiftId)
        {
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
            var request = new SaveReceiptRequest { Receipt = new Receipt(receipt) };
            return new Guid(client.SaveReceipt(client.AuthenticationHeader, request).ReceiptId);
        }

        /// <summary>Records a duplicate of the receipt of a shift item; returns the server ID of the duplicate.</summary>
        public static Guid SaveDuplicateReceipt(TorvozoPaymentShiftServiceInterfaceClient client, Guid shiftItemId, DateTime printedTimestamp)
        {
            var request = new SaveDuplicateReceiptRequest
            {
                ShiftItemId = ConvertGuid(shiftItemId),
                DateTimePrinted = ServiceTimeConverter.ConvertTimeToService(printedTimestamp)
            };
            return new Guid(client.SaveDuplicateReceipt(client.AuthenticationHeader, request).ReceiptId);
        }

        /// <summary>The status the server holds for a shift.</summary>
        public static PaymentShifts.ShiftStatusEnum GetShiftStatus(TorvozoPaymentShiftServiceInterfaceClient client, Guid shiftId)
        {
            var response = client.GetShiftStatus(client.AuthenticationHeader, new GetShiftStatusRequest { ShiftId = ConvertGuid(shiftId) });
            return ShiftStatusEnumHelper.Convert(response.ShiftStatus);
        }

        /// <summary>Reads a shift: a user shift or a point of sale shift, with its number, times and status.</summary>
        public static PaymentShifts.Shift GetShift(TorvozoPaymentShiftServiceInterfaceClient client, Guid shiftId)
        {
            Proxy.Shift read = client.GetShift(client.AuthenticationHeader, new GetShiftRequest { ShiftId = ConvertGuid(shiftId) }).Shift;
            DateTime openTimestamp = ServiceTimeConverter.ConvertTimeFromService(read.OpenDateTime);
            PaymentShifts.ShiftStatusEnum status = ShiftStatusEnumHelper.Convert(read.Status);
            PaymentShifts.Shift shift = String.IsNullOrEmpty(read.UserId)
                ? (PaymentShifts.Shift)new PointOfSaleShift(new Guid(read.PointOfSaleId), openTimestamp, status)
                : new UserShift(new Guid(read.UserId), openTimestamp, status);
            shift.Id = new Guid(read.Id);
            shift.ShiftNumber = read.ShiftNumber;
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

        /// <summary>Reads the header of a shift: its number, owner, times and status.</summary>
        public static PaymentShifts.ShiftHeader GetShiftHeader(TorvozoPaymentShiftServiceInterfaceClient client, Guid shiftId)
        {
            Proxy.ShiftHeader read = client.GetShiftHeader(client.AuthenticationHeader, new GetShiftHeaderRequest { ShiftId = ConvertGuid(shiftId) }).ShiftHeader;
            var header = new PaymentShifts.ShiftHeader(new Guid(read.Id), ShiftStatusEnumHelper.Convert(read.Status), ServiceTimeConverter.ConvertTimeFromService(read.OpenDateTime));
            header.ShiftNumber = read.ShiftNumber;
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

        /// <summary>Reads a saved receipt.</summary>
        public static ReceiptData GetReceipt(TorvozoPaymentShiftServiceInterfaceClient client, Guid receiptId)
        {
            return client.GetReceipt(client.AuthenticationHeader, new GetReceiptRequest { ReceiptId = ConvertGuid(receiptId) }).Receipt.Convert();
        }

        /// <summary>Gives a shift a new accounting date.</summary>
        public static void ChangeAccountingDate(TorvozoPaymentShiftServiceInterfaceClient client, Date newAccountingDate, Guid shiftId)
        {
            client.ChangeAccountingDate(client.AuthenticationHeader, new ChangeAccountingDateRequest
            {
                ShiftId = ConvertGuid(shiftId),
                AccountingDate = newAccountingDate.DateTime
            });
        }

        /// <summary>The last transaction numbers a point of sale gave while it was offline.</summary>
        public static LastOfflineTransactionNumbers GetLastOfflineTransactionNumber(TorvozoPaymentShiftServiceInterfaceClient client, Guid pointOfSaleId)
        {
            var response = client.GetLastOfflineTransactionNumber(client.AuthenticationHeader,
                new GetLastOfflineTransactionNumberRequest { PointOfSaleId = ConvertGuid(pointOfSaleId) });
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
            var response = client.GetPayment(client.AuthenticationHeader, new GetPaymentRequest { TransactionNumber = paymentTransactionNumber });
            return response.Payment.Convert(paymentTypeDictionary, bankCardIssuerDictionary);
        }

        private static Proxy.MoneyMovement ConvertMoneyMovement(PaymentShifts.MoneyMovement moneyMovement, string languageCode)
        {
            var apm = moneyMovement as PaymentShifts.MoneyMovementApm;
            return apm != null ? new Proxy.MoneyMovementApm(apm, languageCode) : new Proxy.MoneyMovement(moneyMovement, languageCode);
        }

        /// <summary>
        /// The result of a booked transaction: its server ID and, if asked, the server IDs of the payment and the
        /// payment items that were sent with temporary IDs (payment items are matched by their sort order).
        /// </summary>
        private static BookShiftTransactionResultData CreateBookResult(PaymentShifts.ShiftTransaction sent, Proxy.ShiftTransaction booked, bool resolveIds)
        {
            var result = new BookShiftTransactionResultData(new Guid(booked.Id));
            if (!resolveIds || sent.Payment == null || booked.Payment == null)
            {
                return result;
            }

            var definitions = new List<TransactionIdDefinition>();
            if (sent.Payment.Id != Guid.Empty)
            {
                definitions.Add(new TransactionIdDefinition(sent.Payment.Id, sent.Id, TransactionElementType.Payment));
            }
            foreach (PaymentShifts.PaymentItem item in sent.Payment.PaymentItems)
            {
                if (item.Id != Guid.Empty)
                {
                    definitions.Add(new TransactionIdDefinition(item.Id, sent.Payment.Id, TransactionElementType.PaymentItem) { SortOrder = item.SortOrder });
                }
            }

            foreach (TransactionIdDefinition definition in definitions)
            {
                string serverId = null;
                if (definition.ElementType == TransactionElementType.Payment)
                {
                    serverId = booked.Payment.Id;
                }
                else if (booked.Payment.PaymentItems != null)
                {
                    foreach (Proxy.PaymentItem bookedItem in booked.Payment.PaymentItems)
                    {
                        if (bookedItem.SortOrderSpecified && definition.SortOrder == bookedItem.SortOrder)
                        {
                            serverId = bookedItem.Id;
                        }
                    }
                }
                if (!String.IsNullOrEmpty(serverId) && new Guid(serverId) != definition.Id)
                {
                    result.TemporaryAndServerIdDictionary[definition.Id] = new Guid(serverId);
                }
            }
            return result;
        }
    }
}
