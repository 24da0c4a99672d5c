namespace PelroRio.Services.ContractTypes {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4115.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class ProductBasedAccumDecumRFQDC {
        
        private string bESTYNField;
        
        private string best_Price_Rate_StrikeField;
        
        private string best_Price_Rate_UpfrontField;
        
        private string bloomberg_CodeField;
        
        private string clubbingRFQIdField;
        
        private string couponPercentageField;
        
        private string created_AtField;
        
        private string eP_BestPrice_YNField;
        
        private string eP_ExternalQuoteIdField;
        
        private string eP_MaxNotionalField;
        
        private string eP_MinNotionalField;
        
        private string eP_NumberOfDaysAccrualField;
        
        private string eP_OfferPriceField;
        
        private string eP_Quote_Request_Rejection_ReasonField;
        
        private string eP_StrikePercentageField;
        
        private string eP_UpfrontField;
        
        private string eR_BranchField;
        
        private string eR_CashCurrencyField;
        
        private string eR_CashOrderQuantityField;
        
        private string eR_Created_ByField;
        
        private string eR_ExchangeField;
        
        private string eR_FlagField;
        
        private string eR_FrequencyField;
        
        private string eR_GuaranteedDurationField;
        
        private string eR_HostField;
        
        private string eR_KOPercentageField;
        
        private string eR_KOSettlementField;
        
        private string eR_LeverageRatioField;
        
        private string eR_QuoteRequestIdField;
        
        private string eR_QuoteRequestId_BESTField;
        
        private string eR_RFQTenorField;
        
        private string eR_ReasonField;
        
        private string eR_SolveForField;
        
        private string eR_TenorField;
        
        private System.DateTime eR_TransactionTimeField;
        
        private bool eR_TransactionTimeFieldSpecified;
        
        private string eR_TypeField;
        
        private string eR_UnderlyingCodeField;
        
        private string eR_hostField;
        
        private System.DateTime lastFixingDateField;
        
        private bool lastFixingDateFieldSpecified;
        
        private System.DateTime lastSettlementDateField;
        
        private bool lastSettlementDateFieldSpecified;
        
        private string offerPriceField;
        
        private string pP_CODEField;
        
        private string priceField;
        
        private string quoteExpiryTimeField;
        
        private string quote_StatusField;
        
        private string strikePercentageField;
        
        private string tEMP_User_RFQ_IDField;
        
        private string tEMP_User_RFQ_ID2Field;
        
        private string template_CodeField;
        
        private string tenorTypeField;
        
        private string tenorValueField;
        
        private string totalSharesField;
        
        private string upfrontField;
        
        private System.DateTime upfrontPaymentDateField;
        
        private bool upfrontPaymentDateFieldSpecified;
        
        private string user_RFQ_IDField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BESTYN {
            get {
                return this.bESTYNField;
            }
            set {
                this.bESTYNField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Best_Price_Rate_Strike {
            get {
                return this.best_Price_Rate_StrikeField;
            }
            set {
                this.best_Price_Rate_StrikeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Best_Price_Rate_Upfront {
            get {
                return this.best_Price_Rate_UpfrontField;
            }
            set {
                this.best_Price_Rate_UpfrontField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Bloomberg_Code {
            get {
                return this.bloomberg_CodeField;
            }
            set {
                this.bloomberg_CodeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ClubbingRFQId {
            get {
                return this.clubbingRFQIdField;
            }
            set {
                this.clubbingRFQIdField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CouponPercentage {
            get {
                return this.couponPercentageField;
            }
            set {
                this.couponPercentageField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Created_At {
            get {
                return this.created_AtField;
            }
            set {
                this.created_AtField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_BestPrice_YN {
            get {
                return this.eP_BestPrice_YNField;
            }
            set {
                this.eP_BestPrice_YNField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_ExternalQuoteId {
            get {
                return this.eP_ExternalQuoteIdField;
            }
            set {
                this.eP_ExternalQuoteIdField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_MaxNotional {
            get {
                return this.eP_MaxNotionalField;
            }
            set {
                this.eP_MaxNotionalField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_MinNotional {
            get {
                return this.eP_MinNotionalField;
            }
            set {
                this.eP_MinNotionalField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_NumberOfDaysAccrual {
            get {
                return this.eP_NumberOfDaysAccrualField;
            }
            set {
                this.eP_NumberOfDaysAccrualField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_OfferPrice {
            get {
                return this.eP_OfferPriceField;
            }
            set {
                this.eP_OfferPriceField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Quote_Request_Rejection_Reason {
            get {
                return this.eP_Quote_Request_Rejection_ReasonField;
            }
            set {
                this.eP_Quote_Request_Rejection_ReasonField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_StrikePercentage {
            get {
                return this.eP_StrikePercentageField;
            }
            set {
                this.eP_StrikePercentageField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Upfront {
            get {
                return this.eP_UpfrontField;
            }
            set {
                this.eP_UpfrontField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Branch {
            get {
                return this.eR_BranchField;
            }
            set {
                this.eR_BranchField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_CashCurrency {
            get {
                return this.eR_CashCurrencyField;
            }
            set {
                this.eR_CashCurrencyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_CashOrderQuantity {
            get {
                return this.eR_CashOrderQuantityField;
            }
            set {
                this.eR_CashOrderQuantityField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Created_By {
            get {
                return this.eR_Created_ByField;
            }
            set {
                this.eR_Created_ByField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Exchange {
            get {
                return this.eR_ExchangeField;
            }
            set {
                this.eR_ExchangeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Flag {
            get {
                return this.eR_FlagField;
            }
            set {
                this.eR_FlagField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Frequency {
            get {
                return this.eR_FrequencyField;
            }
            set {
                this.eR_FrequencyField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_GuaranteedDuration {
            get {
                return this.eR_GuaranteedDurationField;
            }
            set {
                this.eR_GuaranteedDurationField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Host {
            get {
                return this.eR_HostField;
            }
            set {
                this.eR_HostField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_KOPercentage {
            get {
                return this.eR_KOPercentageField;
            }
            set {
                this.eR_KOPercentageField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_KOSettlement {
            get {
                return this.eR_KOSettlementField;
            }
            set {
                this.eR_KOSettlementField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_LeverageRatio {
            get {
                return this.eR_LeverageRatioField;
            }
            set {
                this.eR_LeverageRatioField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_QuoteRequestId {
            get {
                return this.eR_QuoteRequestIdField;
            }
            set {
                this.eR_QuoteRequestIdField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_QuoteRequestId_BEST {
            get {
                return this.eR_QuoteRequestId_BESTField;
            }
            set {
                this.eR_QuoteRequestId_BESTField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_RFQTenor {
            get {
                return this.eR_RFQTenorField;
            }
            set {
                this.eR_RFQTenorField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Reason {
            get {
                return this.eR_ReasonField;
            }
            set {
                this.eR_ReasonField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_SolveFor {
            get {
                return this.eR_SolveForField;
            }
            set {
                this.eR_SolveForField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Tenor {
            get {
                return this.eR_TenorField;
            }
            set {
                this.eR_TenorField = value;
            }
        }

        /// <remarks/>
        public System.DateTime ER_TransactionTime {
            get {
                return this.eR_TransactionTimeField;
            }
            set {
                this.eR_TransactionTimeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ER_TransactionTimeSpecified {
            get {
                return this.eR_TransactionTimeFieldSpecified;
            }
            set {
                this.eR_TransactionTimeFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Type {
            get {
                return this.eR_TypeField;
            }
            set {
                this.eR_TypeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_UnderlyingCode {
            get {
                return this.eR_UnderlyingCodeField;
            }
            set {
                this.eR_UnderlyingCodeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_host {
            get {
                return this.eR_hostField;
            }
            set {
                this.eR_hostField = value;
            }
        }

        /// <remarks/>
        public System.DateTime LastFixingDate {
            get {
                return this.lastFixingDateField;
            }
            set {
                this.lastFixingDateField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LastFixingDateSpecified {
            get {
                return this.lastFixingDateFieldSpecified;
            }
            set {
                this.lastFixingDateFieldSpecified = value;
            }
        }

        /// <remarks/>
        public System.DateTime LastSettlementDate {
            get {
                return this.lastSettlementDateField;
            }
            set {
                this.lastSettlementDateField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LastSettlementDateSpecified {
            get {
                return this.lastSettlementDateFieldSpecified;
            }
            set {
                this.lastSettlementDateFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string OfferPrice {
            get {
                return this.offerPriceField;
            }
            set {
                this.offerPriceField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PP_CODE {
            get {
                return this.pP_CODEField;
            }
            set {
                this.pP_CODEField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Price {
            get {
                return this.priceField;
            }
            set {
                this.priceField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QuoteExpiryTime {
            get {
                return this.quoteExpiryTimeField;
            }
            set {
                this.quoteExpiryTimeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Quote_Status {
            get {
                return this.quote_StatusField;
            }
            set {
                this.quote_StatusField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string StrikePercentage {
            get {
                return this.strikePercentageField;
            }
            set {
                this.strikePercentageField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TEMP_User_RFQ_ID {
            get {
                return this.tEMP_User_RFQ_IDField;
            }
            set {
                this.tEMP_User_RFQ_IDField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TEMP_User_RFQ_ID2 {
            get {
                return this.tEMP_User_RFQ_ID2Field;
            }
            set {
                this.tEMP_User_RFQ_ID2Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Template_Code {
            get {
                return this.template_CodeField;
            }
            set {
                this.template_CodeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TenorType {
            get {
                return this.tenorTypeField;
            }
            set {
                this.tenorTypeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TenorValue {
            get {
                return this.tenorValueField;
            }
            set {
                this.tenorValueField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TotalShares {
            get {
                return this.totalSharesField;
            }
            set {
                this.totalSharesField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Upfront {
            get {
                return this.upfrontField;
            }
            set {
                this.upfrontField = value;
            }
        }

        /// <remarks/>
        public System.DateTime UpfrontPaymentDate {
            get {
                return this.upfrontPaymentDateField;
            }
            set {
                this.upfrontPaymentDateField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool UpfrontPaymentDateSpecified {
            get {
                return this.upfrontPaymentDateFieldSpecified;
            }
            set {
                this.upfrontPaymentDateFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string User_RFQ_ID {
            get {
                return this.user_RFQ_IDField;
            }
            set {
                this.user_RFQ_IDField = value;
            }
        }
    }
}

namespace PelroRio.Services.ContractTypes {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4115.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class GetOptions_RFQ_CommonRFQID {
        
        private string commonRFQIDField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CommonRFQID {
            get {
                return this.commonRFQIDField;
            }
            set {
                this.commonRFQIDField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4115.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class GetOptions_RFQ_CommonRFQIDResponse {
        
        private EQOGridDC[] getOptions_RFQ_CommonRFQIDResultField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
        public EQOGridDC[] GetOptions_RFQ_CommonRFQIDResult {
            get {
                return this.getOptions_RFQ_CommonRFQIDResultField;
            }
            set {
                this.getOptions_RFQ_CommonRFQIDResultField = value;
            }
        }
    }
}
