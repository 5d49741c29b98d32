using System.ComponentModel;
using System.Xml.Serialization;

namespace TorvoZo.CP.KeyProducts
{
    /// <summary>
    /// Supported Iso15693 commands.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    public class Iso15693SupportedCommands
    {
        /// <summary>
        /// Internal constructors keep creation inside the library; XmlSerializer builds instances
        /// while reading SupportedCommands.
        /// </summary>
        internal Iso15693SupportedCommands()
        {
        }

        /// <summary>
        /// Copies the four flags by value; a null commands argument throws NullReferenceException.
        /// </summary>
        internal Iso15693SupportedCommands(Iso15693SupportedCommands commands)
        {
            SupportsReadSingleBlock = commands.SupportsReadSingleBlock;
            SupportsReadMultipleBlocks = commands.SupportsReadMultipleBlocks;
            SupportsWriteSingleBlock = commands.SupportsWriteSingleBlock;
            SupportsWriteMultipleBlocks = commands.SupportsWriteMultipleBlocks;
        }

        /// <summary>
        /// Chip supports the "Read single block" command.
        /// </summary>
        [XmlElement(ElementName = "ReadSingleBlock")]
        public bool SupportsReadSingleBlock { get; set; }

        /// <summary>
        /// Chip supports the "Read multiple blocks" command.
        /// </summary>
        [XmlElement(ElementName = "ReadMultipleBlocks")]
        public bool SupportsReadMultipleBlocks { get; set; }

        /// <summary>
        /// Chip supports the "Write single block" command.
        /// </summary>
        [XmlElement(ElementName = "WriteSingleBlock")]
        public bool SupportsWriteSingleBlock { get; set; }

        /// <summary>
        /// Chip supports the "Write multiple blocks" command.
        /// </summary>
        [XmlElement(ElementName = "WriteMultipleBlocks")]
        public bool SupportsWriteMultipleBlocks { get; set; }
    }
}
