using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Printing;
using TorvoZo.Communications;
using TorvoZo.Oss.Common.Identifications;

namespace TorvoZo.Oss.Devices
{
	/// <summary>
	/// Parameterset for Windows Printer Device.
	/// </summary>
	[Serializable()]
	public class WindowsPrinterConfig : DeviceConfig
	{
		#region constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		public WindowsPrinterConfig() 
			: base("Windows Printer") 
		{
			// The collection holds only the printer config. Unlike the reader configs, it has no
			// protocol config.
			CommConfigs = CreateCommConfigCollection(_printerName, _ski370EquivalentType);
		}


		/// <summary>
		/// Constructor
		/// </summary>
		public WindowsPrinterConfig(string name) : base(name) 
		{
			CommConfigs = CreateCommConfigCollection(_printerName, _ski370EquivalentType);
		}


		/// <summary>
		/// Constructor
		/// </summary>
		public WindowsPrinterConfig(string name, string description) : base(name, description) 
		{
			CommConfigs = CreateCommConfigCollection(_printerName, _ski370EquivalentType);
		}

		#endregion constructor


		#region private data

		bool _showPrinterDialog;
		/// <summary>
		/// Passed as-is into the comm config, as is the driver type.
		/// </summary>
		string _printerName = "Default";
		string _ski370EquivalentType = "WindowsPrinter";

		bool _printTicketBorder = true;

		bool _showPrintPreviewDialog = true;
		string _printPreviewDialogCaption = string.Empty;
		/// <summary>
		/// Width 410, height 640.
		/// </summary>
		Size _printPreviewDialogSize = new Size(410, 640);

		/// <summary>
		/// Upper bound for the print resolution. The setter accepts only values greater than 0.
		/// </summary>
		int _resolutionLimit = 600;
		#endregion private data

		#region private/protected methods

		/// <summary>
		/// Creates a Communication Configuration Collection which matches the provided printer Name and
		/// Ski 370 Driver version. These are in fact static Definitions, public Methods centralize all Info.
		/// </summary>
		/// <param name="printerName">The name of the Printer. Check out the Printer Properties or the
		/// Devices and Printers Folder for exact details</param>
		/// <param name="ski370EquivalentType">The exact name of the Driver to be emulated</param>
		/// <returns>The communication driver to be used</returns>
		private static CommunicationConfigCollection CreateCommConfigCollection(string printerName, string ski370EquivalentType)
		{
			return new CommunicationConfigCollection()
				{
					new WindowsPrinterCommunicationConfig(printerName, ski370EquivalentType)
				};
		}
		#endregion private/protected methods

		#region public properties

		/// <summary>
		/// The name of the Windows Printer.
		/// </summary>
		public string PrinterName
		{
			get
			{
				// Checked only in debug builds. A printer name is required unless the printer
				// dialog is shown.
				System.Diagnostics.Debug.Assert(_showPrinterDialog || !string.IsNullOrEmpty(_printerName));
				return _printerName;
			}
			set
			{
				if(string.IsNullOrEmpty(value)) throw new ArgumentNullException("value");
				_printerName = value;
				// The collection is rebuilt with the current driver type, so setting the two
				// properties in either order gives the same result.
				CommConfigs = CreateCommConfigCollection(_printerName, _ski370EquivalentType);
			}
		}

		/// <summary>
		/// The name of the equivalent Driver to be emulated
		/// </summary>
		public string Ski370EquivalentType
		{
			get
			{
				return this._ski370EquivalentType;
			}
			set
			{
				// Null or empty throws ArgumentException here, not ArgumentNullException.
				if (string.IsNullOrEmpty(value)) throw new ArgumentException("value");   
				this._ski370EquivalentType = value;
				CommConfigs = CreateCommConfigCollection(this._printerName, this._ski370EquivalentType);
			}
		}


		public bool PrintTicketBorder
		{
			get
			{
				return this._printTicketBorder;
			}
			set
			{
				// None of the print and dialog settings below touch CommConfigs.
				this._printTicketBorder = value;
			}
		}


		/// <summary>
		/// Windows Print Dialog.
		/// </summary>
		public bool ShowPrinterDialog
		{
			get
			{
				return this._showPrinterDialog;
			}
			set
			{
				this._showPrinterDialog = value;
			}
		}

		public bool ShowPrintPreviewDialog
		{
			get
			{
				return this._showPrintPreviewDialog;
			}
			set
			{
				this._showPrintPreviewDialog = value;
			}
		}


		public string PrintPreviewDialogCaption
		{
			get
			{
				return this._printPreviewDialogCaption;
			}
			set
			{
				// Empty is allowed, null is not.
				if (value == null)
					throw new ArgumentNullException("value");
				this._printPreviewDialogCaption = value;
			}
		}

		public Size PrintPreviewDialogSize
		{
			get
			{
				return this._printPreviewDialogSize;
			}
			set
			{
				this._printPreviewDialogSize = value;
			}
		}

		public int PrintResolutionUpperLimit
		{
			get
			{
				return this._resolutionLimit;
			}
			set
			{
				// Zero or negative values are rejected and the old limit is kept.
				if (value <= 0)
					throw new ArgumentException("PrintResolutionUpperLimit");
				this._resolutionLimit = value;
			}
		}

		#endregion public properties

	}
}
