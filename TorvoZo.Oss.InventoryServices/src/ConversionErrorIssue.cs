/*
 * Describes the single error a ConversionItem can carry: a thrown exception, an id that resolved
 * to nothing of the expected type, or another issue kind that names a referenced id. Each
 * constructor fixes the Kind and fills only the fields that kind uses; the other fields stay null.
 */
using TorvoZo.Oss.InventoryServices;
using System;

namespace TorvoZo.Oss.InventoryServices
{
    public class ConversionErrorIssue
    {
        private Exception exception;
        private ConversionIssueKind kind;
        private string referencedItemId;
        private Type referencedItem;
        private ConversionItem item;

        public ConversionErrorIssue(Exception exception,ConversionItem item)
        {
            this.item = item;
            this.exception = exception;
            kind = ConversionIssueKind.Failed;
        }

        /// <summary>
        /// Used when a referenced id could not be resolved. The expected type is kept so the report
        /// can print it beside the id.
        /// </summary>
        public ConversionErrorIssue(string referencedItemId,Type referencedItem,ConversionItem item)
        {
            this.item = item;
            this.kind = ConversionIssueKind.UnresolvedReference;
            this.referencedItemId=referencedItemId;
            this.referencedItem = referencedItem;
        }

        public ConversionErrorIssue(ConversionIssueKind kind,string referencedItemId,ConversionItem item)
        {
            this.item = item;
            this.kind = kind;
            this.referencedItemId = referencedItemId;
        }

        public ConversionIssueKind Kind
        {
            get { return kind; }
        }

        /// <summary>
        /// Drops a trailing "TM" from the stored id, so "A17TM" reads as "A17". Ids without that
        /// suffix come back unchanged.
        /// </summary>
        public string ReferencedItemId
        {
            get
            {
                if (referencedItemId.EndsWith("TM"))
                {
                    return referencedItemId.Substring(0, referencedItemId.Length - 2);
                }
                return referencedItemId;
            }
        }

        public Type ReferencedType
        {
            get { return referencedItem; }
        }

        public ConversionItem Item
        {
            get { return item; }
        }

        public Exception Exception
        { 
            get { return exception; }
        }
    }
}
