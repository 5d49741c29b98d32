// Written for the build: lets the test project reach the library's internal mask converters.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("TorvoZo.Tests")]
