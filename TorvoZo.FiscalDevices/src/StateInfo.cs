/*
 * Snapshot of a device's state as returned by IFiscalDevice.DeviceState: a ready flag, an error
 * code and a description. All three are set once in the constructor and exposed read-only, and
 * Description reads null as empty. ToExtendedString prints the three values one per line.
 */
using System;
using System.Text;
using System.Globalization;

namespace TorvoZo.FiscalDevices
{
    [Serializable]
    public class StateInfo
    {
        #region private fields ....................................................................

        private bool _fiscalDeviceReady;
        private string _description;
        private TorvoZoErrorCode _errorCode;

        #endregion

        #region public properties .................................................................

        public bool FiscalDeviceReady
        {
            get { return _fiscalDeviceReady; }
        }

        public string Description
        {
            get { return _description ?? string.Empty; }
        }

        public TorvoZoErrorCode ErrorCode
        {
            get { return _errorCode; }
        }

        #endregion

        #region Constructors .....................................................................

        /// <summary>
        /// The ready flag and the error code are stored independently, so the constructor does not
        /// force ErrorCode to Ok when fiscalDeviceReady is true.
        /// </summary>
        public StateInfo(
            bool fiscalDeviceReady,
            TorvoZoErrorCode errorCode,
            string description)
        {
            _fiscalDeviceReady = fiscalDeviceReady;
            _errorCode = errorCode;
            _description = description;
        }
        #endregion

        public string ToExtendedString()
        {
            StringBuilder sb = new StringBuilder(GetType().ToString());
            sb.AppendLine(":");
            sb.AppendFormat("FiscalDeviceReady='{0}'", FiscalDeviceReady.ToString(CultureInfo.InvariantCulture)); sb.AppendLine();
            sb.AppendFormat("ErrorCode='{0}'", ErrorCode.ToString()); sb.AppendLine();
            sb.AppendFormat("Description='{0}'", Description); sb.AppendLine();
            return sb.ToString();
        }

    }
}
