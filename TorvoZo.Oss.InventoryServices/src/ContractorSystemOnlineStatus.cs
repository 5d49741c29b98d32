/*
 * Records whether a contractor's system is online, fixed at construction, plus separate
 * per-access-location flags added afterwards.
 */
using System;
using System.Collections.Generic;

namespace TorvoZo.Oss.InventoryServices
{
    public class ContractorSystemOnlineStatus
    {
        public ContractorSystemOnlineStatus(bool contractorSystemOnlineFlag)
        {
            _contractorSystemOnlineFlag = contractorSystemOnlineFlag;
        }

        public bool ContractorSystemOnlineFlag => _contractorSystemOnlineFlag;

        private bool _contractorSystemOnlineFlag;
        private IDictionary<Guid, bool> _accessLocationsOnlineStatus = new Dictionary<Guid, bool>();

        public void AddAccessLocationOnlineStatus(Guid accessLocationId, bool status)
        {
            // Dictionary.Add throws ArgumentException if the same location id is added twice.
            _accessLocationsOnlineStatus.Add(accessLocationId, status);
        }

        public bool IsOnline(Guid accessLocation)
        {
            // The indexer throws KeyNotFoundException for an id never added; no default is
            // assumed.
            return _accessLocationsOnlineStatus[accessLocation];
        }
    }
}
