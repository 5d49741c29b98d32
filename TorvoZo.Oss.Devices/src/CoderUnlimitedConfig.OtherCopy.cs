/*
 * Configures the Coder Unlimited variant of the CO460 settings and keeps its tray configurations
 * in an XML-serializable collection. Constructors write this model's vendor id, product id and
 * driver GUID after the base setup. The trays can be replaced wholesale, swapped through
 * TrayConfigurations, or updated one tray at a time, and CreateExtendedString appends them to the
 * base log text.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Ticketing;

namespace TorvoZo.Oss.Devices
{
   [Serializable]
   public class CoderUnlimitedConfig : Co460Config
   {
      /// <summary>
      /// TrayConfigs and TrayConfigurations both return this one field, so changes made through
      /// either are seen through both.
      /// </summary>
      XmlSerializableCollection<TrayConfig> _trayConfigs = new XmlSerializableCollection<TrayConfig>();

      public CoderUnlimitedConfig(string name, string description, string deviceSerialNr, bool secureComm)
         : base(name, description, deviceSerialNr, secureComm)
      {
         CompleteUsbDeviveInfo();
      }

      public CoderUnlimitedConfig(string name, string description)
         : base(name, description)
      {
         CompleteUsbDeviveInfo();
      }

      public CoderUnlimitedConfig()
         : base("Coder Unlimited")
      {
         CompleteUsbDeviveInfo();
      }

      private void CompleteUsbDeviveInfo()
      {
         _usbDeviceInfo.VendorId = "1411";
         _usbDeviceInfo.ProductId = "0001";
         _usbDeviceInfo.DriverGuid = UsbConstants.Co460.WinUsbDriverGuid;
      }

      public override IEnumerable<TrayConfig> TrayConfigs
      {
         get { return _trayConfigs; }
      }

      [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
      public XmlSerializableCollection<TrayConfig> TrayConfigurations
      {
         get
         {
            return _trayConfigs;
         }

         set
         {
            // Null is rejected so the trays never become null. The given collection is stored by
            // reference, not copied.
            if (value == null)
            {
               throw new ArgumentNullException("value");
            }

            _trayConfigs = value; 
         }
      }

      [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
      public void AssignTrayConfigs(List<TrayConfig> trayConfigs)
      {
         // Clears before adding, so a null list throws from AddRange with the collection already
         // empty.
         _trayConfigs.Clear();
         _trayConfigs.AddRange(trayConfigs);
      }

      /// <summary>
      /// Updates the first matching tray's media, or appends a new tray config named after the
      /// position when no tray matches.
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

      protected override string CreateExtendedString()
      {
         StringBuilder builder = new StringBuilder();
         builder.Append(base.CreateExtendedString());

         builder.Append(", TrayConfigurations=");
         // TrayConfigs and TrayConfigurations read the same field, so this check guards the
         // ToExtendedString call below.
         if (TrayConfigs != null)
         {
            builder.Append(TrayConfigurations.ToExtendedString());
         }
         else
         {
            builder.Append("(null)");
         }
         builder.Append("} ");

         return builder.ToString();
      }
   }
}
