namespace TorvoZo.Oss.SalesServices.FiscalDevices
{
    /// <summary>
    /// FiscalDeviceConfigurationEx adds additional information to the FiscalDeviceConfiguration.
    /// </summary>
    public class FiscalDeviceConfigurationEx : TorvoZo.FiscalDevices.FiscalDeviceConfiguration
    {
        #region fields

        /// <summary>
        /// A name for the cash desk.
        /// </summary>
        private string _cashDeskName;

        /// <summary>
        /// The name of the POS user.
        /// </summary>
        private string _userName;

        #endregion

        #region construction

        /// <summary>
        /// Initializes a new instance of the <see cref="FiscalDeviceConfigurationEx"/> class.
        /// </summary>
        /// <param name="fdc">The base FiscalDeviceConfiguration.</param>
        /// <param name="cashDeskName">Name of the cash desk.</param>
        /// <param name="userName">Name of the user, currently logged in.</param>
        public FiscalDeviceConfigurationEx(TorvoZo.FiscalDevices.FiscalDeviceConfiguration fdc,
                                           string cashDeskName,
                                           string userName) : base(fdc.DeviceName,
                                                                    fdc.DeviceId,
                                                                    fdc.DeviceType,
                                                                    fdc.LocationName,
                                                                    fdc.LocationId,
                                                                    fdc.CommunicationChannel,
                                                                    fdc.Currency,
                                                                    fdc.Contractor)
        {
            // The base configuration is copied field by field into the base constructor, so fdc
            // must not be null. Later changes to fdc do not affect this instance.
            _cashDeskName = cashDeskName;
            _userName = userName;
        }


        #endregion

        #region properties

        /// <summary>
        /// A name for the cash desk.
        /// </summary>
        public string CashDeskName
        {
            get { return _cashDeskName; }
            set { _cashDeskName = value; }
        }

        /// <summary>
        /// The name of the POS user.
        /// </summary>
        public string UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }
        #endregion
    }
}
