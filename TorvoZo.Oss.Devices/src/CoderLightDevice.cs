using System;

namespace TorvoZo.Oss.Devices
{
	/// <summary>
	/// Definition of CoderLight Device
	/// </summary>
	public class CoderLightDevice : OposDevice
	{
		/// <summary>
		/// Constructs an empty CoderLightDevice
		/// </summary>
		public CoderLightDevice()
		{
		}

		/// <summary>
		/// Constructs a CoderLightDevice
		/// </summary>
		public CoderLightDevice(CoderLightConfig config)
		{
			// Checked before anything is assigned, so a null config leaves neither Configuration
			// nor Name set.
			if ( config == null)
				throw new ArgumentNullException("config");

			Configuration = config;
			// Name is copied from the config once, so a later change to config.Name is not seen
			// here.
			base.Name = config.Name;
		}

		#region Overrides

		protected override DeviceConfig CreateDefaultConfig()
		{
			return new CoderLightConfig();
		}

		/// <summary>
		/// Creates the correct server object type
		/// </summary>
		/// <param name="primaryComm">Communication object</param>
		/// <param name="config">Configuration object</param>
		/// <returns>DeviceSO object created</returns>
		public override DeviceSO CreateServiceObject(
			TorvoZo.Communications.Communication primaryComm, 
			DeviceConfig config )
		{
			return new CoderLightDeviceSO(primaryComm);
		}

		#endregion
	}
}
