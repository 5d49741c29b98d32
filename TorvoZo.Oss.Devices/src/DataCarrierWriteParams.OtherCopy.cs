/*
 * Holds per-job write options on top of ProductionParamsBase and renders them as one line of text.
 * The two nullable options use null to mean no override, which ToString prints as "(as
 * configured)"; Eject is a plain bool that defaults to false.
 */
using System;
using System.Text;

namespace TorvoZo.Oss.Devices
{
	[Serializable]
    public class DataCarrierWriteParams : ProductionParamsBase
    {
        private MagneticOption? _magneticWriteOption = null;
        private bool? _verify = null;
        /// <summary>
        /// Not nullable, so it has no configured fallback: unless it is set, ToString reports
        /// False.
        /// </summary>
        private bool _eject = false; 

        public DataCarrierWriteParams() : base()
        {
        }

        /// <summary>
        /// Gets or sets the magnetic write option
        /// </summary>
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

        public bool Eject
        {
            get { return _eject; }
            set { _eject = value; }
        }

        /// <summary>
        /// With MagneticWriteOption unset, Verify set to true and Eject left false, the result is
        /// "DataCarrierWriteParams {MagneticOption=(as configured), Verify=True, Eject=False} ",
        /// including the trailing space.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("DataCarrierWriteParams {");
            sb.Append("MagneticOption=");
            if (_magneticWriteOption.HasValue)
            {
                sb.Append(_magneticWriteOption.ToString());
            }
            else
            {
                sb.Append("(as configured)");
            }
            sb.Append(", Verify=");
            if (_verify.HasValue)
            {
                sb.Append(_verify.ToString());
            }
            else
            {
                sb.Append("(as configured)");
            }
            sb.Append(", Eject=");
            sb.Append(_eject.ToString());
            sb.Append("} ");
            return sb.ToString();
        }
    }
}
