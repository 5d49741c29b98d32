/*
 * Holds three strings describing a device type, Type, SubType and Ski370EquivalentType, each
 * starting empty, with null rejected by every setter.
 */
using System;

namespace TorvoZo.Oss.Devices
{
    [Serializable]
    public class DeviceTypeInformation
    {
        private string _type = String.Empty;
        private string _subType = string.Empty;
        private string _ski370EquivalentType = string.Empty;

        public DeviceTypeInformation()
        {
        }

        /// <summary>
        /// Assigns directly and does not apply the setters' null checks, so nulls passed here are
        /// stored.
        /// </summary>
        public DeviceTypeInformation(string type, string subType, string ski370EquivalentType)
        {
            _type = type;
            _subType = subType;
            _ski370EquivalentType = ski370EquivalentType;
        }

        /// <summary>
        /// Throws ArgumentNullException on null; an empty string is accepted. SubType and
        /// Ski370EquivalentType follow the same rule.
        /// </summary>
        public string Type
        {
            get
            {
                return (_type);
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(nameof(value));
                }
                _type = value;
            }
        }

        public string SubType
        {
            get
            {
                return (_subType);
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(nameof(value));
                }
                _subType = value;
            }
        }

        public string Ski370EquivalentType
        {
            get
            {
                return (_ski370EquivalentType);
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException(nameof(value));
                }
                _ski370EquivalentType = value;
            }
        }

        /// <summary>
        /// Joins the three values with " / ". For example, "A", "B" and "C" give
        /// "DeviceTypeInformation {A / B / C}". A null field shows as nothing between the
        /// separators, because string concatenation treats null as empty.
        /// </summary>
        public override string ToString()
        {
            return ("DeviceTypeInformation {" + _type + " / " + _subType + " / " + _ski370EquivalentType + "}");
        }
    }
}
