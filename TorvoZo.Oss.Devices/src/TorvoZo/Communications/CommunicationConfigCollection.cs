using System;
using System.Text;

namespace TorvoZo.Communications
{
    /// <summary>
    /// Configuration Object for a CommunicationConfigs.
    /// </summary>
    [Serializable]
    public class CommunicationConfigCollection : XmlSerializableList<CommunicationConfig>
    {
        /// <summary>
        /// Initializes an empty collection.
        /// </summary>
        public CommunicationConfigCollection()
            : base()
        {}

        /// <summary>
        /// Return a extended string using individual items ToString().
        /// </summary>
        public override string ToExtendedString()
        {
            StringBuilder myCommunicationConfigs = new StringBuilder();

            // The header line is written even when the collection is empty, so an empty collection
            // still produces one line.
            myCommunicationConfigs.Append("Communication Config Collection:\r\n");
            foreach (CommunicationConfig myCommunicationConfig in this)
            {
                // Each item contributes its own ToString text followed by CRLF, so every entry,
                // including the last, ends with a line break.
                myCommunicationConfigs.Append(myCommunicationConfig.ToString());
                myCommunicationConfigs.Append("\r\n");
            }

            return myCommunicationConfigs.ToString();
        }
    }
}
