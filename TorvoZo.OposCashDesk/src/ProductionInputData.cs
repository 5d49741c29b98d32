/*
 * Bundles an order, a ticket handler, production settings and a ticket queue so they can be passed
 * as one object; the constructor sets each value once, and the getters only read them.
 */
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.SalesServices;
using System.Collections;

namespace TorvoZo.OposCashDesk
{
	// Klasse enthaelt alle Daten, die der Ticketproducer benoetigt
	internal class ProductionInputData
	{
		#region Members

		private Order _order;
		private TicketHandler _ticketHandler;
		private ProduceTicketSettings _productionSettings;
		private Queue _ticketsToProduce;

		#endregion

		#region Properties

		public Order Order
		{
			get { return _order; }
		}

		public TicketHandler TicketHandler
		{
			get { return _ticketHandler; }
		}

		public ProduceTicketSettings ProductionSettings
		{
			get { return _productionSettings; }
		}

		/// <summary>
		/// Returns the caller's own queue instance, so its contents can still change after
		/// construction.
		/// </summary>
		public Queue TicketsToProduce
		{
			get { return _ticketsToProduce; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// No null checks are made.
		/// </summary>
		public ProductionInputData
			(TicketHandler ticketHandler, ProduceTicketSettings productionSettings, Order order, Queue ticketsToProduce)
		{
			_ticketHandler = ticketHandler;
			_productionSettings = productionSettings;
			_order = order;
			_ticketsToProduce = ticketsToProduce;
		}

		#endregion
	}
}
