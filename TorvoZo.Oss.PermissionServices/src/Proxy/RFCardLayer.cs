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
    public class RFCardLayer : Layer {
        

        private ulong layerNumberField;

        private ulong applicationNumberField;

        private ulong companyNumberField;

        private System.DateTime expiryDateField;

        private bool invalidatedField;

        private byte[] dataField;

        private short dataBitCountField;

        private byte[] varDataField;

        private short varDataBitCountField;

        private bool varDataBitCountFieldSpecified;

        private byte[] shadowDataField;

        private short shadowDataBitCountField;

        private bool shadowDataBitCountFieldSpecified;

        private bool dataContainsDateInfoField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ulong LayerNumber {
            get {
                return this.layerNumberField;
            }
            set {
                this.layerNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public ulong ApplicationNumber {
            get {
                return this.applicationNumberField;
            }
            set {
                this.applicationNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public ulong CompanyNumber {
            get {
                return this.companyNumberField;
            }
            set {
                this.companyNumberField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=3)]
        public System.DateTime ExpiryDate {
            get {
                return this.expiryDateField;
            }
            set {
                this.expiryDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public bool Invalidated {
            get {
                return this.invalidatedField;
            }
            set {
                this.invalidatedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", Order=5)]
        public byte[] Data {
            get {
                return this.dataField;
            }
            set {
                this.dataField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public short DataBitCount {
            get {
                return this.dataBitCountField;
            }
            set {
                this.dataBitCountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", Order=7)]
        public byte[] VarData {
            get {
                return this.varDataField;
            }
            set {
                this.varDataField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public short VarDataBitCount {
            get {
                return this.varDataBitCountField;
            }
            set {
                this.varDataBitCountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool VarDataBitCountSpecified {
            get {
                return this.varDataBitCountFieldSpecified;
            }
            set {
                this.varDataBitCountFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary", Order=9)]
        public byte[] ShadowData {
            get {
                return this.shadowDataField;
            }
            set {
                this.shadowDataField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public short ShadowDataBitCount {
            get {
                return this.shadowDataBitCountField;
            }
            set {
                this.shadowDataBitCountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ShadowDataBitCountSpecified {
            get {
                return this.shadowDataBitCountFieldSpecified;
            }
            set {
                this.shadowDataBitCountFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public bool DataContainsDateInfo {
            get {
                return this.dataContainsDateInfoField;
            }
            set {
                this.dataContainsDateInfoField = value;
            }
        }


        public RFCardLayer()
        {
        }

        public RFCardLayer(DataCarriers.RFLayer sdRfidLayer) :
            base((LayerActionEnum) Enum.Parse(typeof (LayerActionEnum), sdRfidLayer.LayerAction.ToString()))
        {
            LayerNumber = (ulong) sdRfidLayer.LayerNumber;
            ApplicationNumber = (ulong) sdRfidLayer.ApplicationNumber;
            CompanyNumber = (ulong) sdRfidLayer.CompanyNumber;
            ExpiryDate = new DateTime(sdRfidLayer.ExpiryDate.Year, sdRfidLayer.ExpiryDate.Month,
                                          sdRfidLayer.ExpiryDate.Day);
            Invalidated = sdRfidLayer.Invalidated;
            Data = sdRfidLayer.GetData();
            DataBitCount = (short) sdRfidLayer.DataBits.Length;
            DataContainsDateInfo = sdRfidLayer.DataContainExpiryDate;
            VarData = sdRfidLayer.GetVariableData();
            VarDataBitCount = (short) sdRfidLayer.VariableDataBits.Length;
            VarDataBitCountSpecified = true;
        }
    }
}
