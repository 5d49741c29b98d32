/*
 * Collects the permissions and ticket items produced for one order and either finalizes them on
 * the server or undoes them. Callers feed it through AddPermissionData and AddTicketItem. Commit
 * then optionally adds emergency-layer access attributes and, for reservation orders, commits
 * production per permission. Rollback restores a written chip carrier or overprints a barcode,
 * then revokes permissions according to the order kind. Both do their own work only while the
 * inherited CommitRollbackActivities is null, and both always call the base implementation in
 * their finally block.
 */
using TorvoZo.Common.Trace;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.Devices;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.Permissions;
using TorvoZo.Oss.PropertySettings;
using TorvoZo.Oss.ServiceCommon;
using TorvoZo.Oss.TicketProduction;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TraceLevel = System.Diagnostics.TraceLevel;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// Wraps the production of tickets as a transaction, which can be commited or rolled back.
    /// </summary>
    public class TicketHandlingTransaction : TicketProcessingTransaction
    {
        /// <summary>
        /// Source of the SalesServiceManager, the coding device and printing used by commit and
        /// rollback; it is assigned only by the public constructor.
        /// </summary>
        private TicketHandler _ticketHandler = null;
        /// <summary>
        /// The order's Nature, IsCreatedAsReservation and IsPendingOrder select which commit and
        /// revoke branches run.
        /// </summary>
        private Order _order = null;
        private DateTime _productionTime = default;
        /// <summary>
        /// Permissions gathered by AddPermissionData: on commit, each one is committed for
        /// reservation orders; on rollback, they are revoked.
        /// </summary>
        private List<PermissionData> _permissions = new();
        /// <summary>
        /// Ticket items passed with every commit call; on rollback they are removed from a pending
        /// order or stripped of their permission fields.
        /// </summary>
        private List<TicketItem> _ticketItems = new();

        /// <summary>
        /// This constructor is now private, to force the
        /// use of the constructor with three arguments; see below.
        /// </summary>
        private TicketHandlingTransaction()
        {
        }

        /// <summary>
        /// Creates a new TicketHandlingTransaction instance.
        /// </summary>
        /// <param name="ticketHandler">ticket handler</param>
        /// <param name="order">order</param>
        /// <param name="productionTime">production time</param>
        public TicketHandlingTransaction(TicketHandler ticketHandler, Order order, DateTime productionTime)
            : base(ticketHandler.TicketProducer)
        {
            // Missing handler, producer or order raise ArgumentNullException; productionTime is
            // not checked, so default(DateTime) is accepted.
            if (ticketHandler is null)
            {
                throw new ArgumentNullException(nameof(ticketHandler));
            }

            if (ticketHandler.TicketProducer is null)
            {
                // The exception names the handler parameter, while the message names its
                // TicketProducer property.
                throw new ArgumentNullException(nameof(ticketHandler), $"{nameof(ticketHandler.TicketProducer)} must not be null");
            }

            if (order is null)
            {
                throw new ArgumentNullException(nameof(order));
            }

            _ticketHandler = ticketHandler;
            _order = order;
            _productionTime = productionTime;
        }

        /// <summary>
        /// Read-only; the value is fixed when the transaction is constructed.
        /// </summary>
        public DateTime ProductionTime
        {
            get
            {
                return _productionTime;
            }
        }

        /// <summary>
        /// Adds a new or modified permission.
        /// </summary>
        /// <param name="permission">permission</param>
        public void AddPermissionData(PermissionData permission)
        {
            // Null is ignored, and Contains uses equality, so adding an equal permission twice
            // keeps one entry and Commit calls the server once for it.
            if (permission != null)
            {
                if (!_permissions.Contains(permission))
                {
                    _permissions.Add(permission);
                }
            }
        }

        /// <summary>
        /// Same rule as for permissions: null and items already in the list by equality are
        /// skipped.
        /// </summary>
        public void AddTicketItem(TicketItem ticketItem)
        {
            if (ticketItem != null)
            {
                if (!_ticketItems.Contains(ticketItem))
                {
                    _ticketItems.Add(ticketItem);
                }
            }
        }

        /// <summary>
        /// Obtain an extra layer info instance
        /// </summary>
        public EmergencyLayerInfo EmergencyLayerInfo
        {
            // The as-cast yields null when the base holds an info of another type, and Commit
            // treats null as no emergency layer; the setter stores through
            // ApplyEmergencyLayerInfoBase.
            get { return this.EmergencyLayerInfoBase as EmergencyLayerInfo; }
            set => this.ApplyEmergencyLayerInfoBase(value);
        }

        /// <summary>
        /// Commits the transaction
        /// </summary>
        public override List<ServerCallMeasurement> Commit()
        {
            Trace.Write($"{nameof(TicketHandlingTransaction)}.{nameof(Commit)}() entered", TraceLevel.Verbose, "TH", "OSS");

            // Server measurements are gathered here; the base measurements are put in front of
            // them in the finally block.
            List<ServerCallMeasurement> measurements = new();

            try
            {
                StopClockTrace.Begin("Transaction.Commit");

                // When CommitRollbackActivities is set, this override skips all of its own work
                // and only base.Commit runs.
                if (this.CommitRollbackActivities is null)
                {
                    if (this.EmergencyLayerInfo is not null)
                    {
                        // For a preview-before-booking order, the attributes below are added with
                        // updateOnServer false, so the server is not updated.
                        bool isPreviewBeforeBooking = (_order.Nature == OrderNature.PreviewBeforeBooking);

                        // An NMS contractor gets the attribute on the parent ticket order item, an
                        // Unknown contractor on the ticket item itself; any other contractor type
                        // adds nothing.
                        if (this.EmergencyLayerInfo.ContractorType == ContractorType.NMS)
                        {
                            var ticketOrderItem = this.EmergencyLayerInfo.TicketItem.ParentTicketOrderItem;
                            TicketHandler.AddAccessAttributeEmergencyLayer(_ticketHandler.SalesServiceManager, ticketOrderItem, success: true, updateOnServer: !isPreviewBeforeBooking);
                        }
                        else if (this.EmergencyLayerInfo.ContractorType == ContractorType.Unknown)
                        {
                            TicketHandler.AddAccessAttributeEmergencyModeProduction(_ticketHandler.SalesServiceManager, this.EmergencyLayerInfo.TicketItem, success: true, updateOnServer: !isPreviewBeforeBooking);
                        }
                    }

                    // Only orders created as reservations commit production here; other orders
                    // return just the base measurements.
                    if (_order.IsCreatedAsReservation)
                    {
                        if (_permissions.Count > 0)
                        {
                            foreach (PermissionData permission in _permissions)
                            {
                                // One server call per permission, each given the full ticket item
                                // list; Item2 of the returned tuple is the measurement, and null
                                // measurements are dropped.
                                var measurement = _ticketHandler.SalesServiceManager.CommitTicketProduction(permission, _ticketItems).Item2;
                                if (measurement != null)
                                {
                                    measurements.Add(measurement);
                                }
                            }
                        }
                        else
                        {
                            // With no permissions, the ticket items are still handed on, with a
                            // null permission, through the before-commit process action.
                            _ticketHandler.SalesServiceManager.RaiseProcessActionBeforeCommitTicketProduction(null, _ticketItems);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is reduced to a summary whose message and service code are mapped
                // to device errors below.
                SalesServicesExceptionSummary summary = SalesServiceManager.AnalyzeException(ex);

                if (summary.ErrorMessage != null)
                {
                    // Message prefixes are tested first, case-insensitively, so a matching prefix
                    // wins over any service error code; each DeviceException wraps
                    // summary.OriginalException.
                    if (summary.ErrorMessage.StartsWith("LayerOccupiedException", StringComparison.OrdinalIgnoreCase))
                    {
                        throw new DeviceException(DeviceErrorCode.DevOperationNotAllowed, summary.OriginalException);
                    }
                    else if (summary.ErrorMessage.StartsWith("Chiptype with ID", StringComparison.OrdinalIgnoreCase))
                    {
                        throw new DeviceException(DeviceErrorCode.DevIncorrectData, summary.OriginalException);
                    }
                    else if (summary.ErrorMessage.StartsWith("BitsetDefNotFoundException: No chip mapping defined for (chip/application/version)", StringComparison.OrdinalIgnoreCase))
                    {
                        throw new DeviceException(DeviceErrorCode.DevIncorrectData, summary.OriginalException);
                    }
                }

                // The two identification codes map to the matching device error codes; any other
                // code falls through.
                if (summary.ServiceErrorCode != null)
                {
                    if (summary.ServiceErrorCode == SalesServiceErrorCode.DTA_IdentificationValidationError)
                    {
                        throw new DeviceException(DeviceErrorCode.DevIdentificationValidationError, summary.OriginalException);
                    }
                    else if (summary.ServiceErrorCode == SalesServiceErrorCode.DTA_IdentificationBlocked)
                    {
                        throw new DeviceException(DeviceErrorCode.DevIdentificationBlocked, summary.OriginalException);
                    }

                }
                // Exceptions that match no mapping are rethrown unchanged, keeping their stack
                // trace.
                throw;
            }
            finally
            {
                // Runs even when the try block threw; in that case the exception propagates and
                // the collected list is not returned.
                var localMeasurements = base.Commit();
                if (localMeasurements.Count > 0)
                {
                    // Inserting at index 0 puts the base results first: base [A] with server [B,
                    // C] gives [A, B, C].
                    measurements.InsertRange(0, localMeasurements);
                }

                // Closes the stopwatch opened at the top of the try block.
                StopClockTrace.End("Transaction.Commit");
            }

            Trace.Write($"{nameof(TicketHandlingTransaction)}.{nameof(Commit)}() finished", TraceLevel.Verbose, "TH", "OSS");

            return measurements;
        }

        /// <summary>
        /// Rolls back the transaction
        /// </summary>
        /// <param name="cause">cause of the rollback</param>
        public override void Rollback(Exception cause)
        {
            // A null cause is rejected before any work, including base.Rollback.
            if (cause is null)
            {
                throw new ArgumentNullException(nameof(cause));
            }

            Trace.Write($"*** {nameof(TicketHandlingTransaction)}.{nameof(Rollback)}() entered", TraceLevel.Info, "TH", "OSS");

            try
            {
                StopClockTrace.Begin("Transaction.Rollback");

                // As in Commit, a set CommitRollbackActivities leaves only base.Rollback to run.
                if (this.CommitRollbackActivities is null)
                {
                    // Without an initial carrier, this override revokes nothing.
                    if (this.InitialDataCarrier is not null)
                    {
                        // For a restoreable carrier, a written carrier is restored first and
                        // permissions are revoked only if the restore reports OK; if nothing was
                        // written, they are revoked directly.
                        if (TicketProducerBase.DataCarrierIsRestoreable(this.InitialDataCarrier))
                        {
                            if (this.WrittenDataCarrier is not null)
                            {
                                // a card was written, restore it to its original state
                                Trace.Write($"{nameof(TicketHandlingTransaction)}.{nameof(Rollback)}() - checking the device alive status ...", TraceLevel.Verbose, "TH", "OSS");

                                // If the device is not alive, it waits up to 15000 ms for
                                // initialization and checks again; the result is only traced, and
                                // the restore is attempted either way.
                                bool alive = _ticketHandler.CodingDevice.IsAlive();
                                if (alive == false)
                                {
                                    _ticketHandler.WaitUntilCodingDeviceIsInitialized(15000/* ms */);
                                    alive = _ticketHandler.CodingDevice.IsAlive();
                                }

                                Trace.Write($"{nameof(TicketHandlingTransaction)}.{nameof(Rollback)}() - device alive status is {alive}", TraceLevel.Verbose, "TH", "OSS");

                                if (this.RestoreDataCarrierToInitialState(cause).DialogResult == DialogResult.OK)
                                {
                                    RevokeAllPermissions(cause);
                                }
                            }
                            else
                            {
                                RevokeAllPermissions(cause);
                            }
                        }
                        else if (IdentificationHelper.IsBarcodeTicketIdentification(this.InitialDataCarrier.Identification) == true)
                        {
                            if (this.WrittenDataCarrier is not null)
                            {
                                // a barcode was printed - invalid it
                                Trace.Write($"{nameof(TicketHandlingTransaction)}.{nameof(Rollback)}() - checking the device alive status ...", TraceLevel.Verbose, "TH", "OSS");

                                bool alive = _ticketHandler.CodingDevice.IsAlive();
                                if (alive == false)
                                {
                                    _ticketHandler.WaitUntilCodingDeviceIsInitialized(15000/* ms */);
                                    alive = _ticketHandler.CodingDevice.IsAlive();
                                }

                                Trace.Write($"{nameof(TicketHandlingTransaction)}.{nameof(Rollback)}() - device alive status is {alive}", TraceLevel.Verbose, "TH", "OSS");

                                if (this.InvalidateBarcode(cause).DialogResult == DialogResult.OK)
                                {
                                    RevokeAllPermissions(cause);
                                }
                            }
                            else
                            {
                                RevokeAllPermissions(cause);
                            }
                        }
                        else if (this.WrittenDataCarrier is null)
                        {
                            RevokeAllPermissions(cause);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from the steps above are logged as warnings and not rethrown, so
                // base.Rollback still runs.
                Trace.Write($"*** {nameof(TicketHandlingTransaction)}.{nameof(Rollback)}() error: {ex.Message}", TraceLevel.Warning, "TH", "OSS");
            }
            finally
            {
                // Always receives the same cause, whichever branch ran above.
                base.Rollback(cause);

                StopClockTrace.End("Transaction.Rollback");
            }

            Trace.Write($"*** {nameof(TicketHandlingTransaction)}.{nameof(Rollback)}() finished", TraceLevel.Info, "TH", "OSS");
        }

        /// <summary>
        /// Resolves an "Invalidated!" mask template against the current time, renders it and prints
        /// it without GUI handling. DialogResult becomes OK only if printing returns normally;
        /// otherwise the exception is stored and DialogResult keeps its default value.
        /// </summary>
        private TicketProcessingResult InvalidateBarcode(Exception cause)
        {
            Trace.Write($"{nameof(TicketProcessingTransaction)}.{nameof(InvalidateBarcode)}() entered", TraceLevel.Info, "TH", "OSS");

            var result = new TicketProcessingResult();

            try
            {
                var printMask = PrintMaskHelper.ResolvePlaceHolders(
                    TicketHandler.Helper.CreateBarcodeInvalidationPrintMaskTempl(invalidationText: "Invalidated!"),
                    new PrintMaskDataProvider(DateTime.Now, null));

                using (var ticketImage = _ticketHandler.CreatePrintImage(printMask))
                {
                    var printSettings = new PrintTicketSettings();
                    // Feeds to the long-media no-print zone, without cancel confirmation and
                    // without ejecting the ticket.
                    printSettings.TicketFeedPosition = TicketPosition.LongMediaNoPrintZone;
                    printSettings.TicketFeedOptions = TicketFeedOptions.None;
                    printSettings.ConfirmCancelation = false;
                    printSettings.Eject = false;

                    // The media type is Undefined; the settings above decide positioning.
                    _ticketHandler.PrintTicketNoGuiHandling(new TicketMedia(TicketMediaType.Undefined), ticketImage, printSettings);

                    result.DialogResult = DialogResult.OK;
                }

                Trace.Write($"{nameof(TicketHandlingTransaction)}.{nameof(InvalidateBarcode)}() success", TraceLevel.Verbose, "TH", "OSS");
            }
            catch (Exception ex)
            {
                Trace.Write($"{nameof(TicketProcessingTransaction)}.{nameof(InvalidateBarcode)}() - Error: {ex.Message}", TraceLevel.Warning, "TH", "OSS");

                // The exception is returned to the caller rather than thrown, so Rollback can
                // decide by DialogResult alone.
                result.Exception = ex;
            }

            Trace.Write($"{nameof(TicketProcessingTransaction)}.{nameof(InvalidateBarcode)}() finished - result is {result.DialogResult}", TraceLevel.Info, "TH", "OSS");

            return result;
        }

        /// <summary>
        /// Revokes all permissions residing on the internal permissions list.
        /// </summary>
        /// <param name="cause">cause of the revoke</param>
        private void RevokeAllPermissions(Exception cause)
        {
            // A pending order takes precedence: its ticket items are removed from the pending
            // order and nothing is revoked on the server.
            if (_order is not null)
            {
                if (_order.IsPendingOrder == true)
                {
                    this.RemoveAllPermissionsFromPendingOrder(cause, _ticketItems);
                    return;
                }
            }

            if (_order is not null)
            {
                // For a reservation order, permissions are revoked on the server and the ticket
                // items are also cleared of their permission references.
                if (_order.IsCreatedAsReservation == true)
                {
                    this.RevokeAllPermissions(cause, _permissions);
                    this.RemoveAllPermissionsFromTicketItem(cause, _ticketItems);
                    return;
                }
            }

            // Any other order, or a null order, only revokes the collected permissions.
            this.RevokeAllPermissions(cause, _permissions);
        }

        /// <summary>
        /// Revokes all permissions residing on the given permissions list.
        /// </summary>
        /// <param name="cause">cause of the revoke</param>
        /// <param name="permissions">list of permissions to revoke</param>
        private void RevokeAllPermissions(Exception cause, List<PermissionData> permissions)
        {
            if (permissions is null)
            {
                throw new ArgumentNullException(nameof(permissions));
            }

            foreach (PermissionData permission in permissions)
            {
                // Permissions with an empty Guid Id are skipped; only the others are sent to
                // RevokeSinglePermission.
                if (permission.Id != System.Guid.Empty)
                {
                    _ticketHandler.SalesServiceManager.RevokeSinglePermission(permission, cause);
                }
            }
        }

        /// <summary>
        /// Avoid to write invalid permissions to the carrier or the order.
        /// </summary>
        private void RemoveAllPermissionsFromPendingOrder(Exception cause, List<TicketItem> ticketItems)
        {
            if (ticketItems is null)
            {
                throw new ArgumentNullException(nameof(ticketItems));
            }

            Trace.Write($"{nameof(TicketHandlingTransaction)}.{nameof(RemoveAllPermissionsFromPendingOrder)}() entered", TraceLevel.Verbose, "TH", "OSS");

            foreach (TicketItem ticketItem in ticketItems)
            {
                // Items with an empty Guid Id are skipped.
                if (ticketItem.Id != System.Guid.Empty)
                {
                    this.RemoveSinglePermissionFromPendingOrder(ticketItem, cause);
                }
            }

            Trace.Write($"{nameof(TicketHandlingTransaction)}.{nameof(RemoveAllPermissionsFromPendingOrder)}() finished", TraceLevel.Verbose, "TH", "OSS");
        }

        private void RemoveAllPermissionsFromTicketItem(Exception cause, List<TicketItem> ticketItems)
        {
            if (ticketItems is null)
            {
                throw new ArgumentNullException(nameof(ticketItems));
            }

            Trace.Write($"{nameof(TicketHandlingTransaction)}.{nameof(RemoveAllPermissionsFromTicketItem)}() entered", TraceLevel.Verbose, "TH", "OSS");

            // Items are modified in place: the permission object, its Id and its serial number are
            // cleared on every item, with no Id check.
            foreach (TicketItem ticketItem in ticketItems)
            {
                // permission will be kept in order
                ticketItem.Permission = null;
                ticketItem.PermissionId = System.Guid.Empty;
                ticketItem.PermissionSerialNumber = null;
            }

            Trace.Write($"{nameof(TicketHandlingTransaction)}.{nameof(RemoveAllPermissionsFromTicketItem)}() finished", TraceLevel.Verbose, "TH", "OSS");
        }

        private void RemoveSinglePermissionFromPendingOrder(TicketItem ticketItem, Exception cause)
        {
            try
            {
                // Failures are caught per item, so one failed removal does not stop the remaining
                // items.
                _ticketHandler.RemovePermissionFromPendingOrder(ticketItem.Id);
            }
            catch (Exception ex)
            {
                Trace.Write($"{nameof(TicketHandlingTransaction)}.RevokeSinglePermission() error: {ex.Message}", TraceLevel.Warning, "TH", "OSS");
            }

            Trace.Write($"{nameof(TicketHandlingTransaction)}.RevokeSinglePermission() success: {ticketItem.Id}", TraceLevel.Verbose, "TH", "OSS");
        }
    }
}
