namespace PelroRio.Services.ContractTypes {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public class ProductBasedDRAFCNRFQDC {
        
        private string bESTYNField;
        
        private string best_Price_Rate_CouponField;
        
        private string best_Price_Rate_PriceField;
        
        private string best_Price_Rate_StrikeField;
        
        private string bloomberg_CodeField;
        
        private string clubbingRFQIdField;
        
        private string couponPercentageField;
        
        private string created_AtField;
        
        private string eP_BestPrice_YNField;
        
        private string eP_Client_PriceField;
        
        private string eP_Client_YieldField;
        
        private string eP_CouponPercentageField;
        
        private string eP_ExternalQuoteIdField;
        
        private string eP_MaxNotionalField;
        
        private string eP_MinNotionalField;
        
        private string eP_OfferPriceField;
        
        private string eP_Quote_Request_Rejection_ReasonField;
        
        private string eP_StrikePercentageField;
        
        private string eR_BranchField;
        
        private string eR_CashCurrencyField;
        
        private string eR_CashOrderQuantityField;
        
        private string eR_Created_ByField;
        
        private string eR_ExchangeField;
        
        private string eR_FlagField;
        
        private string eR_GuaranteedDurationField;
        
        private string eR_HostField;
        
        private string eR_Issuer_Date_OffsetField;
        
        private string eR_KI_LevelField;
        
        private string eR_KI_ObservationFrequencyField;
        
        private string eR_KI_TypeField;
        
        private string eR_KO_LevelField;
        
        private string eR_KO_TypeField;
        
        private int eR_NoncallDurationField;
        
        private bool eR_NoncallDurationFieldSpecified;
        
        private string eR_OTC_YNField;
        
        private string eR_PDDField;
        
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
        
        private string eR_UpfrontField;
        
        private string eR_hostField;
        
        private System.DateTime issueDateField;
        
        private bool issueDateFieldSpecified;
        
        private string kOPercentageField;
        
        private string kOSettlementField;
        
        private System.DateTime lastFixingDateField;
        
        private bool lastFixingDateFieldSpecified;
        
        private System.DateTime lastSettlementDateField;
        
        private bool lastSettlementDateFieldSpecified;
        
        private string leverageRatioField;
        
        private string offerPriceField;
        
        private string pP_CODEField;
        
        private string priceField;

        private string quoteExpiryTimeField;

        private string quote_StatusField;

        private string settlWeeksField;

        private string settlementDateField;

        private string strikePercentageField;

        private string tEMP_User_RFQ_IDField;

        private string tEMP_User_RFQ_ID2Field;

        private string template_CodeField;
        
        private string tenorTypeField;
        
        private string tenorValueField;
        
        private string upfrontField;
        
