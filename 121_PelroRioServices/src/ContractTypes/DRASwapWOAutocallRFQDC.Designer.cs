namespace PelroRio.Services.ContractTypes {
    using System;
    using System.Diagnostics;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class DRASwapWOAutocallRFQDC {
        
        private string eP_CouponPercentageField;
        
        private string eP_OfferPriceField;
        
        private float eP_RM_MarginField;
        
        private bool eP_RM_MarginFieldSpecified;
        
        private string eP_Remark2Field;
        
        private string eP_StrikePercentageField;
        
        private string eR_AdjustmentTypeField;
        
        private string eR_BranchField;
        
        private string eR_BuySellField;
        
        private string eR_CallableFrequencyField;
        
        private string eR_CashCurrencyField;
        
        private double eR_CashOrderQuantityField;
        
        private bool eR_CashOrderQuantityFieldSpecified;
        
        private string eR_CashflowFrequencyField;
        
        private string eR_ChannelField;
        
        private string eR_CouponPercentageField;
        
        private string eR_Coupon_FrequencyField;
        
        private string eR_Created_ByField;
        
        private string eR_DayBasisField;
        
        private string eR_DayConventionField;
        
        private string eR_EmailIdField;
        
        private string eR_EntityNameField;
        
        private double eR_Entity_IDField;
        
        private bool eR_Entity_IDFieldSpecified;
        
        private string eR_ExchangeField;
        
        private string eR_ExpiryDateField;
        
        private string eR_FXSpreadField;
        
        private string eR_FundingRateField;
        
        private System.DateTime eR_FundingStartDateField;
        
        private bool eR_FundingStartDateFieldSpecified;
        
        private string eR_GuaranteedDurationField;
        
        private string eR_GuaranteedDurationTypeField;
        
        private string eR_HostField;
        
        private string eR_InterBankPriceField;
        
        private string eR_InterBankPriceSolve_YNField;
        
        private string eR_InterestTypeField;
        
        private string eR_Issuer_Date_OffsetField;
        
        private string eR_KI_CouponField;
        
        private string eR_KI_LevelField;
        
        private string eR_KI_ObservationFrequencyField;
        
        private string eR_KI_TypeField;
        
        private string eR_KO_CouponField;
        
        private string eR_KO_LevelField;
        
        private string eR_KO_TypeField;
        
        private string eR_MaturityDateField;
        
        private int eR_NoncallDurationField;
        
        private bool eR_NoncallDurationFieldSpecified;
        
        private string eR_OTC_YNField;
        
        private int eR_PP_IDField;
        
        private bool eR_PP_IDFieldSpecified;
        
        private int eR_PaymentLagField;
        
        private bool eR_PaymentLagFieldSpecified;
        
        private string eR_PrincipalProtectionField;
        
        private string eR_ProductDefinitionField;
        
        private string eR_QuoteTypeField;
        
        private int eR_Quote_Request_YNField;
        
        private bool eR_Quote_Request_YNFieldSpecified;
        
        private string eR_RFQ_RMNameField;
        
        private string eR_RFQ_SourceField;
        
        private string eR_RateResetField;
        
        private int eR_RateResetOffsetField;
        
        private bool eR_RateResetOffsetFieldSpecified;
        
        private string eR_SecurityDescriptionField;
        
        private string eR_SettlementDateField;
        
        private string eR_SolveForField;
        
        private string eR_SpreadField;
        
        private string eR_StrikePercentageField;
        
        private string eR_SymbolField;
        
        private string eR_Template_IDField;
        
        private int eR_TenorField;
        
        private bool eR_TenorFieldSpecified;
        
        private string eR_TenorTypeField;
        
        private string eR_TextField;
        
        private string eR_TradeDateField;
        
        private System.DateTime eR_TransactionTimeField;
        
        private bool eR_TransactionTimeFieldSpecified;
        
        private string eR_TypeField;
        
        private string eR_UnderlyingCodeField;
        
        private string eR_UnderlyingCode_TypeField;
        
        private string eR_UpfrontField;
        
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
        public string EP_OfferPrice {
            get {
                return this.eP_OfferPriceField;
            }
            set {
                this.eP_OfferPriceField = value;
            }
        }
        
        public float EP_RM_Margin {
            get {
                return this.eP_RM_MarginField;
            }
            set {
                this.eP_RM_MarginField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EP_RM_MarginSpecified {
            get {
                return this.eP_RM_MarginFieldSpecified;
            }
            set {
                this.eP_RM_MarginFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Remark2 {
            get {
                return this.eP_Remark2Field;
            }
            set {
                this.eP_Remark2Field = value;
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
        public string ER_AdjustmentType {
            get {
                return this.eR_AdjustmentTypeField;
            }
            set {
                this.eR_AdjustmentTypeField = value;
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
        public string ER_BuySell {
            get {
                return this.eR_BuySellField;
            }
            set {
                this.eR_BuySellField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_CallableFrequency {
            get {
                return this.eR_CallableFrequencyField;
            }
            set {
                this.eR_CallableFrequencyField = value;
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
        
        public double ER_CashOrderQuantity {
            get {
                return this.eR_CashOrderQuantityField;
            }
            set {
                this.eR_CashOrderQuantityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ER_CashOrderQuantitySpecified {
            get {
                return this.eR_CashOrderQuantityFieldSpecified;
            }
            set {
                this.eR_CashOrderQuantityFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_CashflowFrequency {
            get {
                return this.eR_CashflowFrequencyField;
            }
            set {
                this.eR_CashflowFrequencyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Channel {
            get {
                return this.eR_ChannelField;
            }
            set {
                this.eR_ChannelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_CouponPercentage {
            get {
                return this.eR_CouponPercentageField;
            }
            set {
                this.eR_CouponPercentageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Coupon_Frequency {
            get {
                return this.eR_Coupon_FrequencyField;
            }
            set {
                this.eR_Coupon_FrequencyField = value;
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
        public string ER_DayBasis {
            get {
                return this.eR_DayBasisField;
            }
            set {
                this.eR_DayBasisField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_DayConvention {
            get {
                return this.eR_DayConventionField;
            }
            set {
                this.eR_DayConventionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_EmailId {
            get {
                return this.eR_EmailIdField;
            }
            set {
                this.eR_EmailIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_EntityName {
            get {
                return this.eR_EntityNameField;
            }
            set {
                this.eR_EntityNameField = value;
            }
        }
        
        public double ER_Entity_ID {
            get {
                return this.eR_Entity_IDField;
            }
            set {
                this.eR_Entity_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ER_Entity_IDSpecified {
            get {
                return this.eR_Entity_IDFieldSpecified;
            }
            set {
                this.eR_Entity_IDFieldSpecified = value;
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
        public string ER_ExpiryDate {
            get {
                return this.eR_ExpiryDateField;
            }
            set {
                this.eR_ExpiryDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_FXSpread {
            get {
                return this.eR_FXSpreadField;
            }
            set {
                this.eR_FXSpreadField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_FundingRate {
            get {
                return this.eR_FundingRateField;
            }
            set {
                this.eR_FundingRateField = value;
            }
        }
        
        public System.DateTime ER_FundingStartDate {
            get {
                return this.eR_FundingStartDateField;
            }
            set {
                this.eR_FundingStartDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ER_FundingStartDateSpecified {
            get {
                return this.eR_FundingStartDateFieldSpecified;
            }
            set {
                this.eR_FundingStartDateFieldSpecified = value;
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
        public string ER_GuaranteedDurationType {
            get {
                return this.eR_GuaranteedDurationTypeField;
            }
            set {
                this.eR_GuaranteedDurationTypeField = value;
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
        public string ER_InterBankPrice {
            get {
                return this.eR_InterBankPriceField;
            }
            set {
                this.eR_InterBankPriceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_InterBankPriceSolve_YN {
            get {
                return this.eR_InterBankPriceSolve_YNField;
            }
            set {
                this.eR_InterBankPriceSolve_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_InterestType {
            get {
                return this.eR_InterestTypeField;
            }
            set {
                this.eR_InterestTypeField = value;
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
        public string ER_KI_Coupon {
            get {
                return this.eR_KI_CouponField;
            }
            set {
                this.eR_KI_CouponField = value;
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
        public string ER_KO_Coupon {
            get {
                return this.eR_KO_CouponField;
            }
            set {
                this.eR_KO_CouponField = value;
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
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_MaturityDate {
            get {
                return this.eR_MaturityDateField;
            }
            set {
                this.eR_MaturityDateField = value;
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
        
        public int ER_PP_ID {
            get {
                return this.eR_PP_IDField;
            }
            set {
                this.eR_PP_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ER_PP_IDSpecified {
            get {
                return this.eR_PP_IDFieldSpecified;
            }
            set {
                this.eR_PP_IDFieldSpecified = value;
            }
        }
        
        public int ER_PaymentLag {
            get {
                return this.eR_PaymentLagField;
            }
            set {
                this.eR_PaymentLagField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ER_PaymentLagSpecified {
            get {
                return this.eR_PaymentLagFieldSpecified;
            }
            set {
                this.eR_PaymentLagFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_PrincipalProtection {
            get {
                return this.eR_PrincipalProtectionField;
            }
            set {
                this.eR_PrincipalProtectionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_ProductDefinition {
            get {
                return this.eR_ProductDefinitionField;
            }
            set {
                this.eR_ProductDefinitionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_QuoteType {
            get {
                return this.eR_QuoteTypeField;
            }
            set {
                this.eR_QuoteTypeField = value;
            }
        }
        
        public int ER_Quote_Request_YN {
            get {
                return this.eR_Quote_Request_YNField;
            }
            set {
                this.eR_Quote_Request_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ER_Quote_Request_YNSpecified {
            get {
                return this.eR_Quote_Request_YNFieldSpecified;
            }
            set {
                this.eR_Quote_Request_YNFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_RFQ_RMName {
            get {
                return this.eR_RFQ_RMNameField;
            }
            set {
                this.eR_RFQ_RMNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_RFQ_Source {
            get {
                return this.eR_RFQ_SourceField;
            }
            set {
                this.eR_RFQ_SourceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_RateReset {
            get {
                return this.eR_RateResetField;
            }
            set {
                this.eR_RateResetField = value;
            }
        }
        
        public int ER_RateResetOffset {
            get {
                return this.eR_RateResetOffsetField;
            }
            set {
                this.eR_RateResetOffsetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ER_RateResetOffsetSpecified {
            get {
                return this.eR_RateResetOffsetFieldSpecified;
            }
            set {
                this.eR_RateResetOffsetFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_SecurityDescription {
            get {
                return this.eR_SecurityDescriptionField;
            }
            set {
                this.eR_SecurityDescriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_SettlementDate {
            get {
                return this.eR_SettlementDateField;
            }
            set {
                this.eR_SettlementDateField = value;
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
        public string ER_Spread {
            get {
                return this.eR_SpreadField;
            }
            set {
                this.eR_SpreadField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_StrikePercentage {
            get {
                return this.eR_StrikePercentageField;
            }
            set {
                this.eR_StrikePercentageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Symbol {
            get {
                return this.eR_SymbolField;
            }
            set {
                this.eR_SymbolField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Template_ID {
            get {
                return this.eR_Template_IDField;
            }
            set {
                this.eR_Template_IDField = value;
            }
        }
        
        public int ER_Tenor {
            get {
                return this.eR_TenorField;
            }
            set {
                this.eR_TenorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ER_TenorSpecified {
            get {
                return this.eR_TenorFieldSpecified;
            }
            set {
                this.eR_TenorFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_TenorType {
            get {
                return this.eR_TenorTypeField;
            }
            set {
                this.eR_TenorTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Text {
            get {
                return this.eR_TextField;
            }
            set {
                this.eR_TextField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_TradeDate {
            get {
                return this.eR_TradeDateField;
            }
            set {
                this.eR_TradeDateField = value;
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
        public string ER_UnderlyingCode_Type {
            get {
                return this.eR_UnderlyingCode_TypeField;
            }
            set {
                this.eR_UnderlyingCode_TypeField = value;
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
    }
}
