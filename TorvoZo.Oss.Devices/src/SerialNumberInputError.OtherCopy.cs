namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Zero means success, so a default value reports None. MissingData refers to constructor
    /// input, while the others judge the number itself, with WrongLuhn as the check digit test.
    /// </summary>
    public enum SerialNumberInputError
    {
        /// <summary>
        /// Indicates no error.
        /// </summary>
        None = 0,

        /// <summary>
        /// At least one of the mandatory parameters was not passed to the constructor.
        /// </summary>
        MissingData = 1,

        /// <summary>
        /// The serial number is not a valid input according to the parameters.
        /// </summary>
        InvalidSerialNumber = 2,

        /// <summary>
        /// The serial number range usage is exceeded.
        /// </summary>
        SerialNumberRangeExceeded = 3,

        /// <summary>
        /// The number is no valid input according to Luhn formula.
        /// </summary>
        WrongLuhn = 4,
    }
}
