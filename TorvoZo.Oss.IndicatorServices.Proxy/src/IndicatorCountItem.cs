namespace TorvoZo.Oss.IndicatorServices.Proxy {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/sc/indicators/v1/indicatorServiceMsgs")]
    public class IndicatorCountItem {
        
        private IndicatorAssignment assignmentField;
        
        private int offsetField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public IndicatorAssignment Assignment {
            get {
                return this.assignmentField;
            }
            set {
                this.assignmentField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int Offset {
            get {
                return this.offsetField;
            }
            set {
                this.offsetField = value;
            }
        }

        public IndicatorCountItem() {
        }

        internal IndicatorCountItem(TorvoZo.Oss.Indicators.IndicatorCountItem item) {
            if(item == null)
                throw new System.ArgumentNullException("item");
            this.Assignment = new IndicatorAssignment(item.Assignment);
            this.Offset = item.Offset;
        }
    }
}
