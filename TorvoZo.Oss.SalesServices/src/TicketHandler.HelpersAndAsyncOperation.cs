/*
 * Builds the ordered parameter array for writing a data carrier, and provides static helpers for
 * Unix timestamps, for searching an exception's InnerException chain and for a two-bar print mask.
 * CancelTicketOrderItemAsyncOperation wraps TicketHandler.CancelTicketOrderItem for the
 * AsyncOperation base. Its constructors check and store the arguments, DoTheWork passes them all
 * on in one call and keeps the result, and EndOperation hands that result back after the base call
 * returns. Two flag enums mark whether an item gets coding, printing or both, and whether it is
 * the first or last item of a run; the first/last flags decide feeding and ejecting below.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using TorvoZo.Common.Trace;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.Contacts;
using TorvoZo.Oss.Devices;
using TorvoZo.Oss.Orders;
using TorvoZo.Oss.TicketProduction;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.Indicators;
using TorvoZo.Oss.Permissions;

namespace TorvoZo.Oss.SalesServices {
    /// <summary>
    /// Handles the issuing of tickets
    /// </summary>
    public partial class TicketHandler : System.IDisposable
    {
        /// <summary>
        /// Entries come in a fixed order: ProductionParams, then TicketFeedParams only for the
        /// first item, then DataCarrierWriteParams, then the processing context if one is given.
        /// firstLastItem is the only input that changes the shape of the list. Example: a
        /// single-item run passes First|Last and gets four entries, with Eject taken from the
        /// settings. A middle item passes None and gets two or three entries, with Eject false.
        /// </summary>
        private ProductionParamsBase[] CreateWriteDataCarrierParams(WriteDataCarrierSettings writeSettings, FirstLastItemOptions firstLastItem, TicketProcessingContext processingContext) {
            if(writeSettings == null)
                throw new ArgumentNullException("writeSettings");
            List<ProductionParamsBase> lstParams = new List<ProductionParamsBase>();

            ProductionParams productionParams = new ProductionParams();
            productionParams.ConfirmCancelation = false;
            // The feed and remove timeouts are copied from the settings for every item, not just
            // the first or last.
            productionParams.ManualFeedTimeout = writeSettings.ManualFeedTimeout;
            productionParams.ManualRemoveTimeout = writeSettings.ManualRemoveTimeout;
            // Eject defaults to false and is taken from the settings only for the last item, so
            // the ticket is not ejected between items of a run.
            productionParams.Eject = false;
            if ((firstLastItem & FirstLastItemOptions.Last) != FirstLastItemOptions.None){
                productionParams.Eject = writeSettings.Eject;
            }
            lstParams.Add(productionParams);

            // Only the first item gets feed parameters; later items of the run get no
            // TicketFeedParams entry.
            if((firstLastItem & FirstLastItemOptions.First) != 0) {
                // Only the PrepareNextCard and FastRetract bits of the settings' TicketFeedOptions
                // are mapped onto FeedOptions. Any other bits are dropped, and with neither bit
                // set the result is FeedOptions.None.
                lstParams.Add(new TicketFeedParams() {
                    FeedPosition = writeSettings.TicketFeedPosition,
                    FeedOptions = FeedOptions.None | (writeSettings.TicketFeedOptions.HasFlag(TicketFeedOptions.PrepareNextCard) ? FeedOptions.PrepareNextCard : FeedOptions.None) | (writeSettings.TicketFeedOptions.HasFlag(TicketFeedOptions.FastRetract) ? FeedOptions.FastRetract : FeedOptions.None),
                });
            }

            DataCarrierWriteParams dataCarrierWriteParams = new DataCarrierWriteParams();
            dataCarrierWriteParams.Verify = writeSettings.Verify;
            // Eject on the write step is always false; ejection is governed only by the
            // ProductionParams entry built above.
            dataCarrierWriteParams.Eject = false;
            lstParams.Add(dataCarrierWriteParams);

            // A null context is left out rather than added as a null entry, so the array then has
            // one entry fewer.
            if(processingContext != null)
                lstParams.Add(processingContext);

            return lstParams.ToArray();
        }

        /// <summary>
        /// Static, so one map from string keys to timestamps is shared by every TicketHandler
        /// instance in the process, with a static Synchronizer object declared beside it.
        /// </summary>
        private static Dictionary<string,DateTime> _lastOfflinePermissionCreationTimeStamp = 
            new Dictionary<string,DateTime>();
        private static Synchronizer LastOfflinePermissionCreationTimeStampSychronizer = new Synchronizer();

        /// <summary>
        /// Stateless static helpers, reached from outside as TicketHandler.Helper because the class
        /// is public and nested.
        /// </summary>
        public class Helper
        {
            /// <summary>
            /// Unix epoch, in UTC, so ToUniversalTime leaves it as it is.
            /// </summary>
            private static DateTime UnixStartTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

            /// <summary>
            /// The input is first converted to UTC; Local and Unspecified kinds are treated as
            /// local time and shifted, Utc stays as it is. The difference is then truncated toward
            /// zero. Example: 1.9 s after the epoch gives 1, and 1.9 s before it gives -1, not -2.
            /// </summary>
            public static long CalcUnixTimeTotalSeconds(DateTime time)
            {
                return Convert.ToInt64(Math.Truncate((time.ToUniversalTime() - UnixStartTime.ToUniversalTime()).TotalSeconds));
            }

            /// <summary>
            /// Same conversion in milliseconds: 1.9 s after the epoch gives 1900, and any
            /// sub-millisecond fraction is cut off.
            /// </summary>
            public static long CalcUnixTimeTotalMilliSeconds(DateTime time)
            {
                return Convert.ToInt64(Math.Truncate((time.ToUniversalTime() - UnixStartTime.ToUniversalTime()).TotalMilliseconds));
            }

            /// <summary>
            /// Walks from the given exception down the InnerException chain and returns true at the
            /// first level that TicketProducer reports as handled by the user. A null exception, or
            /// a chain with no such level, gives false. Only the single InnerException chain is
            /// followed.
            /// </summary>
            public static bool ExtractHandledByUserFromException(Exception exc) {
                bool fRetVal = false;
                for(Exception atExc = exc;(atExc != null);atExc = atExc.InnerException) {
                    if(TicketProducer.ExtractHandledByUserFromException(atExc)) {
                        fRetVal = true;
                        break;
                    }
                }
                return(fRetVal);
            }

            /// <summary>
            /// Returns the outermost DeviceException found by following InnerException from exc
            /// itself, or null if there is none or exc is null. Any further DeviceException deeper
            /// in the chain is not reached.
            /// </summary>
            public static DeviceException ExtractDeviceException(Exception exc) {
                DeviceException retVal = null;

                for(Exception atExc = exc;(atExc != null);atExc = atExc.InnerException) {
                    if(atExc as DeviceException != null) {
                        retVal = atExc as DeviceException;
                        break;
                    }
                }

                return(retVal);
            }

            /// <summary>
            /// Builds a mask with two filled black vertical bars, each 3 wide and 80 high starting
            /// at y 5, one at x 16 and one at x 36.
            /// </summary>
            public static PrintMask CreateBarcodeInvalidationPrintMaskTempl(string invalidationText) {
                PrintMask pm = new PrintMask("barcode cancelation", "barcode cancelation print mask");

                PrintMaskItemRectangle ri1 = new PrintMaskItemRectangle
                    (new System.Drawing.PointF(16, 5), new System.Drawing.SizeF(3, 80), 0, System.Drawing.Color.Black, System.Drawing.Color.Black, PrintMaskUsage.Graphics);
                pm.Add(ri1);

                PrintMaskItemRectangle ri2 = new PrintMaskItemRectangle
                    (new System.Drawing.PointF(36, 5), new System.Drawing.SizeF(3, 80), 0, System.Drawing.Color.Black, System.Drawing.Color.Black, PrintMaskUsage.Graphics);
                pm.Add(ri2);

                return(pm);
            }
        }

        /// <summary>
        /// All is Coding|Printing, which is 3, so a test such as (options &amp; Printing) != None
        /// is true for both Printing and All.
        /// </summary>
        [Flags]
        private enum CodingPrintingOptions {
            None = 0,
            Coding = 1,
            Printing = 2,
            All = (Coding | Printing)
        }

        /// <summary>
        /// A run of one item carries First|Last (3), which CreateWriteDataCarrierParams treats as
        /// both feeding the ticket and taking Eject from the settings.
        /// </summary>
        [Flags]
        private enum FirstLastItemOptions {
            None = 0,
            First = 1,
            Last = 2
        }
    }

    /// <summary>
    /// Plain holder pairing a data carrier with print masks, each mapped to an object value;
    /// nothing is validated.
    /// </summary>
    internal class PrintOnlyUpdateData {
        public Oss.DataCarriers.DataCarrier DataCarrier { get; set; }

        public Dictionary<TorvoZo.Oss.Common.Ticketing.PrintMask, object> PrintMasks { get; set; }
    }

    #region async calls

    /// <summary>
    ///  Implements an async call to TicketHandler.CancelTicketOrderItem that blocks until 
    ///  the UI is finished and handles ticket item invalidation and user interface thread
    ///  switching asychronously. 
    /// </summary>
    public class CancelTicketOrderItemAsyncOperation : AsyncOperation
    {
        /// <summary>
        /// Captured by the constructor and passed unchanged into CancelTicketOrderItem by
        /// DoTheWork; after construction only the result field and the Indicators list change.
        /// </summary>
        private TicketHandler _ticketHandler;
        private Order _order;
        private OrderItem _orderItem;
        private TicketItem _ticketItem;
        private Price _correctedOrderItemUnitPrice;
        private Price _moneyBack;
        private DataCarrier _dcRead;
        private PermissionData _permission; // out param for the Online ticket cancellation case (illegal behavior) (optional)
        private ProduceTicketSettings _productionSettings;
        private DateTime _cancelationTime;
        private Price _correctedOrderItemBaseUnitPrice;
        private Guid? _correctedOrderItemRuleId;
        private bool _considerServerTimeCorrection;
        private String _printUserText;
        private  TicketProcessingContext _context;

        public Order Order { get { return(_order); } }
        public OrderItem OrderItem { get { return(_orderItem); } }
        public TicketItem TicketItem { get { return(_ticketItem); } }
        public PermissionData permission { get { return(_permission); } }
        public Price MoneyBack { get { return(_moneyBack); } }
        /// <summary>
        /// Null until DoTheWork has returned from CancelTicketOrderItem; EndOperation returns the
        /// same field.
        /// </summary>
        public CancelOrderItemResultData CancelOrderResult { get { return(_cancelOrderResult); } }

        /// <summary>
        /// The setter replaces null with an empty list; the list instance itself, not a copy, is
        /// passed to CancelTicketOrderItem.
        /// </summary>
        private List<Indicator> _indicators = new List<Indicator>();
        public List<Indicator> Indicators {
            get {
                return(_indicators);
            }
            set {
                if(value != null) _indicators = value;
                else _indicators = new List<Indicator>();
            }
        }

        /// <summary>
        /// Overload that forwards everything unchanged and passes null for the permission.
        /// </summary>
        public CancelTicketOrderItemAsyncOperation(TicketHandler ticketHandler, 
                                                   Order order, 
                                                   OrderItem orderItem,
                                                   TicketItem ticketItem,
                                                   Price correctedOrderItemUnitPrice,
                                                   Price moneyBack,
                                                   DataCarrier dc,
                                                   ProduceTicketSettings productionSettings,
                                                   DateTime cancelationTime, 
                                                   Price correctedOrderItemBaseUnitPrice, 
                                                   Guid? correctedOrderItemRuleId,
                                                   bool considerServerTimeCorrection,
                                                   String userText,
                                                   TicketProcessingContext context,
                                                   AsyncCallback completedCallback, 
                                                   object state) :
        this(ticketHandler, order, orderItem, ticketItem, correctedOrderItemUnitPrice, moneyBack, dc, null, 
             productionSettings, cancelationTime, correctedOrderItemBaseUnitPrice, correctedOrderItemRuleId, 
             considerServerTimeCorrection, userText, context, completedCallback, state) {}

        /// <summary>
        /// Rejects null for the handler, order, order item, ticket item, data carrier and
        /// production settings. The prices, permission, rule id, user text and context may be null
        /// and are stored as given. The base receives a thread name, the completion callback and
        /// the caller's state.
        /// </summary>
        public CancelTicketOrderItemAsyncOperation(TicketHandler ticketHandler, 
                                                   Order order, 
                                                   OrderItem orderItem,
                                                   TicketItem ticketItem,
                                                   Price correctedOrderItemUnitPrice,
                                                   Price moneyBack,
                                                   DataCarrier dc, 
                                                   PermissionData permission,
                                                   ProduceTicketSettings productionSettings,
                                                   DateTime cancelationTime, 
                                                   Price correctedOrderItemBaseUnitPrice, 
                                                   Guid? correctedOrderItemRuleId,
                                                   bool considerServerTimeCorrection,
                                                   String userText,
                                                   TicketProcessingContext context,
                                                   AsyncCallback completedCallback, 
                                                   object state) : 
                         base("async cancel ticket order item thread", completedCallback, state) {
            if(ticketHandler == null) throw new ArgumentNullException("ticketHandler");
            if(order == null) throw new ArgumentNullException("order");
            if(orderItem == null) throw new ArgumentNullException("orderItem");
            if(ticketItem == null) throw new ArgumentNullException("ticketItem");
            if(dc == null) throw new ArgumentNullException("dc");
            if(productionSettings == null) throw new ArgumentNullException("productionSettings");

            _ticketHandler                 = ticketHandler;
            _order                         = order;
            _orderItem                     = orderItem;
            _ticketItem                    = ticketItem;
            _correctedOrderItemUnitPrice   = correctedOrderItemUnitPrice;
            _moneyBack                     = moneyBack;
            _dcRead                        = dc;
            _permission                    = permission;
            _productionSettings            = productionSettings;
            _cancelationTime               = cancelationTime;
            _correctedOrderItemBaseUnitPrice = correctedOrderItemBaseUnitPrice;
            _correctedOrderItemRuleId = correctedOrderItemRuleId;
            _considerServerTimeCorrection = considerServerTimeCorrection;
            _printUserText                = userText;
            _context = context;
        }

        /// <summary>
        /// Runs the main constructor first, then stores the given indicator list in place of the
        /// default empty one.
        /// </summary>
        public CancelTicketOrderItemAsyncOperation(TicketHandler ticketHandler, 
                                                   Order order, 
                                                   OrderItem orderItem,
                                                   TicketItem ticketItem,
                                                   Price correctedOrderItemUnitPrice,
                                                   Price moneyBack,
                                                   DataCarrier dc, 
                                                   PermissionData permission,
                                                   ProduceTicketSettings productionSettings,
                                                   DateTime cancelationTime, 
                                                   Price correctedOrderItemBaseUnitPrice, 
                                                   Guid? correctedOrderItemRuleId,
                                                   bool considerServerTimeCorrection,
                                                   String userText,
                                                   List<Indicator> indicators,
                                                   TicketProcessingContext context,
                                                   AsyncCallback completedCallback, 
                                                   object state) :
            this(ticketHandler, order, orderItem, ticketItem, correctedOrderItemUnitPrice, moneyBack, dc,
                 permission, productionSettings, cancelationTime, correctedOrderItemBaseUnitPrice, correctedOrderItemRuleId,
                 considerServerTimeCorrection, userText, context, completedCallback, state) {
            _indicators = indicators;
        }

        /// <summary>
        /// Runs the whole cancellation synchronously in one call. If that call throws, the
        /// exception leaves DoTheWork and _cancelOrderResult keeps its earlier value.
        /// </summary>
        protected override void DoTheWork(object state) {
            CancelOrderItemResultData cancelOrderResult = null;
            cancelOrderResult = _ticketHandler.CancelTicketOrderItem(_order, 
                                                                     _orderItem, 
                                                                     _ticketItem,
                                                                     _correctedOrderItemUnitPrice,
                                                                     _moneyBack,
                                                                     _dcRead,
                                                                     _permission,
                                                                     _productionSettings,
                                                                     _cancelationTime, 
                                                                     _correctedOrderItemBaseUnitPrice,
                                                                     _correctedOrderItemRuleId,
                                                                     _considerServerTimeCorrection,
                                                                     _printUserText,
                                                                     _context,
                                                                     _indicators);
            // Assigned only after the call returns, so a failed cancellation never publishes a
            // result.
            _cancelOrderResult = cancelOrderResult;
        }

        private CancelOrderItemResultData _cancelOrderResult = null;
        /// <summary>
        /// Calls base.EndOperation before reading the stored result, so the value returned is the
        /// one DoTheWork set, or null if it set none.
        /// </summary>
        public CancelOrderItemResultData EndOperation() {
            // we have to wait a little bit otherwise the UI thread on which we have
            // to call Invoke migth stop working
            Thread.Sleep(500);
            base.EndOperation();
            return(_cancelOrderResult);
        }

        /// <summary>
        /// Always ends by calling the base Dispose, from a finally block so it runs whatever
        /// happens in the try block.
        /// </summary>
        protected override void Dispose(bool disposing) {
            try {
                if(!Disposed) {
                }
            }
            finally {
                base.Dispose(disposing);
            }
        }
    }

    #endregion
}
