using System;
using System.Collections.Generic;
using TorvoZo.Oss.TicketProduction;
using TorvoZo.Oss.Orders;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// This class is used to create "send attributes to contractor" calls
    /// deferred until the device will be online.
    /// </summary>
    [Serializable]
    public class SendAttributesToContractorOfflineDataEntry : OfflineDataEntry
    {
        public Guid ContractorId { get; private set; }

        /// <summary>
        /// The constructor always replaces this default list with the argument, and null is
        /// rejected there.
        /// </summary>
        public List<AttributeKeyValue> AttributeKeyValues { get; private set; } = new List<AttributeKeyValue>();
        
        public string EntityName { get; private set; }

        /// <summary>
        /// EntityId has an internal setter, so it can be corrected within the assembly after
        /// queuing, for example to a server id.
        /// </summary>
        public string EntityId { get; internal set; }


        /// <exception cref="ArgumentNullException">Thrown when attributeKeyValues is null.</exception>
        public SendAttributesToContractorOfflineDataEntry(Guid contractorId, 
            List<AttributeKeyValue> attributeKeyValues, string entityName, string entityId)
        {
            // Only the attribute list is checked; the entity name and entity id may be null.
            if (attributeKeyValues == null)
            {
                throw new ArgumentNullException("attributeKeyValues");
            }

            this.ContractorId = contractorId;
            this.AttributeKeyValues = attributeKeyValues;
            this.EntityName = entityName;
            this.EntityId = entityId;
        }
    }
}
