/*
 * Supplies localized names for TicketPosition values, covering trays, park positions, leporello
 * stacks, front, retract, internal, external, manual and unknown. The constructor fills the
 * LocalizedEnumConverter base from the application resources, and Instance keeps one shared
 * converter that is created the first time it is asked for.
 */
namespace TorvoZo.ApplicationBase
{
    using TorvoZo.ApplicationBase.Properties;
    using TorvoZo.Oss.Common;
    using TorvoZo.Oss.Devices;

    public class TicketPositionConverter : LocalizedEnumConverter<TicketPosition>
    {
        /// <summary>
        /// Cached converter returned by Instance; null until the first read.
        /// </summary>
        private static TicketPositionConverter _instance;

        public TicketPositionConverter()
        {
            // Guard so that the fourteen pairs below are added only when the base holds no entries
            // yet.
            if (base.Count == 0)
            {
                // Each resource key here is the enum member name prefixed with TicketPosition,
                // e.g. TicketPosition.Tray2 reads TicketPositionTray2, so a new member needs a
                // matching resource entry under that pattern.
                base.AddEnumItem(TicketPosition.Unknown, global::TorvoZo.ApplicationBase.Properties.Resources.TicketPositionUnknown);
                base.AddEnumItem(TicketPosition.Manual, global::TorvoZo.ApplicationBase.Properties.Resources.TicketPositionManual);
                base.AddEnumItem(TicketPosition.FrontTray, global::TorvoZo.ApplicationBase.Properties.Resources.TicketPositionFrontTray);
                base.AddEnumItem(TicketPosition.Tray1, global::TorvoZo.ApplicationBase.Properties.Resources.TicketPositionTray1);
                base.AddEnumItem(TicketPosition.Tray2, global::TorvoZo.ApplicationBase.Properties.Resources.TicketPositionTray2);
                base.AddEnumItem(TicketPosition.Tray3, global::TorvoZo.ApplicationBase.Properties.Resources.TicketPositionTray3);
                base.AddEnumItem(TicketPosition.Internal, global::TorvoZo.ApplicationBase.Properties.Resources.TicketPositionInternal);
                base.AddEnumItem(TicketPosition.External, global::TorvoZo.ApplicationBase.Properties.Resources.TicketPositionExternal);
                base.AddEnumItem(TicketPosition.ParkPosition1, global::TorvoZo.ApplicationBase.Properties.Resources.TicketPositionParkPosition1);
                base.AddEnumItem(TicketPosition.ParkPosition2, global::TorvoZo.ApplicationBase.Properties.Resources.TicketPositionParkPosition2);
                base.AddEnumItem(TicketPosition.Leporello1, global::TorvoZo.ApplicationBase.Properties.Resources.TicketPositionLeporello1);
                base.AddEnumItem(TicketPosition.Leporello2, global::TorvoZo.ApplicationBase.Properties.Resources.TicketPositionLeporello2);
                base.AddEnumItem(TicketPosition.Front, global::TorvoZo.ApplicationBase.Properties.Resources.TicketPositionFront);
                base.AddEnumItem(TicketPosition.Retract, global::TorvoZo.ApplicationBase.Properties.Resources.TicketPositionRetract);
            }
        }

        public static TicketPositionConverter Instance
        {
            get
            {
                // Builds the converter on first use and keeps it, so repeated reads share one
                // instance.
                if (_instance == null)
                {
                    _instance = new TicketPositionConverter();
                }
                return _instance;
            }
        }
    }
}
