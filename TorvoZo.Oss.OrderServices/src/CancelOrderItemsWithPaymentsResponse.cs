using System;
using System.CodeDom.Compiler;
using System.Diagnostics; 
using System.Xml.Serialization;

namespace TorvoZo.Oss.OrderServices.Proxy
{
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [DebuggerStepThroughAttribute()]
    [XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.torvozo.com/dta/saleschannel/v16/salesmsgs")]
    public class CancelOrderItemsWithPaymentsResponse
    {     
        private string originalOrderIdField;

        private string cancelationOrderIdField;

        private string correctionOrderIdField;

        private System.DateTime cancelationSystemDateField;

        private AsynchronousExecutionToken asynchronousExecutionTokenField;

        [XmlElementAttribute(Order=0)]
        public string OriginalOrderId
        {
            get
            {
                return this.originalOrderIdField;
            }
            set
            {
                this.originalOrderIdField = value;
            }
        }
        
        [XmlElementAttribute(Order=1)]
        public string CancelationOrderId
        {
            get
            {
                return this.cancelationOrderIdField;
            }
            set
            {
                this.cancelationOrderIdField = value;
            }
        }
        
        [XmlElementAttribute(Order=2)]
        public string CorrectionOrderId
        {
            get
            {
                return this.correctionOrderIdField;
            }
            set
            {
                this.correctionOrderIdField = value;
            }
        }
        
        [XmlElementAttribute(Order=3)]
        public System.DateTime CancelationSystemDate
        {
            get
            {
                return this.cancelationSystemDateField;
            }
            set
            {
                this.cancelationSystemDateField = value;
            }
        }
        
        [XmlElementAttribute(Order=4)]
        public AsynchronousExecutionToken AsynchronousExecutionToken
        {
            get
            {
                return this.asynchronousExecutionTokenField;
            }
            set
            {
                this.asynchronousExecutionTokenField = value;
            }
        }
    }
}
