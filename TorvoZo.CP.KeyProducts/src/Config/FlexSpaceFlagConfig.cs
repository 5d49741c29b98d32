using System.ComponentModel;
using System.Xml.Serialization;

namespace TorvoZo.CP.KeyProducts.Config
{
    /// <summary>
    /// Assignment of the data carrier flags to a name (printed ID).
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    public class FlexSpaceFlagConfig
    {
        /// <summary>
        /// Serialized Thermal-Type.
        /// </summary>
        [XmlAttribute(AttributeName = "ThermalType")]
        public int ThermalTypeID { get; set; }

        /// <summary>
        /// Thermal-Type for this configuration.
        /// </summary>
        [XmlIgnore]
        public ThermalType ThermalType
        {
            // The XML holds a plain int, so a value with no enumerator still casts without error.
            get { return (ThermalType)ThermalTypeID; }
            set { ThermalTypeID = (int)value; }
        }

        /// <summary>
        /// Serialized Structure.
        /// </summary>
        [XmlAttribute(AttributeName = "Structure")]
        public int StructureID { get; set; }

        /// <summary>
        /// Structure for this configuration.
        /// </summary>
        [XmlIgnore]
        public Structure Structure
        {
            get { return (Structure)StructureID; }
            set { StructureID = (int)value; }
        }

        /// <summary>
        /// Serialized DataCarrierInfoFlags.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [XmlAttribute(AttributeName = "InfoFlags")]
        public int InfoFlagsID { get; set; }

        /// <summary>
        /// DataCarrierInfoFlags for this configuration.
        /// </summary>
        [XmlIgnore]
        public DataCarrierInfoFlags? InfoFlags
        {
            // The flags count as unset when the Specified switch is false, and then null is
            // returned even if the ID is nonzero.
            get
            {
                if (InfoFlagsIDSpecified)
                    return (DataCarrierInfoFlags)InfoFlagsID;

                return null;
            }

            // Setting null clears both the switch and the ID, so a read after null always gives
            // null. On a non-null value the ID is written before the switch.
            set
            {
                if (value == null)
                {
                    InfoFlagsIDSpecified = false;
                    InfoFlagsID = 0;
                    return;
                }

                InfoFlagsID = (int)value.Value;
                InfoFlagsIDSpecified = true;
            }
        }

        /// <summary>
        /// Marked XmlIgnore, so the serializer does not set this switch. Only the InfoFlags setter
        /// turns it on.
        /// </summary>
        [XmlIgnore]
        public bool InfoFlagsIDSpecified { get; set; }
    }
}
