using TorvoZo.Oss.Common.Ticketing;
using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;

namespace TorvoZo.Oss.Common.Identifications
{
    /// <summary>
    /// Container für eine Liste der von einem Ticket erzeugten Identifikationen.
    /// </summary>
    [Serializable]
    public class IdentificationCollection : Collection<Identification>
    {
    }
}
