/*
 * Holds three short-name strings that identify a client; each is freely settable and unvalidated,
 * so any may be null.
 */
namespace TorvoZo.Oss.ExecutionStatus
{
    using System;

    [Serializable]
    public class ClientContext
    {
        public String SalesChannelShortName
        {
            get; set;
        }
        public String CatalogShortName
        {
            get; set;
        }
        public String ContractorShortName
        {
            get; set;
        }
    }
}
