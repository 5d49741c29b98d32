using System;

namespace TorvoZo.FiscalDevices
{
    /// <summary>
    /// Holds information about a detected irregularity.
    /// </summary>
    [Serializable]
    public class IrregularityDetectedEventArgs : EventArgs
    {
        /// <summary>
        /// Irregularities are recoverable: the device keeps working, so unlike errors there is no
        /// readiness flag.
        /// </summary>
        private TorvoZoIrregularityCode _irregularityCode;
        private string _errorMessage;
        
        /// <summary>
        /// Gets the irregularity code.
        /// </summary>
        /// <value>The irregularity code.</value>
        public TorvoZoIrregularityCode IrregularityCode
        {
            get {return this._irregularityCode;}
        }

        /// <summary>
        /// Gets a short error message
        /// </summary>
        /// <value>The error message.</value>
        public string ErrorMessage
        {
            // Null is turned into an empty string at read time, not at construction.
            get {return this._errorMessage ?? string.Empty;}
        }

        /// <summary>
        /// Initializes a new instance of the IrregularityDetectedEventArgs class.
        /// </summary>
        /// <param name="errorMessage">The short error message.</param>
        /// <param name="irregularityCode">The irregularity code.</param>
        public IrregularityDetectedEventArgs(string errorMessage, TorvoZoIrregularityCode irregularityCode)
        {
            this._errorMessage = errorMessage;            
            this._irregularityCode = irregularityCode;            
        }  
      
        /// <summary>
        /// Serializes the object into a descriptive string.
        /// </summary>
        /// <returns>The resulting string.</returns>
        public virtual string ToExtendedString()
        {
            System.Text.StringBuilder stream = new System.Text.StringBuilder(this.GetType().ToString());
            stream.AppendLine(":");
            stream.AppendFormat("IrregularityCode='{0}'", this.IrregularityCode.ToString());
            stream.AppendLine();
            stream.AppendFormat("ErrorMessage='{0}'", this.ErrorMessage);
            stream.AppendLine();
            
            return stream.ToString();
        }
    }
}
