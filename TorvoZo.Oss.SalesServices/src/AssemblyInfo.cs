using System.Runtime.CompilerServices;

// The tests reach the offline queue's file handling (IOfflineDataExtension), which the manager keeps internal.
[assembly: InternalsVisibleTo("TorvoZo.Tests")]
