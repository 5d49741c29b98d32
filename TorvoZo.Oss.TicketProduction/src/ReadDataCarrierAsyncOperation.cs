namespace TorvoZo.Oss.TicketProduction
{
	using System;
	using System.Collections.Generic;
	using System.Threading;
	using System.Windows.Forms;

	using TorvoZo.Common.Trace;
	using TorvoZo.Oss.Common.Time;
	using TorvoZo.Oss.DataCarriers;
	using TorvoZo.Oss.Devices;
	using TorvoZo.Oss.Common.Ticketing;

	/// <summary>
	/// Lists device error codes that a read loop may swallow and retry instead of failing.
	/// Duplicates are allowed and make no difference to the lookup.
	/// </summary>
	public class ErrorIgnoreParams : ProductionParamsBase
	{
		private List<DeviceErrorCode> _errorCode = new List<DeviceErrorCode>();

		public ErrorIgnoreParams()
		{
		}

		/// <summary>
		/// Passing a null array throws in the foreach.
		/// </summary>
		public ErrorIgnoreParams(params DeviceErrorCode[] errorCodes)
		{
			foreach (DeviceErrorCode errorCode in errorCodes)
			{
				_errorCode.Add(errorCode);
			}
		}

		public List<DeviceErrorCode> ErrorCodes
		{
			get { return _errorCode; }
		}

		public bool ErrorCodeIsContained(DeviceErrorCode errorCode)
		{
			bool result = false;
			foreach (DeviceErrorCode refErrorCode in _errorCode)
			{
				if (refErrorCode == errorCode)
				{
					result = true;
					break;
				}
			}

			return result;
		}
	}

	/// <summary>
	/// Abstract base class for all ticket reading ('decode') async operations. It provides basic 'feed params'
	/// read params' and 'production context' exposing properties.
	/// </summary>
	public abstract class ReadTicketAsyncOperation : AsyncOperation
	{
		protected TicketProducer _ticketProducer;
		protected TicketFeedParams _feedParams;
		protected DataCarrierReadParams _readParams;
		protected int _timeout;
		protected TicketProcessingContext _context;

		/// <summary>
		/// Holds the result stored when DoTheWork ends; before that it is the data carrier of an
		/// empty result.
		/// </summary>
		public DataCarrier DataCarrier
		{
			get { return this._result.DataCarrier; }
		}

		protected TicketMedia[] _ticketMedias = new TicketMedia[0];
		protected TicketProcessingResult _result = new TicketProcessingResult();

		protected ReadTicketAsyncOperation(string threadName, AsyncCallback completedCallback, object parameters)
			:
			base(threadName, completedCallback, parameters)
		{
		}

		/// <summary>
		/// Only non-null params are included, in the order feed, read, context. ExtractParams
		/// returns the first match, so order matters if types overlap.
		/// </summary>
		protected virtual ProductionParamsBase[] CreateProductionParams()
		{
			List<ProductionParamsBase> newList = new List<ProductionParamsBase>();

			if (_feedParams != null)
			{
				newList.Add(_feedParams);
			}

			if (this._readParams != null)
			{
				newList.Add(_readParams);
			}

			if (this._context != null)
			{
				newList.Add(_context);
			}

			return newList.ToArray();
		}

		/// <summary>
		/// The 50 ms pause lets pending state-change events be processed before the base end call
		/// and before the result is read.
		/// </summary>
		public TicketProcessingResult EndOperation()
		{
			// wait a little...to ensure that all events (state changed) are processed...
			Thread.Sleep(50);

			base.EndOperationImpl();

			return this._result;
		}

		protected override void Dispose(bool disposing)
		{
			try
			{
				if (this.Disposed == false)
				{
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}
	}

	/// <summary>
	/// A simple (not cancelable) async read ticket operation that repeats the ReadDataCarrier command
	/// until ticket is read or timeout occurs.
	/// </summary>
	public class SimpleReadTicketAsyncOperation : ReadTicketAsyncOperation
	{
		public SimpleReadTicketAsyncOperation(
			TicketProducer ticketProducer,
			TicketMedia[] ticketMedias,
			TicketFeedParams feedParams,
			DataCarrierReadParams readParams,
			int timeout,
			AsyncCallback completedCallback,
			object state)
			:
			base("async data carrier reading thread", completedCallback, state)
		{
			if (ticketProducer == null)
			{
				throw new ArgumentNullException("ticketProducer");
			}
			if (ticketMedias == null)
			{
				throw new ArgumentNullException("ticketMedias");
			}
			if (ticketMedias.Length == 0)
			{
				throw new ArgumentException("At least one 'ticket media' must be defined.", "ticketMedias");
			}
			if (readParams == null)
			{
				throw new ArgumentNullException("readParams");
			}

			this._ticketProducer = ticketProducer;
			this._ticketMedias = ticketMedias;
			this._feedParams = feedParams;
			this._readParams = readParams;
			this._timeout = timeout;
		}

		public SimpleReadTicketAsyncOperation(
			TicketProducer ticketProducer,
			TicketMedia[] ticketMedias,
			TicketFeedParams feedParams,
			DataCarrierReadParams readParams,
			TicketProcessingContext context,
			int timeout,
			AsyncCallback completedCallback,
			object state)
			:
			base("async data carrier reading thread", completedCallback, state)
		{
			if (ticketProducer == null)
			{
				throw new ArgumentNullException("ticketProducer");
			}
			if (ticketMedias == null)
			{
				throw new ArgumentNullException("ticketMedias");
			}
			if (ticketMedias.Length == 0)
			{
				throw new ArgumentException("At least one 'ticket media' must be defined.", "ticketMedias");
			}
			if (readParams == null)
			{
				throw new ArgumentNullException("readParams");
			}
			if (context == null)
			{
				throw new ArgumentNullException("context");
			}

			this._ticketProducer = ticketProducer;
			this._ticketMedias = ticketMedias;
			this._feedParams = feedParams;
			this._readParams = readParams;
			this._context = context;
			this._timeout = timeout;
		}

		/// <summary>
		/// Loops with the caller's timeout per read. The only exits are cancellation or a break
		/// condition, so an OK result without a data carrier, or a None result without an
		/// exception, reads again.
		/// </summary>
		protected override void DoTheWork(object state)
		{
			TicketProcessingResult result = new TicketProcessingResult();
			ProductionParamsBase[] productionParams = CreateProductionParams();

			try
			{
				// now we want to get the device ourselves...
				// this is necessary because we have to pass the _context (!) to the ticket reader...
				// ... and that should only be done if we get the device by ourselves.
				_ticketProducer.Claim();

				// repeat the loop until...
				//	...ticket is fully inserted (the ticket reader maybe doesn't have any data?)
				//	...ticket is already read...
				//	...the reader is switched to manual operation mode...
				//	...a fatal error happens and the reader is disabled!
				while (this.CancellationPending == false)
				{
					result.Reset();
					result = this._ticketProducer.ReadDataCarrier(_ticketMedias, this._timeout, productionParams);

					// if device wasn't ready -> retry will be done...
					if (result.DialogResult == DialogResult.Retry)
					{
					}
					// if ticket inserted (no data etc.)...
					else if ((result.DialogResult == DialogResult.OK) && (result.DataCarrier != null))
					{
						break;
					}
					// if reader is in manual operation mode we must abort reading cycle...
					else if (result.DialogResult == DialogResult.Cancel)
					{
						break;
					}
					// if a fatal error occured...
					else if (result.DialogResult == DialogResult.Abort)
					{
						break;
					}
					// if an other unexpected error occured
					else if ((result.DialogResult == DialogResult.None) && (result.Exception != null))
					{
						break;
					}
				}
			}
			finally
			{
				this._ticketProducer.Release();
				// Set in the finally, so the result of the last read is kept even after an
				// exception.
				this._result = result;
			}
		}
	}

	/// <summary>
	/// A cancelable async read ticket operation that repeats the ReadDataCarrier command
	/// until ticket is read, aborted or timeout occurs.
	/// </summary>
	public class CancelableReadDataCarrierAsyncOperation : ReadTicketAsyncOperation
	{
		public CancelableReadDataCarrierAsyncOperation(
			TicketProducer ticketProducer,
			TicketMedia[] ticketMedias,
			TicketFeedParams feedParams,
			DataCarrierReadParams readParams,
			TicketProcessingContext context,
			int timeout,
			AsyncCallback completedCallback,
			object state)
			:
			base("async data carrier reading thread", completedCallback, state)
		{
			if (ticketProducer == null)
			{
				throw new ArgumentNullException("ticketProducer");
			}
			if (ticketMedias == null)
			{
				throw new ArgumentNullException("ticketMedias");
			}
			if (ticketMedias.Length == 0)
			{
				throw new ArgumentException("At least one 'ticket media' must be defined.", "ticketMedias");
			}
			if (readParams == null)
			{
				throw new ArgumentNullException("readParams");
			}
			if (context == null)
			{
				throw new ArgumentNullException("context");
			}

			this._ticketProducer = ticketProducer;
			this._ticketMedias = ticketMedias;
			this._feedParams = feedParams;
			this._readParams = readParams;
			this._context = context;
			this._timeout = timeout;

			// a cancelable read operation (with feed params) requires the production context & async (read) operation !!
			this._context.AsyncOperation = this;
		}

		protected override ProductionParamsBase[] CreateProductionParams()
		{
			List<ProductionParamsBase> newList = new List<ProductionParamsBase>();

			if (_feedParams != null)
			{
				newList.Add(_feedParams);
			}

			if (this._readParams != null)
			{
				newList.Add(_readParams);
			}

			if (this._context != null)
			{
				newList.Add(_context);
			}

			// For the Insert and Insert2 feed positions, insert-failure errors are added as
			// ignorable, so waiting for a ticket to be placed does not end on them.
			if (_feedParams != null)
			{
				if ((_feedParams.FeedPosition == TicketPosition.Insert) ||
					(_feedParams.FeedPosition == TicketPosition.Insert2))
				{
					//
					// we only want to monitor insert & insert2 errors while waiting for ticket to be placed?
					//
					ErrorIgnoreParams errorIgnoreParams = new ErrorIgnoreParams(
						new DeviceErrorCode[] { DeviceErrorCode.TransportDeviceInsertFailed,
                                                DeviceErrorCode.TransportTicketReaderInsertFailed });
					newList.Add(errorIgnoreParams);
				}
			}

			return newList.ToArray();
		}

		/// <summary>
		/// Each read uses 2500 ms, and the overall _timeout is checked only after a read that did
		/// not break the loop. Example: with a _timeout of 10000, about four read attempts happen
		/// before expiry ends the loop.
		/// </summary>
		protected override void DoTheWork(object state)
		{
			TicketProcessingResult result = new TicketProcessingResult();
			ProductionParamsBase[] productionParams = CreateProductionParams();

			try
			{
				// now we want to get the device ourselves...
				// this is necessary because we have to pass the _context (!) to the ticket reader...
				// ... and that should only be done if we get the device by ourselves.
				_ticketProducer.Claim();

				// create the start timer...
				DateTime startSearch = DateTime.Now;

				// repeat the loop until...
				//	...ticket is read...
				//	...the reader is switched to manual operation mode...
				//	...a fatal error happens and the reader is disabled!
				while (this.CancellationPending == false)
				{
					result.Reset();
					// this is the only place where we want to use a short device timeout (2500ms)...
					// all other calls should use the transaction's 'TicketProcessingTimeout'!
					result = this._ticketProducer.ReadDataCarrier(_ticketMedias, 2500, productionParams);

					// if device wasn't ready -> retry will be done...
					if (result.DialogResult == DialogResult.Retry)
					{
					}
					// if ticket inserted (without found DC)...
					else if ((result.DialogResult == DialogResult.OK) && (result.DataCarrier != null))
					{
						break;
					}
					// if reader is in manual operation mode we must abort reading cycle...
					else if (result.DialogResult == DialogResult.Cancel)
					{
						break;
					}
					// if a fatal error occured...
					else if (result.DialogResult == DialogResult.Abort)
					{
						break;
					}
					// if an other unexpected error occured
					else if ((result.DialogResult == DialogResult.None) && (result.Exception != null))
					{
						break;
					}
					// check if timeout is expired...
					else if (TimeHelper.IsTimeExpired(startSearch, this._timeout) == true)
					{
						break;
					}
				}
			}
			finally
			{
				this._ticketProducer.Release();
				this._result = result;
			}
		}
	}

	/// <summary>
	/// A cancelable async read ticket operation that repeats the ReadTicket (device 2) command
	/// until ticket is read, aborted or timeout occurs.
	/// </summary>
	public class CancelableReadTicketAsyncOperation : ReadTicketAsyncOperation
	{
		private ProductionParams _prodParams;

		public CancelableReadTicketAsyncOperation(
			TicketProducer ticketProducer,
			TicketMedia ticketMedia,
			ProductionParamsBase[] prodParamsList,
			int timeout,
			AsyncCallback completedCallback,
			object state)
			:
			base("async data carrier reading thread", completedCallback, state)
		{
			if (ticketProducer == null)
			{
				throw new ArgumentNullException("ticketProducer");
			}
			if (ticketMedia == null)
			{
				throw new ArgumentNullException("ticketMedia");
			}
			if (prodParamsList == null)
			{
				throw new ArgumentNullException("readParams");
			}
			if (prodParamsList.Length == 0)
			{
				throw new ArgumentException("length must not be 0", "readParams");
			}

			// Context, feed, read and production params are each optional here; the first match of
			// each type is taken from the list.
			TicketProcessingContext context = ProductionParamExtractor.ExtractParams<TicketProcessingContext>(prodParamsList);
			if (context != null)
			{
				// a cancelable read operation (with feed params) requires the production context & async (read) operation !!
				context.AsyncOperation = this;
				this._context = context;
			}

			TicketFeedParams feedParams = ProductionParamExtractor.ExtractParams<TicketFeedParams>(prodParamsList);
			if (feedParams != null)
			{
				this._feedParams = feedParams;
			}

			DataCarrierReadParams readParams = ProductionParamExtractor.ExtractParams<DataCarrierReadParams>(prodParamsList);
			if (readParams != null)
			{
				this._readParams = readParams;
			}

			ProductionParams prodParams = ProductionParamExtractor.ExtractParams<ProductionParams>(prodParamsList);
			if (prodParams != null)
			{
				this._prodParams = prodParams;
			}

			this._ticketProducer = ticketProducer;
			this._ticketMedias = new TicketMedia[] { ticketMedia };
			this._timeout = timeout;
		}

		/// <summary>
		/// Puts the production params first, followed by the same order and insert-error handling
		/// as the other cancelable read.
		/// </summary>
		protected override ProductionParamsBase[] CreateProductionParams()
		{
			//
			// this is a special method that makes sure that feed (insert) position is always used!
			//
			List<ProductionParamsBase> newList = new List<ProductionParamsBase>();

			if (_prodParams != null)
			{
				newList.Add(_prodParams);
			}

			if (_feedParams != null)
			{
				newList.Add(_feedParams);
			}

			if (this._readParams != null)
			{
				newList.Add(_readParams);
			}

			if (this._context != null)
			{
				newList.Add(_context);
			}

			if (_feedParams != null)
			{
				if ((_feedParams.FeedPosition == TicketPosition.Insert) ||
					(_feedParams.FeedPosition == TicketPosition.Insert2))
				{
					//
					// we only want to monitor insert & insert2 errors while waiting for ticket to be placed?
					//
					ErrorIgnoreParams errorIgnoreParams = new ErrorIgnoreParams(
						new DeviceErrorCode[] { DeviceErrorCode.TransportDeviceInsertFailed,
                                                DeviceErrorCode.TransportTicketReaderInsertFailed });
					newList.Add(errorIgnoreParams);
				}
			}

			return newList.ToArray();
		}

		/// <summary>
		/// Does not claim the producer. Cancellation is reported by throwing a DeviceException
		/// instead of ending quietly.
		/// </summary>
		protected override void DoTheWork(object state)
		{
			TicketProcessingResult result = new TicketProcessingResult();
			ProductionParamsBase[] productionParams = CreateProductionParams();

			try
			{
				// create the start timer...
				DateTime startSearch = DateTime.Now;

				// repeat the loop until...
				//	...ticket is read...
				//	...the reader is switched to manual operation mode...
				//	...a fatal error happens and the reader is disabled...
				//	...or any of the error conditions that are retry-able will occur
				do
				{
					//
					// check if (asynchronous) operation was aborted externally...
					//
					if (this.CancellationPending == true)
					{
						// externally abort request...
						throw new DeviceException(DeviceErrorCode.ViolationOfPermittedFrameworkUsage);
					}

					result.Reset();

					try
					{
						// this is the only place where we want to use a short device timeout (2500ms)...
						// all other calls should use the transaction's 'TicketProcessingTimeout'!
						result = this._ticketProducer.ReadDataCarrier2(
							this._ticketMedias[0],
							2500,
							productionParams);
					}
					catch (DeviceException deviceError)
					{
						// An ignorable insert error leaves the result as it was just reset, and
						// the next decision is made from that result.
						ErrorIgnoreParams errorIgnoreParams = ProductionParamExtractor.ExtractParams<ErrorIgnoreParams>(productionParams);
						if ((errorIgnoreParams == null) || (errorIgnoreParams.ErrorCodeIsContained(deviceError.Error) == false))
						{
							throw;
						}
					}

					// if device wasn't ready -> retry will be done...
					if (result.DialogResult == DialogResult.Retry)
					{
					}
					// if ticket inserted (without found DC)...
					else if ((result.DialogResult == DialogResult.OK) && (result.DataCarrier != null))
					{
						return;
					}
					// if reader is in manual operation mode we must abort reading cycle...
					else if (result.DialogResult == DialogResult.Cancel)
					{
						return;
					}
					// if a fatal error occured...
					else if (result.DialogResult == DialogResult.Abort)
					{
						return;
					}

					// check if timeout is expired...
				} while (result.DialogResult == DialogResult.Retry || TimeHelper.IsTimeExpired(startSearch, this._timeout) == false);

				// if error happens while deferred ticket (insert position) processing!
				throw new DeviceException(DeviceErrorCode.TransportTicketReaderInsertFailed);
			}
			finally
			{
				this._result = result;
			}
		}
	}
}
