#pragma warning disable 1591

namespace PelroRio.Services.ContractTypes {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class Top_Five_Products_DC {
        
        private string eP_RedirectYNField;
        
        private string eR_Active_YNField;
        
        private string eR_Alt_ExchangeField;
        
        private string eR_AveragePriceField;
        
        private string eR_BarrierMonitoringModeField;
        
        private string eR_BarrierPercentageField;
        
        private string eR_Barrier_LevelField;
        
        private string eR_Barrier_TypeField;
        
        private string eR_BidPriceField;
        
        private string eR_BranchField;
        
        private string eR_BuySellField;
        
        private string eR_CashCurrencyField;
        
        private string eR_CashOrderQuantityField;
        
        private string eR_CouponPercentageField;
        
        private string eR_Coupon_FrequencyField;
        
        private string eR_Created_AtField;
        
        private string eR_Created_ByField;
        
        private string eR_DailyRun_YNField;
        
        private string eR_Day_Count_BasisField;
        
        private string eR_EQO_Quantity_TypeField;
        
        private string eR_EmailIdField;
        
        private string eR_EntityNameField;
        
        private string eR_Entity_IDField;
        
        private string eR_ExchangeField;
        
        private string eR_ExerciseTypeField;
        
        private string eR_ExpiryDateField;
        
        private string eR_Fixed_CouponField;
        
        private string eR_FrequencyField;
        
        private string eR_GuaranteedDurationField;
        
        private string eR_GuaranteedDurationTypeField;
        
        private string eR_High_CouponField;
        
        private string eR_IDField;
        
        private string eR_InterBankPriceField;

        private string eR_InterBankPriceSolve_YNField;
        
        private string eR_Interest_Start_DateField;

        private string eR_Issuer_Date_OffsetField;
        
        private string eR_KI_LevelField;
        
        private string eR_KI_ObservationFrequencyField;
        
        private string eR_KI_TypeField;
        
        private string eR_KOPercentageField;
        
        private string eR_KOSettlementField;
        
        private string eR_KO_LevelField;
        
        private string eR_KO_TypeField;
        
        private string eR_LeverageRatioField;
        
        private string eR_LimitPrice1Field;
        
        private string eR_LimitPrice2Field;
        
        private string eR_LimitPrice3Field;
        
        private string eR_LongDaysField;
        
        private string eR_LotSizeField;
        
        private string eR_Low_CouponField;
        
        private string eR_MaturityDateField;
        
        private string eR_Misc1Field;
        
        private string eR_Misc2Field;
        
        private string eR_ModeField;
        
        private string eR_NoOfGUFixingField;
        
        private string eR_Nominal_AmountField;
        
        private string eR_OTC_YNField;
        
        private string eR_OfferPriceField;
        
        private string eR_PP_IDField;
        
        private string eR_PremiumField;
        
        private string eR_PriceField;
        
        private string eR_ProductDefinitionField;
        
        private string eR_Quanto_CurrencyField;
        
        private string eR_QuoteRequestIdField;
        
        private string eR_QuoteTypeField;
        
        private string eR_Quote_Request_YNField;
        
        private string eR_Quote_Response_YNField;
        
        private string eR_RFQ_RMNameField;
        
        private string eR_RFQ_SourceField;
        
        private string eR_RMNameField;
        
        private string eR_Remark1Field;
        
        private string eR_Remark2Field;
        
        private string eR_SecurityDescriptionField;
        
        private string eR_SecuritySubTypeField;
        
        private string eR_SettlementTypeField;
        
        private string eR_SettlmentDateField;
        
        private string eR_SolveForField;
        
        private string eR_SpotField;
        
        private string eR_StrikePercentageField;
        
        private string eR_StrikeTypeField;
        
        private string eR_SubSchemeField;
        
        private string eR_SymbolField;
        
        private string eR_Template_IDField;
        
        private string eR_TenorField;
        
        private string eR_TenorTypeField;
        
        private string eR_TextField;
        
        private string eR_TradeDateField;
        
        private string eR_TransactionTimeField;
        
        private string eR_TypeField;
        
        private string eR_USD_Eqv_NotionalField;
        
        private string eR_UnderlyingAltCodeField;
        
        private string eR_UnderlyingAltCodeTypeField;
        
        private string eR_UnderlyingCcyField;
        
        private string eR_UnderlyingCodeField;
        
        private string eR_UnderlyingCode_TypeField;
        
        private string eR_UnderlyingProductField;
        
        private string eR_Updated_AtField;
        
        private string eR_Updated_ByField;
        
        private string eR_UpfrontField;
        
