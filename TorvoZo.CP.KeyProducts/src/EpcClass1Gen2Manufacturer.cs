using System;
using System.Xml.Serialization;

namespace TorvoZo.CP.KeyProducts
{
    /// <summary>
    /// EPC Class1 Gen2 manufacturer
    /// </summary>
    [Serializable]
    public class EpcClass1Gen2Manufacturer : ChipManufacturer
    {
        /// <summary>
        /// Initializes an instance of manufacturer
        /// </summary>
        public EpcClass1Gen2Manufacturer()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EpcClass1Gen2Manufacturer"/> class.
        /// </summary>
        /// <param name="code">The EpcClass1Gen2ManufacturerEnum type to initialize with.</param>
        public EpcClass1Gen2Manufacturer(EpcClass1Gen2ManufacturerEnum code) : this()
        {
            // The byte overload casts straight to the enum, so a code with no defined member is
            // kept as a raw number and shows up as that number in Name.
            EpcClass1Gen2Code = code;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EpcClass1Gen2Manufacturer"/> class.
        /// </summary>
        /// <param name="code">The code.</param>
        public EpcClass1Gen2Manufacturer(byte code):
                this((EpcClass1Gen2ManufacturerEnum)code)
        {
        }

        /// <summary>
        /// copy constructor
        /// </summary>
        /// <param name="mfct"> EpcClass1Gen2ManufacturerCode to be copied</param>
        public EpcClass1Gen2Manufacturer(EpcClass1Gen2Manufacturer mfct)
        {
            // A null source leaves EpcClass1Gen2Code at its default value rather than throwing.
            if (mfct != null)
            {
                EpcClass1Gen2Code = mfct.EpcClass1Gen2Code;
            }
        }


        /// <summary>
        /// EpcClass1Gen2 code
        /// </summary>
        [XmlIgnore]
        public EpcClass1Gen2ManufacturerEnum EpcClass1Gen2Code { get; set; }


        /// <summary>
        /// Manufacturer name
        /// </summary>
        [XmlIgnore]
        public override string Name => EnumFullStrings.ToFullString(EpcClass1Gen2Code);

    }
}
