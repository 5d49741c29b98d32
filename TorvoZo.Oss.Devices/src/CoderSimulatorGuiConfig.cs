/*
 * Extends the simulator settings with a replaceable list of tray configurations, exposed read-only
 * through TrayConfigs.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Ticketing;

namespace TorvoZo.Oss.Devices
{
   [Serializable]
   public class CoderSimulatorGuiConfig : CoderSimulatorConfig
   {
      List<TrayConfig> _trayConfigs = new List<TrayConfig>();

      public CoderSimulatorGuiConfig(string name, string description)
         : base(name, description)
      {
        
      }

      public CoderSimulatorGuiConfig()
         : base("Coder Simulator")
      {
        
      }

      public override IEnumerable<TrayConfig> TrayConfigs
      {
         get { return _trayConfigs; }
      }

      [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
      public void AssignTrayConfigs(List<TrayConfig> trayConfigs)
      {
         // Replaces rather than merges: the list is cleared first, so a null argument makes
         // AddRange throw after the old entries are already gone.
         _trayConfigs.Clear();
         _trayConfigs.AddRange(trayConfigs);
      }

      /// <summary>
      /// Updates the first tray whose Tray equals trayId. If none matches, it appends a new
      /// TrayConfig described as "tray config for " plus the position name, so repeated calls for
      /// one tray reuse the same entry.
      /// </summary>
      public void AssignTicketMediaToTray(TicketPosition trayId, TicketMedia ticketMedia)
      {
         TrayConfig assignedTray = null;
         foreach (TrayConfig trayConfig in _trayConfigs)
         {
            if (trayConfig.Tray == trayId)
            {
               assignedTray = trayConfig;
               break;
            }
         }
         if (assignedTray != null)
         {
            assignedTray.TicketMedia = ticketMedia;
            return;
         }

         // if tray was not found it has to be created ...
         assignedTray = new TrayConfig(trayId,
           "tray config for " + trayId.ToString(), ticketMedia);
         _trayConfigs.Add(assignedTray);
      }
   }
}
