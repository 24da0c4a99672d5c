#pragma warning disable 1591

namespace PelroRio.Service.PremiumCalculations.ContractTypes {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.FXOBestPrice")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.FXOBestPrice", IsNullable=true)]
    public partial class ResponseTradeBookParameters {
        
        private string external_ExecutionIDField;

        private string external_RFQIDField;

        private string external_TradeDoneAtField;

        private string external_TradeIDField;

        private string messageField;

        private string rejectionReasonField;

        private int tradeStatusField;

        private bool tradeStatusFieldSpecified;

        private bool isOrderRejectedField;

        private bool isOrderRejectedFieldSpecified;

        private bool isProcessCompletedField;

        private bool isProcessCompletedFieldSpecified;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string External_ExecutionID {
            get {
                return this.external_ExecutionIDField;
            }
            set {
                this.external_ExecutionIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string External_RFQID {
            get {
                return this.external_RFQIDField;
            }
            set {
                this.external_RFQIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string External_TradeDoneAt {
            get {
                return this.external_TradeDoneAtField;
            }
            set {
                this.external_TradeDoneAtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string External_TradeID {
            get {
                return this.external_TradeIDField;
            }
            set {
                this.external_TradeIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RejectionReason {
            get {
                return this.rejectionReasonField;
            }
            set {
                this.rejectionReasonField = value;
            }
        }
        
        /// <remarks/>
        public int TradeStatus {
            get {
                return this.tradeStatusField;
            }
            set {
                this.tradeStatusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TradeStatusSpecified {
            get {
                return this.tradeStatusFieldSpecified;
            }
            set {
                this.tradeStatusFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool isOrderRejected {
            get {
                return this.isOrderRejectedField;
            }
            set {
                this.isOrderRejectedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isOrderRejectedSpecified {
            get {
                return this.isOrderRejectedFieldSpecified;
            }
            set {
                this.isOrderRejectedFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        public bool isProcessCompleted {
            get {
                return this.isProcessCompletedField;
            }
            set {
                this.isProcessCompletedField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool isProcessCompletedSpecified {
            get {
                return this.isProcessCompletedFieldSpecified;
            }
            set {
                this.isProcessCompletedFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.FXOBestPrice")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.DataContracts.FXOBestPrice", IsNullable=true)]
    public partial class RequestTradeBookParameters {
        
        private string cust_Prem_AmtField;

        private string dCD_RFQIdField;

        private long entityIdField;

        private bool entityIdFieldSpecified;

        private string external_RFQIdField;

        private string loginIdField;

        private bool orderRetryFlagField;

        private bool orderRetryFlagFieldSpecified;

        private string order_Response_TimeOutField;

        private string priceProviderNameField;

        private string productCodeField;

        private string twoStepOrderExecutionYNField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Cust_Prem_Amt {
            get {
                return this.cust_Prem_AmtField;
            }
            set {
                this.cust_Prem_AmtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DCD_RFQId {
            get {
                return this.dCD_RFQIdField;
            }
            set {
                this.dCD_RFQIdField = value;
            }
        }
        
        /// <remarks/>
        public long EntityId {
            get {
                return this.entityIdField;
            }
            set {
                this.entityIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EntityIdSpecified {
            get {
                return this.entityIdFieldSpecified;
            }
            set {
                this.entityIdFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string External_RFQId {
            get {
                return this.external_RFQIdField;
            }
            set {
                this.external_RFQIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string LoginId {
            get {
                return this.loginIdField;
            }
            set {
                this.loginIdField = value;
            }
        }
        
        /// <remarks/>
        public bool OrderRetryFlag {
            get {
                return this.orderRetryFlagField;
            }
            set {
                this.orderRetryFlagField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OrderRetryFlagSpecified {
            get {
                return this.orderRetryFlagFieldSpecified;
            }
            set {
                this.orderRetryFlagFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Order_Response_TimeOut {
            get {
                return this.order_Response_TimeOutField;
            }
            set {
                this.order_Response_TimeOutField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PriceProviderName {
            get {
                return this.priceProviderNameField;
            }
            set {
                this.priceProviderNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ProductCode {
            get {
                return this.productCodeField;
            }
            set {
                this.productCodeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TwoStepOrderExecutionYN {
            get {
                return this.twoStepOrderExecutionYNField;
            }
            set {
                this.twoStepOrderExecutionYNField = value;
            }
        }
    }
}

#pragma warning restore 1591
