using System;
using System.Linq;

using Co460 = TorvoZo.Oss.Kernel.Co460;
using System.Diagnostics.CodeAnalysis;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Holds the parameters and running state of one production job. PrintParams is never null: the
    /// field starts with an instance, and every constructor and the setter throw on null.
    /// </summary>
    internal class Co460ProductionContext
    {
        private Co460Config _config;
        private ProductionParams _prodParams = null;
        /// <summary>
        /// The field is created here so that the parameterless constructor combined with an object
        /// initializer still yields a non-null PrintParams.
        /// </summary>
        private TicketPrintParams _printParams = new TicketPrintParams();
        private TicketFeedParams _feedParams = null;
        private DataCarrierWriteParams _writeParams = null;
        private TicketEraseParams _eraseParams = null;
        private TicketStripe _ticketStripe = null;
        private bool _printOverwrite = false;
        private Co460.SensorFlags _sensors;
        private bool _productionRunning = false;
        private bool _startCommandDone = false;

        // last able to carry information for TicketGate does not care co460 position
        // Not extend _feedParams, _printParams, _writeParams and _eraseParms by position!
        private Co460.TransportPosition _co460CurrentPos = Co460.TransportPosition.Unknown;
        /// <summary>
        /// Unknown on either position field means "not set". The getters then derive a position
        /// from the job parameters, and assigning Unknown through a setter brings that derived
        /// value back.
        /// </summary>
        private Co460.TransportPosition _co460DestinationPos = Co460.TransportPosition.Unknown;
        
        /// <summary> Initializes a new instance of the Co460ProductionContext class.
        /// Parameterless ctor initializes PrintParams, to support the following
        /// construct: Co460ProductionContext ctx = new Co460ProductionContext { ProdParams = prodParams };
        /// </summary>
        internal Co460ProductionContext()
        {
        }

        /// <summary>
        /// Initializes a new instance of the Co460ProductionContext class.
        /// </summary>
        /// <param name="coveredProduction">if set to <c>true</c> [covered production].</param>
        /// <param name="feedParams">The ticket feed params.</param>
        /// <param name="writeParams">The write params.</param>
        /// <param name="printParams">The ticket print parameters.</param>
        [Obsolete("do not use any more!")]
        internal Co460ProductionContext(bool coveredProduction, TicketFeedParams feedParams, DataCarrierWriteParams writeParams, TicketPrintParams printParams)
        {
            // Print parameters are the only required argument. Feed and write parameters may be
            // null, and prodParams, eraseParams and config stay null here.
            if (printParams == null) throw new ArgumentNullException("printParams", "internal error - Co460ProductionContext no printParams");
            _feedParams = feedParams;
            _writeParams = writeParams;
            _printParams = printParams;
        }

        /// <summary>
        /// Initializes a new instance of the Co460ProductionContext class.
        /// </summary>
        /// <param name="prodParams"></param>
        /// <param name="feedParams">The ticket feed params.</param>
        /// <param name="writeParams">The data carrier write params.</param>
        /// <param name="printParams">The ticket print parameters.</param>
        /// <param name="eraseParams">The ticket erase params.</param>
        internal Co460ProductionContext(ProductionParams prodParams, TicketFeedParams feedParams, DataCarrierWriteParams writeParams, TicketPrintParams printParams, TicketEraseParams eraseParams)
        {
            // Any of the other parameters may be null. The getters below fall back to Internal
            // when feed or production parameters are missing.
            if (printParams == null) throw new ArgumentNullException("printParams", "internal error - Co460ProductionContext no printParams");
            _prodParams = prodParams;
            _feedParams = feedParams;
            _writeParams = writeParams;
            _printParams = printParams;
            _eraseParams = eraseParams;
        }

        /// <summary> Initializes a new instance of the Co460ProductionContext class.
        /// </summary>
        /// <param name="config"></param>
        /// <param name="prodParams"></param>
        /// <param name="feedParams">The ticket feed params.</param>
        /// <param name="writeParams">The data carrier write params.</param>
        /// <param name="printParams">The ticket print parameters.</param>
        /// <param name="eraseParams">The ticket erase params.</param>
        internal Co460ProductionContext(Co460Config config, ProductionParams prodParams, TicketFeedParams feedParams, DataCarrierWriteParams writeParams, TicketPrintParams printParams, TicketEraseParams eraseParams)
        {
            // Only this constructor sets _config. Without it, an ejecting job gets FrontTray
            // unless prodParams names an eject position.
            if (printParams == null) throw new ArgumentNullException("printParams", "internal error - Co460ProductionContext no printParams");
            _config = config;
            _prodParams = prodParams;
            _feedParams = feedParams;
            _writeParams = writeParams;
            _printParams = printParams;
            _eraseParams = eraseParams;
        }

        /// <summary>
        /// Gets or sets prod params. 
        /// </summary>
        /// <value>The prodParams.</value>
        public ProductionParams ProdParams
        {
            get { return _prodParams; }
            set { _prodParams = value; }
        }

        /// <summary>
        /// Gets or sets feed params. 
        /// </summary>
        /// <value>The feedParams.</value>
        public TicketFeedParams FeedParams
        {
            get { return _feedParams; }
            set { _feedParams = value; }
        }

        /// <summary>
        /// Gets or sets write params.
        /// </summary>
        /// <value>The write params.</value>
        public DataCarrierWriteParams WriteParams
        {
            get { return _writeParams; }
            set { _writeParams = value; }
        }

        /// <summary>
        /// Gets or sets the erase parameters.
        /// </summary>
        /// <value>The erase params.</value>
        public TicketEraseParams EraseParams
        {
            get { return _eraseParams; }
            set { _eraseParams = value; }
        }

        /// <summary>
        /// Gets or sets the print parameters.
        /// </summary>
        /// <value>The prining prams.</value>
        public TicketPrintParams PrintParams
        {
            get { return _printParams; }
            set 
            {
                // Keeps the invariant that PrintParams is never null.
                if (value == null) throw new ArgumentNullException("value", "internal error - Co460ProductionContext no PrintParams");
                _printParams = value;
            }
        }

        /// <summary>
        /// Gets or sets ticketStripe. The ticketStripe is read during a shot in visual isertion mode. 
        /// The contained is data that should be get in the magnetic stripe.
        /// </summary>
        /// <value>The ticketStripe.</value>
        public TicketStripe TicketStripe
        {
            get { return _ticketStripe; }
            set { _ticketStripe = value; }
        }

        /// <summary>
        /// Gets a value indicating whether multi ticket feeding is used.
        /// </summary>
        /// <value><c>true</c> if multi ticket feeding; otherwise, <c>false</c>.</value>
        public bool MultiTicketFeeding { get { return ((_feedParams != null) && ((_feedParams.FeedOptions & FeedOptions.PrepareNextCard) != 0)); } }

        /// <summary>
        /// Gets or sets a value indicating whether we print over an existing magnetic stipe.
        /// </summary>
        /// <value><c>true</c> if [print overwrite]; otherwise, <c>false</c>.</value>
        public bool PrintOverwrite
        {
            get { return _printOverwrite; }
            set { _printOverwrite = value; }
        }

        /// <summary>
        /// The lastly stored sensor flags.
        /// </summary>
        public Co460.SensorFlags Sensorflags
        {
            get { return _sensors; }
            set { _sensors = value; }
        }

        /// <summary>
        /// While coverd production is running further process steps responded by an event from CO460.
        /// </summary>
        public bool CoveredProduction
        {
            // Backed by _productionRunning. Setting it says nothing about StartCommandDone, which
            // has to be maintained separately.
            get { return _productionRunning; }
            set { _productionRunning = value; }
        }

        /// <summary>
        /// True when the start command is done for covered production.
        /// </summary>
        public bool StartCommandDone
        {
            get { return _startCommandDone; }
            set { _startCommandDone = value; }
        }

        /// <summary> Gets or sets the current transport position of CO460 if known or last known.
        /// </summary>
        public Co460.TransportPosition CurrentPosition
        {
            get 
            {
                // A stored position always wins over the one derived from the feed parameters.
                if (_co460CurrentPos != Co460.TransportPosition.Unknown)
                    return _co460CurrentPos;

                // Without feed parameters the source counts as Internal, so a position is always
                // produced.
                TicketPosition source = TicketPosition.Internal;
                if (_feedParams != null)
                    source = _feedParams.FeedPosition;

                return Co460DeviceSO.GetCo460SourcePosition(source);
            }
            set
            {
                _co460CurrentPos = value;
            }
        }

        /// <summary>
        /// Gets or sets the destination position of CO460 if depending of ejection or not.
        /// </summary>
        public Co460.TransportPosition Destination
        {
            get
            {
                if (_co460DestinationPos != Co460.TransportPosition.Unknown)
                    return _co460DestinationPos;

                TicketPosition target = TicketPosition.Internal;
                // Without production parameters, or with Eject false, the destination stays
                // Internal and config is never consulted.
                if ((_prodParams != null) && _prodParams.Eject)
                {
                    // Precedence, lowest to highest: FrontTray, then the configured EjectPosition,
                    // then prodParams.TicketEjectPosition. For example, with Eject true, a config
                    // present and TicketEjectPosition null, the config's position is used.
                    target = TicketPosition.FrontTray;     // Default not configured!
                    if (_config != null)
                        target = _config.EjectPosition;
                    // A null nullable means no override for this job; only a set value replaces
                    // the configured position.
                    if (_prodParams.TicketEjectPosition != null)
                        target = _prodParams.TicketEjectPosition.Value;
                }                

                return Co460DeviceSO.GetCo460TargetPosition(target);
            }
            set
            {
                _co460DestinationPos = value;
            }
        }
    }
}
