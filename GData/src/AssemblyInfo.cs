using System.Runtime.CompilerServices;

// The client management keeps its tables in the company database and uses its connection.
[assembly: InternalsVisibleTo("GGCLient")]
