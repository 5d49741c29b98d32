/*
 * Replays operations that were queued while offline, on a BackgroundWorker thread, one head entry
 * at a time. For each entry, the matching branch first swaps temporary ids for server ids looked
 * up in _offlineData. It then calls the order, payment shift, permission, contact, indicator or
 * device configuration proxy, records any new temporary-to-server id pairs in _offlineData and
 * builds a transferred entry. On success, the head is removed through
 * ActualizeOfflineDataAfterProcessing before OnOfflineDataTransferred is raised; when a failure
 * leads to removal, OnOfflineDataTransferFailed is raised first. Offline-type failures keep the
 * entry and sleep with a back-off held in waitTimeFactor, so an entry that creates a shift, order
 * or contact is always sent before the later entries that refer to its temporary id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;
using System.Threading;
using TorvoZo.Oss.Contacts;
using TorvoZo.Oss.ContactServices;
using TorvoZo.Oss.DeviceConfigurationServices;
using TorvoZo.Oss.IndicatorServices;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.OrderServices.Proxy;
using TicketOrderItem = TorvoZo.Oss.Orders.TicketOrderItem;
using TorvoZo.Oss.PaymentShifts;
using TorvoZo.Oss.PaymentShiftServices;
using TorvoZo.Oss.PermissionServices;
using TorvoZo.Oss.ServiceCommon;
using Trace = TorvoZo.Common.Trace;

namespace TorvoZo.Oss.SalesServices {
	public partial class SalesServiceManager : IDisposable, ISalesServiceManager {
		#region Offline processing
		// process offline data
		private void OfflineDataWorker_DoWork(object? sender, DoWorkEventArgs args) {
			// Runs on the BackgroundWorker thread until cancellation is pending or the worker
			// reference is cleared. Each pass handles at most one queued entry, always the head of
			// the queue, so entries are replayed strictly in the order they were queued.
			Trace.Trace.Write("SalesServiceManager." + nameof(OfflineDataWorker_DoWork) + "() entered", TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);

			// Counts consecutive server-busy waits and is fed to
			// CalculateWaitingTimeForServerBusy. Only busy waits raise it. A success, an idle
			// pass, a dropped entry and every other offline error set it back to zero, so each new
			// busy streak starts from the first step.
			int waitTimeFactor = 0;
			// Both conditions are read again on every pass. A CancelAsync call, or clearing
			// _offlineDataWorker from another thread, therefore stops the loop only after the
			// current pass, including any sleep it is in. An entry already in flight is finished
			// or failed first.
			while(this._offlineDataWorker != null && !this._offlineDataWorker.CancellationPending) {
				// Declared outside the try so the catch block can hand it to the repetition and
				// failure events. It stays null when the failure happens before the head is
				// peeked.
				OfflineDataEntry? offlineDataEntry = null;
				try {
					// Age of the head entry, or null when the queue is empty. The head is peeked,
					// not removed; removal happens only in ActualizeOfflineDataAfterProcessing
					// after success or after a general error.
					var offlineDataEntryLifetime = (this._offlineData.OfflineDataQueueEntryCount > 0) ? 
					                               (TimeSpan?)DateTime.Now.Subtract(this._offlineData.PeekOfflineDataEntry().Timestamp) : null;
					// Entries are replayed only after they have been queued for at least
					// OfflineDataEntryProcessingDelay milliseconds. For example, with a delay of
					// 5000 an entry aged 3200 ms waits 1800 ms more.
					var lifetimeCheckSuccessful = (offlineDataEntryLifetime.HasValue && offlineDataEntryLifetime.Value.TotalMilliseconds >= this._config.OfflineDataEntryProcessingDelay);

					// The check trace is written only for a non-empty queue, so idle passes do not
					// fill the log.
					if(this._offlineData.OfflineDataQueueEntryCount > 0) {
						Trace.Trace.Write(
							$"{nameof(SalesServiceManager)}.{nameof(OfflineDataWorker_DoWork)}() - CheckProcessing: OfflineDataCount={this._offlineData.OfflineDataQueueEntryCount} OfflineDataEntryLifetime={(offlineDataEntryLifetime.HasValue ? offlineDataEntryLifetime.Value.TotalMilliseconds.ToString() : "-")} LifetimeCheckSuccessful={lifetimeCheckSuccessful} OfflineDataEntryProcessingDelay={this._config.OfflineDataEntryProcessingDelay}",
							TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);
					}
					
					// Every condition must hold before an entry is sent: logged on, queue not
					// empty, head old enough, no external shift management, startup processing not
					// disabled, all four service groups reachable for the offline device, and the
					// worker not blocked. If any one fails, the loop only sleeps.
					if(this._logonSuccessful && this._offlineData.OfflineDataQueueEntryCount > 0
					                         && lifetimeCheckSuccessful
					                         && !this._externalShiftManagementActivated
					                         && !this._config.DeactivateOfflineQueueProcessingAtStartUp
					                         && ServicesAvailable((TorvoZo.Oss.ServiceCommon.Services.Payment | TorvoZo.Oss.ServiceCommon.Services.Ticket | TorvoZo.Oss.ServiceCommon.Services.Reservation | TorvoZo.Oss.ServiceCommon.Services.Technical), this._config.OfflineDeviceId)
					                         && !this._blockOfflineDataWorker) {
						// Handed to ActualizeOfflineDataAfterProcessing on the success path; the
						// failure path calls the overload without it.
						var workerResultData = new List<Guid>();
						// Set by the branch that handles the entry and passed to
						// OnOfflineDataTransferred. It stays null when a branch sets nothing, such
						// as an anonymized contact without a returned id or an external handler
						// that returns no transferred entry. Subscribers then receive null.
						OfflineDataTransferredEntry? transferredEntry = null;
						// The number of entries that will remain once this one is removed, passed
						// to every transferred entry. For example, 4 queued entries give 3.
						var offlineDataStartCount = this._offlineData.OfflineDataQueueEntryCount - 1;
						// The entry is peeked, not dequeued. If its branch throws, the entry is
						// still the head, and the catch block decides whether it stays for another
						// pass.
						offlineDataEntry = this._offlineData.PeekOfflineDataEntry();

						// An entry that was already rejected as server busy gets one back-off
						// sleep before its first retry in this run, but only while waitTimeFactor
						// is zero. After that, further busy waits happen in the catch block.
						if(offlineDataEntry.OfflineErrorReason == OfflineErrorReason.ServerBusy && waitTimeFactor == 0) {
							// The entry's type is passed along, so the wait may depend on it.
							// Example: an entry marked busy is sent only after the factor-0 wait.
							// The factor then becomes 1, so a busy failure in the catch block
							// waits with factor 1, and this pre-send wait does not come again
							// until something resets the factor.
							Thread.Sleep(CalculateWaitingTimeForServerBusy(waitTimeFactor, offlineDataEntry.GetType()));
							waitTimeFactor++;
						}

						// Empty entries call no service. They only produce a transferred entry, so
						// the head is removed and subscribers learn that the queue shrank.
						if(offlineDataEntry is EmptyOfflineDataEntry) {
							transferredEntry = new EmptyOfflineDataTransferredEntry(offlineDataStartCount);
							Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - Empty offline entry removed after Offline mode finished", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
						} else if(offlineDataEntry is BookOrderOfflineDataEntry) {
							// Book-order replay. The contact ids, and then the permission data of
							// the ticket items, are remapped inside the queued order itself before
							// CreateOrder, so a retried entry goes out with the ids already
							// resolved.
							var boe                  = offlineDataEntry as BookOrderOfflineDataEntry;
							Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - BookOrder after Offline mode method entered", TraceLevel.Info, TraceCategory, TorvoZoAreaId);

							// check for new server contact id with contacts which has been created/updated temporary
							var serverContactId = boe.Order.ContactId == Guid.Empty ? null : this.GetServerIdFromOfflineData(boe.Order.ContactId);
							// Guid.Empty means the order has no contact, so no lookup is made. A
							// null result means there is no mapping, and the contact id is sent as
							// queued.
							if(serverContactId != null) {
								Trace.Trace.Write(
									$"SalesServiceManager.OfflineDataWorker_DoWork() - Order.TemporaryContactId='{boe.Order.ContactId}' replaced with ServerContactId='{serverContactId.Value}'",
									TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);
								boe.Order.ContactId = serverContactId.Value;
							}
							// After the order-level contact, each order item goes through
							// CheckAndModifyContactIdforOrderItem with an empty string and true.
							// The persist-order branch makes the same calls.
							foreach(var orderItem in boe.Order.OrderItems) {
								this.CheckAndModifyContactIdforOrderItem(orderItem, String.Empty, true);
							}

							// check for new server permission id with ticket items which has been created temporary
							foreach(var orderItem in boe.Order.OrderItems) {
								// Only ticket order items hold ticket items. For every other item
								// type the as-cast returns null, and the item is skipped.
								var tio = orderItem as TicketOrderItem;
								if(tio != null) {
									foreach(var ticketItem in tio.TicketItems) {
										this.CheckAndModifyPermissionDataforTicketItem(ticketItem);
									}
								}
							}

							// The order is sent only after all contact and permission ids inside
							// it have been remapped.
							var bookOrderResult = OrderService.CreateOrder(this._salesWebService, boe.Order, boe.CartId, this._defaultLanguage, boe.ResolveIds);
							// Read after CreateOrder but before the assignment below overwrites
							// the id. It therefore holds the queued id, which serves as the
							// mapping key and as the temporary id in the transferred entry.
							var tempId          = boe.Order.Id;

							// update offline mapping
							if(this._offlineData.ModifyOfflineIdMappingEntry(tempId, bookOrderResult.OrderId)) {
								boe.Order.Id = bookOrderResult.OrderId;
							}

							// Every temporary id the server resolved inside the order is recorded,
							// so later queued entries that reference these ids can be remapped.
							foreach(var mappingItem in bookOrderResult.TemporaryAndServerIdDictionary) {
								// Example: a result pair (T, S) becomes an OfflineIdMapping for T
								// with ServerId S. Every pair in the dictionary is added, one
								// AddOfflineIdMappingEntry call each.
								var offlineIdMapping = new OfflineIdMapping(mappingItem.Key) {
									ServerId = mappingItem.Value
								};
								this._offlineData.AddOfflineIdMappingEntry(offlineIdMapping);
							}

							// Carries the remaining count, the server order id and the queued
							// order id.
							transferredEntry = new BookOrderTransferredEntry(offlineDataStartCount, bookOrderResult.OrderId, tempId);
							Trace.Trace.Write($"SalesServiceManager.OfflineDataWorker_DoWork() - BookOrder after Offline mode finished - OrderId='{bookOrderResult.OrderId}' ExecutionId='{bookOrderResult.ExecutionId.ToString()}'", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
						} else if(offlineDataEntry is BeginShiftTransactionOfflineDataEntry) {
							// Begin-shift-transaction replay. Only the shift id is remapped, and
							// that on the entry itself. The transaction is opened with the queued
							// external id, offline transaction number, point of sale and sales
							// channel.
							var bste = offlineDataEntry as BeginShiftTransactionOfflineDataEntry;
							Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - BeginShiftTransaction after Offline mode method entered", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
							// write trace
							Trace.Trace.Write($"SalesServiceManager.OfflineDataWorker_DoWork() - BeginShiftTransaction - ExternalId='{bste.ExternalId}' ShiftId='{bste.ShiftId}' PointOfSaleId='{bste.PointOfSaleId}' SalesChannelId='{bste.SalesChannelId}' OfflineShiftTransactionNumber='{bste.OfflineTransactionNumber}' TransactionTimestamp='{bste.Timestamp}'",
							                  TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);

							// check for new server shift id
							var serverShiftId = this.GetServerIdFromOfflineData(bste.ShiftId);
							if(serverShiftId != null) {
								Trace.Trace.Write($"SalesServiceManager.OfflineDataWorker_DoWork() - TemporaryShiftId='{bste.ShiftId}' replaced with ShiftIdFromServer='{serverShiftId.Value}'",
								                  TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);
								// The entry is changed in place, so a retry after a later failure
								// already carries the server shift id.
								bste.ShiftId = serverShiftId.Value;
							}

							// execute service
							var result = PaymentShiftService.BeginShiftTransaction(this._paymentShiftWebService, bste.ShiftId, bste.ExternalId, bste.OfflineTransactionNumber, bste.PointOfSaleId, bste.SalesChannelId);

							// Item1 of the returned pair is the server id of the transaction, and
							// Item2 is the offline transaction number as the server returns it.
							var temporaryShiftTransactionIdFromServer = result.Item1;
							// The mapping written next is keyed by ExternalId. PersistOrder and
							// CommitShiftTransaction entries look up their
							// TemporaryShiftTransactionId the same way, so they pick up this
							// server id. The mapping call's return value is not used here.
							var offlineShiftTransactionNumber = result.Item2;

							// update offline mapping
							this._offlineData.ModifyOfflineIdMappingEntry(temporaryId: bste.ExternalId, serverId: temporaryShiftTransactionIdFromServer);

							// transferred entry
							transferredEntry = new BeginShiftTransactionTransferredEntry(offlineDataStartCount, temporaryShiftTransactionIdFromServer, offlineShiftTransactionNumber);
							Trace.Trace.Write($"SalesServiceManager.OfflineDataWorker_DoWork() - BeginShiftTransaction after Offline mode finished - TemporaryShiftTransactionIdFromServer='{temporaryShiftTransactionIdFromServer}' OfflineShiftTransactionNumber='{offlineShiftTransactionNumber}'",
							                  TraceLevel.Info, TraceCategory, TorvoZoAreaId);
						} else if(offlineDataEntry is PersistOrderOfflineDataEntry) {
							// Persist-order replay. It uses the same contact and permission
							// remapping as book order, then remaps the shift transaction id and
							// the shift id before PersistOrder.
							var poe                  = offlineDataEntry as PersistOrderOfflineDataEntry;
							Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - PersistOrder after Offline mode method entered", TraceLevel.Info, TraceCategory, TorvoZoAreaId);

							// check for new server contact id with contacts which has been created/updated temporary
							var serverContactId = poe.Order.ContactId == Guid.Empty ? null : this.GetServerIdFromOfflineData(poe.Order.ContactId);
							if(serverContactId != null) {
								Trace.Trace.Write(
									$"SalesServiceManager.OfflineDataWorker_DoWork() - Order.TemporaryContactId='{poe.Order.ContactId}' replaced with ServerContactId='{serverContactId.Value}'",
									TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);
								poe.Order.ContactId = serverContactId.Value;
							}
							foreach(var orderItem in poe.Order.OrderItems) {
								this.CheckAndModifyContactIdforOrderItem(orderItem, String.Empty, true);
							}

							// check for new server permission id with ticket items which has been created temporary
							foreach(var orderItem in poe.Order.OrderItems) {
								var tio = orderItem as TicketOrderItem;
								if(tio != null) {
									foreach(var ticketItem in tio.TicketItems) {
										this.CheckAndModifyPermissionDataforTicketItem(ticketItem);
									}
								}
							}

							// check for new server shift transaction id
							var temporaryShiftAndTransactionId = poe.TemporaryShiftTransactionId;
							// The transaction id is remapped only into a local copy. The entry
							// keeps its queued TemporaryShiftTransactionId, so a retry looks it up
							// again, while ShiftId below is overwritten on the entry.
							var temporaryShiftTransactionIdFromServer = this.GetServerIdFromOfflineData(poe.TemporaryShiftTransactionId);
							if(temporaryShiftTransactionIdFromServer != null) {
								Trace.Trace.Write(
									$"SalesServiceManager.OfflineDataWorker_DoWork() - TemporaryShiftTransactionId='{poe.TemporaryShiftTransactionId}' replaced with TemporaryShiftTransactionIdFromServer='{temporaryShiftTransactionIdFromServer.Value}'",
									TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);
								temporaryShiftAndTransactionId = temporaryShiftTransactionIdFromServer.Value;
							}

							// check for new server shift id
							var serverShiftId = this.GetServerIdFromOfflineData(poe.ShiftId);
							if(serverShiftId != null) {
								Trace.Trace.Write($"SalesServiceManager.OfflineDataWorker_DoWork() - TemporaryShiftId='{poe.ShiftId}' replaced with ShiftIdFromServer='{serverShiftId.Value}'",
								                  TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);
								poe.ShiftId = serverShiftId.Value;
							}

							// execute service
							var persistOrderResult = OrderService.PersistOrder(
								this._salesWebService, poe.Order, poe.ShiftId, temporaryShiftAndTransactionId, poe.CommitId, this._defaultLanguage);
							// The queued order id, read before it may be replaced, is used as the
							// mapping key and is reported next to the server id.
							var tempOrderId = poe.Order.Id;

							// update offline mapping
							if(this._offlineData.ModifyOfflineIdMappingEntry(tempOrderId, persistOrderResult.OrderId)) {
								poe.Order.Id = persistOrderResult.OrderId;
							}

							foreach(var mappingItem in persistOrderResult.TemporaryAndServerIdDictionary) {
								var offlineIdMapping = new OfflineIdMapping(mappingItem.Key) {
									ServerId = mappingItem.Value
								};
								this._offlineData.AddOfflineIdMappingEntry(offlineIdMapping);
							}

							// Reports the server and queued order ids, plus the shift id and
							// transaction id that were actually sent. These are the remapped
							// values whenever a mapping existed.
							transferredEntry = new PersistOrderTransferredEntry(offlineDataStartCount, persistOrderResult.OrderId, tempOrderId, poe.ShiftId, temporaryShiftAndTransactionId);
							Trace.Trace.Write($"SalesServiceManager.OfflineDataWorker_DoWork() - PersistOrder after Offline mode finished - OrderConfirmationNumber='{poe.Order.ConfirmationNumber}' OrderId='{persistOrderResult.OrderId}' ExecutionId='{persistOrderResult.ExecutionId}' ShiftId='{poe.ShiftId}' TemporaryShiftTransactionId='{temporaryShiftAndTransactionId}'",
							                  TraceLevel.Info, TraceCategory, TorvoZoAreaId);
						} else if(offlineDataEntry is PersistReservedOrderOfflineDataEntry) {
						} else if(offlineDataEntry is CommitShiftTransactionOfflineDataEntry) {
							// Commit-shift-transaction replay. The order id, shift transaction id
							// and shift id are remapped. The transaction's own id and its last
							// receipt id are cleared for the call and put back afterwards.
							var cste = offlineDataEntry as CommitShiftTransactionOfflineDataEntry;
							Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - CommitShiftTransaction after Offline mode method entered", TraceLevel.Info, TraceCategory, TorvoZoAreaId);

							// check for new server order id
							var serverOrderId = this.GetServerIdFromOfflineData(cste.ShiftTransaction.OrderId);
							// The order id is assigned from the nullable lookup result, so it
							// changes only when a mapping exists.
							if(serverOrderId != null) {
								cste.ShiftTransaction.OrderId = serverOrderId;
							}
							
							// check for new server receipt id
							var serverReceiptId = cste.ShiftTransaction.LastReceipt?.Id;
							// Example: a last receipt with id R is sent with a null id. R is
							// written back after the call on success, and in the catch block on
							// failure, so the entry holds R either way.
							if(serverReceiptId != null) {
								cste.ShiftTransaction.LastReceipt.Id = null;
							}

							// check for new server shift transaction id
							var temporaryShiftAndTransactionId = cste.TemporaryShiftTransactionId;
							// As in persist order, only the local copy gets the server transaction
							// id, and the entry keeps the queued one.
							var temporaryShiftTransactionIdFromServer = this.GetServerIdFromOfflineData(cste.TemporaryShiftTransactionId);
							if(temporaryShiftTransactionIdFromServer != null) {
								Trace.Trace.Write(
									$"SalesServiceManager.OfflineDataWorker_DoWork() - TemporaryShiftTransactionId='{cste.TemporaryShiftTransactionId}' replaced with TemporaryShiftTransactionIdFromServer='{temporaryShiftTransactionIdFromServer.Value}'",
									TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);
								temporaryShiftAndTransactionId = temporaryShiftTransactionIdFromServer.Value;
							}

							// check for new server shift id
							var serverShiftId = this.GetServerIdFromOfflineData(cste.ShiftId);
							if(serverShiftId != null) {
								Trace.Trace.Write($"SalesServiceManager.OfflineDataWorker_DoWork() - TemporaryShiftId='{cste.ShiftId}' replaced with ShiftIdFromServer='{serverShiftId.Value}'",
								                  TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);
								cste.ShiftId = serverShiftId.Value;
							}
							// write trace
							Trace.Trace.Write($"SalesServiceManager.OfflineDataWorker_DoWork() - CommitShiftTransaction - ShiftId='{cste.ShiftId}' TransactionNumber='{cste.ShiftTransaction.TransactionNumber}' TemporaryShiftTransactionId='{temporaryShiftAndTransactionId}' TransactionTimestamp='{cste.ShiftTransaction.TransactionTimestamp}' LastReceiptId='{serverReceiptId}'",
							                  TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);

							// execute service
							var tempShiftTransactionId = cste.ShiftTransaction.Id;
							// Must stay inside the same try/restore pair as the call. If the id
							// were lost, a retried entry would go out with an empty id and could
							// no longer be mapped.
							cste.ShiftTransaction.Id = Guid.Empty;
							try {
								// The remapped transaction id goes as a separate argument, while
								// the transaction object itself carries Guid.Empty as its id.
								var commitShiftResult = PaymentShiftService.CommitShiftTransaction(this._paymentShiftWebService, cste.ShiftTransaction,
								                                                                    temporaryShiftAndTransactionId, cste.ShiftId, cste.CommitId, this._defaultLanguage);

								// reset ids
								if(serverReceiptId != null) {
									cste.ShiftTransaction.LastReceipt.Id = serverReceiptId;
								}
								// tempShiftTransactionId, the queued id, is the mapping key. The
								// transaction takes the server id only when the mapping call
								// returns true.
								if(this._offlineData.ModifyOfflineIdMappingEntry(tempShiftTransactionId, commitShiftResult.ShiftTransactionId)) {
									cste.ShiftTransaction.Id = commitShiftResult.ShiftTransactionId;
								}

								foreach(var mappingItem in commitShiftResult.TemporaryAndServerIdDictionary) {
									var offlineIdMapping = new OfflineIdMapping(mappingItem.Key) {
										ServerId = mappingItem.Value
									};
									this._offlineData.AddOfflineIdMappingEntry(offlineIdMapping);
								}

								// Reports the server and queued transaction ids, plus the remapped
								// shift and transaction ids used for the call.
								transferredEntry = new CommitShiftTransactionTransferredEntry(offlineDataStartCount, commitShiftResult.ShiftTransactionId, tempShiftTransactionId,
								                                                              cste.ShiftId, temporaryShiftAndTransactionId);
								Trace.Trace.Write($"SalesServiceManager.OfflineDataWorker_DoWork() - CommitShiftTransaction after Offline mode finished - ShiftTransactionId='{commitShiftResult.ShiftTransactionId}' TemporaryShiftTransactionId='{temporaryShiftAndTransactionId}'",
								                  TraceLevel.Info, TraceCategory, TorvoZoAreaId);
							} catch {
								// reset ids
								cste.ShiftTransaction.Id = tempShiftTransactionId;
								if(serverReceiptId != null) {
									cste.ShiftTransaction.LastReceipt.Id = serverReceiptId;
								}
								Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - CommitShiftTransaction after Offline mode error occured, reset IDs", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
								// Rethrown only after the ids are restored, so the outer catch
								// classifies the failure with the entry back in its queued state.
								throw;
							}
						} else if(offlineDataEntry is BookShiftTransactionOfflineDataEntry bste) {
							var serverOrderId = this.GetServerIdFromOfflineData(bste.ShiftTransaction.OrderId);
							if(serverOrderId != null) {
								bste.ShiftTransaction.OrderId = serverOrderId;
							}

							// check for new server shift id
							var serverShiftId = this.GetServerIdFromOfflineData(bste.ShiftId);
							if(serverShiftId != null) {
								// The shift id is overwritten on the entry outside the try, so the
								// catch below does not undo it, and a retry already carries the
								// server shift id.
								bste.ShiftId = serverShiftId.Value;
							}

							var serverReceiptId = bste.ShiftTransaction.LastReceipt?.Id;
							if(serverReceiptId != null) {
								bste.ShiftTransaction.LastReceipt.Id = null;
							}

							Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - BookShiftTransaction after Offline mode method entered", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
							// write trace
							Trace.Trace.Write(String.Format("SalesServiceManager.OfflineDataWorker_DoWork() - BookShiftTransaction - ShiftId='{0}' TransactionNumber='{1}' ResolveIds='{2}' TransactionTimestamp='{3}' LastReceiptId='{4}' CartId={5}", bste.ShiftId, bste.ShiftTransaction.TransactionNumber, bste.ResolveIds, bste.ShiftTransaction.TransactionTimestamp, serverReceiptId == null ? "-" : serverReceiptId.Value.ToString(), bste.CartId), TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);

							// execute service
							var tempShiftTransactionId = bste.ShiftTransaction.Id;
							bste.ShiftTransaction.Id = Guid.Empty;
							try {
								// Unlike commit, this sends Guid.Empty as the shift transaction id
								// argument.
								var bookShiftResult = PaymentShiftService.SaveShiftTransaction(_paymentShiftWebService, bste.ShiftTransaction, bste.ShiftId, Guid.Empty, _defaultLanguage, bste.ResolveIds);

								// reset ids
								if(serverReceiptId != null) {
									bste.ShiftTransaction.LastReceipt.Id = serverReceiptId;
								}
								if(this._offlineData.ModifyOfflineIdMappingEntry(tempShiftTransactionId, bookShiftResult.ShiftTransactionId)) {
									bste.ShiftTransaction.Id = bookShiftResult.ShiftTransactionId;
								}

								foreach(var mappingItem in bookShiftResult.TemporaryAndServerIdDictionary) {
									var offlineIdMapping = new OfflineIdMapping(mappingItem.Key) {
										ServerId = mappingItem.Value
									};
									this._offlineData.AddOfflineIdMappingEntry(offlineIdMapping);
								}

								transferredEntry = new BookShiftTransactionTransferredEntry(offlineDataStartCount, bookShiftResult.ShiftTransactionId, tempShiftTransactionId);
								Trace.Trace.Write($"SalesServiceManager.OfflineDataWorker_DoWork() - BookShiftTransaction after Offline mode finished - ShiftTransactionId='{bookShiftResult.ShiftTransactionId}'",
								                  TraceLevel.Info, TraceCategory, TorvoZoAreaId);
							} catch {
								// reset ids
								bste.ShiftTransaction.Id = tempShiftTransactionId;
								if(serverReceiptId != null) {
									bste.ShiftTransaction.LastReceipt.Id = serverReceiptId;
								}
								Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - BookShiftTransaction after Offline mode error occured, reset IDs", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
								throw;
							}
						} else if(offlineDataEntry is BookReservedOrderOfflineDataEntry) {
						} else if(offlineDataEntry is GetReservedOrdersOfflineDataEntry) {
						} else if(offlineDataEntry is CommitTicketProductionOfflineDataEntry) {
							// Commit-ticket-production replay. Only the permission serial number
							// is sent. Item1 of the result is the ticket id that replaces the
							// queued TicketId in the mapping.
							var ctpe                 = offlineDataEntry as CommitTicketProductionOfflineDataEntry;
							Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - CommitTicketProduction after Offline mode methode entered", TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);
							Trace.Trace.Write($"SalesServiceManager.OfflineDataWorker_DoWork() - CommitTicketProduction - PermissionSerialNo='{ctpe.Permission.SerialNumber}'", TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);

							// execute service
							var ticketId = PermissionService.CommitTicketProduction(this._permissionWebService, ctpe.Permission.SerialNumber).Item1;

							// update offline mapping
							var temporaryId = ctpe.TicketId;
							// The mapping call's return value is ignored, and the entry's TicketId
							// stays as queued. The transferred entry reports both ids.
							this._offlineData.ModifyOfflineIdMappingEntry(temporaryId, ticketId);

							transferredEntry = new CommitTicketProductionTransferredEntry(offlineDataStartCount, ticketId, temporaryId);
							Trace.Trace.Write($"SalesServiceManager.OfflineDataWorker_DoWork() - CommitTicketProduction after Offline mode finished - TicketId='{ticketId}'", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
						} else if(offlineDataEntry is CommitIdBasedTicketProductionOfflineDataEntry) {
							// Id-based ticket production. The ticket item id is remapped on the
							// entry, then the identifications and permission serial number go out
							// unchanged. The serial number the service returns is only traced.
							var ctpe = offlineDataEntry as CommitIdBasedTicketProductionOfflineDataEntry;
							Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - ProduceIdBasedTicket after Offline mode entered", TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);

							// check for new server ticket item Id with ticket items which has been created temporary while OfflineMode
							var serverTicketItemId = this.GetServerIdFromOfflineData(ctpe.TicketItemId);
							if(serverTicketItemId != null) {
								Trace.Trace.Write($"SalesServiceManager.OfflineDataWorker_DoWork() - ProduceIdBasedTicket: Temporary TicketItemId '{ctpe.TicketItemId}' replaced with server TicketItemId '{serverTicketItemId.Value}'",
								                  TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);
								ctpe.TicketItemId = serverTicketItemId.Value;
							}

							// The trace lists every identification, each quoted and followed by a
							// space.
							var sbTrace = new StringBuilder($"SalesServiceManager.OfflineDataWorker_DoWork() - ProduceIdBasedTicket: TicketItemId='{ctpe.TicketItemId}' Identifications=[");
							foreach(var id in ctpe.Identifications) {
								sbTrace.Append($"'{id}' ");
							}
							sbTrace.Append($"] PermissionSerialNumber='{ctpe.PermissionSerialNumber}'");
							Trace.Trace.Write(sbTrace.ToString(), TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);

							// execute service
							var permissionSerialNo = PermissionService.ProduceIdBasedTicket(this._permissionWebService, ctpe.TicketItemId, ctpe.Identifications, ctpe.PermissionSerialNumber);

							//update transferred entry
							transferredEntry = new CommitIdBasedTicketProductionTransferredEntry(offlineDataStartCount);
							Trace.Trace.Write($"SalesServiceManager.OfflineDataWorker_DoWork() - ProduceIdBasedTicket after Offline mode finished - PermissionSerialNumber='{permissionSerialNo}'", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
						} else if(offlineDataEntry is SendAttributesToContractorOfflineDataEntry) {
							// Send-attributes replay. EntityId and the attribute values are
							// strings, so they go through CheckAndSubstituteTemporaryGuidValues
							// rather than the Guid lookup. A non-null result replaces the value on
							// the entry.
							var sate = offlineDataEntry as SendAttributesToContractorOfflineDataEntry;
							Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - SendAttributesToContractor after Offline mode entered", TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);

							// check for new server entity Id with entities which has been created temporary while OfflineMode
							var serverEntityId = this.CheckAndSubstituteTemporaryGuidValues(sate.EntityId);
							if(serverEntityId != null) {
								Trace.Trace.Write($"SalesServiceManager.OfflineDataWorker_DoWork() - SendAttributesToContractor: Temporary EntityId '{sate.EntityId}' replaced with server EntityId '{serverEntityId}'",
								                  TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);
								sate.EntityId = serverEntityId;
							}

							// check for new server attribute value with attributes which has been created temporary while OfflineMode
							foreach(var attributeKeyValue in sate.AttributeKeyValues) {
								// Values are replaced through each item's Value property, which
								// changes the items in the entry's own collection. The keys stay
								// as queued.
								var serverAttributeValue = this.CheckAndSubstituteTemporaryGuidValues(attributeKeyValue.Value);
								if(serverAttributeValue != null) {
									Trace.Trace.Write($"SalesServiceManager.OfflineDataWorker_DoWork() - SendAttributesToContractor: AttributeKey='{attributeKeyValue.Key}' - Temporary AttributeValue '{attributeKeyValue.Value}' replaced with server AttributeValue '{serverAttributeValue}'",
									                  TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);
									attributeKeyValue.Value = serverAttributeValue;
								}
							}

							var sbTrace = new StringBuilder($"SalesServiceManager.OfflineDataWorker_DoWork() - SendAttributesToContractor: ContractorId='{sate.ContractorId}' AttributeKeyValues=[");
							foreach(var keyValue in sate.AttributeKeyValues) {
								sbTrace.Append($"(Key='{keyValue.Key}' Value='{keyValue.Value}') ");
							}
							sbTrace.Append("]");
							// The entity name and entity id are appended only when present, so an
							// attribute send without an entity leaves them out of the trace.
							if(!string.IsNullOrEmpty(sate.EntityName)) {
								sbTrace.Append($" EntityName='{sate.EntityName}'");
							}
							if(!string.IsNullOrEmpty(sate.EntityId)) {
								sbTrace.Append($" EntityId='{sate.EntityId}'");
							}
							Trace.Trace.Write(sbTrace.ToString(), TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);

							// execute service
							TorvoZo.Oss.OrderServices.Proxy.OrderService.SendAttributesToContractor(this._salesWebService, sate.ContractorId, sate.AttributeKeyValues, sate.EntityName, sate.EntityId);

							//update transferred entry
							transferredEntry = new SendAttributesToContractorTransferredEntry(offlineDataStartCount);
							Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - SendAttributesToContractor after Offline mode finished", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
						} else if(offlineDataEntry is CommitReservedOrderOfflineDataEntry) {
							// Commit-reserved-order replay. The order id is remapped on the entry
							// and committed with Guid.Empty as the second argument.
							var crore                = offlineDataEntry as CommitReservedOrderOfflineDataEntry;
							Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - CommitReservedOrder after Offline mode methode entered", TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);

							// check for new server order id
							var serverOrderId = this.GetServerIdFromOfflineData(crore.Order.Id);
							if(serverOrderId != null) {
								crore.Order.Id = serverOrderId.Value;
							}

							Trace.Trace.Write($"SalesServiceManager.OfflineDataWorker_DoWork() - CommitReservedOrder - OrderId='{crore.Order.Id}'", TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);

							// execute service
							OrderService.CommitReservedOrder(this._salesWebService, crore.Order.Id, Guid.Empty);

							transferredEntry = new CommitReservedOrderTransferredEntry(offlineDataStartCount);
							Trace.Trace.Write($"SalesServiceManager.OfflineDataWorker_DoWork() - CommitReservedOrder after Offline mode finished - OrderId='{crore.Order.Id}'", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
						} else if(offlineDataEntry is UpdateReservedOrderOfflineDataEntry) {
							// Update-reserved-order replay sends the queued order as it is. None
							// of its ids are looked up in the mapping.
							var crore                = offlineDataEntry as UpdateReservedOrderOfflineDataEntry;
							Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - UpdateReservedOrder after Offline mode methode entered", TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);

							Trace.Trace.Write($"SalesServiceManager.OfflineDataWorker_DoWork() - UpdateReservedOrder - OrderId='{crore.Order.Id}'", TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);

							// execute service
							OrderService.UpdateReservedOrder(this._salesWebService, crore.Order, this._defaultLanguage);

							transferredEntry = new UpdateReservedOrderTransferredEntry(offlineDataStartCount);
							Trace.Trace.Write($"SalesServiceManager.OfflineDataWorker_DoWork() - UpdateReservedOrder after Offline mode finished - OrderId='{crore.Order.Id}'", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
						} else if(offlineDataEntry is UpdateOrderAttributesOfflineDataEntry) {
							// Update-order-attributes replay. The order id is remapped first, then
							// every item goes through CheckAndModifyIdforOrderItem before
							// UpdateOrderAttributes.
							var uoae = offlineDataEntry as UpdateOrderAttributesOfflineDataEntry;

							// check for new server order id
							var serverOrderId = this.GetServerIdFromOfflineData(uoae.Order.Id);
							if(serverOrderId != null) {
								uoae.Order.Id = serverOrderId.Value;
							}

							foreach(var orderItem in uoae.Order.OrderItems) {
								this.CheckAndModifyIdforOrderItem(orderItem, String.Empty);
							}

							Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - UpdateOrderAttributes after Offline mode methode entered", TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);
							Trace.Trace.Write($"SalesServiceManager.OfflineDataWorker_DoWork() - UpdateOrderAttributes - OrderId='{uoae.Order.Id}'", TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);

							// execute service
							OrderService.UpdateOrderAttributes(this._salesWebService, uoae.Order, this._defaultLanguage);

							transferredEntry = new UpdateOrderAttributesTransferredEntry(offlineDataStartCount);
							Trace.Trace.Write($"SalesServiceManager.OfflineDataWorker_DoWork() - UpdateOrderAttributes after Offline mode finished - OrderId='{uoae.Order.Id}'", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
						} else if(offlineDataEntry is UpdateOrderItemAttributesOfflineDataEntry) {
							// Update-order-item-attributes replay. The item id is remapped, then
							// the item goes through CheckAndModifyIdforOrderItem. Only its id and
							// Attributes are sent.
							var uoiae = offlineDataEntry as UpdateOrderItemAttributesOfflineDataEntry;

							// check for new server order item id
							var serverOrderItemId = this.GetServerIdFromOfflineData(uoiae.OrderItem.Id);
							if(serverOrderItemId != null) {
								uoiae.OrderItem.Id = serverOrderItemId.Value;
							}

							this.CheckAndModifyIdforOrderItem(uoiae.OrderItem, String.Empty);

							Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - UpdateOrderItemAttributes after Offline mode methode entered", TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);
							Trace.Trace.Write($"SalesServiceManager.OfflineDataWorker_DoWork() - UpdateOrderItemAttributes - OrderItemId='{uoiae.OrderItem.Id}'", TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);

							// execute service
							OrderService.UpdateOrderItemAttributes(this._salesWebService, uoiae.OrderItem.Id, uoiae.OrderItem.Attributes, this._defaultLanguage);

							transferredEntry = new UpdateOrderItemAttributesTransferredEntry(offlineDataStartCount);
							Trace.Trace.Write($"SalesServiceManager.OfflineDataWorker_DoWork() - UpdateOrderItemAttributes after Offline mode finished - OrderItemId='{uoiae.OrderItem.Id}'", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
						} else if(offlineDataEntry is UpdateTicketItemAttributesOfflineDataEntry) {
							// Update-ticket-item-attributes replay. The ticket item id is remapped
							// on the entry, and only that id and the Attributes go out.
							var utiae = offlineDataEntry as UpdateTicketItemAttributesOfflineDataEntry;

							// check for new server ticket item id
							var serverTicketItemId = this.GetServerIdFromOfflineData(utiae.TicketItem.Id);
							if(serverTicketItemId != null) {
								utiae.TicketItem.Id = serverTicketItemId.Value;
							}

							Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - UpdateTicketItemAttributes after Offline mode methode entered", TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);
							Trace.Trace.Write($"SalesServiceManager.OfflineDataWorker_DoWork() - UpdateTicketItemAttributes - TicketItemId='{utiae.TicketItem.Id}'", TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);

							// execute service
							OrderService.UpdateTicketItemAttributes(this._salesWebService, utiae.TicketItem.Id, utiae.TicketItem.Attributes, this._defaultLanguage);

							transferredEntry = new UpdateTicketItemAttributesTransferredEntry(offlineDataStartCount);
							Trace.Trace.Write($"SalesServiceManager.OfflineDataWorker_DoWork() - UpdateTicketItemAttributes after Offline mode finished - TicketItemId='{utiae.TicketItem.Id}'", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
						} else if(offlineDataEntry is SaveMoneyLevelAndMovementOfflineDataEntry) {
							// Save-money-level-and-movement replay. Both object ids are cleared
							// for the call and the shift id is remapped. After a success the ids
							// stay cleared, since the entry is removed right after, and the
							// original ids travel in SaveMoneyLevelAndMovementResultData.
							var smlame = offlineDataEntry as SaveMoneyLevelAndMovementOfflineDataEntry;
							// ServerID of shift is used now.
							Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - SaveMoneyLevelAndMovement entered", TraceLevel.Info, TraceCategory, TorvoZoAreaId);

							// write trace
							var sbTrace = new StringBuilder();
							sbTrace.Append("SalesServiceManager.OfflineDataWorker_DoWork() - SaveMoneyLevelAndMovement - ");
							sbTrace.Append(this.TraceMoneyLevel(smlame.MoneyLevel));
							sbTrace.Append(" ");
							sbTrace.Append(this.TraceMoneyMovement(smlame.MoneyMovement));
							sbTrace.Append(" ShiftId='");
							sbTrace.Append(smlame.ShiftId.ToString());
							sbTrace.Append("'");
							Trace.Trace.Write(sbTrace.ToString(), TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);

							// A null level id is kept as Guid.Empty so that the result data can
							// carry it. The catch block turns Guid.Empty back into null, so the
							// entry is restored to exactly what it held before.
							var origMoneyLevelId = smlame.MoneyLevel.Id ?? Guid.Empty;
							smlame.MoneyLevel.Id = null;

							// The movement id is cleared to Guid.Empty for the call and restored
							// exactly as it was by the catch block.
							var origMoneyMovementId = smlame.MoneyMovement.Id;
							smlame.MoneyMovement.Id = Guid.Empty;

							// check for new server shift id
							var serverShiftId = this.GetServerIdFromOfflineData(smlame.ShiftId);
							// The shift remap runs before the try and is not undone by the catch,
							// so a retried entry already carries the server shift id. The money
							// level's own shift id is moved along with it.
							if(serverShiftId != null) {
								Trace.Trace.Write($"SalesServiceManager.OfflineDataWorker_DoWork() - TemporaryShiftId='{smlame.ShiftId}' replaced with ShiftIdFromServer='{serverShiftId.Value}'",
								                  TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);
								smlame.ShiftId = serverShiftId.Value;
								// shift has been created currently too
								smlame.MoneyLevel.ShiftId = serverShiftId.Value;
							}

							try {
								// execute service
								var result = PaymentShiftService.SaveMoneyLevelAndMovement(this._paymentShiftWebService, smlame.MoneyLevel, smlame.MoneyMovement, smlame.ShiftId, this._defaultLanguage);

								// transferred entry
								transferredEntry = new SaveMoneyLevelAndMovementTransferredEntry(offlineDataStartCount, result,
								                                                                 new SaveMoneyLevelAndMovementResultData(origMoneyLevelId, origMoneyMovementId, smlame.MoneyMovement.TransactionNumber));
								Trace.Trace.Write($"SalesServiceManager.OfflineDataWorker_DoWork() - SaveMoneyLevelAndMovement after Offline mode finished - MoneyLevelId='{result.MoneyLevelId}' MoneyMovementId='{result.MoneyMovementId}' ShiftId='{smlame.ShiftId}'",
								                  TraceLevel.Info, TraceCategory, TorvoZoAreaId);
							} catch {
								// reset ids
								smlame.MoneyLevel.Id = origMoneyLevelId != Guid.Empty ? origMoneyLevelId : (Guid?)null;
								smlame.MoneyMovement.Id = origMoneyMovementId;
								Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - SaveMoneyLevelAndMovement after Offline mode error occured, reset IDs", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
								throw;
							}
						} else if(offlineDataEntry is SaveMoneyLevelOfflineDataEntry) {
							// Save-money-level replay. The shift id is taken from the money level
							// itself, not from the entry, and only the level id is cleared for the
							// call.
							var smle = offlineDataEntry as SaveMoneyLevelOfflineDataEntry;
							Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - SaveMoneyLevel after Offline mode method entered", TraceLevel.Info, TraceCategory, TorvoZoAreaId);

							// write trace
							var sbTrace = new StringBuilder();
							sbTrace.Append("SalesServiceManager.OfflineDataWorker_DoWork() - SaveMoneyLevel - ");
							sbTrace.Append(this.TraceMoneyLevel(smle.MoneyLevel));
							Trace.Trace.Write(sbTrace.ToString(), TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);

							var origMoneyLevelId = smle.MoneyLevel.Id ?? Guid.Empty;
							smle.MoneyLevel.Id = null;

							// check for new server shift id
							var serverShiftId = this.GetServerIdFromOfflineData(smle.MoneyLevel.ShiftId);
							if(serverShiftId != null) {
								Trace.Trace.Write($"SalesServiceManager.OfflineDataWorker_DoWork() - MoneyLevel uses ShiftIdFromServer='{serverShiftId.Value}'",
								                  TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);
								smle.MoneyLevel.ShiftId = serverShiftId.Value;
							}

							try {
								var result = PaymentShiftService.SaveMoneyLevel(this._paymentShiftWebService, smle.MoneyLevel);

								// transferred entry
								transferredEntry = new SaveMoneyLevelTransferredEntry(offlineDataStartCount, result, origMoneyLevelId);
								Trace.Trace.Write($"SalesServiceManager.OfflineDataWorker_DoWork() - SaveMoneyLevel after Offline mode finished - MoneyLevelId='{result}'", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
							} catch {
								smle.MoneyLevel.Id = origMoneyLevelId != Guid.Empty ? origMoneyLevelId : (Guid?)null;
								Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - SaveMoneyLevel after Offline mode error occured, reset IDs", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
								throw;
							}
						} else if(offlineDataEntry is SaveMoneyMovementOfflineDataEntry) {
							// Save-money-movement replay. The movement id is cleared for the call
							// and restored on failure. The entry's shift id is remapped before the
							// try and stays remapped.
							var smme = offlineDataEntry as SaveMoneyMovementOfflineDataEntry;
							Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - SaveMoneyMovement after Offline mode method entered", TraceLevel.Info, TraceCategory, TorvoZoAreaId);

							// write trace
							var sbTrace = new StringBuilder();
							sbTrace.Append("SalesServiceManager.OfflineDataWorker_DoWork() - SaveMoneyMovement - ");
							sbTrace.Append(this.TraceMoneyMovement(smme.MoneyMovement));
							sbTrace.Append(", ShiftId='");
							sbTrace.Append(smme.ShiftId.ToString());
							sbTrace.Append("'");
							Trace.Trace.Write(sbTrace.ToString(), TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);

							var origMoneyMovementId = smme.MoneyMovement.Id;
							smme.MoneyMovement.Id = Guid.Empty;

							// check for new server shift id
							var serverShiftId = this.GetServerIdFromOfflineData(smme.ShiftId);
							if(serverShiftId != null) {
								smme.ShiftId = serverShiftId.Value;
							}

							try {
								var result = PaymentShiftService.SaveMoneyMovement(this._paymentShiftWebService, smme.MoneyMovement, smme.ShiftId, this._defaultLanguage);

								// transferred entry
								transferredEntry = new SaveMoneyMovementTransferredEntry(offlineDataStartCount, result, origMoneyMovementId);
								Trace.Trace.Write($"SalesServiceManager.OfflineDataWorker_DoWork() - SaveMoneyMovement after Offline mode finished - MoneyMovementId='{result}' ShiftId='{smme.ShiftId}'",
								                  TraceLevel.Info, TraceCategory, TorvoZoAreaId);
							} catch {
								smme.MoneyMovement.Id = origMoneyMovementId;
								Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - SaveMoneyMovement after Offline mode error occured, reset IDs", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
								throw;
							}
						} else if(offlineDataEntry is SaveIdentificationReplacementOfflineDataEntry) {
							// Save-identification-replacement replay. The remapping of
							// permission-replacement order ids and of the shift id runs inside the
							// try, but the catch restores only the replacement id. The remapped
							// order and shift ids therefore stay on the entry for a retry.
							var sire = offlineDataEntry as SaveIdentificationReplacementOfflineDataEntry;
							Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - SaveIdentificationReplacement after Offline mode method entered", TraceLevel.Info, TraceCategory, TorvoZoAreaId);

							// write trace
							var sbTrace = new StringBuilder();
							sbTrace.Append("SalesServiceManager.OfflineDataWorker_DoWork() - SaveIdentificationReplacement - ");
							sbTrace.Append(this.TraceIdentificationReplacement(sire.IdentificationReplacement));
							sbTrace.Append(", ShiftId='");
							sbTrace.Append(sire.ShiftId.ToString());
							sbTrace.Append("'");
							Trace.Trace.Write(sbTrace.ToString(), TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);

							var origMoneyMovementId = sire.IdentificationReplacement.Id;
							// The original id is restored on failure so a retry resends it
							// unchanged. The variable name is shared with the money movement
							// branches, but here it holds the identification replacement id.
							sire.IdentificationReplacement.Id = Guid.Empty;

							try {
								// check for new server order id
								foreach(var permissionReplacement in sire.IdentificationReplacement.PermissionReplacements) {
									// Only replacements that have an order id are looked up. A
									// null order id stays null.
									var serverOrderId = permissionReplacement.OrderId == null ? null : this.GetServerIdFromOfflineData(permissionReplacement.OrderId.Value);
									if(serverOrderId != null) {
										Trace.Trace.Write(
											$"SalesServiceManager.OfflineDataWorker_DoWork() - PermissionReplacement.TemporaryOrderId='{permissionReplacement.OrderId.Value}' replaced with ServerOrderId='{serverOrderId.Value}'",
											TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);
										permissionReplacement.OrderId = serverOrderId;
									}
								}

								// check for new server shift id
								var serverShiftId = this.GetServerIdFromOfflineData(sire.ShiftId);
								if(serverShiftId != null) {
									sire.ShiftId = serverShiftId.Value;
								}

								// The transferred entry pairs the server id returned here with the
								// queued replacement id.
								var result = PaymentShiftService.SaveIdentificationReplacement(this._paymentShiftWebService, sire.IdentificationReplacement, sire.ShiftId);

								// transferred entry
								transferredEntry = new SaveIdentificationReplacementTransferredEntry(offlineDataStartCount, result, origMoneyMovementId);
								Trace.Trace.Write($"SalesServiceManager.OfflineDataWorker_DoWork() - SaveIdentificationReplacement after Offline mode finished - IdentificationReplacementId='{result}'", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
							} catch {
								// reset ids
								sire.IdentificationReplacement.Id = origMoneyMovementId;
								Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - SaveIdentificationReplacement after Offline mode error occured, reset IDs", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
								throw;
							}
						} else if(offlineDataEntry is SaveReceiptOfflineDataEntry) {
							// Save-receipt replay. The receipt's shift item id is remapped through
							// SetReceiptDataShiftItemId rather than by direct assignment, and only
							// then is the receipt id cleared for the call.
							var sre = offlineDataEntry as SaveReceiptOfflineDataEntry;

							// check for new server shift item id
							var serverShiftItemId = this.GetServerIdFromOfflineData(sre.Receipt.ShiftItemId);
							if(serverShiftItemId != null) {
								this.SetReceiptDataShiftItemId(sre.Receipt, serverShiftItemId.Value);
							}

							Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - SaveReceipt after Offline mode method entered", TraceLevel.Info, TraceCategory, TorvoZoAreaId);

							// write trace
							var sbTrace = new StringBuilder();
							sbTrace.Append("SalesServiceManager.OfflineDataWorker_DoWork() - SaveReceipt - ");
							sbTrace.Append(this.TraceReceiptData(sre.Receipt));
							Trace.Trace.Write(sbTrace.ToString(), TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);

							// A null receipt id is kept as Guid.Empty and becomes null again if
							// the call fails.
							var origiginalId = sre.Receipt.Id ?? Guid.Empty;
							sre.Receipt.Id = null;

							try {
								var result = PaymentShiftService.SaveReceipt(this._paymentShiftWebService, sre.Receipt);

								// transferred entry
								transferredEntry = new SaveReceiptTransferredEntry(offlineDataStartCount, result, origiginalId);
								Trace.Trace.Write($"SalesServiceManager.OfflineDataWorker_DoWork() - SaveReceipt after Offline mode finished - ReceiptId='{result}'", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
							} catch {
								sre.Receipt.Id = origiginalId != Guid.Empty ? origiginalId : (Guid?)null;
								Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - SaveReceipt after Offline mode error occured, reset IDs", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
								throw;
							}
						} else if(offlineDataEntry is SaveDuplicateReceiptOfflineDataEntry) {
							// Save-duplicate-receipt replay. The lookup stored in serverReceiptId
							// remaps the entry's ShiftItemId. The server id returned by the save
							// is paired with the queued DuplicateReceiptId.
							var sdre = offlineDataEntry as SaveDuplicateReceiptOfflineDataEntry;

							// check for new server shift item id
							var serverReceiptId = this.GetServerIdFromOfflineData(sdre.ShiftItemId);
							if(serverReceiptId != null) {
								sdre.ShiftItemId = serverReceiptId.Value;
							}

							Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - SaveDuplicateReceipt after Offline mode method entered", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
							Trace.Trace.Write($"SalesServiceManager.OfflineDataWorker_DoWork() - SaveDuplicateReceipt - ShiftItemId='{sdre.ShiftItemId}', TimestampPrinted='{sdre.PrintedTimestamp}",
							                  TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);

							var result = PaymentShiftService.SaveDuplicateReceipt(this._paymentShiftWebService, sdre.ShiftItemId, sdre.PrintedTimestamp);

							// transferred entry
							transferredEntry = new SaveDuplicateReceiptTransferredEntry(offlineDataStartCount, result, sdre.DuplicateReceiptId);
							Trace.Trace.Write($"SalesServiceManager.OfflineDataWorker_DoWork() - SaveDuplicateReceipt after Offline mode finished - DuplicatedReceiptId='{result}'", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
						} else if(offlineDataEntry is SaveReceiptImageOfflineDataEntry) {
							// Save-receipt-image replay. The order id is remapped into a local
							// only, so the entry keeps its queued OrderId, and the transferred
							// entry reports both ids.
							var srie = offlineDataEntry as SaveReceiptImageOfflineDataEntry;
							Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - SaveReceiptImageToOrder after Offline mode method entered", TraceLevel.Info, TraceCategory, TorvoZoAreaId);

							// check for new server order id
							var orderId = srie.OrderId;
							var serverOrderId = this.GetServerIdFromOfflineData(srie.OrderId);
							if(serverOrderId != null) {
								orderId = serverOrderId.Value;
							}

							OrderService.SaveReceiptImageToOrder(this._salesWebService, orderId, srie.ReceiptImageData);

							transferredEntry = new SaveReceiptImageTransferredEntry(offlineDataStartCount, orderId, srie.OrderId);
							Trace.Trace.Write($"SalesServiceManager.OfflineDataWorker_DoWork() - SaveReceiptImageToOrder after Offline mode finished - OrderId='{orderId}'", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
						} else if(offlineDataEntry is SaveAndCommitPermissionForTicketProductionOfflineDataEntry) {
							// Save-and-commit-permission replay. The ticket item id is remapped
							// into a local only, in the same way, and the serial number and
							// descriptor are sent as queued.
							var sacptpe = offlineDataEntry as SaveAndCommitPermissionForTicketProductionOfflineDataEntry;
							Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - SaveAndCommitPermissionForTicketProduction() after Offline mode method entered", TraceLevel.Info, TraceCategory, TorvoZoAreaId);

							// check for new server ticket item id
							var ticketItemId = sacptpe.TicketItemId;
							var serverTicketItemId = this.GetServerIdFromOfflineData(sacptpe.TicketItemId);
							if(serverTicketItemId != null) {
								ticketItemId = serverTicketItemId.Value;
							}

							PermissionService.SaveAndCommitPermissionForTicketProduction(this._permissionWebService, sacptpe.PermissionSerialNumber, ticketItemId, sacptpe.Descriptor);

							transferredEntry = new SaveAndCommitPermissionForTicketProductionTransferredEntry(offlineDataStartCount, ticketItemId, sacptpe.TicketItemId);
							Trace.Trace.Write($"SalesServiceManager.OfflineDataWorker_DoWork() - SaveAndCommitPermissionForTicketProduction() after Offline mode finished - TicketItemId='{ticketItemId}'", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
						} else if(offlineDataEntry is CreateOrUpdateContactOfflineDataEntry) {
							// Contact replay in two stages. First come the address parts not yet
							// marked successful, then the contact itself unless its result is
							// already marked successful. A retry after a partial failure therefore
							// resumes where the last attempt stopped.
							var ccoe                              = offlineDataEntry as CreateOrUpdateContactOfflineDataEntry;
							var contact                           = ccoe.Contact;
							Guid? contactServerId                 = null;
							Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - Contact processing after Offline mode method entered", TraceLevel.Info, TraceCategory, TorvoZoAreaId);

							// Example: with parts [already successful, create], index 0 is skipped
							// and Addresses[1] is created with its id cleared. Entries must not be
							// longer than contact.Addresses, or the indexing fails.
							var i = -1;
							// Address parts that were already sent are skipped. Each part is
							// flagged and the offline data saved right after its call, so a
							// failure later on does not send it twice. The part index i advances
							// with every part, so each part is sent using its own address of the
							// contact.
							foreach(var partEntry in ccoe.Result.Entries) {
								i++;
								if(partEntry.Success) {
									continue;
								}

								if(partEntry.Create) {
									Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - CreateContactAddress after Offline mode", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
									// Cleared before the create call, so the address goes to the
									// server without its offline id.
									contact.Addresses[i].Id = Guid.Empty;
									// execute service
									ContactService.CreateContactAddress(this._contactWebService, contact.Addresses[i]);
								} else {
									Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - UpdateContactAddress after Offline mode", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
									// execute service
									ContactService.UpdateContactAddress(this._contactWebService, contact.Addresses[i]);
								}

								// set success flag after service call and save new picked up address ids
								partEntry.Success = true;
								this.SaveOfflineData(this._offlineData);
							}

							// Skipped when the contact call already succeeded on an earlier
							// attempt. Only the dictionary update and the transferred entry follow
							// then.
							if(!ccoe.Result.Success) {
								if(ccoe.Result.Create) {
									Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - CreateContact after Offline mode", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
									// remember contact id for potential transfer entry
									contactServerId = contact.Id;

									// contactServerId holds the contact's queued id at this point.
									// It is the mapping key, the id put back on failure and the
									// second id of the transferred entry.
									try {
										// execute service
										contact.Id = Guid.Empty;
										// Called with the id cleared. The mapping that follows
										// reads contact.Id, so it uses whatever id the object
										// carries after the call.
										ContactService.CreateContact(this._contactWebService, contact);

										// update offline mapping
										if(contactServerId != null) {
											this._offlineData.ModifyOfflineIdMappingEntry(contactServerId.Value, contact.Id);
										}
									} catch(Exception e) {
										// Becomes true only when the second attempt with completed
										// data succeeds. While it stays false, the restore and
										// rethrow below run.
										var contactCompletionRequested = false;

										// Data completion is offered only when a handler is
										// attached and the error, or its inner exception, is a
										// contact validation error. Otherwise the entry is
										// restored and the exception is rethrown.
										if(this.ContactDataCompletionRequested != null) {
											var exception             = e;
											var isContactValidationError
												= this.IsContactValidationError(exception);
											// Only one level of inner exception is examined.
											// Example: a validation error wrapped once is found,
											// but one wrapped twice is not, and the failure is
											// then rethrown without offering completion.
											if(!isContactValidationError && e.InnerException != null) {
												exception = e.InnerException;
												isContactValidationError = this.IsContactValidationError(exception);
											}

											if(isContactValidationError) {
												Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - CreateContact after Offline mode failed - contact completion requested", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
												// The third argument is true for a create and false
												// in the update path. The as-cast yields null when
												// the analysed exception is not a ContactException.
												var dataCompletionRequestedEventArgs = new ContactDataCompletionRequestedEventArgs(contact, exception as ContactException, true);
												this.OnContactDataCompletionRequested(dataCompletionRequestedEventArgs);
												// NoCompletion set to true skips the second attempt
												// and falls through to the rethrow below.
												if(dataCompletionRequestedEventArgs.NoCompletion != null && dataCompletionRequestedEventArgs.NoCompletion == true) {
													// contact completion not requested rethrow exception
												} else {
													// A NoCompletion left null or set to false both lead
													// here, so a handler that sets nothing still
													// triggers the second attempt.
													try {
														Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - CreateContact after Offline mode using completed contact data", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
														// The retry sends the contact from the event args,
														// while the mapping still reads contact.Id from the
														// original object.
														ContactService.CreateContact(this._contactWebService, dataCompletionRequestedEventArgs.Contact);
														// update offline mapping
														if(contactServerId != null) {
															this._offlineData.ModifyOfflineIdMappingEntry(contactServerId.Value, contact.Id);
														}
														contactCompletionRequested = true;
													} catch {
														// A failed second attempt removes the contact from
														// the dictionary under its queued id and puts that
														// id back before rethrowing, just as the first
														// failure path does.
														if(contactServerId != null) {
															this.RemoveContactFromDictionary(contactServerId.Value);
														}

														contact.Id = contactServerId != null ? contactServerId.Value : Guid.Empty;
														Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - CreateContact after Offline mode error occured, reset IDs", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
														throw;
													}
												}
											}
										}

										// On final failure the contact is removed from the
										// dictionary and its temporary id restored before
										// rethrowing, so the entry stays consistent for removal or
										// retry.
										if(!contactCompletionRequested) {
											if(contactServerId != null) {
												this.RemoveContactFromDictionary(contactServerId.Value);
											}

											contact.Id = contactServerId != null ? contactServerId.Value : Guid.Empty;
											Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - CreateContact after Offline mode error occured, reset IDs", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
											throw;
										}
									}
								} else {
									// Update path: the contact keeps its id for the call, so there
									// is nothing to restore. On a final failure, the contact is
									// removed from the dictionary under that id.
									try {
										Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - UpdateContact after Offline mode", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
										// execute service
										ContactService.UpdateContact(this._contactWebService, contact);
									} catch(Exception e) {
										var contactCompletionRequested = false;

										if(this.ContactDataCompletionRequested != null) {
											var exception             = e;
											var isContactValidationError
												= this.IsContactValidationError(exception);
											if(!isContactValidationError && e.InnerException != null) {
												exception = e.InnerException;
												isContactValidationError = this.IsContactValidationError(exception);
											}

											if(isContactValidationError) {
												Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - UpdateContact after Offline mode failed - contact completion requested", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
												var dataCompletionRequestedEventArgs = new ContactDataCompletionRequestedEventArgs(contact, exception as ContactException, false);
												this.OnContactDataCompletionRequested(dataCompletionRequestedEventArgs);
												if(dataCompletionRequestedEventArgs.NoCompletion != null && dataCompletionRequestedEventArgs.NoCompletion == true) {
													// contact completion not requested rethrow exception
												} else {
													try {
														Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - UpdateContact after Offline mode using completed contact data", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
														// The second update sends
														// dataCompletionRequestedEventArgs.Contact, not the
														// local contact object.
														ContactService.UpdateContact(this._contactWebService, dataCompletionRequestedEventArgs.Contact);
														contactCompletionRequested = true;
													} catch {
														this.RemoveContactFromDictionary(contact.Id);
														Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - UpdateContact after Offline mode error occured", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
														throw;
													}
												}
											}
										}

										if(!contactCompletionRequested) {
											this.RemoveContactFromDictionary(contact.Id);
											Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - UpdateContact after Offline mode error occured", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
											throw;
										}
									}
								}

								// Reached only after the contact call succeeded, so a retried
								// entry does not create or update the contact again.
								this.SetContactProcessingSuccessFlag(ccoe.Result);
							}

							// Runs for created and updated contacts alike. contactServerId is null
							// for updates.
							this.UpdateContactDictionary(contactServerId, contact);
							// contact.Id is the server id after a create and the unchanged id
							// after an update. contactServerId is the queued id for a create, and
							// null for an update or when the contact stage was skipped.
							transferredEntry = new ContactTransferredEntry(offlineDataStartCount, contact.Id, contactServerId);
							Trace.Trace.Write($"SalesServiceManager.OfflineDataWorker_DoWork() - Contact processing after Offline mode finished - Contact with Id='{contact.Id}' {(ccoe.Result.Create ? "created" : "updated")}", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
						} else if(offlineDataEntry is CreateAnonymizedContactOfflineDataEntry) {
							var ccoe = offlineDataEntry as CreateAnonymizedContactOfflineDataEntry;
							Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - Anonymous contact processing after Offline mode method entered", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
							Trace.Trace.Write($"SalesServiceManager.OfflineDataWorker_DoWork() - CreateAnonymizedContact - ContactId='{ccoe.ContactId}'", TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);

							// Anonymized-contact replay. Only the deletion date is sent, and the
							// server returns the new contact id, which is mapped from the queued
							// ContactId.
							Guid? newContactId = ContactService.CreateAnonymizedContact(this._contactWebService, ccoe.DeletionDate);

							var anonymizedContactId = "-";
							// No transferred entry is set when the server returns no id, so
							// subscribers are notified with null.
							if(newContactId != null) {
								this._offlineData.ModifyOfflineIdMappingEntry(ccoe.ContactId, newContactId.Value);
								transferredEntry = new AnonymizedContactTransferredEntry(offlineDataStartCount, newContactId.Value, ccoe.ContactId);
								anonymizedContactId = $"{newContactId.Value}";
							}

							Trace.Trace.Write($"SalesServiceManager.OfflineDataWorker_DoWork() - CreateAnonymizedContact after Offline mode finished - ContactId='{anonymizedContactId}'", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
						} else if(offlineDataEntry is SaveContactImageOfflineDataEntry) {
							var scie                  = offlineDataEntry as SaveContactImageOfflineDataEntry;
							Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - SaveContactImage after Offline mode method entered", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
							Trace.Trace.Write($"SalesServiceManager.OfflineDataWorker_DoWork() - SaveContactImage - ContactId='{scie.ContactId}'", TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);

							Guid? serverId = null;
							Guid? contactServerId = this.GetServerIdFromOfflineData(scie.ContactId);
							// When a mapping exists, serverId holds the temporary id and
							// contactServerId the server id. When there is none, the queued id is
							// used as it is and serverId stays null.
							if(contactServerId != null) {
								serverId = scie.ContactId;
							} else {
								contactServerId = scie.ContactId;
							}

							// The image is sent under the resolved id.
							// UpdateContactImageDictionary receives both the queued id (null when
							// unmapped) and the id used for the call.
							ContactService.SaveContactImage(this._contactWebService, contactServerId.Value, scie.Image);
							this.UpdateContactImageDictionary(serverId, contactServerId.Value, scie.Image);

							// transferred entry
							transferredEntry = new SaveContactImageTransferredEntry(offlineDataStartCount, contactServerId.Value, serverId);
							Trace.Trace.Write($"SalesServiceManager.OfflineDataWorker_DoWork() - SaveContactImage after Offline mode finished - ContactId='{contactServerId.Value}'", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
						} else if(offlineDataEntry is CreateOrUpdateAddressOfflineDataEntry) {
							// Address replay. A create clears the id for the call and restores it
							// on failure, while an update sends the address as queued.
							var coae    = offlineDataEntry as CreateOrUpdateAddressOfflineDataEntry;
							var address = coae.Address;
							Guid? addressServerId = null;
							Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - Address processing after Offline mode method entered", TraceLevel.Info, TraceCategory, TorvoZoAreaId);

							if(coae.Result.Create) {
								Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - CreateContactAddress after Offline mode", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
								// remember address id for potential transfer entry
								addressServerId               = coae.Address.Id;

								// addressServerId holds the queued address id. It is the mapping
								// key and is reported in the transferred entry, and it stays null
								// for updates.
								try {
									// execute service
									address.Id = Guid.Empty;
									ContactService.CreateContactAddress(this._contactWebService, address);

									// CreateContactAddress is expected to write the server id into
									// address.Id, which becomes the mapping target.
									this._offlineData.ModifyOfflineIdMappingEntry(addressServerId.Value, address.Id);
								} catch {
									// Restores the queued id, so the entry is unchanged when the
									// outer catch keeps it or drops it.
									address.Id = addressServerId.Value;
									Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - CreateContactAddress after Offline mode error occured, reset IDs", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
									throw;
								}
							} else {
								Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - UpdateContactAddress after Offline mode", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
								// execute service
								ContactService.UpdateContactAddress(this._contactWebService, address);
							}

							// Success is marked only after the call has succeeded.
							coae.Result.Success = true;

							transferredEntry = new AddressTransferredEntry(offlineDataStartCount, address.Id, addressServerId);
							Trace.Trace.Write($"SalesServiceManager.OfflineDataWorker_DoWork() - Address processing after Offline mode finished - Address with Id='{address.Id}' {(coae.Result.Create ? "created" : "updated")}", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
						} else if(offlineDataEntry is UpdateContactsAddressOfflineDataEntry) {
							var utaoe                   = offlineDataEntry as UpdateContactsAddressOfflineDataEntry;
							Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - UpdateContactsAddress processing after Offline mode method entered", TraceLevel.Info, TraceCategory, TorvoZoAreaId);

							// A new list is built, so the entry's ContactIds keep their queued
							// values. Example: ids [T, X] with only T mapped to S are sent as [S,
							// X].
							var contactIds = new List<Guid>();
							// Unmapped ids are passed through unchanged, so ids that already
							// belong to the server keep working.
							foreach(var contactId in utaoe.ContactIds) {
								var serverContactId = this.GetServerIdFromOfflineData(contactId);
								if(serverContactId != null) {
									contactIds.Add(serverContactId.Value);
								} else {
									contactIds.Add(contactId);
								}
							}

							// execute service
							ContactService.UpdateContactsAddress(this._contactWebService, contactIds, utaoe.Address);

							// transferred entry
							transferredEntry = new UpdateContactsAddressTransferredEntry(offlineDataStartCount);
							Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - UpdateContactsAddress processing after Offline mode finished", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
						} else if(offlineDataEntry is CreateUserShiftOfflineDataEntry) {
							// Create-user-shift replay. The queued shift id is kept in
							// origShiftId. The new id is assigned only after the call returns, so
							// a failed call leaves the entry as queued.
							var cuse = offlineDataEntry as CreateUserShiftOfflineDataEntry;
							Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - CreateUserShift after Offline mode method entered", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
							Trace.Trace.Write($"SalesServiceManager.OfflineDataWorker_DoWork() - CreateUserShift - UserId='{cuse.UserShift.UserId}', ShiftId='{cuse.UserShift.Id}'", TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);

							var origShiftId = cuse.UserShift.Id;
							var createShiftResult = PaymentShiftService.CreateUserShift(this._paymentShiftWebService, cuse.UserShift, this._defaultLanguage);
							// The server shift id is mapped from the temporary id, so later queued
							// shift entries get remapped before they are sent.
							cuse.UserShift.Id = createShiftResult;

							// update offline mapping
							this._offlineData.ModifyOfflineIdMappingEntry(origShiftId, createShiftResult);

							// transferred entry
							transferredEntry = new CreateUserShiftTransferredEntry(offlineDataStartCount, createShiftResult, origShiftId);
							Trace.Trace.Write($"SalesServiceManager.OfflineDataWorker_DoWork() - CreateUserShift after Offline mode finished - ShiftId={cuse.UserShift.Id}", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
						} else if(offlineDataEntry is CreatePointOfSaleShiftOfflineDataEntry) {
							// Point-of-sale shift replay follows the same steps as the user shift:
							// the call first, then the id switch and the mapping.
							var cpose = offlineDataEntry as CreatePointOfSaleShiftOfflineDataEntry;
							Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - CreatePointOfSaleShift after Offline mode method entered", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
							Trace.Trace.Write($"SalesServiceManager.OfflineDataWorker_DoWork() - CreatePointOfSaleShift - PointOfSaleId='{cpose.PointOfSaleShift.PointOfSaleId}', ShiftId='{cpose.PointOfSaleShift.Id}'", TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);

							var origShiftId = cpose.PointOfSaleShift.Id;
							var createShiftResult = PaymentShiftService.CreatePointOfSaleShift(this._paymentShiftWebService, cpose.PointOfSaleShift, this._defaultLanguage);
							cpose.PointOfSaleShift.Id = createShiftResult;

							// update offline mapping
							this._offlineData.ModifyOfflineIdMappingEntry(origShiftId, createShiftResult);

							// transferred entry
							transferredEntry = new CreatePointOfSaleShiftTransferredEntry(offlineDataStartCount, createShiftResult, origShiftId);
							Trace.Trace.Write($"SalesServiceManager.OfflineDataWorker_DoWork() - CreatePointOfSaleShift after Offline mode finished - ShiftId={cpose.PointOfSaleShift.Id}", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
						} else if(offlineDataEntry is CloseShiftOfflineDataEntry) {
							// Close-shift replay. The shift id is remapped on the entry, then the
							// shift is closed and its old shift store removed under the server
							// shift id.
							var cse = offlineDataEntry as CloseShiftOfflineDataEntry;

							// check for new server shift id
							var serverShiftId = this.GetServerIdFromOfflineData(cse.ShiftId);
							if(serverShiftId != null) {
								cse.ShiftId = serverShiftId.Value;
							}

							Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - CloseShift after Offline mode method entered", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
							Trace.Trace.Write($"SalesServiceManager.OfflineDataWorker_DoWork() - CloseShift - ShiftId='{cse.ShiftId}', CloseTimestamp='{cse.CloseTimestamp}",
							                  TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);

							// The local shift store is removed only after CloseShift returns. If
							// the call throws, the store stays in place for the retry.
							PaymentShiftService.CloseShift(this._paymentShiftWebService, cse.ShiftId, cse.CloseTimestamp, cse.AccountingDate);

							// remove old shift store objects if existing
							this.RemoveOldShiftStore(cse.ShiftId, this.OssVersion, this.OfflineCacheDirectory());

							transferredEntry = new CloseShiftTransferredEntry(offlineDataStartCount);
							Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - Close shift after Offline mode finished", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
						} else if(offlineDataEntry is PauseShiftOfflineDataEntry) {
							// Pause, continue and validate replays share one pattern: the shift id
							// is remapped on the entry, then sent with the queued timestamp, and
							// no ids come back.
							var pse = offlineDataEntry as PauseShiftOfflineDataEntry;

							// check for new server shift id
							var serverShiftId = this.GetServerIdFromOfflineData(pse.ShiftId);
							if(serverShiftId != null) {
								pse.ShiftId = serverShiftId.Value;
							}

							Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - PauseShift after Offline mode method entered", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
							Trace.Trace.Write($"SalesServiceManager.OfflineDataWorker_DoWork() - PauseShift - ShiftId='{pse.ShiftId}', PauseTimestamp='{pse.PauseTimestamp}",
							                  TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);

							PaymentShiftService.PauseShift(this._paymentShiftWebService, pse.ShiftId, pse.PauseTimestamp);

							transferredEntry = new PauseShiftTransferredEntry(offlineDataStartCount);
							Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - Pause shift after Offline mode finished", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
						} else if(offlineDataEntry is ContinueShiftOfflineDataEntry) {
							var cse = offlineDataEntry as ContinueShiftOfflineDataEntry;

							// check for new server shift id
							var serverShiftId = this.GetServerIdFromOfflineData(cse.ShiftId);
							if(serverShiftId != null) {
								cse.ShiftId = serverShiftId.Value;
							}

							Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - ContinueShift after Offline mode method entered", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
							Trace.Trace.Write($"SalesServiceManager.OfflineDataWorker_DoWork() - ContinueShift - ShiftId='{cse.ShiftId}', ContinueTimestamp='{cse.ContinueTimestamp}",
							                  TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);

							PaymentShiftService.ContinueShift(this._paymentShiftWebService, cse.ShiftId, cse.ContinueTimestamp);

							transferredEntry = new ContinueShiftTransferredEntry(offlineDataStartCount);
							Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - Continue shift after Offline mode finished", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
						} else if(offlineDataEntry is ValidateShiftOfflineDataEntry) {
							var vse = offlineDataEntry as ValidateShiftOfflineDataEntry;

							// check for new server shift id
							var serverShiftId = this.GetServerIdFromOfflineData(vse.ShiftId);
							if(serverShiftId != null) {
								vse.ShiftId = serverShiftId.Value;
							}

							Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - ValidateShift after Offline mode method entered", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
							Trace.Trace.Write($"SalesServiceManager.OfflineDataWorker_DoWork() - ValidateShift - ShiftId='{vse.ShiftId}', ValidationTimestamp='{vse.ValidationTimestamp}",
							                  TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);

							PaymentShiftService.ValidateShift(this._paymentShiftWebService, vse.ShiftId, vse.ValidationTimestamp);

							transferredEntry = new ValidateShiftTransferredEntry(offlineDataStartCount);
							Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - Validate shift after Offline mode finished", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
						} else if(offlineDataEntry is ReportInstalledSoftwareFilesOfflineDataEntry) {
							// Device configuration entries carry no temporary ids and are sent as
							// queued.
							var risfe = offlineDataEntry as ReportInstalledSoftwareFilesOfflineDataEntry;
							Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - ReportInstalledSoftwareFiles after Offline mode method entered", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
							Trace.Trace.Write($"SalesServiceManager.OfflineDataWorker_DoWork() - ReportInstalledSoftwareFiles - DeviceId='{risfe.DeviceId}', NumberOfSWFiles='{risfe.SwFileNames.Count.ToString()}'",
							                  TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);

							DeviceConfigurationService.ReportInstalledSoftwareFiles(this._deviceConfigurationWebService, risfe.SwFileNames, risfe.DeviceId);

							transferredEntry = new ReportInstalledSoftwareFilesTransferredEntry(offlineDataStartCount);
							Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - ReportInstalledSoftwareFiles after Offline mode finished", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
						} else if(offlineDataEntry is SaveDeploymentMessagesOfflineDataEntry) {
							var sdme = offlineDataEntry as SaveDeploymentMessagesOfflineDataEntry;
							Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - SaveDeploymentMessages after Offline mode method entered", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
							Trace.Trace.Write($"SalesServiceManager.OfflineDataWorker_DoWork() - SaveDeploymentMessages - DeviceId='{sdme.DeviceId}', NumberOfMessages='{sdme.DeploymentMessages.Count.ToString()}', DeploymentJobId='{sdme.DeploymentJobId.ToString()}'",
							                  TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);

							DeviceConfigurationService.SaveDeploymentMessage(this._deviceConfigurationWebService, sdme.DeploymentMessages, sdme.DeviceId, sdme.DeploymentJobId);

							transferredEntry = new SaveDeploymentMessagesTransferredEntry(offlineDataStartCount);
							Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - SaveDeploymentMessages after Offline mode finished", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
						} else if(offlineDataEntry is RollbackOrderOfflineDataEntry) {
							// Rollback replay. The order id is remapped on the entry, and the
							// service result goes into the transferred entry and the trace.
							var roe = offlineDataEntry as RollbackOrderOfflineDataEntry;
							Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - RollbackOrder after Offline mode method entered", TraceLevel.Info, TraceCategory, TorvoZoAreaId);

							// check for new server order id
							var serverOrderId = this.GetServerIdFromOfflineData(roe.OrderId);
							if(serverOrderId != null) {
								roe.OrderId = serverOrderId.Value;
							}

							Trace.Trace.Write($"SalesServiceManager.OfflineDataWorker_DoWork() - RollbackOrder - OrderId='{roe.OrderId}'", TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);

							var result = OrderService.RollbackOrder(this._salesWebService, roe.OrderId);

							transferredEntry = new RollbackOrderTransferredEntry(offlineDataStartCount, result);
							Trace.Trace.Write($"SalesServiceManager.OfflineDataWorker_DoWork() - Rollback order after Offline mode finished - Success='{result.ToString()}' OrderId='{roe.OrderId}'", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
						} else if(offlineDataEntry is CancelReservedOrderOfflineDataEntry) {
							// Cancel-reserved-order replay sends the order id as queued. It maps
							// the entry's temporary CancelOrderId to the cancel order id the
							// server returns.
							var crore = offlineDataEntry as CancelReservedOrderOfflineDataEntry;
							Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - CancelReservedOrder after Offline mode method entered", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
							// execute service
							var cancelOrderId    = OrderService.CancelReservedOrder(this._salesWebService, crore.Order.Id, crore.CancelationTime);
							var temporaryId      = crore.CancelOrderId;
							this._offlineData.ModifyOfflineIdMappingEntry(temporaryId, cancelOrderId);
							transferredEntry = new CancelReservedOrderTransferredEntry(offlineDataStartCount, cancelOrderId, temporaryId);
							Trace.Trace.Write($"SalesServiceManager.OfflineDataWorker_DoWork() - CancelReservedOrder after Offline mode finished - OrderId='{cancelOrderId.ToString()}'", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
						} else if(offlineDataEntry is BookIndicatorsOfflineDataEntry) {
							// Indicator booking replay. Assignment ids are remapped, the old
							// indicator ids collected and the trace written, and then every
							// indicator id is cleared before SaveIndicators.
							var bioe = offlineDataEntry as BookIndicatorsOfflineDataEntry;
							Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - BookIndicators after Offline mode method entered", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
							Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - BookIndicators - Changed indicator assignment IDs:", TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);
							// Ids are recorded before they are nulled below, so subscribers can
							// relate the booked ids to the previous ones.
							var changedAssignmentIds = new List<Guid>();
							foreach(var indicator in bioe.Indicators) {
								// Indicators without an id are not collected, so
								// changedAssignmentIds can hold fewer ids than there are
								// indicators. Example: three indicators, one without an id, give
								// two ids.
								if(indicator.Id != null) {
									changedAssignmentIds.Add(indicator.Id.Value);
								}
								// Indicators without an assignment skip the lookup. With a
								// mapping, the assignment id is replaced on the indicator itself.
								var serverAssignmentId = (indicator.Assignment == null) ? null : this.GetServerIdFromOfflineData(indicator.Assignment.AssignmentId);
								if(serverAssignmentId != null) {
									Trace.Trace.Write($"SalesServiceManager.OfflineDataWorker_DoWork() - BookIndicators - AssigmentType='{indicator.Assignment.AssignmentType.ToString()}' TemporaryId='{indicator.Assignment.AssignmentId.ToString()}' ServerId='{serverAssignmentId.Value.ToString()}'",
									                  TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);
									indicator.Assignment.AssignmentId = serverAssignmentId.Value;
								}
							}
							if(bioe.Indicators.Count > 0) {
								var sbTrace = new StringBuilder();
								sbTrace.Append("SalesServiceManager.OfflineDataWorker_DoWork() - BookIndicators() - ");
								sbTrace.Append("Indicators={");
								foreach(var indicator in bioe.Indicators) {
									sbTrace.Append(this.TraceIndicator(indicator));
									sbTrace.Append(" ");
								}
								sbTrace.Append("}");
								Trace.Trace.Write(sbTrace.ToString(), TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);
							}

							// Indicators are sent without ids so the server assigns new ones. This
							// happens after the trace so that the log still shows the old ids.
							foreach(var indicator in bioe.Indicators) {
								indicator.Id = null;
							}
							// The ids returned by the service and the old ids collected above go
							// together into the transferred entry.
							var bookedIndicatorIds = IndicatorService.SaveIndicators(this._indicatorWebService, bioe.Indicators);
							transferredEntry = new BookIndicatorsTransferredEntry(offlineDataStartCount, bookedIndicatorIds, changedAssignmentIds);
							Trace.Trace.Write($"SalesServiceManager.OfflineDataWorker_DoWork() - BookIndicators  after Offline mode finished - {this.TraceIndicatorIds("SalesServiceManager.BookIndicators() - IndicatorIds=", bioe.Indicators)}", TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);
						} else if(offlineDataEntry is UpdateIndicatorCountsOfflineDataEntry) {
							// Indicator count replay. Assignment ids are remapped in place and the
							// items traced, then sent; no ids come back.
							var uice = offlineDataEntry as UpdateIndicatorCountsOfflineDataEntry;
							foreach(var indicatorCountItem in uice.IndicatorCountItems) {
								var serverAssignmentId = (indicatorCountItem.Assignment == null) ? null : this.GetServerIdFromOfflineData(indicatorCountItem.Assignment.AssignmentId);
								if(serverAssignmentId != null) {
									indicatorCountItem.Assignment.AssignmentId = serverAssignmentId.Value;
								}
							}
							Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - UpdateIndicatorCounts after Offline mode method entered", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
							if(uice.IndicatorCountItems.Count > 0) {
								var sbTrace = new StringBuilder();
								sbTrace.Append("SalesServiceManager.OfflineDataWorker_DoWork() - UpdateIndicatorCounts() - ");
								sbTrace.Append("IndicatorCountItems={");
								foreach(var indicatorCountItem in uice.IndicatorCountItems) {
									sbTrace.Append(this.TraceIndicatorCountItem(indicatorCountItem));
									sbTrace.Append(" ");
								}
								sbTrace.Append("}");
								Trace.Trace.Write(sbTrace.ToString(), TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);
							}
							IndicatorService.UpdateIndicatorCounts(this._indicatorWebService, uice.IndicatorCountItems);
							transferredEntry = new UpdateIndicatorCountsTransferredEntry(offlineDataStartCount);
							Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - UpdateIndicatorCounts  after Offline mode finished");
						} else if(offlineDataEntry is CreatePermissionOfflineDataEntry) {
							Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - Create permission after Offline mode method entered", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
							var cpe = offlineDataEntry as CreatePermissionOfflineDataEntry;
							// With a ticket item, the permission is only recorded locally and no
							// service is called. Creation goes through the service only with a
							// data carrier, input data and a temporary permission id; in every
							// other case the entry is still reported as transferred.
							if(cpe.TicketItemId != null) {
								// check for new ticket item id created temporary while offline mode
								var serverTicketItemId = this.GetServerIdFromOfflineData(cpe.TicketItemId.Value);
								if(serverTicketItemId != null) {
									Trace.Trace.Write($"SalesServiceManager.OfflineDataWorker_DoWork() - Create permission - PermissionSerialNumber='{cpe.PermissionSerialNumber}' TicketItemIdTmp='{cpe.TicketItemId.Value}' TicketItemId='{serverTicketItemId.Value}'",
									                  TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);
									// The nullable lookup result is assigned, so the ticket item
									// id changes only when a mapping exists.
									cpe.TicketItemId = serverTicketItemId;
								}

								// The record keeps the resolved ticket item id, so it points to
								// the server ticket item whenever a mapping existed.
								this._offlineData.AddOfflineCreatedPermissionEntry(new OfflineCreatedPermission(cpe.TicketItemId.Value, cpe.PermissionSerialNumber, cpe.Identification));
							} else if(cpe.DataCarrier != null && cpe.ProductionInputData != null) {
								if(cpe.TemporaryPermissionId != null) {
									// HandleCreatePermissionWithRetry gets input built from the
									// data carrier and the production data. The trace prefix marks
									// the replay as the source.
									var result = this.HandleCreatePermissionWithRetry(this.CreatePermissionInputDataWithTrace(cpe.DataCarrier, cpe.ProductionInputData, "SalesServiceManager.OfflineDataWorker_DoWork() - Create permission - "), this._defaultLanguage);
									Trace.Trace.Write($"SalesServiceManager.OfflineDataWorker_DoWork() - Create permission - PermissionSerialNumber='{result.Permission.SerialNumber}' PermissionId='{result.Permission.Id.ToString()}'",
									                  TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);
									var temporaryId = cpe.TemporaryPermissionId.Value;
									// This overload records the serial number along with the
									// mapping from the temporary permission id to the server
									// permission id.
									this._offlineData.ModifyOfflineIdMappingEntry(temporaryId, result.Permission.Id, result.Permission.SerialNumber);
								}
							}
							transferredEntry = new CreatePermissionTransferredEntry(offlineDataStartCount);
							Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - Create permission after Offline mode finished", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
						} else if(offlineDataEntry is CalculateConsumptionPriceOfflineDataEntry) {
							// Price calculations need no replay and are dropped as already
							// transferred.
							transferredEntry = new CalculateConsumptionPriceTransferredEntry(offlineDataStartCount);
							Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - Calculate consumption price after Offline mode finished", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
						} else if(offlineDataEntry is CalculateOrderPriceOfflineDataEntry) {
							// Order price calculations are likewise reported as transferred
							// without any service call.
							transferredEntry = new CalculateOrderPriceTransferredEntry(offlineDataStartCount);
							Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - Calculate order price after Offline mode finished", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
						} else if(offlineDataEntry is ReturnedDataCarriersOfflineDataEntry) {
							// Returned-data-carriers replay. The queued order is sent with the
							// returned identifications, and its id switches to the server order id
							// only when the mapping call returns true.
							var rdce = offlineDataEntry as ReturnedDataCarriersOfflineDataEntry;
							Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - ReturnDataCarriers after Offline mode method entered", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
							// execute service
							var returnResult = OrderService.ReturnDataCarriers(this._salesWebService, rdce.Order, rdce.ReturnedIdentifications);
							// update offline mapping
							var tempOrderId = rdce.Order.Id;
							if(this._offlineData.ModifyOfflineIdMappingEntry(tempOrderId, returnResult.OrderId)) {
								rdce.Order.Id = returnResult.OrderId;
							}
							transferredEntry = new ReturnedDataCarriersTransferredEntry(offlineDataStartCount, returnResult.OrderId, tempOrderId);
							Trace.Trace.Write($"SalesServiceManager.OfflineDataWorker_DoWork() - ReturnDataCarriers after Offline mode finished - OrderId='{returnResult.OrderId}' ExecutionId='{returnResult.ExecutionId.ToString()}'", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
						} else if(offlineDataEntry is ReturnCheckedDataCarriersOfflineDataEntry) {
							// Checked returns follow the same steps and report the same
							// ReturnedDataCarriersTransferredEntry type as unchecked ones.
							var rcde = offlineDataEntry as ReturnCheckedDataCarriersOfflineDataEntry;
							Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - ReportReturnedAndCheckedDataCarriers after Offline mode method entered", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
							// execute service
							var returnResult = OrderService.ReturnCheckedDataCarriers(this._salesWebService, rcde.Order, rcde.ReturnedIdentifications);
							// update offline mapping
							var tempOrderId = rcde.Order.Id;
							if(this._offlineData.ModifyOfflineIdMappingEntry(tempOrderId, returnResult.OrderId)) {
								rcde.Order.Id = returnResult.OrderId;
							}
							transferredEntry = new ReturnedDataCarriersTransferredEntry(offlineDataStartCount, returnResult.OrderId, tempOrderId);
							Trace.Trace.Write($"SalesServiceManager.OfflineDataWorker_DoWork() - ReportReturnedAndCheckedDataCarriers after Offline mode finished - OrderId='{returnResult.OrderId}' ExecutionId='{returnResult.ExecutionId.ToString()}'", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
						} else if(this.ProcessExternalOfflineDataRequested != null) {
							Trace.Trace.Write($"SalesServiceManager.OfflineDataWorker_DoWork() - RequestProcessingExternalOfflineData after Offline mode method entered - OfflineDataType='{offlineDataEntry.GetType().Name}'", TraceLevel.Info, TraceCategory, TorvoZoAreaId);

							var externalProcessingEventArgs = new ProcessExternalOfflineDataRequestedEventArgs(offlineDataEntry, offlineDataStartCount);
							this.OnRequestProcessingExternalOfflineData(externalProcessingEventArgs);
							if(externalProcessingEventArgs.OfflineErrorOccured) {
								// Raised as a SalesServiceManagerException with
								// OSS_ExternalOfflineError. The catch below classifies it through
								// AnalyzeException like any other failure.
								throw new SalesServiceManagerException("SalesServiceManager.OfflineDataWorker_DoWork() - Signal offline error from external offline processing", SalesServiceErrorCode.OSS_ExternalOfflineError);
							}

							// type of offline external entry is unknown
							if(externalProcessingEventArgs.Exception != null) {
								throw externalProcessingEventArgs.Exception;
							} else if(!externalProcessingEventArgs.OfflineDataHandled) {
								// A handler that neither handles the entry nor reports an error
								// makes the entry count as unknown. The catch then decides through
								// AnalyzeException whether it stays.
								throw new InvalidOperationException($"SalesServiceManager.OfflineDataWorker_DoWork() - Unknown type '{offlineDataEntry.GetType().Name}' in Offline data queue");
							} else {
								// A handled entry without a transferred entry leaves
								// transferredEntry null for subscribers.
								if(externalProcessingEventArgs.OfflineDataTransferred != null) {
									transferredEntry = externalProcessingEventArgs.OfflineDataTransferred;
								}
							}
							Trace.Trace.Write("SalesServiceManager.OfflineDataWorker_DoWork() - RequestProcessingExternalOfflineData after Offline mode finished", TraceLevel.Info, TraceCategory, TorvoZoAreaId);
						} else {
							// type of offline entry is unknown
							throw new InvalidOperationException("SalesServiceManager.OfflineDataWorker_DoWork() - Unknown type in Offline data queue");
						}
						// Runs only after the entry was handled, so a success always removes
						// exactly the head entry that was peeked.
						this.ActualizeOfflineDataAfterProcessing(workerResultData);

						// notify
						this.OnOfflineDataTransferred(new OfflineDataTransferredEventArgs(transferredEntry));

						// reset waiting value for w next failing
						waitTimeFactor = 0;

						// wait 0 to let the main thread know about
						// req from UI thread (thread safe)
						Thread.Sleep(0);
					} else {
						// Idle passes reset the busy back-off so that the next failure starts from
						// the shortest wait.
						waitTimeFactor = 0;

						// wait until the next entry is due or the reconnection timeout elapsed
						var waitTimeout = offlineDataEntryLifetime.HasValue
							? (int)(this._config.OfflineDataEntryProcessingDelay - offlineDataEntryLifetime.Value.TotalMilliseconds)
							: this._config.OfflineReconnectionTimeout;
						// The one second floor keeps the loop from spinning while it waits for
						// logon or for the services to come back.
						if(waitTimeout < 1000) {
							// Example: with a delay of 5000, a head aged 4700 ms gives 300, raised
							// to 1000. A head aged 7000 ms while the services are down gives
							// -2000, also raised to 1000, so a due entry is checked again every
							// second. An empty queue waits the full OfflineReconnectionTimeout.
							waitTimeout = 1000;
						}

						if(this._offlineData.OfflineDataQueueEntryCount > 0) {
							Trace.Trace.Write(
								$"SalesServiceManager.OfflineDataWorker_DoWork() - No processing -> waiting: Timeout={waitTimeout} OfflineDataCount={this._offlineData.OfflineDataQueueEntryCount} OfflineDataEntryLifetime={(offlineDataEntryLifetime.HasValue ? offlineDataEntryLifetime.Value.TotalMilliseconds.ToString() : "-")} OfflineReconnectionTimeout={this._config.OfflineReconnectionTimeout}",
								TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);
						}
						// Thread.Sleep is not interrupted by a cancellation request, so stopping
						// can take up to this timeout.
						Thread.Sleep(waitTimeout);
					}
				} catch(ThreadAbortException) {
					// Rethrown untouched, so an abort is never counted as a failed entry and never
					// removes the head.
					throw;
				} catch(Exception e) {
					// Decides whether the head entry is dropped. It is kept for retry only when
					// the error is classified as an offline error and no handler asked to skip
					// repetition. Any other exception removes the entry so that one bad entry
					// cannot stall the whole queue.
					var removeOfflineEntry = false;

					// The repetition event is raised only for WebException and only when it has
					// subscribers. Setting NoRepetition to true forces removal even when the
					// failure would otherwise be retried as an offline error.
					if(this.OfflineDataTransferRepetitionRequested != null && e is System.Net.WebException) {
						// The cast cannot fail, since the condition already checked the exception
						// type.
						var repetitionRequestedEventArgs = new OfflineDataTransferRepetitionRequestedEventArgs(offlineDataEntry, e as System.Net.WebException);
						this.OnOfflineDataTransferRepetitionRequested(repetitionRequestedEventArgs);
						if(repetitionRequestedEventArgs.NoRepetition != null && repetitionRequestedEventArgs.NoRepetition == true) {
							removeOfflineEntry = true;
						}
					}
					
					// Contact offline errors wrap the real cause, so the inner exception is
					// analysed for them. A null analysis result falls through to the removal
					// branch.
					var cex        = this.IsContactOfflineError(e) ? AnalyzeException(e.InnerException) : AnalyzeException(e);
					// An offline error keeps the head for the next pass unless the repetition
					// handler asked for removal. Everything else, including a null analysis
					// result, goes to the removal branch.
					if(cex != null && cex.Type == ExceptionSummaryType.OfflineException && !removeOfflineEntry) {
						TraceExceptionHelper(e, "SalesServiceManager.OfflineDataWorker_DoWork() - Offline error detected while processing offline data");

						// A technical server error waits one full processing delay and then
						// retries the same head entry. It resets the busy back-off so a later busy
						// state starts from the first step again.
						if(cex?.OfflineErrorReason == OfflineErrorReason.TechnicalServerError) {
							// With the factor reset, a later busy state starts from factor 0 and
							// gets the pre-send wait again.
							waitTimeFactor = 0;
							// don't block processing because one Offline entry block all following
							Thread.Sleep(this._config.OfflineDataEntryProcessingDelay);
						} else if(cex?.OfflineErrorReason == OfflineErrorReason.ServerBusy) {
							// The busy back-off grows with waitTimeFactor, which keeps increasing
							// across consecutive busy failures until a success or a different
							// error resets it to zero.
							Thread.Sleep(CalculateWaitingTimeForServerBusy(waitTimeFactor, offlineDataEntry.GetType()));
							// Example: an entry rejected as busy three times in a row sleeps with
							// factor 0, then 1, then 2, with a pre-send wait counted as one step.
							waitTimeFactor++;
						} else {
							// reset for potential next wait time calculation
							waitTimeFactor = 0;

							// Any other offline reason retries after a fixed one second.
							Thread.Sleep(1000);
						}
					} else {
						// Removal path: reached on a non-offline error, on a null analysis result,
						// or when the repetition handler set NoRepetition.
						if(removeOfflineEntry) {
							TraceExceptionHelper(e, $"SalesServiceManager.OfflineDataWorker_DoWork() - Removing offline data entry of type '{offlineDataEntry?.GetType().Name ?? "-"}' requested. Entry removed from offline queue !!!");
						} else {
							TraceExceptionHelper(e, $"SalesServiceManager.OfflineDataWorker_DoWork() - General error detected while processing offline data, offline data entry of type '{offlineDataEntry?.GetType().Name ?? "-"}' removed from offline queue !!!");
						}
					
						// Subscribers get the entry and the exception before the entry is removed.
						// offlineDataEntry is null here when the failure happened before the peek,
						// for example in the lifetime check.
						this.OnOfflineDataTransferFailed(new OfflineDataTransferFailedEventArgs(offlineDataEntry, e));
						// also remove not transferred offline entry from queue, otherwise
						// worker will stuck 
						this.ActualizeOfflineDataAfterProcessing();

						// Reset so the next entry starts without busy back-off. The short sleep
						// follows before the next pass.
						waitTimeFactor = 0;

						// don't block processing because one Offline entry block all following
						Thread.Sleep(100);
					}
				}
			}
			// Tells the BackgroundWorker that the loop ended because of cancellation and not
			// normal completion.
			if(this._offlineDataWorker != null && this._offlineDataWorker.CancellationPending) {
				// When the loop ended because _offlineDataWorker was cleared, this condition is
				// false, and the run is not marked cancelled.
				args.Cancel = true;
			}
			Trace.Trace.Write("SalesServiceManager." + nameof(OfflineDataWorker_DoWork) + "() finished", TraceLevel.Verbose, TraceCategory, TorvoZoAreaId);
		}
		#endregion
	}
}
