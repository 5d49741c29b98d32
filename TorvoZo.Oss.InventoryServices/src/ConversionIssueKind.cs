namespace TorvoZo.Oss.InventoryServices
{
    /// <summary>
    /// What went wrong with an item of a catalog conversion.
    /// </summary>
    public enum ConversionIssueKind
    {
        /// <summary>The conversion of the item threw.</summary>
        Failed,
        /// <summary>The item refers to an id that is not in the catalog.</summary>
        UnresolvedReference,
        /// <summary>The item refers to an item whose conversion failed.</summary>
        ReferenceToFailed,
        /// <summary>The item is part of a cycle of references.</summary>
        CircularReferences
    }
}
