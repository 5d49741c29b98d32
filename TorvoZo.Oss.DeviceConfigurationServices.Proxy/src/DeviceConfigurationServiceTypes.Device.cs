// Members of the device connection data, device software and trace configuration responses, which the
// generated types hold without members; the facade (DeviceConfigurationService) reads them.
namespace TorvoZo.Oss.DeviceConfigurationServices.Proxy
{
    public partial class GetDeviceConnectionDataResponse {

        /// <summary>
        /// The Order values fix the sequence in which XmlSerializer writes and expects these
        /// elements. Once one member of a class uses Order, all of its serialized members must use
        /// it, so any new member here needs a number too.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string DtaServerUri { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string DcmServerUri { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string UpdateServerUri { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string VaServerUri { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string WebHelpServerUri { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string XmppServerConnection { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string XmppServer { get; set; }

        /// <summary>
        /// A value type: when the element is absent the property stays 0, and the facade passes
        /// that on as the port.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public int XmppServerPort { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string XmppPubSubService { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string XmppClientPubSubNode { get; set; }

        /// <summary>Given for an autonomous sales device (ticket machine): the credentials it logs on with.</summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string TenantName { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string WorkingClientName { get; set; }

        /// <summary>
        /// When this is non-empty the facade builds autonomous sales device data; otherwise
        /// TenantName, WorkingClientName and Password are not used.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string UserName { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public string Password { get; set; }
    }

    public partial class GetDeviceSoftwareResponse {

        /// <summary>
        /// The element name makes each file a repeated SoftwareFile element directly inside the
        /// response, with no wrapping array element; with no such elements the array stays null,
        /// which the facade treats as empty.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("SoftwareFile", Order=0)]
        public SoftwareFile[] SoftwareFiles { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public partial class SoftwareFile {

        /// <summary>
        /// The facade turns this into a Uri, so it must hold an absolute URI.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string DownloadUri { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string FileName { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string FileVersion { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string ComponentName { get; set; }

        /// <summary>
        /// Parsed as a Guid by the facade when non-empty.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string LastDeploymentJobId { get; set; }
    }

    public partial class GetTraceConfigResponse {

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public uint MaxNumberOfArchivedTraceFiles { get; set; }

        /// <summary>
        /// Not serialized itself. XmlSerializer sets it true when MaxNumberOfArchivedTraceFiles is
        /// present, which is how the facade tells an absent limit from 0.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxNumberOfArchivedTraceFilesSpecified { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public uint MaxTraceFileSizeInKB { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MaxTraceFileSizeInKBSpecified { get; set; }

        /// <summary>
        /// Repeated TraceEntry elements with no wrapper, in the same way as SoftwareFiles.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("TraceEntry", Order=2)]
        public TraceEntry[] TraceEntries { get; set; }
    }

    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/device/v23/device")]
    public partial class TraceEntry {

        /// <summary>The name of a <see cref="System.Diagnostics.TraceLevel"/>; none: the group's level is not set.</summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Level { get; set; }

        /// <summary>
        /// Passed to Common.TraceEntry as the group name without any check.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Group { get; set; }
    }
}
