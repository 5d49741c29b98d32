using System;
using System.Drawing.Printing;
using TorvoZo.Communications;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Represents the device configuration data for a <see cref="WindowsPrinter"/> device.
    /// </summary>
    [Serializable]
    public class WindowsPrinterConfig : DeviceConfig
    {
        #region Fields

        /// <summary>
        /// Shows the Windows printers dialog before print ticket.
        /// </summary>
        private bool _showPrinterDialog;

        /// <summary>
        /// Contains the name of the Windows printer.
        /// </summary>
        private string _printerName = "Default";

        /// <summary>
        /// Represents the margins of the printed page.
        /// </summary>
        private Margins _pageMargins = new Margins(0, 0, 0, 0);

        /// <summary>
        /// The TORVOZO equivalent printer device type. Defaults to WindowsPrinter in OSS
        /// </summary>
        private string _ski370EquivalentType = "WindowsPrinter";

        /// <summary>
        /// Flag if ticket border is painted in the print output.
        /// </summary>
        private bool _printTicketBorder = true;

        /// <summary>
        /// Shows the print preview before printing.
        /// </summary>
        private bool _showPrintPreviewDialog = true;

        /// <summary>
        /// Caption of the print preview form.
        /// </summary>
        private string _printPreviewDialogCaption = string.Empty;

        /// <summary>
        /// Size of the print preview.
        /// </summary>
        private System.Drawing.Size _printPreviewDialogSize = new System.Drawing.Size(410, 640);

        /// <summary>
        /// Limits the print preview resolution.
        /// </summary>
        private int _resolutionLimit = 600;

        #endregion

        #region Object lifecycle

        /// <summary>
        /// Initializes a new instance of the <see cref="WindowsPrinterConfig"/> class.
        /// </summary>
        public WindowsPrinterConfig()
            : base("Windows Printer")
        {
            // put the printerName into the _commConfigs member
            CommConfigs = CreateCommConfigCollection(_printerName, _ski370EquivalentType);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WindowsPrinterConfig"/> class.
        /// </summary>
        /// <param name="name">Name of the config.</param>
        public WindowsPrinterConfig(string name) : base(name)
        {
            // put the printerName into the _commConfigs member
            CommConfigs = CreateCommConfigCollection(_printerName, _ski370EquivalentType);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WindowsPrinterConfig"/> class.
        /// </summary>
        /// <param name="name">Name of the config.</param>
        /// <param name="description">Description of the config.</param>
        public WindowsPrinterConfig(string name, string description) : base(name, description)
        {
            // put the printerName into the _commConfigs member
            CommConfigs = CreateCommConfigCollection(_printerName, _ski370EquivalentType);
        }
        #endregion

        #region Communication Settings

        /// <summary>
        /// Gets or sets the name of the Windows printer to use.
        /// </summary>
        /// <remarks>
        /// This property must be set before a valid DeviceConfig can be returned from the
        /// DeviceConfigStorage's <see cref="DeviceConfig.Read{T}()">Read()</see> method.
        /// </remarks>
        public string PrinterName
        {
            get => _printerName;
            set
            {
	            // Null and empty names are both rejected; the default value "Default" is passed on
	            // as an ordinary printer name.
	            if (string.IsNullOrEmpty(value))
	            {
		            throw new ArgumentNullException(nameof(value));
	            }

	            // save the new printer name
	            _printerName = value;

	            // create a new collection and assign it with the communicationConfig
	            CommConfigs = CreateCommConfigCollection(_printerName, _ski370EquivalentType);
            }
        }
        #endregion

        #region Page layout

        /// <summary>
        /// Gets the margin which is removed from the ticket when printed on the Windows printer.
        /// </summary>
        public Margins PageMargins => _pageMargins;
        #endregion

        #region Ski370 printer behaviour

        /// <summary>
        /// Gets or sets the name of the coder device to be simulated (equivalent to TORVOZO ski370 coder device).
        /// This value can be used to set CXP parameters based on specific device designations.
        /// </summary>

        public string Ski370EquivalentType
        {
            get => _ski370EquivalentType;
            set
            {
                if (string.IsNullOrEmpty(value))
                {
	                // This throws ArgumentException, not ArgumentNullException, for both null and
	                // empty values.
	                throw new ArgumentException(nameof(value));
                }
                _ski370EquivalentType = value;
                // The rebuilt collection carries the new equivalent type together with the current
                // printer name.
                CommConfigs = CreateCommConfigCollection(_printerName, _ski370EquivalentType);
            }
        }
        #endregion

        #region Policy

        /// <summary>
        /// Gets or sets the flag if the ticket border is painted when printed.
        /// </summary>
        public bool PrintTicketBorder
        {
            get => _printTicketBorder;
            set => _printTicketBorder = value;
        }

        /// <summary>
        /// Gets or sets if the printers dialog is shown before printing.
        /// </summary>
        public bool ShowPrinterDialog
        {
            get => _showPrinterDialog;
            set => _showPrinterDialog = value;
        }

        /// <summary>
        /// Gets or sets if the print preview dialog is shown before printing.
        /// </summary>
        public bool ShowPrintPreviewDialog
        {
            get => _showPrintPreviewDialog;
            set => _showPrintPreviewDialog = value;
        }

        /// <summary>
        /// Gets or sets the caption of the print preview form.
        /// </summary>
        public string PrintPreviewDialogCaption
        {
            get => _printPreviewDialogCaption;
            set
            {
	            // An empty caption is allowed; only null is rejected.
	            if (value == null)
	            {
		            throw new ArgumentNullException(nameof(value));
	            }

	            _printPreviewDialogCaption = value;
            }
        }

        /// <summary>
        /// Gets or sets the size of the print preview form.
        /// </summary>
        public System.Drawing.Size PrintPreviewDialogSize
        {
            get => _printPreviewDialogSize;
            // There is no validation, so zero or negative sizes are stored as given.
            set => _printPreviewDialogSize = value;
        }

        /// <summary>
        /// Gets or sets the limit for the print preview resolution.
        /// </summary>
        public int PrintResolutionUpperLimit
        {
            get => _resolutionLimit;
            set
            {
                // Any positive value is accepted; zero and negative values throw. The default is
                // 600.
                if (value <= 0)
                {
	                throw new ArgumentException("PrintResolutionUpperLimit");
                }

                _resolutionLimit = value;
            }
        }
        #endregion

        #region Communication Settings

        /// <summary>
        /// Returns an appropriate or user-specified CommunicationConfig object.
        /// </summary>
        private static CommunicationConfigCollection CreateCommConfigCollection(string printerName, string ski370EquivalentType)
        {
	        // create and build the winprint communicationConfig here
	        var commConfigs = new CommunicationConfigCollection
	        {
		        new WindowsPrinterCommunicationConfig(printerName, ski370EquivalentType)
	        };

	        return commConfigs;
        }
        #endregion
    }
}