        private string user_RFQ_IDField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BESTYN {
            get {
                return this.bESTYNField;
            }
            set {
                this.bESTYNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Best_Price_Rate_Coupon {
            get {
                return this.best_Price_Rate_CouponField;
            }
            set {
                this.best_Price_Rate_CouponField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Best_Price_Rate_Price {
            get {
                return this.best_Price_Rate_PriceField;
            }
            set {
                this.best_Price_Rate_PriceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Best_Price_Rate_Strike {
            get {
                return this.best_Price_Rate_StrikeField;
            }
            set {
                this.best_Price_Rate_StrikeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Bloomberg_Code {
            get {
                return this.bloomberg_CodeField;
            }
            set {
                this.bloomberg_CodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ClubbingRFQId {
            get {
                return this.clubbingRFQIdField;
            }
            set {
                this.clubbingRFQIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CouponPercentage {
            get {
                return this.couponPercentageField;
            }
            set {
                this.couponPercentageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Created_At {
            get {
                return this.created_AtField;
            }
            set {
                this.created_AtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_BestPrice_YN {
            get {
                return this.eP_BestPrice_YNField;
            }
            set {
                this.eP_BestPrice_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Client_Price {
            get {
                return this.eP_Client_PriceField;
            }
            set {
                this.eP_Client_PriceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Client_Yield {
            get {
                return this.eP_Client_YieldField;
            }
            set {
                this.eP_Client_YieldField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_CouponPercentage {
            get {
                return this.eP_CouponPercentageField;
            }
            set {
                this.eP_CouponPercentageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_ExternalQuoteId {
            get {
                return this.eP_ExternalQuoteIdField;
            }
            set {
                this.eP_ExternalQuoteIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_MaxNotional {
            get {
                return this.eP_MaxNotionalField;
            }
            set {
                this.eP_MaxNotionalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_MinNotional {
            get {
                return this.eP_MinNotionalField;
            }
            set {
                this.eP_MinNotionalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_OfferPrice {
            get {
                return this.eP_OfferPriceField;
            }
            set {
                this.eP_OfferPriceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Quote_Request_Rejection_Reason {
            get {
                return this.eP_Quote_Request_Rejection_ReasonField;
            }
            set {
                this.eP_Quote_Request_Rejection_ReasonField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_StrikePercentage {
            get {
                return this.eP_StrikePercentageField;
            }
            set {
                this.eP_StrikePercentageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Branch {
            get {
                return this.eR_BranchField;
            }
            set {
                this.eR_BranchField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_CashCurrency {
            get {
                return this.eR_CashCurrencyField;
            }
            set {
                this.eR_CashCurrencyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_CashOrderQuantity {
            get {
                return this.eR_CashOrderQuantityField;
            }
            set {
                this.eR_CashOrderQuantityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Created_By {
            get {
                return this.eR_Created_ByField;
            }
            set {
                this.eR_Created_ByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Exchange {
            get {
                return this.eR_ExchangeField;
            }
            set {
                this.eR_ExchangeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Flag {
            get {
                return this.eR_FlagField;
            }
            set {
                this.eR_FlagField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_GuaranteedDuration {
            get {
                return this.eR_GuaranteedDurationField;
            }
            set {
                this.eR_GuaranteedDurationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Host {
            get {
                return this.eR_HostField;
            }
            set {
                this.eR_HostField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Issuer_Date_Offset {
            get {
                return this.eR_Issuer_Date_OffsetField;
            }
            set {
                this.eR_Issuer_Date_OffsetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_KI_Level {
            get {
                return this.eR_KI_LevelField;
            }
            set {
                this.eR_KI_LevelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_KI_ObservationFrequency {
            get {
                return this.eR_KI_ObservationFrequencyField;
            }
            set {
                this.eR_KI_ObservationFrequencyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_KI_Type {
            get {
                return this.eR_KI_TypeField;
            }
            set {
                this.eR_KI_TypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_KO_Level {
            get {
                return this.eR_KO_LevelField;
            }
            set {
                this.eR_KO_LevelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_KO_Type {
            get {
                return this.eR_KO_TypeField;
            }
            set {
                this.eR_KO_TypeField = value;
            }
        }
        
        public int ER_NoncallDuration {
            get {
                return this.eR_NoncallDurationField;
            }
            set {
                this.eR_NoncallDurationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ER_NoncallDurationSpecified {
            get {
                return this.eR_NoncallDurationFieldSpecified;
            }
            set {
                this.eR_NoncallDurationFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_OTC_YN {
            get {
                return this.eR_OTC_YNField;
            }
            set {
                this.eR_OTC_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_PDD {
            get {
                return this.eR_PDDField;
            }
            set {
                this.eR_PDDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_QuoteRequestId {
            get {
                return this.eR_QuoteRequestIdField;
            }
            set {
                this.eR_QuoteRequestIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_QuoteRequestId_BEST {
            get {
                return this.eR_QuoteRequestId_BESTField;
            }
            set {
                this.eR_QuoteRequestId_BESTField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_RFQTenor {
            get {
                return this.eR_RFQTenorField;
            }
            set {
                this.eR_RFQTenorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Reason {
            get {
                return this.eR_ReasonField;
            }
            set {
                this.eR_ReasonField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_SolveFor {
            get {
                return this.eR_SolveForField;
            }
            set {
                this.eR_SolveForField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Tenor {
            get {
                return this.eR_TenorField;
            }
            set {
                this.eR_TenorField = value;
            }
        }
        
        public System.DateTime ER_TransactionTime {
            get {
                return this.eR_TransactionTimeField;
            }
            set {
                this.eR_TransactionTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ER_TransactionTimeSpecified {
            get {
                return this.eR_TransactionTimeFieldSpecified;
            }
            set {
                this.eR_TransactionTimeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Type {
            get {
                return this.eR_TypeField;
            }
            set {
                this.eR_TypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_UnderlyingCode {
            get {
                return this.eR_UnderlyingCodeField;
            }
            set {
                this.eR_UnderlyingCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Upfront {
            get {
                return this.eR_UpfrontField;
            }
            set {
                this.eR_UpfrontField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_host {
            get {
                return this.eR_hostField;
            }
            set {
                this.eR_hostField = value;
            }
        }
        
        public System.DateTime IssueDate {
            get {
                return this.issueDateField;
            }
            set {
                this.issueDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IssueDateSpecified {
            get {
                return this.issueDateFieldSpecified;
            }
            set {
                this.issueDateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string KOPercentage {
            get {
                return this.kOPercentageField;
            }
            set {
                this.kOPercentageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string KOSettlement {
            get {
                return this.kOSettlementField;
            }
            set {
                this.kOSettlementField = value;
            }
        }
        
        public System.DateTime LastFixingDate {
            get {
                return this.lastFixingDateField;
            }
            set {
                this.lastFixingDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LastFixingDateSpecified {
            get {
                return this.lastFixingDateFieldSpecified;
            }
            set {
                this.lastFixingDateFieldSpecified = value;
            }
        }
        
        public System.DateTime LastSettlementDate {
            get {
                return this.lastSettlementDateField;
            }
            set {
                this.lastSettlementDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool LastSettlementDateSpecified {
            get {
                return this.lastSettlementDateFieldSpecified;
            }
            set {
                this.lastSettlementDateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string LeverageRatio {
            get {
                return this.leverageRatioField;
            }
            set {
                this.leverageRatioField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string OfferPrice {
            get {
                return this.offerPriceField;
            }
            set {
                this.offerPriceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PP_CODE {
            get {
                return this.pP_CODEField;
            }
            set {
                this.pP_CODEField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Price {
            get {
                return this.priceField;
            }
            set {
                this.priceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QuoteExpiryTime {
            get {
                return this.quoteExpiryTimeField;
            }
            set {
                this.quoteExpiryTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Quote_Status {
            get {
                return this.quote_StatusField;
            }
            set {
                this.quote_StatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SettlWeeks {
            get {
                return this.settlWeeksField;
            }
            set {
                this.settlWeeksField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SettlementDate {
            get {
                return this.settlementDateField;
            }
            set {
                this.settlementDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string StrikePercentage {
            get {
                return this.strikePercentageField;
            }
            set {
                this.strikePercentageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TEMP_User_RFQ_ID {
            get {
                return this.tEMP_User_RFQ_IDField;
            }
            set {
                this.tEMP_User_RFQ_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TEMP_User_RFQ_ID2 {
            get {
                return this.tEMP_User_RFQ_ID2Field;
            }
            set {
                this.tEMP_User_RFQ_ID2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Template_Code {
            get {
                return this.template_CodeField;
            }
            set {
                this.template_CodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TenorType {
            get {
                return this.tenorTypeField;
            }
            set {
                this.tenorTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TenorValue {
            get {
                return this.tenorValueField;
            }
            set {
                this.tenorValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Upfront {
            get {
                return this.upfrontField;
            }
            set {
                this.upfrontField = value;
            }
        }
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class Insert_Dt_BEN_RFQ {
        private BENRFQDC[] dtRFQDataField;

        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
        public BENRFQDC[] dtRFQData {
            get {
                return this.dtRFQDataField;
            }
            set {
                this.dtRFQDataField = value;
            }
        }
    }
    
    
}
