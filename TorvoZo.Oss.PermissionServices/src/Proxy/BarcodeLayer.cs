using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml;
using System.Xml.Serialization;

namespace TorvoZo.Oss.PermissionServices.Proxy
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/datacarrierdata")]
    public class BarcodeLayer : Layer {
        
        private BarcodeBlock[] blocksField;

        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public BarcodeBlock[] Blocks {
            get {
                return this.blocksField;
            }
            set {
                this.blocksField = value;
            }
        }

        public BarcodeLayer()
        {
        }

        public BarcodeLayer(DataCarriers.BarcodeLayer sdBarcodeLayer)
            : base((LayerActionEnum) Enum.Parse(typeof (LayerActionEnum), sdBarcodeLayer.LayerAction.ToString()))
        {
            Blocks = new BarcodeBlock[] {new BarcodeBlock(sdBarcodeLayer)};
        }
    }
}