        private string eR_UseSoftTenor_YNField;


        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_RedirectYN {
            get {
                return this.eP_RedirectYNField;
            }
            set {
                this.eP_RedirectYNField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Active_YN {
            get {
                return this.eR_Active_YNField;
            }
            set {
                this.eR_Active_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Alt_Exchange {
            get {
                return this.eR_Alt_ExchangeField;
            }
            set {
                this.eR_Alt_ExchangeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_AveragePrice {
            get {
                return this.eR_AveragePriceField;
            }
            set {
                this.eR_AveragePriceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_BarrierMonitoringMode {
            get {
                return this.eR_BarrierMonitoringModeField;
            }
            set {
                this.eR_BarrierMonitoringModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_BarrierPercentage {
            get {
                return this.eR_BarrierPercentageField;
            }
            set {
                this.eR_BarrierPercentageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Barrier_Level {
            get {
                return this.eR_Barrier_LevelField;
            }
            set {
                this.eR_Barrier_LevelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Barrier_Type {
            get {
                return this.eR_Barrier_TypeField;
            }
            set {
                this.eR_Barrier_TypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_BidPrice {
            get {
                return this.eR_BidPriceField;
            }
            set {
                this.eR_BidPriceField = value;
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
        public string ER_Created_At {
            get {
                return this.eR_Created_AtField;
            }
            set {
                this.eR_Created_AtField = value;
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
        public string ER_DailyRun_YN {
            get {
                return this.eR_DailyRun_YNField;
            }
            set {
                this.eR_DailyRun_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Day_Count_Basis {
            get {
                return this.eR_Day_Count_BasisField;
            }
            set {
                this.eR_Day_Count_BasisField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_EQO_Quantity_Type {
            get {
                return this.eR_EQO_Quantity_TypeField;
            }
            set {
                this.eR_EQO_Quantity_TypeField = value;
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
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Entity_ID {
            get {
                return this.eR_Entity_IDField;
            }
            set {
                this.eR_Entity_IDField = value;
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
        public string ER_ExerciseType {
            get {
                return this.eR_ExerciseTypeField;
            }
            set {
                this.eR_ExerciseTypeField = value;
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
        public string ER_Fixed_Coupon {
            get {
                return this.eR_Fixed_CouponField;
            }
            set {
                this.eR_Fixed_CouponField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Frequency {
            get {
                return this.eR_FrequencyField;
            }
            set {
                this.eR_FrequencyField = value;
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
        public string ER_High_Coupon {
            get {
                return this.eR_High_CouponField;
            }
            set {
                this.eR_High_CouponField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_ID {
            get {
                return this.eR_IDField;
            }
            set {
                this.eR_IDField = value;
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
        public string ER_Interest_Start_Date {
            get {
                return this.eR_Interest_Start_DateField;
            }
            set {
                this.eR_Interest_Start_DateField = value;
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
        public string ER_KOPercentage {
            get {
                return this.eR_KOPercentageField;
            }
            set {
                this.eR_KOPercentageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_KOSettlement {
            get {
                return this.eR_KOSettlementField;
            }
            set {
                this.eR_KOSettlementField = value;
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
        public string ER_LeverageRatio {
            get {
                return this.eR_LeverageRatioField;
            }
            set {
                this.eR_LeverageRatioField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_LimitPrice1 {
            get {
                return this.eR_LimitPrice1Field;
            }
            set {
                this.eR_LimitPrice1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_LimitPrice2 {
            get {
                return this.eR_LimitPrice2Field;
            }
            set {
                this.eR_LimitPrice2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_LimitPrice3 {
            get {
                return this.eR_LimitPrice3Field;
            }
            set {
                this.eR_LimitPrice3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_LongDays {
            get {
                return this.eR_LongDaysField;
            }
            set {
                this.eR_LongDaysField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_LotSize {
            get {
                return this.eR_LotSizeField;
            }
            set {
                this.eR_LotSizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Low_Coupon {
            get {
                return this.eR_Low_CouponField;
            }
            set {
                this.eR_Low_CouponField = value;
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
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Misc1 {
            get {
                return this.eR_Misc1Field;
            }
            set {
                this.eR_Misc1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Misc2 {
            get {
                return this.eR_Misc2Field;
            }
            set {
                this.eR_Misc2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Mode {
            get {
                return this.eR_ModeField;
            }
            set {
                this.eR_ModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_NoOfGUFixing {
            get {
                return this.eR_NoOfGUFixingField;
            }
            set {
                this.eR_NoOfGUFixingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Nominal_Amount {
            get {
                return this.eR_Nominal_AmountField;
            }
            set {
                this.eR_Nominal_AmountField = value;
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
        public string ER_OfferPrice {
            get {
                return this.eR_OfferPriceField;
            }
            set {
                this.eR_OfferPriceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_PP_ID {
            get {
                return this.eR_PP_IDField;
            }
            set {
                this.eR_PP_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Premium {
            get {
                return this.eR_PremiumField;
            }
            set {
                this.eR_PremiumField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Price {
            get {
                return this.eR_PriceField;
            }
            set {
                this.eR_PriceField = value;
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
        public string ER_Quanto_Currency {
            get {
                return this.eR_Quanto_CurrencyField;
            }
            set {
                this.eR_Quanto_CurrencyField = value;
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
        public string ER_QuoteType {
            get {
                return this.eR_QuoteTypeField;
            }
            set {
                this.eR_QuoteTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Quote_Request_YN {
            get {
                return this.eR_Quote_Request_YNField;
            }
            set {
                this.eR_Quote_Request_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Quote_Response_YN {
            get {
                return this.eR_Quote_Response_YNField;
            }
            set {
                this.eR_Quote_Response_YNField = value;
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
        public string ER_RMName {
            get {
                return this.eR_RMNameField;
            }
            set {
                this.eR_RMNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Remark1 {
            get {
                return this.eR_Remark1Field;
            }
            set {
                this.eR_Remark1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Remark2 {
            get {
                return this.eR_Remark2Field;
            }
            set {
                this.eR_Remark2Field = value;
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
        public string ER_SecuritySubType {
            get {
                return this.eR_SecuritySubTypeField;
            }
            set {
                this.eR_SecuritySubTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_SettlementType {
            get {
                return this.eR_SettlementTypeField;
            }
            set {
                this.eR_SettlementTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_SettlmentDate {
            get {
                return this.eR_SettlmentDateField;
            }
            set {
                this.eR_SettlmentDateField = value;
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
        public string ER_Spot {
            get {
                return this.eR_SpotField;
            }
            set {
                this.eR_SpotField = value;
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
        public string ER_StrikeType {
            get {
                return this.eR_StrikeTypeField;
            }
            set {
                this.eR_StrikeTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_SubScheme {
            get {
                return this.eR_SubSchemeField;
            }
            set {
                this.eR_SubSchemeField = value;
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
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Tenor {
            get {
                return this.eR_TenorField;
            }
            set {
                this.eR_TenorField = value;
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
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_TransactionTime {
            get {
                return this.eR_TransactionTimeField;
            }
            set {
                this.eR_TransactionTimeField = value;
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
        public string ER_USD_Eqv_Notional {
            get {
                return this.eR_USD_Eqv_NotionalField;
            }
            set {
                this.eR_USD_Eqv_NotionalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_UnderlyingAltCode {
            get {
                return this.eR_UnderlyingAltCodeField;
            }
            set {
                this.eR_UnderlyingAltCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_UnderlyingAltCodeType {
            get {
                return this.eR_UnderlyingAltCodeTypeField;
            }
            set {
                this.eR_UnderlyingAltCodeTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_UnderlyingCcy {
            get {
                return this.eR_UnderlyingCcyField;
            }
            set {
                this.eR_UnderlyingCcyField = value;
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
        public string ER_UnderlyingProduct {
            get {
                return this.eR_UnderlyingProductField;
            }
            set {
                this.eR_UnderlyingProductField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Updated_At {
            get {
                return this.eR_Updated_AtField;
            }
            set {
                this.eR_Updated_AtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Updated_By {
            get {
                return this.eR_Updated_ByField;
            }
            set {
                this.eR_Updated_ByField = value;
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
        public string ER_UseSoftTenor_YN {
            get {
                return this.eR_UseSoftTenor_YNField;
            }
            set {
                this.eR_UseSoftTenor_YNField = value;
            }
        }

    }
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class Get_Top_Five_Shares_by_PriceProvider {
        
        private string strEntityIdField;
        
        private string strPPIDField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strEntityId {
            get {
                return this.strEntityIdField;
            }
            set {
                this.strEntityIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strPPID {
            get {
                return this.strPPIDField;
            }
            set {
                this.strPPIDField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class Get_Top_Five_Shares_by_PriceProviderResponse {
        
        private Top_Five_Shares_by_PriceProvider_DC[] get_Top_Five_Shares_by_PriceProviderResultField;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
        public Top_Five_Shares_by_PriceProvider_DC[] Get_Top_Five_Shares_by_PriceProviderResult {
            get {
                return this.get_Top_Five_Shares_by_PriceProviderResultField;
            }
            set {
                this.get_Top_Five_Shares_by_PriceProviderResultField = value;
            }
        }
    }
}

#pragma warning restore 1591
