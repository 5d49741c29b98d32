namespace TorvoZo.Oss.TicketProduction
{
    using System;
    using System.Diagnostics;
    using Trace = TorvoZo.Common.Trace.Trace;

    using TorvoZo.Oss.Devices;


    /// <summary>This class defines a class to create 'TicketProducer' instances, the ticket production controller in the Oss.Framework API.</summary>
    public sealed class TicketProducerFactory
    {
        //
        // constructor and finalizer
        //

        #region ctor and finalizer

        private TicketProducerFactory()
        {
        }

        #endregion

        //
        // public methods
        //

        #region public methods

        /// <overloads>Creates a 'TicketProducer' instance.</overloads>
        /// <summary>Creates a 'TicketProducer' instance.</summary>
        /// <param name="config">Ticket producer configuration instance.</param>
        /// <param name="uiProvider">User interface provider instance.</param>
        /// <returns>New 'TicketProducer' instance.</returns>
        public static TicketProducer CreateTicketProducer(TicketProducerConfig config, ITicketProcessingUIProvider uiProvider)
        {
            if (config == null)
            {
                throw (new ArgumentNullException("config", "configuration instance must not be a null instance!"));
            }

            if (uiProvider == null)
            {
                throw (new ArgumentNullException("uiProvider", "user interface provider instance must not be a null instance!"));
            }

            // The configuration must carry a device configuration; its name is read before the
            // device is created.
            Trace.Write("TicketProducerFactory.CreateTicketProducer() entered - create device " 
                        + config.DeviceConfig.Name, TraceLevel.Verbose, "TP", "OSS");

            // create device instance
            Device device = DeviceFactory.CreateDevice(config.DeviceConfig, config.AutoInitialize);

            Trace.Write("TicketProducerFactory.CreateTicketProducer() - instantiate new ticket producer, device = "+ device.Name, TraceLevel.Verbose, "TP", "OSS");

            TicketProducer ticketProducer = new TicketProducer(device, config);
            // The UI provider is subscribed to all processing events of the new producer; this
            // overload uses the two-argument producer constructor.
            ticketProducer.TicketProcessing += new EventHandler<TicketProcessingEventArgsBase>(uiProvider.HandleTicketProcessingEvent);

            Trace.Write("TicketProducerFactory.CreateTicketProducer() finished", TraceLevel.Verbose, "TP", "OSS");

            return ticketProducer;
        }

        /// <summary>
        /// Creates its own device and passes true so the producer owns and disposes it; no UI
        /// handler is attached.
        /// </summary>
        public static TicketProducer CreateTicketProducer(TicketProducerConfig config)
        {
            if (config == null)
            {
                throw (new ArgumentNullException("config", "configuration instance must not be a null instance!"));
            }

            Trace.Write("TicketProducerFactory.CreateTicketProducer() entered - create device " + config.DeviceConfig.Name, TraceLevel.Verbose, "TP", "OSS");

            TicketProducer ticketProducer = new TicketProducer(DeviceFactory.CreateDevice(config.DeviceConfig, config.AutoInitialize), true, config);

            Trace.Write("TicketProducerFactory.CreateTicketProducer() finished", TraceLevel.Verbose, "TP", "OSS");

            return ticketProducer;
        }

        /// <summary>Creates a 'TicketProducer' instance if the device is already provided.</summary>
        /// <param name="config">Ticket producer configuration instance.</param>
        /// <param name="device">Device instance to produce tickets.</param>
        /// <param name="takeOwnership">Take ownership of the device instance (i.e. on disposing the ticket producer instance, the device instance gets disposed too).</param>
        /// <returns>New 'TicketProducer' instance.</returns>
        public static TicketProducer CreateTicketProducer(TicketProducerConfig config, Device device, bool takeOwnership)
        {
            if (config == null)
            {
                throw (new ArgumentNullException("config", "configuration instance must not be a null instance!"));
            }

            if (device == null)
            {
                throw (new ArgumentNullException("device", "device instance must not be a null instance!"));
            }

            Trace.Write("TicketProducerFactory.CreateTicketProducer() entered - create device " + device.Name, TraceLevel.Verbose, "TP", "OSS");

            // Auto-initialization applies only to an owned device; a borrowed device is left as
            // the caller prepared it.
            if (config.AutoInitialize & takeOwnership)
            {
                if (!device.IsInitialized())
                {
                    Trace.Write("TicketProducerFactory.CreateTicketProducer(): Device Initialize", TraceLevel.Verbose, "TP", "CDL");
                    // Initialization is started asynchronously, so the producer may be returned
                    // before the device is ready.
                    device.BeginInitialize();
                }
            }

            TicketProducer ticketProducer = new TicketProducer(device, takeOwnership, config);

            Trace.Write("TicketProducerFactory.CreateTicketProducer() finished", TraceLevel.Verbose, "TP", "OSS");

            return ticketProducer;
        }

        #endregion
    }
}
