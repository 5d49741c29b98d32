/*
 * Holds the settings a TicketHandler is built from, on top of TicketProducerConfig: three service
 * descriptors, an optional Device with an ownership flag, and whether the handler is used for
 * authentication. Every constructor ends by calling AdjustImprintOffset, which sets the base
 * imprint offset from the type of the device configuration. The descriptors are settable
 * properties, which TicketHandlerFactory fills in from the SalesServiceManager configuration.
 */
using System;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Contacts;
using TorvoZo.Oss.Devices;
using TorvoZo.Oss.TemplateDefinitions;
using TorvoZo.Oss.TicketProduction;
using TorvoZo.Oss.Orders;

namespace TorvoZo.Oss.SalesServices {
	/// <summary>
	/// Configuration class use to (prepare) create a TicketHandler
	/// </summary>
	public class TicketHandlerConfig : TicketProducerConfig
    {
        private TorvoZo.Oss.Common.ServiceDescriptor _permissionServiceDescriptor;

        private TorvoZo.Oss.Common.ServiceDescriptor _contactServiceDescriptor;

        private TorvoZo.Oss.Common.ServiceDescriptor _salesServiceDescriptor;

        private TorvoZo.Oss.Devices.Device _device;
        /// <summary>
        /// Both flags default to true and can be set only through the constructors, since their
        /// properties have no setters.
        /// </summary>
        private bool _useForAuthentication = true;
        private bool _deviceOwnership = true;

        /// <summary>
        /// If DeviceConfig is null here, AdjustImprintOffset changes nothing.
        /// </summary>
        private TicketHandlerConfig(){
            AdjustImprintOffset();
        }

        public TicketHandlerConfig(String name, String description, DeviceConfig deviceConfig) :
        base(name, description, deviceConfig){
            AdjustImprintOffset();
        }

        /// <summary>
        /// Chains to the three-argument constructor, which already adjusts the offset; the second
        /// call gives the same result because it only assigns fixed values.
        /// </summary>
        public TicketHandlerConfig(String name, String description, DeviceConfig deviceConfig, Boolean useForAuthentication) :
        this(name, description, deviceConfig){
            _useForAuthentication = useForAuthentication;
            AdjustImprintOffset();
        }

        /// <summary>
        /// Passes null as DeviceConfig to the base and keeps the given Device instead, with
        /// ownership forced to true.
        /// </summary>
        [Obsolete("use other constructor instead!")]
        public TicketHandlerConfig(String name, String description, Device device) :
        base(name, description, null) {
            _device = device;
            _deviceOwnership = true;
            _useForAuthentication = true;
            AdjustImprintOffset();
        }

        [Obsolete("use other constructor instead!")]
        public TicketHandlerConfig(String name, String description, Device device, Boolean useForAuthentication) :
        base(name, description, null) {
            _device = device;
            _deviceOwnership = true;
            _useForAuthentication = useForAuthentication;
            AdjustImprintOffset();
        }

        /// <summary>
        /// Device-based constructor where the caller chooses ownership; with a null DeviceConfig,
        /// AdjustImprintOffset leaves the imprint offset as the base holds it.
        /// </summary>
        public TicketHandlerConfig( 
			String name, 
			String description, 
			Device device, 
			bool takeOwnership, 
			bool useForAuthentication
		) : 
        base(name, description, null) {
            _device = device;
            _deviceOwnership = takeOwnership;
            _useForAuthentication = useForAuthentication;
            AdjustImprintOffset();
        }

        public TorvoZo.Oss.Common.ServiceDescriptor PermissionServiceDescriptor {
            get { return(_permissionServiceDescriptor); }
            set { _permissionServiceDescriptor = value; }
        }
        public TorvoZo.Oss.Common.ServiceDescriptor ContactServiceDescriptor {
            get { return(_contactServiceDescriptor); }
            set { _contactServiceDescriptor = value; }
        }
        public TorvoZo.Oss.Common.ServiceDescriptor SalesServiceDescriptor {
            get { return(_salesServiceDescriptor); }
            set { _salesServiceDescriptor = value; }
        }

        public bool UseForAuthentication {
            get { return(_useForAuthentication); }
        }

        /// <summary>
        /// Applies one timeout to each descriptor that is set and skips null ones; the value is not
        /// range-checked here.
        /// </summary>
        public void ModifyWebserviceTimeout(int timeout) {
            if(_contactServiceDescriptor != null) {
                _contactServiceDescriptor.Timeout = timeout;
            }

            if(_permissionServiceDescriptor != null) {
                _permissionServiceDescriptor.Timeout = timeout;
            }

            if(_salesServiceDescriptor != null) {
                _salesServiceDescriptor.Timeout = timeout;
            }
        }

        /// <summary>
        /// The first matching configuration type wins. Cox70TDMConfig and CoderLightConfig give (0,
        /// 0), Co460Config gives (0, -0.5), and Cox70TxConfig gives (0, -1.0). Any other type, or a
        /// null config, leaves ImprintOffset untouched.
        /// </summary>
        private void AdjustImprintOffset() {
            if(base.DeviceConfig != null) {
                if(base.DeviceConfig as Cox70TDMConfig != null) {
                    base.ImprintOffset = new VectorF(0.0F, 0.0F);
                }
                else if(base.DeviceConfig as Co460Config != null) {
                    base.ImprintOffset = new VectorF(0.0F, -0.5F);
                }
                else if(base.DeviceConfig as Cox70TxConfig != null) {
                    base.ImprintOffset = new VectorF(0.0F, -1.0F);
                }
                else if(base.DeviceConfig as CoderLightConfig != null) {
                    base.ImprintOffset = new VectorF(0.0F, 0.0F);
                }
            }
        }

        public TorvoZo.Oss.Devices.Device Device {
            get { return(_device); }
        }

        public bool DeviceOwnership {
            get { return(_deviceOwnership); }
        }
	}
}
