using System.Runtime.CompilerServices;

// The tests reach the receipt production, which the cash desk keeps internal.
[assembly: InternalsVisibleTo("TorvoZo.Tests")]
