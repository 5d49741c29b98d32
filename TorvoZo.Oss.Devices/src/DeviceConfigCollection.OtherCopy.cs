/*
 * Serializable, ordered collection of device configurations with no behaviour beyond
 * Collection<DeviceConfig>.
 */
using System;
using System.Collections.ObjectModel;

namespace TorvoZo.Oss.Devices
{
   [Serializable]
   public class DeviceConfigCollection : Collection<DeviceConfig>
   {
      public DeviceConfigCollection()
      {
      }
   }
}
