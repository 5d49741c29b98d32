using System;

namespace TorvoZo.FiscalDevices
{
    /// <summary>
    /// Holds information about an occurred error.
    /// </summary>
    [Serializable]
    public class ErrorOccurredEventArgs : ErrorClearedEventArgs
    {
        private string _errorMessage;

        /// <summary>
        /// Gets a short error message.
        /// </summary>
        /// <value>The error message.</value>
        public string ErrorMessage
        {
            // A null message reads as empty, so consumers need no null check.
            get {return this._errorMessage ?? string.Empty;}
        }

        /// <summary>
        /// Initializes a new instance of the ErrorOccurredEventArgs class.
        /// </summary>
        /// <param name="errorMessage">A short error message.</param>
        /// <param name="errorCode">The error code of the occurred error.</param>
        /// <param name="fiscalDeviceReady">true if the fiscal device is ready for service.</param>
        public ErrorOccurredEventArgs(string errorMessage, TorvoZoErrorCode errorCode, bool fiscalDeviceReady)
            : base(errorCode, fiscalDeviceReady)
        {
            this._errorMessage = errorMessage;
        }  
      
        /// <summary>
        /// Serializes the object into a descriptive string.
        /// </summary>
        /// <returns>The resulting string.</returns>
        public override string ToExtendedString()
        {
            System.Text.StringBuilder stream = new System.Text.StringBuilder(this.GetType().ToString());
            stream.AppendLine(":");
            stream.AppendFormat("ErrorCode='{0}'", this.ErrorCode.ToString());
            stream.AppendLine();
            stream.AppendFormat("ErrorMessage='{0}'", ErrorMessage);
            stream.AppendLine();
            stream.AppendFormat("FiscalDeviceReady='{0}'", FiscalDeviceReady.ToString(
                System.Globalization.CultureInfo.InvariantCulture));
            stream.AppendLine();
            
            return stream.ToString();
        }
    }
}
