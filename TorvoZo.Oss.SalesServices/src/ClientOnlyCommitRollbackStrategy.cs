/*
 * Commits and rolls back one ticket item produced on the client only, branching on the order's
 * nature. Classic orders do nothing on commit. Ticket-reader orders start a background task that
 * raises the before-commit event, produces an id-based ticket and may add emergency-mode access
 * attributes. IsCompleted exposes that task's state. Rollback clears the item's permission data
 * for classic orders or revokes the permission for ticket-reader orders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TorvoZo.Common.Trace;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.ServiceCommon;

namespace TorvoZo.Oss.SalesServices {
	public class ClientOnlyCommitRollbackStrategy : SalesServiceManagerCommitRollbackStrategy {
		#region fields

		ContractorType _contractorType;

		DataCarrier _dataCarrier;

		Task<bool> _commitTask;

		#endregion

		#region constructors

		ClientOnlyCommitRollbackStrategy()
			: base() {
		}

		public ClientOnlyCommitRollbackStrategy(SalesServiceManager salesServiceManager, ContractorType contractorType, Order order,
			TicketItem ticketItem, DataCarrier dataCarrier, Oss.Permissions.PermissionData permission)
			: base(salesServiceManager, order, ticketItem, dataCarrier?.Identification, permission, null) {
			// The base call receives dataCarrier?.Identification, so a null carrier gets past it
			// and is rejected only here.
			if(dataCarrier == null) {
				throw new ArgumentNullException(nameof(dataCarrier));
			}
			_contractorType = contractorType;
			_dataCarrier = dataCarrier;
		}

		#endregion

		#region methods

		static bool DataCarrierHasActiveEmergencyModeLayerData(DataCarrier dataCarrier) {
			// Counts RF layers that have an Activate action and application number 52; one match
			// is enough to return true.
			int count = dataCarrier.RetrieveLayers<Oss.DataCarriers.RFLayer>()
				.Where(l => l.LayerAction == DataCarriers.LayerAction.Activate && l.ApplicationNumber == 52)
				.Count();
			return count > 0;
		}


		#endregion

		#region SalesServiceManagerCommitRollbackStrategy implementation

		public override ServerCallMeasurement ExecuteCommit() {
			bool isStandardOrder = _order.Nature == OrderNature.Classic;

			if(_order.Nature == OrderNature.Classic) {
				// NOP
			} else if(_order.Nature == OrderNature.TicketReader) {
				// The task is kept so IsCompleted can report when it ends, because ExecuteCommit
				// returns before this work is done.
				_commitTask = Task.Run(() => {
					try {
						// Without a permission the task produces nothing and still completes with
						// true.
						if(_permission != null) {
							_salesServiceManager.RaiseProcessActionBeforeCommitTicketProduction(null, new List<TicketItem>() { _ticketItem });

							//ticket production PlugIn call 
							_salesServiceManager.ProduceIdBasedTicket(_ticketItem.Id, new List<Identification>() { _identification }, _permission.SerialNumber);

							//additional emergency mode layer access attributes
							if(DataCarrierHasActiveEmergencyModeLayerData(_dataCarrier)) {
								// Only NMS and SSS contractors get emergency attributes.
								if(_contractorType == ContractorType.NMS) {
									var ticketOrderItem = _ticketItem.ParentTicketOrderItem;
									TicketHandler.AddAccessAttributeEmergencyLayer(_salesServiceManager, ticketOrderItem, true, !isStandardOrder);
								} else if(_contractorType == ContractorType.SSS) {
									TicketHandler.AddAccessAttributeEmergencyModeProduction(_salesServiceManager, _ticketItem, true, !isStandardOrder);
								}
							}
						}
					} catch(Exception x) {
						Trace.WriteException("ClientOnlyCommitRollbackStrategy.ExecuteCommit() error", x, "SSM", "OSS");
					}
					return true;
				});
			}
			return null;
		}

		public override bool IsCompleted {
			get {
				bool result = true;
				// No task exists for classic orders or before commit, so the strategy counts as
				// completed.
				if(_commitTask != null) {
					result = _commitTask.IsCompleted;
				}
				return result;
			}
		}

		public override void ExecuteRollback(Exception cause) {
			if(_order.Nature == OrderNature.Classic) {
				_ticketItem.Permission = null;
				_ticketItem.PermissionId = Guid.Empty;
				_ticketItem.PermissionSerialNumber = null;
				_ticketItem.Identifications.Clear();
			} else if(_order.Nature == OrderNature.TicketReader) {
				_salesServiceManager.RevokeSinglePermission(_permission, cause);
			}
			Trace.Write("ClientOnlyCommitRollbackStrategy.ExecuteRollback() finished", System.Diagnostics.TraceLevel.Verbose, "SSM", "OSS");
		}

		#endregion
	}
}
