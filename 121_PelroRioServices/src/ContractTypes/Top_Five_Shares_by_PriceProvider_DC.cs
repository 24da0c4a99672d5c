namespace PelroRio.Services.ContractTypes {
    using System.Xml.Serialization;
    using System;
    
    
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public class Top_Five_Shares_by_PriceProvider_DC {
        
        private string EP_RedirectYNField;
        
        private string ER_Active_YNField;

        private string ER_Alt_ExchangeField;

        private string ER_AveragePriceField;

        private string ER_BarrierMonitoringModeField;

        private string ER_BarrierPercentageField;

        private string ER_Barrier_LevelField;

        private string ER_Barrier_TypeField;

        private string ER_BidPriceField;

        private string ER_BranchField;

        private string ER_BuySellField;

        private string ER_CashCurrencyField;

        private string ER_CashOrderQuantityField;

        private string ER_CouponPercentageField;

        private string ER_Coupon_FrequencyField;

        private string ER_Created_AtField;

        private string ER_Created_ByField;

        private string ER_DailyRun_YNField;

        private string ER_Day_Count_BasisField;

        private string ER_EQO_Quantity_TypeField;

        private string ER_EmailIdField;

        private string ER_EntityNameField;

        private string ER_Entity_IDField;

        private string ER_ExchangeField;

        private string ER_ExerciseTypeField;

        private string ER_ExpiryDateField;

        private string ER_Fixed_CouponField;

        private string ER_FrequencyField;

        private string ER_GuaranteedDurationField;

        private string ER_GuaranteedDurationTypeField;

        private string ER_High_CouponField;

        private string ER_IDField;

        private string ER_InterBankPriceField;

        private string ER_InterBankPriceSolve_YNField;

        private string ER_Interest_Start_DateField;

        private string ER_Issuer_Date_OffsetField;

        private string ER_KI_LevelField;

        private string ER_KI_ObservationFrequencyField;

        private string ER_KI_TypeField;

        private string ER_KOPercentageField;

        private string ER_KOSettlementField;

        private string ER_KO_LevelField;

        private string ER_KO_TypeField;

        private string ER_LeverageRatioField;

        private string ER_LimitPrice1Field;

        private string ER_LimitPrice2Field;

        private string ER_LimitPrice3Field;

        private string ER_LongDaysField;

        private string ER_LotSizeField;

        private string ER_Low_CouponField;

        private string ER_MaturityDateField;

        private string ER_Misc1Field;

        private string ER_Misc2Field;

        private string ER_ModeField;

        private string ER_NoOfGUFixingField;

        private string ER_Nominal_AmountField;

        private string ER_OTC_YNField;

        private string ER_OfferPriceField;

        private string ER_PP_IDField;

        private string ER_PremiumField;

        private string ER_PriceField;

        private string ER_ProductDefinitionField;

        private string ER_Quanto_CurrencyField;

        private string ER_QuoteRequestIdField;

        private string ER_QuoteTypeField;

        private string ER_Quote_Request_YNField;

        private string ER_Quote_Response_YNField;

        private string ER_RFQ_RMNameField;

        private string ER_RFQ_SourceField;

        private string ER_RMNameField;

        private string ER_Remark1Field;

        private string ER_Remark2Field;

        private string ER_SecurityDescriptionField;

        private string ER_SecuritySubTypeField;

        private string ER_SettlementTypeField;

        private string ER_SettlmentDateField;

        private string ER_SolveForField;

        private string ER_SpotField;

        private string ER_StrikePercentageField;

        private string ER_StrikeTypeField;

        private string ER_SubSchemeField;

        private string ER_SymbolField;

        private string ER_Template_IDField;

        private string ER_TenorField;

        private string ER_TenorTypeField;

        private string ER_TextField;

        private string ER_TradeDateField;

        private string ER_TransactionTimeField;

        private string ER_TypeField;

        private string ER_USD_Eqv_NotionalField;

        private string ER_UnderlyingAltCodeField;

        private string ER_UnderlyingAltCodeTypeField;

        private string ER_UnderlyingCcyField;

        private string ER_UnderlyingCodeField;

        private string ER_UnderlyingCode_TypeField;

        private string ER_UnderlyingProductField;

        private string ER_Updated_AtField;

        private string ER_Updated_ByField;

        private string ER_UpfrontField;

        private string ER_UseSoftTenor_YNField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_RedirectYN {
            get {
                return this.EP_RedirectYNField;
            }
            set {
                this.EP_RedirectYNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Active_YN {
            get {
                return this.ER_Active_YNField;
            }
            set {
                this.ER_Active_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Alt_Exchange {
            get {
                return this.ER_Alt_ExchangeField;
            }
            set {
                this.ER_Alt_ExchangeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_AveragePrice {
            get {
                return this.ER_AveragePriceField;
            }
            set {
                this.ER_AveragePriceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_BarrierMonitoringMode {
            get {
                return this.ER_BarrierMonitoringModeField;
            }
            set {
                this.ER_BarrierMonitoringModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_BarrierPercentage {
            get {
                return this.ER_BarrierPercentageField;
            }
            set {
                this.ER_BarrierPercentageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Barrier_Level {
            get {
                return this.ER_Barrier_LevelField;
            }
            set {
                this.ER_Barrier_LevelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Barrier_Type {
            get {
                return this.ER_Barrier_TypeField;
            }
            set {
                this.ER_Barrier_TypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_BidPrice {
            get {
                return this.ER_BidPriceField;
            }
            set {
                this.ER_BidPriceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Branch {
            get {
                return this.ER_BranchField;
            }
            set {
                this.ER_BranchField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_BuySell {
            get {
                return this.ER_BuySellField;
            }
            set {
                this.ER_BuySellField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_CashCurrency {
            get {
                return this.ER_CashCurrencyField;
            }
            set {
                this.ER_CashCurrencyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_CashOrderQuantity {
            get {
                return this.ER_CashOrderQuantityField;
            }
            set {
                this.ER_CashOrderQuantityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_CouponPercentage {
            get {
                return this.ER_CouponPercentageField;
            }
            set {
                this.ER_CouponPercentageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Coupon_Frequency {
            get {
                return this.ER_Coupon_FrequencyField;
            }
            set {
                this.ER_Coupon_FrequencyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Created_At {
            get {
                return this.ER_Created_AtField;
            }
            set {
                this.ER_Created_AtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Created_By {
            get {
                return this.ER_Created_ByField;
            }
            set {
                this.ER_Created_ByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_DailyRun_YN {
            get {
                return this.ER_DailyRun_YNField;
            }
            set {
                this.ER_DailyRun_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Day_Count_Basis {
            get {
                return this.ER_Day_Count_BasisField;
            }
            set {
                this.ER_Day_Count_BasisField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_EQO_Quantity_Type {
            get {
                return this.ER_EQO_Quantity_TypeField;
            }
            set {
                this.ER_EQO_Quantity_TypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_EmailId {
            get {
                return this.ER_EmailIdField;
            }
            set {
                this.ER_EmailIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_EntityName {
            get {
                return this.ER_EntityNameField;
            }
            set {
                this.ER_EntityNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Entity_ID {
            get {
                return this.ER_Entity_IDField;
            }
            set {
                this.ER_Entity_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Exchange {
            get {
                return this.ER_ExchangeField;
            }
            set {
                this.ER_ExchangeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_ExerciseType {
            get {
                return this.ER_ExerciseTypeField;
            }
            set {
                this.ER_ExerciseTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_ExpiryDate {
            get {
                return this.ER_ExpiryDateField;
            }
            set {
                this.ER_ExpiryDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Fixed_Coupon {
            get {
                return this.ER_Fixed_CouponField;
            }
            set {
                this.ER_Fixed_CouponField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Frequency {
            get {
                return this.ER_FrequencyField;
            }
            set {
                this.ER_FrequencyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_GuaranteedDuration {
            get {
                return this.ER_GuaranteedDurationField;
            }
            set {
                this.ER_GuaranteedDurationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_GuaranteedDurationType {
            get {
                return this.ER_GuaranteedDurationTypeField;
            }
            set {
                this.ER_GuaranteedDurationTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_High_Coupon {
            get {
                return this.ER_High_CouponField;
            }
            set {
                this.ER_High_CouponField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_ID {
            get {
                return this.ER_IDField;
            }
            set {
                this.ER_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_InterBankPrice {
            get {
                return this.ER_InterBankPriceField;
            }
            set {
                this.ER_InterBankPriceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_InterBankPriceSolve_YN {
            get {
                return this.ER_InterBankPriceSolve_YNField;
            }
            set {
                this.ER_InterBankPriceSolve_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Interest_Start_Date {
            get {
                return this.ER_Interest_Start_DateField;
            }
            set {
                this.ER_Interest_Start_DateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Issuer_Date_Offset {
            get {
                return this.ER_Issuer_Date_OffsetField;
            }
            set {
                this.ER_Issuer_Date_OffsetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_KI_Level {
            get {
                return this.ER_KI_LevelField;
            }
            set {
                this.ER_KI_LevelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_KI_ObservationFrequency {
            get {
                return this.ER_KI_ObservationFrequencyField;
            }
            set {
                this.ER_KI_ObservationFrequencyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_KI_Type {
            get {
                return this.ER_KI_TypeField;
            }
            set {
                this.ER_KI_TypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_KOPercentage {
            get {
                return this.ER_KOPercentageField;
            }
            set {
                this.ER_KOPercentageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_KOSettlement {
            get {
                return this.ER_KOSettlementField;
            }
            set {
                this.ER_KOSettlementField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_KO_Level {
            get {
                return this.ER_KO_LevelField;
            }
            set {
                this.ER_KO_LevelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_KO_Type {
            get {
                return this.ER_KO_TypeField;
            }
            set {
                this.ER_KO_TypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_LeverageRatio {
            get {
                return this.ER_LeverageRatioField;
            }
            set {
                this.ER_LeverageRatioField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_LimitPrice1 {
            get {
                return this.ER_LimitPrice1Field;
            }
            set {
                this.ER_LimitPrice1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_LimitPrice2 {
            get {
                return this.ER_LimitPrice2Field;
            }
            set {
                this.ER_LimitPrice2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_LimitPrice3 {
            get {
                return this.ER_LimitPrice3Field;
            }
            set {
                this.ER_LimitPrice3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_LongDays {
            get {
                return this.ER_LongDaysField;
            }
            set {
                this.ER_LongDaysField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_LotSize {
            get {
                return this.ER_LotSizeField;
            }
            set {
                this.ER_LotSizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Low_Coupon {
            get {
                return this.ER_Low_CouponField;
            }
            set {
                this.ER_Low_CouponField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_MaturityDate {
            get {
                return this.ER_MaturityDateField;
            }
            set {
                this.ER_MaturityDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Misc1 {
            get {
                return this.ER_Misc1Field;
            }
            set {
                this.ER_Misc1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Misc2 {
            get {
                return this.ER_Misc2Field;
            }
            set {
                this.ER_Misc2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Mode {
            get {
                return this.ER_ModeField;
            }
            set {
                this.ER_ModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_NoOfGUFixing {
            get {
                return this.ER_NoOfGUFixingField;
            }
            set {
                this.ER_NoOfGUFixingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Nominal_Amount {
            get {
                return this.ER_Nominal_AmountField;
            }
            set {
                this.ER_Nominal_AmountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_OTC_YN {
            get {
                return this.ER_OTC_YNField;
            }
            set {
                this.ER_OTC_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_OfferPrice {
            get {
                return this.ER_OfferPriceField;
            }
            set {
                this.ER_OfferPriceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_PP_ID {
            get {
                return this.ER_PP_IDField;
            }
            set {
                this.ER_PP_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Premium {
            get {
                return this.ER_PremiumField;
            }
            set {
                this.ER_PremiumField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Price {
            get {
                return this.ER_PriceField;
            }
            set {
                this.ER_PriceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_ProductDefinition {
            get {
                return this.ER_ProductDefinitionField;
            }
            set {
                this.ER_ProductDefinitionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Quanto_Currency {
            get {
                return this.ER_Quanto_CurrencyField;
            }
            set {
                this.ER_Quanto_CurrencyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_QuoteRequestId {
            get {
                return this.ER_QuoteRequestIdField;
            }
            set {
                this.ER_QuoteRequestIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_QuoteType {
            get {
                return this.ER_QuoteTypeField;
            }
            set {
                this.ER_QuoteTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Quote_Request_YN {
            get {
                return this.ER_Quote_Request_YNField;
            }
            set {
                this.ER_Quote_Request_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Quote_Response_YN {
            get {
                return this.ER_Quote_Response_YNField;
            }
            set {
                this.ER_Quote_Response_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_RFQ_RMName {
            get {
                return this.ER_RFQ_RMNameField;
            }
            set {
                this.ER_RFQ_RMNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_RFQ_Source {
            get {
                return this.ER_RFQ_SourceField;
            }
            set {
                this.ER_RFQ_SourceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_RMName {
            get {
                return this.ER_RMNameField;
            }
            set {
                this.ER_RMNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Remark1 {
            get {
                return this.ER_Remark1Field;
            }
            set {
                this.ER_Remark1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Remark2 {
            get {
                return this.ER_Remark2Field;
            }
            set {
                this.ER_Remark2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_SecurityDescription {
            get {
                return this.ER_SecurityDescriptionField;
            }
            set {
                this.ER_SecurityDescriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_SecuritySubType {
            get {
                return this.ER_SecuritySubTypeField;
            }
            set {
                this.ER_SecuritySubTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_SettlementType {
            get {
                return this.ER_SettlementTypeField;
            }
            set {
                this.ER_SettlementTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_SettlmentDate {
            get {
                return this.ER_SettlmentDateField;
            }
            set {
                this.ER_SettlmentDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_SolveFor {
            get {
                return this.ER_SolveForField;
            }
            set {
                this.ER_SolveForField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Spot {
            get {
                return this.ER_SpotField;
            }
            set {
                this.ER_SpotField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_StrikePercentage {
            get {
                return this.ER_StrikePercentageField;
            }
            set {
                this.ER_StrikePercentageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_StrikeType {
            get {
                return this.ER_StrikeTypeField;
            }
            set {
                this.ER_StrikeTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_SubScheme {
            get {
                return this.ER_SubSchemeField;
            }
            set {
                this.ER_SubSchemeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Symbol {
            get {
                return this.ER_SymbolField;
            }
            set {
                this.ER_SymbolField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Template_ID {
            get {
                return this.ER_Template_IDField;
            }
            set {
                this.ER_Template_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Tenor {
            get {
                return this.ER_TenorField;
            }
            set {
                this.ER_TenorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_TenorType {
            get {
                return this.ER_TenorTypeField;
            }
            set {
                this.ER_TenorTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Text {
            get {
                return this.ER_TextField;
            }
            set {
                this.ER_TextField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_TradeDate {
            get {
                return this.ER_TradeDateField;
            }
            set {
                this.ER_TradeDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_TransactionTime {
            get {
                return this.ER_TransactionTimeField;
            }
            set {
                this.ER_TransactionTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Type {
            get {
                return this.ER_TypeField;
            }
            set {
                this.ER_TypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_USD_Eqv_Notional {
            get {
                return this.ER_USD_Eqv_NotionalField;
            }
            set {
                this.ER_USD_Eqv_NotionalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_UnderlyingAltCode {
            get {
                return this.ER_UnderlyingAltCodeField;
            }
            set {
                this.ER_UnderlyingAltCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_UnderlyingAltCodeType {
            get {
                return this.ER_UnderlyingAltCodeTypeField;
            }
            set {
                this.ER_UnderlyingAltCodeTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_UnderlyingCcy {
            get {
                return this.ER_UnderlyingCcyField;
            }
            set {
                this.ER_UnderlyingCcyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_UnderlyingCode {
            get {
                return this.ER_UnderlyingCodeField;
            }
            set {
                this.ER_UnderlyingCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_UnderlyingCode_Type {
            get {
                return this.ER_UnderlyingCode_TypeField;
            }
            set {
                this.ER_UnderlyingCode_TypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_UnderlyingProduct {
            get {
                return this.ER_UnderlyingProductField;
            }
            set {
                this.ER_UnderlyingProductField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Updated_At {
            get {
                return this.ER_Updated_AtField;
            }
            set {
                this.ER_Updated_AtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Updated_By {
            get {
                return this.ER_Updated_ByField;
            }
            set {
                this.ER_Updated_ByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Upfront {
            get {
                return this.ER_UpfrontField;
            }
            set {
                this.ER_UpfrontField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_UseSoftTenor_YN {
            get {
                return this.ER_UseSoftTenor_YNField;
            }
            set {
                this.ER_UseSoftTenor_YNField = value;
            }
        }
    }
}
