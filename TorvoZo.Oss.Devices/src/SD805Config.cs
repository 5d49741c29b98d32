/*
 * Configuration for the SD805 ticket reader; the parameterless constructor passes the fixed name
 * "SD805" to the base.
 */
using System;
using System.Xml.Serialization;

namespace TorvoZo.Oss.Devices;

[Serializable]
public class SD805Config : TicketReaderFamilyConfig
{
    public SD805Config() : base("SD805")
    { }

    public SD805Config(string name, string description)
        : base(name, description)
    { }
}
