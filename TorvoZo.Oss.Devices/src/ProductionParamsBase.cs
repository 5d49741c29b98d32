using System;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Base class for all device production parameters
    /// Needed to serialize only some important properties
    /// </summary>
    [Serializable]
    // it is required to declare all derived classes here!
    [System.Xml.Serialization.XmlInclude(typeof(DataCarrierWriteParams))]
    [System.Xml.Serialization.XmlInclude(typeof(TicketEjectParams))]
    [System.Xml.Serialization.XmlInclude(typeof(TicketEraseParams))]
    [System.Xml.Serialization.XmlInclude(typeof(TicketPrintParams))]
    [System.Xml.Serialization.XmlInclude(typeof(TicketFeedParams))]
    [System.Xml.Serialization.XmlInclude(typeof(DataCarrierReadParams))]
    [System.Xml.Serialization.XmlInclude(typeof(ProductionParams))]
    public abstract class ProductionParamsBase
    {
        /// <summary>
        /// Protected, so only derived types can construct it. XmlSerializer needs each derived
        /// class listed in an XmlInclude above, or serializing it through this base type fails.
        /// </summary>
        protected ProductionParamsBase()
        {          
        }         
    }
}
