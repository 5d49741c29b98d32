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
    public class BarcodeBlock {
        
        private BarcodeSymbologyEnum barcodeSymbologyField;
        
        private ulong xPositionField;
        
        private ulong yPositionField;
        
        private ulong heightField;

        private bool heightFieldSpecified;

        private BarcodeDirectionEnum directionField;

        private bool directionFieldSpecified;

        private TicketSideEnum sideField;

        private bool sideFieldSpecified;

        private byte[] dataField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public BarcodeSymbologyEnum BarcodeSymbology {
            get {
                return this.barcodeSymbologyField;
            }
            set {
                this.barcodeSymbologyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public ulong XPosition {
            get {
                return this.xPositionField;
            }
            set {
                this.xPositionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public ulong YPosition {
            get {
                return this.yPositionField;
            }
            set {
                this.yPositionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public ulong Height {
            get {
                return this.heightField;
            }
            set {
                this.heightField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool HeightSpecified {
            get {
                return this.heightFieldSpecified;
            }
            set {
                this.heightFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public BarcodeDirectionEnum Direction {
            get {
                return this.directionField;
            }
            set {
                this.directionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DirectionSpecified {
            get {
                return this.directionFieldSpecified;
            }
            set {
                this.directionFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public TicketSideEnum Side {
            get {
                return this.sideField;
            }
            set {
                this.sideField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SideSpecified {
            get {
                return this.sideFieldSpecified;
            }
            set {
                this.sideFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", Order = 6)]
        public byte[] Data {
            get {
                return this.dataField;
            }
            set {
                this.dataField = value;
            }
        }

        public BarcodeBlock()
        {
        }

        public BarcodeBlock(DataCarriers.BarcodeLayer sdLayer)
        {
            BarcodeSymbology = BarcodeSymbologyHelper.Convert(sdLayer.BarcodeSymbology);
            XPosition = (ulong) sdLayer.ReadPosition.X;
            YPosition = (ulong) sdLayer.ReadPosition.Y;
            Height = (ulong) sdLayer.ReadHeight;
            HeightSpecified = true;
            Direction = BarcodeDirectionHelper.Convert(sdLayer.ReadDirection);
            DirectionSpecified = true;
            Side = BarcodeTicketSideHelper.Convert(sdLayer.ReadSide);
            SideSpecified = true;
            Data = sdLayer.GetData();
        }
    }
}
