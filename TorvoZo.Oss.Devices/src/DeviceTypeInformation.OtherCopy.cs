/*
 * Holds three device type strings, each starting as empty, in a serializable form. The property
 * setters throw ArgumentNullException on null. ToString joins the values, so Type "A", SubType
 * "B", Ski370EquivalentType "C" gives "DeviceTypeInformation {A / B / C}".
 */
using System;

namespace TorvoZo.Oss.Devices
{
    [Serializable()]
    public class DeviceTypeInformation
    {
        private string _type = String.Empty;
        public string Type
        {
            get { return _type; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                _type = value;
            }
        }

        private string _subType = String.Empty;
        public string SubType
        {
            get { return _subType; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                _subType = value;
            }
        }

        private string _ski370EquivalentType = String.Empty;
        public string Ski370EquivalentType
        {
            get { return _ski370EquivalentType; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }
                _ski370EquivalentType = value;
            }
        }

        public DeviceTypeInformation()
        {
        }

        /// <summary>
        /// Writes the fields directly, so the setters' null checks do not run here. A null argument
        /// is stored as is, and ToString renders it as empty text.
        /// </summary>
        public DeviceTypeInformation(string type, string subType, string ski370EquivalentType)
        {
            _type = type;
            _subType = subType;
            _ski370EquivalentType = ski370EquivalentType;
        }

        public override string ToString()
        {
            return "DeviceTypeInformation {" + _type + " / " + _subType + " / " + _ski370EquivalentType + "}";
        }
    }
}
