using System.Windows.Forms;

namespace TorvoZo.OposCashDesk
{
    /// <summary>
    /// Base of the configuration wizard's pages: each page is initialized with the client settings
    /// it shows and writes its choices straight back into them.
    /// </summary>
    public class ConfigurationWizardCtrl : UserControl
    {
        protected OposClientSettings _clientSettings;

        public virtual void Init(OposClientSettings clientSettings)
        {
            _clientSettings = clientSettings;
        }

        /// <summary>
        /// The device type as the pages show it (the configurator's mapping).
        /// </summary>
        protected static string ConvertPrinterTypeToUI(string internalPrinterType)
        {
            return ConfiguratorCtrl.ConvertPrinterTypeToUI(internalPrinterType);
        }
    }
}
