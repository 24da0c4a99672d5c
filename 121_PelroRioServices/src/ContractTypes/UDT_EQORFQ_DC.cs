namespace PelroRio.Services.ContractTypes {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public class UDT_EQORFQ_DC {
        
        private string eP_BuySellField;
        
        private string eP_ER_PP_IDField;
        
        private string eP_ER_QuoteRequestIdField;
        
        private string eP_InternalOrderIDField;
        
        private System.DateTime eP_MaturityDateField;
        
        private bool eP_MaturityDateFieldSpecified;
        
        private string eP_OfferPriceField;
        
        private System.DateTime eP_Quote_Request_AtField;
        
        private bool eP_Quote_Request_AtFieldSpecified;
        
        private string eP_Quote_Request_ByField;
        
        private string eP_Quote_Response_YNField;
        
        private string eP_Remark2Field;
        
        private string eP_SecurityDescriptionField;
        
        private string eP_StrikePercentageField;
        
        private string eP_TypeField;
        
        private string eR_Active_YNField;
        
        private string eR_BarrierMonitoringModeField;
        
        private string eR_BarrierPercentageField;
        
        private string eR_Barrier_TypeField;
        
        private string eR_BranchField;
        
        private string eR_BuySellField;
        
        private string eR_CashCurrencyField;
        
        private float eR_CashOrderQuantityField;
        
        private bool eR_CashOrderQuantityFieldSpecified;
        
        private string eR_Created_ByField;
        
        private string eR_EQO_Quantity_TypeField;
        
        private string eR_EmailIdField;
        
        private string eR_EntityNameField;
        
        private string eR_Entity_IDField;
        
        private float eR_EstimatedNotionalField;
        
        private bool eR_EstimatedNotionalFieldSpecified;
        
        private string eR_ExchangeField;
        
        private string eR_ExerciseTypeField;
        
        private System.DateTime eR_ExpiryDateField;
        
        private bool eR_ExpiryDateFieldSpecified;
        
        private string eR_FrequencyField;
        
        private string eR_HostField;
        
        private string eR_Issuer_Date_OffsetField;
        
        private string eR_LongDaysField;
        
        private System.DateTime eR_MaturityDateField;
        
        private bool eR_MaturityDateFieldSpecified;
        
        private string eR_Misc1Field;
        
        private string eR_Misc2Field;
        
        private string eR_Nominal_AmountField;
        
        private string eR_OfferPriceField;
        
        private int eR_PP_IDField;
        
        private bool eR_PP_IDFieldSpecified;
        
        private string eR_PremiumField;
        
        private string eR_ProductDefinitionField;
        
        private string eR_Quanto_CurrencyField;
        
        private int eR_QuoteRequestIdField;
        
        private bool eR_QuoteRequestIdFieldSpecified;
        
        private string eR_QuoteTypeField;
        
        private int eR_Quote_Request_YNField;
        
        private bool eR_Quote_Request_YNFieldSpecified;
        
        private string eR_RFQ_RMNameField;
        
        private string eR_RFQ_SourceField;
        
        private string eR_Remark1Field;
        
        private string eR_Remark2Field;
        
        private string eR_SecurityDescriptionField;
        
        private string eR_SecuritySubTypeField;
        
        private string eR_SettlementTypeField;
        
        private System.DateTime eR_SettlmentDateField;
        
        private bool eR_SettlmentDateFieldSpecified;
        
        private string eR_SolveForField;
        
        private string eR_StrikePercentageField;
        
        private string eR_StrikeTypeField;
        
        private string eR_SubSchemeField;
        
        private string eR_Template_IDField;
        
        private int eR_TenorField;
        
        private bool eR_TenorFieldSpecified;
        
        private string eR_TenorTypeField;
        
        private string eR_TextField;
        
        private System.DateTime eR_TradeDateField;
        
        private bool eR_TradeDateFieldSpecified;
        
        private System.DateTime eR_TransactionTimeField;
        
        private bool eR_TransactionTimeFieldSpecified;
        
        private string eR_TypeField;
        
        private string eR_UnderlyingCcyField;
        
        private string eR_UnderlyingCodeField;
        
        private string eR_UnderlyingCode_TypeField;
        
        private string eR_UnderlyingProductField;
        
        private string eR_UpfrontField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_BuySell {
            get {
                return this.eP_BuySellField;
            }
            set {
                this.eP_BuySellField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_ER_PP_ID {
            get {
                return this.eP_ER_PP_IDField;
            }
            set {
                this.eP_ER_PP_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_ER_QuoteRequestId {
            get {
                return this.eP_ER_QuoteRequestIdField;
            }
            set {
                this.eP_ER_QuoteRequestIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_InternalOrderID {
            get {
                return this.eP_InternalOrderIDField;
            }
            set {
                this.eP_InternalOrderIDField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime EP_MaturityDate {
            get {
                return this.eP_MaturityDateField;
            }
            set {
                this.eP_MaturityDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EP_MaturityDateSpecified {
            get {
                return this.eP_MaturityDateFieldSpecified;
            }
            set {
                this.eP_MaturityDateFieldSpecified = value;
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
        public System.DateTime EP_Quote_Request_At {
            get {
                return this.eP_Quote_Request_AtField;
            }
            set {
                this.eP_Quote_Request_AtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EP_Quote_Request_AtSpecified {
            get {
                return this.eP_Quote_Request_AtFieldSpecified;
            }
            set {
                this.eP_Quote_Request_AtFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Quote_Request_By {
            get {
                return this.eP_Quote_Request_ByField;
            }
            set {
                this.eP_Quote_Request_ByField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Quote_Response_YN {
            get {
                return this.eP_Quote_Response_YNField;
            }
            set {
                this.eP_Quote_Response_YNField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Remark2 {
            get {
                return this.eP_Remark2Field;
            }
            set {
                this.eP_Remark2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_SecurityDescription {
            get {
                return this.eP_SecurityDescriptionField;
            }
            set {
                this.eP_SecurityDescriptionField = value;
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
        public string EP_Type {
            get {
                return this.eP_TypeField;
            }
            set {
                this.eP_TypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Active_YN {
            get {
                return this.eR_Active_YNField;
            }
            set {
                this.eR_Active_YNField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_BarrierMonitoringMode {
            get {
                return this.eR_BarrierMonitoringModeField;
            }
            set {
                this.eR_BarrierMonitoringModeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_BarrierPercentage {
            get {
                return this.eR_BarrierPercentageField;
            }
            set {
                this.eR_BarrierPercentageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Barrier_Type {
            get {
                return this.eR_Barrier_TypeField;
            }
            set {
                this.eR_Barrier_TypeField = value;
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
        public string ER_BuySell {
            get {
                return this.eR_BuySellField;
            }
            set {
                this.eR_BuySellField = value;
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
        public float ER_CashOrderQuantity {
            get {
                return this.eR_CashOrderQuantityField;
            }
            set {
                this.eR_CashOrderQuantityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ER_CashOrderQuantitySpecified {
            get {
                return this.eR_CashOrderQuantityFieldSpecified;
            }
            set {
                this.eR_CashOrderQuantityFieldSpecified = value;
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
        public string ER_EQO_Quantity_Type {
            get {
                return this.eR_EQO_Quantity_TypeField;
            }
            set {
                this.eR_EQO_Quantity_TypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_EmailId {
            get {
                return this.eR_EmailIdField;
            }
            set {
                this.eR_EmailIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_EntityName {
            get {
                return this.eR_EntityNameField;
            }
            set {
                this.eR_EntityNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Entity_ID {
            get {
                return this.eR_Entity_IDField;
            }
            set {
                this.eR_Entity_IDField = value;
            }
        }
        
        /// <remarks/>
        public float ER_EstimatedNotional {
            get {
                return this.eR_EstimatedNotionalField;
            }
            set {
                this.eR_EstimatedNotionalField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ER_EstimatedNotionalSpecified {
            get {
                return this.eR_EstimatedNotionalFieldSpecified;
            }
            set {
                this.eR_EstimatedNotionalFieldSpecified = value;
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
        public string ER_ExerciseType {
            get {
                return this.eR_ExerciseTypeField;
            }
            set {
                this.eR_ExerciseTypeField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime ER_ExpiryDate {
            get {
                return this.eR_ExpiryDateField;
            }
            set {
                this.eR_ExpiryDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ER_ExpiryDateSpecified {
            get {
                return this.eR_ExpiryDateFieldSpecified;
            }
            set {
                this.eR_ExpiryDateFieldSpecified = value;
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
        public string ER_Issuer_Date_Offset {
            get {
                return this.eR_Issuer_Date_OffsetField;
            }
            set {
                this.eR_Issuer_Date_OffsetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_LongDays {
            get {
                return this.eR_LongDaysField;
            }
            set {
                this.eR_LongDaysField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime ER_MaturityDate {
            get {
                return this.eR_MaturityDateField;
            }
            set {
                this.eR_MaturityDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ER_MaturityDateSpecified {
            get {
                return this.eR_MaturityDateFieldSpecified;
            }
            set {
                this.eR_MaturityDateFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Misc1 {
            get {
                return this.eR_Misc1Field;
            }
            set {
                this.eR_Misc1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Misc2 {
            get {
                return this.eR_Misc2Field;
            }
            set {
                this.eR_Misc2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Nominal_Amount {
            get {
                return this.eR_Nominal_AmountField;
            }
            set {
                this.eR_Nominal_AmountField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_OfferPrice {
            get {
                return this.eR_OfferPriceField;
            }
            set {
                this.eR_OfferPriceField = value;
            }
        }
        
        /// <remarks/>
        public int ER_PP_ID {
            get {
                return this.eR_PP_IDField;
            }
            set {
                this.eR_PP_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ER_PP_IDSpecified {
            get {
                return this.eR_PP_IDFieldSpecified;
            }
            set {
                this.eR_PP_IDFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Premium {
            get {
                return this.eR_PremiumField;
            }
            set {
                this.eR_PremiumField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_ProductDefinition {
            get {
                return this.eR_ProductDefinitionField;
            }
            set {
                this.eR_ProductDefinitionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Quanto_Currency {
            get {
                return this.eR_Quanto_CurrencyField;
            }
            set {
                this.eR_Quanto_CurrencyField = value;
            }
        }
        
        /// <remarks/>
        public int ER_QuoteRequestId {
            get {
                return this.eR_QuoteRequestIdField;
            }
            set {
                this.eR_QuoteRequestIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ER_QuoteRequestIdSpecified {
            get {
                return this.eR_QuoteRequestIdFieldSpecified;
            }
            set {
                this.eR_QuoteRequestIdFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_QuoteType {
            get {
                return this.eR_QuoteTypeField;
            }
            set {
                this.eR_QuoteTypeField = value;
            }
        }
        
        /// <remarks/>
        public int ER_Quote_Request_YN {
            get {
                return this.eR_Quote_Request_YNField;
            }
            set {
                this.eR_Quote_Request_YNField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ER_Quote_Request_YNSpecified {
            get {
                return this.eR_Quote_Request_YNFieldSpecified;
            }
            set {
                this.eR_Quote_Request_YNFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_RFQ_RMName {
            get {
                return this.eR_RFQ_RMNameField;
            }
            set {
                this.eR_RFQ_RMNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_RFQ_Source {
            get {
                return this.eR_RFQ_SourceField;
            }
            set {
                this.eR_RFQ_SourceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Remark1 {
            get {
                return this.eR_Remark1Field;
            }
            set {
                this.eR_Remark1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Remark2 {
            get {
                return this.eR_Remark2Field;
            }
            set {
                this.eR_Remark2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_SecurityDescription {
            get {
                return this.eR_SecurityDescriptionField;
            }
            set {
                this.eR_SecurityDescriptionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_SecuritySubType {
            get {
                return this.eR_SecuritySubTypeField;
            }
            set {
                this.eR_SecuritySubTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_SettlementType {
            get {
                return this.eR_SettlementTypeField;
            }
            set {
                this.eR_SettlementTypeField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime ER_SettlmentDate {
            get {
                return this.eR_SettlmentDateField;
            }
            set {
                this.eR_SettlmentDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ER_SettlmentDateSpecified {
            get {
                return this.eR_SettlmentDateFieldSpecified;
            }
            set {
                this.eR_SettlmentDateFieldSpecified = value;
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
        public string ER_StrikePercentage {
            get {
                return this.eR_StrikePercentageField;
            }
            set {
                this.eR_StrikePercentageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_StrikeType {
            get {
                return this.eR_StrikeTypeField;
            }
            set {
                this.eR_StrikeTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_SubScheme {
            get {
                return this.eR_SubSchemeField;
            }
            set {
                this.eR_SubSchemeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Template_ID {
            get {
                return this.eR_Template_IDField;
            }
            set {
                this.eR_Template_IDField = value;
            }
        }
        
        /// <remarks/>
        public int ER_Tenor {
            get {
                return this.eR_TenorField;
            }
            set {
                this.eR_TenorField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ER_TenorSpecified {
            get {
                return this.eR_TenorFieldSpecified;
            }
            set {
                this.eR_TenorFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_TenorType {
            get {
                return this.eR_TenorTypeField;
            }
            set {
                this.eR_TenorTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Text {
            get {
                return this.eR_TextField;
            }
            set {
                this.eR_TextField = value;
            }
        }
        
        /// <remarks/>
        public System.DateTime ER_TradeDate {
            get {
                return this.eR_TradeDateField;
            }
            set {
                this.eR_TradeDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ER_TradeDateSpecified {
            get {
                return this.eR_TradeDateFieldSpecified;
            }
            set {
                this.eR_TradeDateFieldSpecified = value;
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
        public string ER_UnderlyingCcy {
            get {
                return this.eR_UnderlyingCcyField;
            }
            set {
                this.eR_UnderlyingCcyField = value;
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
        public string ER_UnderlyingCode_Type {
            get {
                return this.eR_UnderlyingCode_TypeField;
            }
            set {
                this.eR_UnderlyingCode_TypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_UnderlyingProduct {
            get {
                return this.eR_UnderlyingProductField;
            }
            set {
                this.eR_UnderlyingProductField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Upfront {
            get {
                return this.eR_UpfrontField;
            }
            set {
                this.eR_UpfrontField = value;
            }
        }
    }
}
