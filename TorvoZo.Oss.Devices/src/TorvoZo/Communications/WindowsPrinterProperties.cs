using System;
using TorvoZo.Oss.Common;

namespace TorvoZo.Communications
{
	/// <summary>
	/// windows printer specific properties
	/// </summary>
	public class WindowsPrinterProperties : Properties
	{
        /// <summary>
        /// printer name
        /// </summary>
        private string _printerName = "Default";

        /// <summary>
        /// This default is used until a config or setter replaces it; both setters reject null and
        /// empty values.
        /// </summary>
        private string _ski370EquivalentType = "CO460";

		#region constructors / destructors
		
		/// <summary>
		/// constructor will create an default instance
		/// </summary>
        public WindowsPrinterProperties()
        { }

        /// <summary>
        /// constructor will create an instance with the given printer name
        /// </summary>
        /// <param name="printerName">printer name</param>
        public WindowsPrinterProperties(string printerName)
        {
            if (String.IsNullOrEmpty(printerName))
                throw new ArgumentNullException("printerName");

            _printerName = printerName;
        }
		#endregion
		
		#region public properties
		
		/// <summary>
		/// printer name
		/// </summary>
		public string PrinterName
		{
			get { return _printerName; }
			// An empty name is rejected with ArgumentException, whereas the constructor throws
			// ArgumentNullException for the same case.
			set { if (String.IsNullOrEmpty(value)) throw new ArgumentException("value"); _printerName = value; }
		}

        /// <summary>
        /// ski370 equivalent to serve as transparent 370 data
        /// </summary>
        public string Ski370EquivalentType
        {
            get { return _ski370EquivalentType; }
            set { if (String.IsNullOrEmpty(value)) throw new ArgumentException("value"); _ski370EquivalentType = value; }
        }

		#endregion
		
		#region public methods
		
		public override string ToString()
		{
            string value = "WindowsPrinterProperties/printer-name=" + _printerName + "/ski370-equivalent-type="+_ski370EquivalentType;
			return value;
		}
		#endregion
		
		#region protected methods
		
		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);		
		}
		#endregion
	}
}
