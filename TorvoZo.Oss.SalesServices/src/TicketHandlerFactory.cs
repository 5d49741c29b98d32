/*
 * Creates TicketHandler instances after checking the arguments, first copying the
 * SalesServiceManager's service descriptors into the handler configuration. The two Create
 * overloads differ only in whether a UI provider is passed on to the TicketHandler constructor,
 * and both trace entry and exit at verbose level.
 */
using System;
using TorvoZo.Oss.TicketProduction;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Common.Trace;
using TorvoZo.Oss.Permissions;

namespace TorvoZo.Oss.SalesServices {
	/// <summary>
	/// TicketHandlerFactory.
	/// </summary>
	public static class TicketHandlerFactory {
        /// <summary>
        /// Throws ArgumentNullException for a null manager or config, and InvalidOperationException
        /// for a null or empty config name, before anything is traced or changed.
        /// </summary>
        public static TicketHandler Create(SalesServiceManager ssm, TicketHandlerConfig ticketHandlerConfig) {
            if(ssm == null) {
				throw new ArgumentNullException("ssm");
			}
            if(ticketHandlerConfig == null) {
                throw new ArgumentNullException("ticketHandlerConfig");
            }
            if(String.IsNullOrEmpty(ticketHandlerConfig.Name)) {
                throw new InvalidOperationException("Name for ticket handler must be defined");
            }

            Trace.Write("TicketHandlerFactory.Create() entered", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");
            // Runs before the constructor so the new handler sees the manager's descriptors; it
            // modifies the caller's config object in place.
            CompleteTicketHandlerConfig(ssm, ref ticketHandlerConfig);

            TicketHandler result = new TicketHandler(ssm, ticketHandlerConfig);
            Trace.Write("TicketHandlerFactory.Create() finished", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");

            return(result);
        }

        public static TicketHandler Create(SalesServiceManager ssm, TicketHandlerConfig ticketHandlerConfig, ITicketProcessingUIProvider uiProvider) {
            if(ssm == null) {
				throw new ArgumentNullException("ssm");
			}
            if(ticketHandlerConfig == null) {
                throw new ArgumentNullException("ticketHandlerConfig");
            }
            if(String.IsNullOrEmpty(ticketHandlerConfig.Name)) {
                throw new InvalidOperationException("Name for ticket handler must be defined");
            }
            // The UI provider is checked after the config name, so a config without a name reports
            // that error first.
            if(uiProvider == null) {
                throw new ArgumentNullException("uiProvider");
            }

            Trace.Write("TicketHandlerFactory.Create() entered", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");
            CompleteTicketHandlerConfig(ssm, ref ticketHandlerConfig);

            TicketHandler result = new TicketHandler(ssm, ticketHandlerConfig, uiProvider);
            Trace.Write("TicketHandlerFactory.Create() finished", System.Diagnostics.TraceLevel.Verbose, "TH", "OSS");

            return(result);
        }

        /// <summary>
        /// Only the manager's non-null descriptors overwrite the config's; a null one leaves
        /// whatever the caller set. Example: if the manager has only a sales descriptor, the config
        /// keeps its own contact and permission descriptors.
        /// </summary>
        static void CompleteTicketHandlerConfig(SalesServiceManager ssm, ref TicketHandlerConfig config) {
            if(ssm.Config.ContactServiceDescriptor != null) {
                config.ContactServiceDescriptor = ssm.Config.ContactServiceDescriptor;
            }

            if(ssm.Config.PermissionServiceDescriptor != null) {
                config.PermissionServiceDescriptor = ssm.Config.PermissionServiceDescriptor;
            }

            if(ssm.Config.SalesServiceDescriptor != null) {
                config.SalesServiceDescriptor = ssm.Config.SalesServiceDescriptor;
            }

        }

	}
}
