namespace TorvoZo.Oss.SalesServices.FiscalDevices
{
    using System;

    /// <summary>
    /// Carries whether the fiscal device is ready, plus an optional error code and description. The
    /// object cannot be changed after construction.
    /// </summary>
    public class FiscalDeviceStateInfo
    {
        #region fields

        /// <summary>
        /// Describes a problem.
        /// </summary>
        private string _description;

        /// <summary>
        /// Declarates the type of problem.
        /// </summary>
        private FiscalDeviceErrorCode _errorCode;

        /// <summary>
        /// Flag to declare that the device is ready.
        /// </summary>
        private bool _fiscalDeviceReady;

        #endregion

        #region Construction

        /// <summary>
        /// Initializes a new instance of the FiscalDeviceStateInfo class.
        /// </summary>
        /// <param name="deviceReady">flag to declare if the device is ready or not.</param>
        public FiscalDeviceStateInfo(bool deviceReady)
        {
            // With this constructor the error code keeps its default enum value and the
            // description stays null.
            _fiscalDeviceReady = deviceReady;
        }

        /// <summary>
        /// Initializes a new instance of the FiscalDeviceStateInfo class.
        /// </summary>
        /// <param name="deviceReady">flag to declare if the device is ready or not.</param>
        /// <param name="errorCode">Kind of problem, declared as enumeration FiscalDeviceErrorCode.</param>
        /// <param name="description">Details to the type of problem.</param>
        public FiscalDeviceStateInfo(bool deviceReady, FiscalDeviceErrorCode errorCode, string description)
            : this (deviceReady)
        {
            _errorCode = errorCode;
            _description = description;
        }

        /// <summary>
        /// Initializes a new instance of the FiscalDeviceStateInfo class.
        /// </summary>
        /// <param name="stateInfo">instance of TorvoZo.FiscalDevices.StateInfo</param>
        internal FiscalDeviceStateInfo(TorvoZo.FiscalDevices.StateInfo stateInfo)
        {
            _fiscalDeviceReady = stateInfo.FiscalDeviceReady;            
            // The error code is mapped by member name, so every name in the driver's enum must
            // also exist in FiscalDeviceErrorCode; otherwise Enum.Parse throws.
            _errorCode = (FiscalDeviceErrorCode)Enum.Parse(typeof(FiscalDeviceErrorCode), stateInfo.ErrorCode.ToString());
            _description = stateInfo.Description;
        }



        #endregion Construction

        #region properties

        /// <summary>
        /// Describes a problem
        /// </summary>
        public string Description
        {
            get { return _description; }
        }

        /// <summary>
        /// Declarates the type of problem
        /// </summary>
        public FiscalDeviceErrorCode ErrorCode
        {
            get { return _errorCode; }
        }

        /// <summary>
        /// Flag to declare, that the device is ready
        /// </summary>
        public bool FiscalDeviceReady
        {
            get { return _fiscalDeviceReady; }
        }

        #endregion properties
    }
}
