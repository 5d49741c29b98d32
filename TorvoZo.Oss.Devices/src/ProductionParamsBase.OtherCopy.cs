/*
 * Common base for the production parameter classes; the XmlInclude list lets XmlSerializer write
 * and read any of the seven listed subclasses through a ProductionParamsBase reference.
 */
using System;
using System.Xml.Serialization;

namespace TorvoZo.Oss.Devices
{
    [Serializable]
    [XmlInclude(typeof(ProductionParams))]
    [XmlInclude(typeof(TicketFeedParams))]
    [XmlInclude(typeof(TicketPrintParams))]
    [XmlInclude(typeof(TicketEjectParams))]
    [XmlInclude(typeof(TicketEraseParams))]
    [XmlInclude(typeof(DataCarrierReadParams))]
    [XmlInclude(typeof(DataCarrierWriteParams))]
    public abstract class ProductionParamsBase
    {
        protected ProductionParamsBase()
        {
        }
    }
}
