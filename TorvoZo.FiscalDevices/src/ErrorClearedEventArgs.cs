using System;

namespace TorvoZo.FiscalDevices
{
    /// <summary>
    /// Holds information about a cleared error.
    /// </summary>
    [Serializable]
    public class ErrorClearedEventArgs : EventArgs
    {
        /// <summary>
        /// Base class for ErrorOccurredEventArgs, so a handler of the base type also receives
        /// occurred errors.
        /// </summary>
        private TorvoZoErrorCode _errorCode;
        private bool _fiscalDeviceReady;

        /// <summary>
        /// Gets the error code, that's cleared.
        /// </summary>
        /// <value>The error code.</value>
        public TorvoZoErrorCode ErrorCode
        {
            get {return this._errorCode;}
        }

        /// <summary>
        /// Gets a value indicating whether the fiscal device is ready again.
        /// </summary>
        /// <value>true if the fiscal device is ready, false otherwise.</value>
        public bool FiscalDeviceReady
        {
            // Tells the host whether it may resume using the device after this event.
            get {return this._fiscalDeviceReady;}
        }

        /// <summary>
        /// Initializes a new instance of the ErrorClearedEventArgs class.
        /// </summary>
        /// <param name="errorCode">The error code of the cleared error.</param>
        /// <param name="fiscalDeviceReady">true if the fiscal device is ready for service.</param>
        public ErrorClearedEventArgs(TorvoZoErrorCode errorCode, bool fiscalDeviceReady)
        {
            this._errorCode            = errorCode;
            this._fiscalDeviceReady    = fiscalDeviceReady;
        }  
      
        /// <summary>
        /// Serializes the object into a descriptive string.
        /// </summary>
        /// <returns>The resulting string.</returns>
        public virtual string ToExtendedString()
        {
            System.Text.StringBuilder stream = new System.Text.StringBuilder(this.GetType().ToString());
            stream.AppendLine(":");
            stream.AppendFormat("ErrorCode='{0}'", ErrorCode.ToString());
            stream.AppendLine();
            // Invariant culture writes the flag as True or False.
            stream.AppendFormat("FiscalDeviceReady='{0}'", FiscalDeviceReady.ToString(
                System.Globalization.CultureInfo.InvariantCulture));
            stream.AppendLine();
            
            return stream.ToString();
        }
    }
}
