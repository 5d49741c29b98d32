/*
 * Keeps at most one ticket handler per config name in a dictionary, with every access under a lock
 * on that dictionary. Handlers are built by TicketHandlerFactory, which is given this manager. A
 * handler displaced by a new one of the same name, or removed, is disposed after the lock is
 * released.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TorvoZo.Oss.TicketProduction;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// The ticket handlers of this manager, kept by name: added through the factory, looked up and
    /// removed (and disposed) by name or config.
    /// </summary>
    public partial class SalesServiceManager
    {
        /// <summary>
        /// Keyed by Config.Name, so a null name makes the dictionary throw ArgumentNullException.
        /// </summary>
        private readonly Dictionary<string, TicketHandler> _ticketHandlers = new Dictionary<string, TicketHandler>();

        public ICollection<TicketHandler> TicketHandlers
        {
            get
            {
                lock (_ticketHandlers)
                {
                    // A copy taken under the lock. Callers can enumerate it while other threads
                    // add or remove handlers, and changes to the copy don't reach the registry.
                    return _ticketHandlers.Values.ToList();
                }
            }
        }

        public TicketHandler AddTicketHandler(TicketHandlerConfig ticketHandlerConfig)
        {
            return AddTicketHandler(TicketHandlerFactory.Create(this, ticketHandlerConfig));
        }

        public TicketHandler AddTicketHandler(TicketHandlerConfig ticketHandlerConfig, ITicketProcessingUIProvider uiProvider)
        {
            return AddTicketHandler(TicketHandlerFactory.Create(this, ticketHandlerConfig, uiProvider));
        }

        /// <summary>
        /// Adding a name that already exists replaces the old handler and disposes it. Dispose runs
        /// after the lock is released, so other callers aren't held while it works.
        /// </summary>
        private TicketHandler AddTicketHandler(TicketHandler ticketHandler)
        {
            TicketHandler replaced;
            lock (_ticketHandlers)
            {
                _ticketHandlers.TryGetValue(ticketHandler.Config.Name, out replaced);
                _ticketHandlers[ticketHandler.Config.Name] = ticketHandler;
            }
            if (replaced != null)
            {
                replaced.Dispose();
            }
            return ticketHandler;
        }

        public TicketHandler RetrieveTicketHandler(TicketHandlerConfig ticketHandlerConfig)
        {
            if (ticketHandlerConfig == null) { throw new ArgumentNullException("ticketHandlerConfig"); }
            return RetrieveTicketHandler(ticketHandlerConfig.Name);
        }

        public TicketHandler RetrieveTicketHandler(string name)
        {
            if (name == null) { throw new ArgumentNullException("name"); }
            lock (_ticketHandlers)
            {
                TicketHandler ticketHandler;
                // Returns null for an unknown name rather than throwing.
                return _ticketHandlers.TryGetValue(name, out ticketHandler) ? ticketHandler : null;
            }
        }

        public void RemoveTicketHandler(TicketHandler ticketHandler)
        {
            if (ticketHandler == null) { throw new ArgumentNullException("ticketHandler"); }
            RemoveTicketHandler(ticketHandler.Config.Name);
        }

        public void RemoveTicketHandler(TicketHandlerConfig ticketHandlerConfig)
        {
            if (ticketHandlerConfig == null) { throw new ArgumentNullException("ticketHandlerConfig"); }
            RemoveTicketHandler(ticketHandlerConfig.Name);
        }

        /// <summary>
        /// An unknown name is a no-op. The handler is taken out under the lock and disposed
        /// afterwards, so a Retrieve that runs after the removal no longer finds it.
        /// </summary>
        public void RemoveTicketHandler(string name)
        {
            if (name == null) { throw new ArgumentNullException("name"); }
            TicketHandler ticketHandler;
            lock (_ticketHandlers)
            {
                if (!_ticketHandlers.TryGetValue(name, out ticketHandler))
                {
                    return;
                }
                _ticketHandlers.Remove(name);
            }
            ticketHandler.Dispose();
        }
    }
}
