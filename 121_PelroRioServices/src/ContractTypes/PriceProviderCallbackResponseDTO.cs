namespace PelroRio.Services.ContractTypes {
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PelroRio/DataContracts/06/Jun/2018/PriceProviderCallbackResponseDTO")]
    [System.Xml.Serialization.XmlRootAttribute("PriceProviderCallbackResponseDTO", Namespace="http://PelroRio/DataContracts/06/Jun/2018/PriceProviderCallbackResponseDTO", IsNullable=true)]
    public class PriceProviderCallbackResponseDTO {
        
        private string quoteIdField;
        
        private string externalQuoteIDField;
        
        private string quoteResponseAtField;
        
        private string quoteValidTillField;
        
        private string validResponseReceivedField;
        
        private string responseReceivedField;
        
        private string priorityField;
        
        private string tradeDateField;
        
        private string nearValueDateField;
        
        private string nearFixingDateField;
        
        private string nearMaturityDateField;
        
        private string nearSpotRateField;
        
        private string nearSwapPointField;
        
        private string nearForwardRateField;
        
        private string farValueDateField;
        
        private string farFixingDateField;
        
        private string farMaturityDateField;
        
        private string farSpotRateField;
        
        private string farSwapPointField;
        
        private string farForwardRateField;
        
        private string priceProviderCodeField;
        
        private string bestPriceProviderField;
        
        private string fXCash_RFQIDField;
        
        private string bestPriceLogField;
        
        private string quoteAckStatusField;
        
        private string rejectionReasonField;
        
        private string quoteRequestIdField;
        
        private string priceProviderIdField;
        
        private string pricingModeField;

        private string loginIdField;
        
        private string allInSwapPointsField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QuoteId {
            get {
                return this.quoteIdField;
            }
            set {
                this.quoteIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ExternalQuoteID {
            get {
                return this.externalQuoteIDField;
            }
            set {
                this.externalQuoteIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QuoteResponseAt {
            get {
                return this.quoteResponseAtField;
            }
            set {
                this.quoteResponseAtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QuoteValidTill {
            get {
                return this.quoteValidTillField;
            }
            set {
                this.quoteValidTillField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ValidResponseReceived {
            get {
                return this.validResponseReceivedField;
            }
            set {
                this.validResponseReceivedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ResponseReceived {
            get {
                return this.responseReceivedField;
            }
            set {
                this.responseReceivedField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Priority {
            get {
                return this.priorityField;
            }
            set {
                this.priorityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TradeDate {
            get {
                return this.tradeDateField;
            }
            set {
                this.tradeDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string NearValueDate {
            get {
                return this.nearValueDateField;
            }
            set {
                this.nearValueDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string NearFixingDate {
            get {
                return this.nearFixingDateField;
            }
            set {
                this.nearFixingDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string NearMaturityDate {
            get {
                return this.nearMaturityDateField;
            }
            set {
                this.nearMaturityDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string NearSpotRate {
            get {
                return this.nearSpotRateField;
            }
            set {
                this.nearSpotRateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string NearSwapPoint {
            get {
                return this.nearSwapPointField;
            }
            set {
                this.nearSwapPointField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string NearForwardRate {
            get {
                return this.nearForwardRateField;
            }
            set {
                this.nearForwardRateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FarValueDate {
            get {
                return this.farValueDateField;
            }
            set {
                this.farValueDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FarFixingDate {
            get {
                return this.farFixingDateField;
            }
            set {
                this.farFixingDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FarMaturityDate {
            get {
                return this.farMaturityDateField;
            }
            set {
                this.farMaturityDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FarSpotRate {
            get {
                return this.farSpotRateField;
            }
            set {
                this.farSpotRateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FarSwapPoint {
            get {
                return this.farSwapPointField;
            }
            set {
                this.farSwapPointField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FarForwardRate {
            get {
                return this.farForwardRateField;
            }
            set {
                this.farForwardRateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PriceProviderCode {
            get {
                return this.priceProviderCodeField;
            }
            set {
                this.priceProviderCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BestPriceProvider {
            get {
                return this.bestPriceProviderField;
            }
            set {
                this.bestPriceProviderField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FXCash_RFQID {
            get {
                return this.fXCash_RFQIDField;
            }
            set {
                this.fXCash_RFQIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BestPriceLog {
            get {
                return this.bestPriceLogField;
            }
            set {
                this.bestPriceLogField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QuoteAckStatus {
            get {
                return this.quoteAckStatusField;
            }
            set {
                this.quoteAckStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RejectionReason {
            get {
                return this.rejectionReasonField;
            }
            set {
                this.rejectionReasonField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QuoteRequestId {
            get {
                return this.quoteRequestIdField;
            }
            set {
                this.quoteRequestIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PriceProviderId {
            get {
                return this.priceProviderIdField;
            }
            set {
                this.priceProviderIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PricingMode {
            get {
                return this.pricingModeField;
            }
            set {
                this.pricingModeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        public string LoginId
        {
            get
            {
                return this.loginIdField;
            }
            set
            {
                this.loginIdField = value;
            }
        }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AllInSwapPoints {
            get {
                return this.allInSwapPointsField;
            }
            set {
                this.allInSwapPointsField = value;
            }
        }
    }
}
