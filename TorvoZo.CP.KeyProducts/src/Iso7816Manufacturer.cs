using System;
using System.Xml.Serialization;

namespace TorvoZo.CP.KeyProducts
{
    /// <summary>
    /// Iso7816 manufacturer
    /// </summary>
    [Serializable]
    public class Iso7816Manufacturer: ChipManufacturer
    {
        /// <summary>
        /// Initializes an instance of manufacturer
        /// </summary>
        public Iso7816Manufacturer()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Iso7816Manufacturer"/> class.
        /// </summary>
        /// <param name="code">The Iso7816ManufacturerEnum type to initialize with.</param>
        public Iso7816Manufacturer(Iso7816ManufacturerEnum code) : this()
        {
            // The byte overload casts directly, so an undefined code stays a raw number and Name
            // shows it as digits.
            Iso7816Code = code;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Iso7816Manufacturer"/> class.
        /// </summary>
        /// <param name="code">The code.</param>
        public Iso7816Manufacturer(byte code): 
                this((Iso7816ManufacturerEnum)code)
        {
        }
        
        /// <summary>
        /// copy constructor
        /// </summary>
        /// <param name="mfct"> Iso7816ManufacturerCode to be copied</param>
        public Iso7816Manufacturer(Iso7816Manufacturer mfct)
        {
            // A null source leaves Iso7816Code at its default value instead of throwing.
            if (mfct != null)
            {
                Iso7816Code = mfct.Iso7816Code;
            }
        }


        /// <summary>
        /// Iso7816 code
        /// </summary>
        [XmlIgnore]
        public Iso7816ManufacturerEnum Iso7816Code { get; set; }


        /// <summary>
        /// Manufacturer name
        /// </summary>
        [XmlIgnore]
        public override string Name => EnumFullStrings.ToFullString(Iso7816Code);

    }
}
