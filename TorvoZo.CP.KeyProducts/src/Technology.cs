using System.Xml.Serialization;

namespace TorvoZo.CP.KeyProducts
{
    /// <summary>
    /// technology
    /// </summary>
    public class Technology
    {
        /// <summary>
        /// Initializes an instance of technology to default
        /// </summary>
        public Technology()
        {
            // Undefined is written explicitly, so the default does not depend on which enum member
            // has the value zero.
            Code = DataCarrierTechnology.Undefined;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Technology"/> class.
        /// </summary>
        /// <param name="code">The DataCarrierTechnology type to initialize with.</param>
        public Technology(DataCarrierTechnology code) : this()
        {
            // The int overload casts without a range check; an unknown value prints as its number
            // in Name.
            Code = code;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Technology"/> class.
        /// </summary>
        /// <param name="code">The code.</param>
        public Technology(int code) :
                this((DataCarrierTechnology)code)
        {
        }

        /// <summary>
        /// copy constructor
        /// </summary>
        /// <param name="tech"> Technology to be copied</param>
        public Technology(Technology tech)
        {
            // A null tech throws NullReferenceException, unlike the null-tolerant manufacturer
            // copy constructors.
            Code = tech.Code;
        }


        /// <summary>
        /// technology code
        /// </summary>
        [XmlIgnore]
        public DataCarrierTechnology Code { get; set; }

        /// <summary>
        /// Technology name
        /// </summary>
        [XmlAttribute(AttributeName="Name")]
        public string Name => EnumFullStrings.ToFullString(Code);
    }
}
