using System;
using System.Collections.Generic;
using TorvoZo.Common.Trace;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Inventory;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.ServiceCommon;

namespace TorvoZo.Oss.SalesServices {
	/// <summary>
	/// Class to centralize the logic about client involved production using TicketCodingMode to commit and rollback
	/// </summary>
	public class TicketCodingModeCommitRollbackStrategy : SalesServiceManagerCommitRollbackStrategy {
		/// <summary>
		/// Commit strategy for client-involved production that picks ID-based or layer-based coding
		/// from the ticket coding mode and the result of the layer write.
		/// </summary>
		private TicketCodingMode _ticketCodingMode = TicketCodingMode.ClientOnly;

		TicketCodingModeCommitRollbackStrategy()
			: base() {
		}

		public TicketCodingModeCommitRollbackStrategy(SalesServiceManager salesServiceManager, TicketCodingMode ticketCodingMode, Order order, TicketItem ticketItem,
			Identification identification, Oss.Permissions.PermissionData permission, Exception exc = null)
			: base(salesServiceManager, order, ticketItem, identification, permission, exc) {
			_ticketCodingMode = ticketCodingMode;
		}

		#region SalesServiceManagerCommitRollbackStrategy implementation

		public override ServerCallMeasurement ExecuteCommit() {
			ServerCallMeasurement serverCallMeasurement = null;

			if(_ticketCodingMode == TicketCodingMode.ClientOnly) {
				bool isStandardOrder = _order.Nature == OrderNature.Classic;
				//always assume that a writable data carrier has been produced (due to the fact that _exception != null is not a sufficient criteria to generate the id)

				// add identification in case it is missing
				if(!_ticketItem.Identifications.Contains(_identification)) {
					_ticketItem.Identifications.Add(_identification);
				}
				_ticketItem.Permission = _permission;
				// _permission is dereferenced without a null check in this branch, so ClientOnly
				// mode needs a permission.
				_ticketItem.PermissionSerialNumber = _permission.SerialNumber;
				TicketHandler.AddAccessAttributeTicketCodingType(_salesServiceManager, _ticketItem, "Id", !isStandardOrder);
				if(_order.Nature == OrderNature.TicketReader) {
					_salesServiceManager.ProduceIdBasedTicket(_ticketItem.Id, new List<Identification>() { _identification }, _permission.SerialNumber);
				}
			} else if(_ticketCodingMode == TicketCodingMode.ConfigMeOrLayer) {
				bool isStandardOrder = _order.Nature == OrderNature.Classic;
				// With no exception the layer is on the carrier, so the ticket is coded as a layer
				// ticket.
				if(_exception == null) {
					// in case of a successful layer production, the layer is really available on the writable data carrier 
					// (i.e. there is no risk to waste a valid ticket)
					TicketHandler.AddAccessAttributeTicketCodingType(_salesServiceManager, _ticketItem, "Layer", !isStandardOrder);
					if(_order.Nature == OrderNature.TicketReader) {
						// the ticket reader switched off condition is checked in these methods
						if(_permission != null) {
							// Without a permission nothing is committed on the server; only the
							// before-commit event is raised.
							serverCallMeasurement = _salesServiceManager.CommitTicketProduction(_permission, new List<TicketItem>() { _ticketItem }).Item2;
						} else {
							_salesServiceManager.RaiseProcessActionBeforeCommitTicketProduction(null, new List<TicketItem>() { _ticketItem });
						}
					}
				} else {
					var anlyzedException = SalesServiceManager.AnalyzeException(_exception);
					// A LogicHard failure is treated like a successful layer write here; any other
					// failure records no coding type and commits nothing.
					if(anlyzedException.Type == ExceptionSummaryType.LogicHard) {
						TicketHandler.AddAccessAttributeTicketCodingType(_salesServiceManager, _ticketItem, "Layer", !isStandardOrder);
						if(_order.Nature == OrderNature.TicketReader) {
							// the ticket reader switched off condition is checked in these methods
							if(_permission != null) {
								serverCallMeasurement = _salesServiceManager.CommitTicketProduction(_permission, new List<TicketItem>() { _ticketItem }).Item2;
							} else {
								_salesServiceManager.RaiseProcessActionBeforeCommitTicketProduction(null, new List<TicketItem>() { _ticketItem });
							}
						}
					}
				}
			} else if(_ticketCodingMode == TicketCodingMode.LayerOrDataBase) {
				bool isStandardOrder = _order.Nature == OrderNature.Classic;
				// Same layer handling as in ConfigMeOrLayer, with one extra fallback for an
				// occupied layer.
				if(_exception == null) {
					TicketHandler.AddAccessAttributeTicketCodingType(_salesServiceManager, _ticketItem, "Layer", !isStandardOrder);
					if(_order.Nature == OrderNature.TicketReader) {
						// the ticket reader switched off condition is checked in these methods
						if(_permission != null) {
							serverCallMeasurement = _salesServiceManager.CommitTicketProduction(_permission, new List<TicketItem>() { _ticketItem }).Item2;
						} else {
							_salesServiceManager.RaiseProcessActionBeforeCommitTicketProduction(null, new List<TicketItem>() { _ticketItem });
						}
					}
				} else {
					var anlyzedException = SalesServiceManager.AnalyzeException(_exception);
					if(anlyzedException.Type == ExceptionSummaryType.LogicHard) {
						TicketHandler.AddAccessAttributeTicketCodingType(_salesServiceManager, _ticketItem, "Layer", !isStandardOrder);
						if(_order.Nature == OrderNature.TicketReader) {
							// the ticket reader switched off condition is checked in these methods
							if(_permission != null) {
								serverCallMeasurement = _salesServiceManager.CommitTicketProduction(_permission, new List<TicketItem>() { _ticketItem }).Item2;
							} else {
								_salesServiceManager.RaiseProcessActionBeforeCommitTicketProduction(null, new List<TicketItem>() { _ticketItem });
							}
						}
					} else if(TicketHandler.CheckForPermissionPluginLayerOccupiedError(_exception, null)) {
						// layer occupied error -> fall back to id
						// add identification in case it is missing
						if(!_ticketItem.Identifications.Contains(_identification)) {
							_ticketItem.Identifications.Add(_identification);
						}
						_ticketItem.Permission = _permission;
						_ticketItem.PermissionSerialNumber = _permission.SerialNumber;
						TicketHandler.AddAccessAttributeTicketCodingType(_salesServiceManager, _ticketItem, "Id", !isStandardOrder);
						if(_order.Nature == OrderNature.TicketReader) {
							_salesServiceManager.ProduceIdBasedTicket(_ticketItem.Id, new List<Identification>() { _identification }, _permission.SerialNumber);
						}
					}
				}
			}
			Trace.Write("TicketCodingModeCommitRollbackStrategy.ExecuteCommit() finished", System.Diagnostics.TraceLevel.Verbose, "SSM", "OSS");
			return serverCallMeasurement;
		}

		/// <summary>
		/// Revocation failures are swallowed by TryRevokePermission, so the local cleanup below
		/// always runs.
		/// </summary>
		public override void ExecuteRollback(Exception cause) {
			if(_permission != null) {
				Exception caughtException;
				_salesServiceManager.TryRevokePermission(_permission, "rollback", out caughtException);
			}
			// Only the identification added by this strategy is removed; other identifications on
			// the item are kept.
			if(_identification != null && _ticketItem.Identifications.Contains(_identification)) {
				_ticketItem.Identifications.Remove(_identification);
			}
			// PermissionSerialNumber is left unchanged here, unlike the standard-order rollback in
			// ClientOnlyCommitRollbackStrategy.
			_ticketItem.Permission = null;

			Trace.Write("TicketCodingModeCommitRollbackStrategy.ExecuteRollback() finished", System.Diagnostics.TraceLevel.Verbose, "SSM", "OSS");
		}
		#endregion
	}
}
