/*
 * Holds the options sent with a write-card command: an optional magnetic write option, an optional
 * verify flag and an eject flag. The two nullable settings stay null until a caller sets them, and
 * ToString prints null as "(as configured)", so a null value leaves the choice to the device
 * configuration. The class derives from ProductionParamsBase, whose XmlInclude list names it so
 * the XML serializer can handle it through the base type.
 */
#region usings

using System;
using System.Text;

#endregion


namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// This class handles parameters during sending writecard commands
    /// </summary>
    [Serializable]
    public class DataCarrierWriteParams
        : ProductionParamsBase
    {
        #region private Members

        private bool _eject;

        /// <summary>
        /// Null means no magnetic option was chosen for this command.
        /// </summary>
        private MagneticOption? _magneticWriteOption = null;

        /// <summary>
        /// Null means no verify choice was made; true or false overrides the configured behaviour.
        /// </summary>
        private bool? _verify = null;

        #endregion

        #region ctors

        public DataCarrierWriteParams()
        {
        }
        #endregion

        #region public Properties

        public MagneticOption? MagneticWriteOption
        {
            get { return _magneticWriteOption; }
            set { _magneticWriteOption = value; }
        }

        public bool? Verify
        {
            get { return _verify; }
            set { _verify = value; }
        }

        /// <summary>
        /// determines if the data carrier should be ejected from the shaft after writing
        /// </summary>
        public bool Eject
        {
            get { return _eject; }
            set { _eject = value; }
        }
        #endregion

        #region public Methods

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("DataCarrierWriteParams {");

            sb.Append("MagneticOption=");
            // A set nullable prints its inner value, so a Verify of true appears as "Verify=True".
            if (_magneticWriteOption.HasValue)
                sb.Append(_magneticWriteOption.ToString());
            else
                sb.Append("(as configured)");

            sb.Append(", Verify=");
            if (_verify.HasValue)
                sb.Append(_verify.ToString());
            else
                sb.Append("(as configured)");

            sb.Append(", Eject=");
            sb.Append(_eject.ToString());

            sb.Append("} ");

            return sb.ToString();
        }

        #endregion             
    }
}
