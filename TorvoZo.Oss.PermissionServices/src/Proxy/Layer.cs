#pragma warning disable 1591

namespace TorvoZo.Oss.PermissionServices.Proxy {
    using System;
    using System.Xml.Serialization;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/datacarrierdata")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BarcodeLayer))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RFCardLayer))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MagnetLayer))]
    public abstract class Layer {

        private LayerActionEnum layerActionField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public LayerActionEnum LayerAction {
            get {
                return this.layerActionField;
            }
            set {
                this.layerActionField = value;
            }
        }

        public Layer()
        {
        }

        public Layer(LayerActionEnum layerAction)
        {
            LayerAction = layerAction;
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/datacarrierdata")]
    public class MagnetLayer : Layer {
        private MagnetTrack[] tracksField;

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public MagnetTrack[] Tracks {
            get {
                return this.tracksField;
            }
            set {
                this.tracksField = value;
            }
        }

        public MagnetLayer()
        {
        }

        public MagnetLayer(TorvoZo.Oss.DataCarriers.MagnetLayer sdMagnetLayer):
            base((LayerActionEnum)Enum.Parse(typeof(LayerActionEnum), ((TorvoZo.Oss.DataCarriers.Layer)sdMagnetLayer).LayerAction.ToString(), true))
        {
            Tracks = new MagnetTrack[1];
            MagnetTrack track = new MagnetTrack
            {
                CodingType = TorvoZo.Oss.PermissionServices.Proxy.MagnetCodingTypeHelper.Convert(sdMagnetLayer.CodingType),
                TrackNumber = unchecked((ulong)sdMagnetLayer.TrackNumber),
                TrackDensity = unchecked((ulong)sdMagnetLayer.BitDensity),
                TrackDensitySpecified = true,
                Data = sdMagnetLayer.GetData()
            };

            Tracks[0] = track;
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/datacarrierdata")]
    public class MagnetTrack {

        private ulong codingTypeField;

        private ulong trackNumberField;

        private ulong trackDensityField;

        private bool trackDensityFieldSpecified;

        private byte[] dataField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ulong CodingType {
            get {
                return this.codingTypeField;
            }
            set {
                this.codingTypeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public ulong TrackNumber {
            get {
                return this.trackNumberField;
            }
            set {
                this.trackNumberField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public ulong TrackDensity {
            get {
                return this.trackDensityField;
            }
            set {
                this.trackDensityField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TrackDensitySpecified {
            get {
                return this.trackDensityFieldSpecified;
            }
            set {
                this.trackDensityFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", Order=3)]
        public byte[] Data {
            get {
                return this.dataField;
            }
            set {
                this.dataField = value;
            }
        }

        public MagnetTrack()
        {
        }
    }
}

#pragma warning restore 1591
