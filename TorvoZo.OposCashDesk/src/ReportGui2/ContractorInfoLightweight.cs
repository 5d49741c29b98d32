/*
 * Pairs a Guid identifier with a display name; both can be read and changed after construction,
 * and neither value is checked.
 */
using System;

namespace TorvoZo.OposCashDesk.ReportGui2
{
    public class ContractorInfoLightweight
    {
        private Guid _id;
        private string _displayName;

        public Guid Id { get => _id; set => _id = value; }
        public string DisplayName { get => _displayName; set => _displayName = value; }

        public ContractorInfoLightweight(Guid id, string displayName)
        {
            _id = id;
            _displayName = displayName;
        }
    }
}
