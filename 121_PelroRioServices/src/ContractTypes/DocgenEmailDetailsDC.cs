namespace PelroRio.Services.ContractTypes {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public class DocgenEmailDetailsDC {
        
        private string aBSBBGField;
        
        private string aBSPriceField;
        
        private string accrualPutStrikeField;
        
        private string bBGShare1Field;
        
        private string bBGShare2Field;
        
        private string bBGShare3Field;
        
        private string barrierPercentageField;
        
        private string barrierTypeField;
        
        private string calc_AgentField;
        
        private string client_Price_DRAField;
        
        private string couponPercentageField;
        
        private string currencyField;
        
        private string currencyHeaderField;
        
        private string dRA_PriceField;
        
        private string day_Count_BasisField;
        
        private string discount_InterestField;
        
        private string eLNTypeField;
        
        private string eLN_UpfrontField;
        
        private string eP_Abs_KI1Field;
        
        private string eP_Abs_KI2Field;
        
        private string eP_Abs_KI3Field;
        
        private string eP_Abs_KO1Field;
        
        private string eP_Abs_KO2Field;
        
        private string eP_Abs_KO3Field;
        
        private string eP_Abs_Strike1Field;
        
        private string eP_Abs_Strike2Field;
        
        private string eP_Abs_Strike3Field;
        
        private string eP_Client_PriceField;
        
        private string eP_Client_YieldField;
        
        private string eP_Deal_Booking_BranchField;
        
        private string eP_OrderTypeField;
        
        private string eP_RFQLevelIssuerYieldField;
        
        private string eP_RFQLevelYieldField;
        
        private string eP_RM_MarginField;
        
        private string eP_UserInputUpfrontField;
        
        private string eR_BarrierMonitoringModeField;
        
        private string eR_BarrierPercentageField;
        
        private string eR_BuySellField;
        
        private string eR_CashCurrencyField;
        
        private string eR_CashOrderQuantityField;
        
        private string eR_CouponBarrierField;
        
        private string eR_Created_AtField;
        
        private string eR_EQO_Quantity_TypeField;
        
        private string eR_EmailIdField;
        
        private string eR_EmailIdnvarcharField;
        
        private string eR_ExerciseTypeField;
        
        private string eR_GuaranteedDurationField;
        
        private string eR_KI_LevelField;
        
        private string eR_KI_Level_gridField;
        
        private string eR_KI_TypeField;
        
        private string eR_KO_LevelField;
        
        private string eR_KO_TypeField;
        
        private string eR_LimitPrice1Field;
        
        private string eR_LimitPrice2Field;
        
        private string eR_LimitPrice3Field;
        
        private string eR_LongDaysField;
        
        private string eR_Quanto_CurrencyField;
        
        private string eR_RMNameField;
        
        private string eR_SecuritySubTypeField;
        
        private string eR_SettlementTypeField;
        
        private string eR_StepDownField;
        
        private string eR_StrikeTypeField;
        
        private string eR_TypeField;
        
        private string eR_UnderlyingCcyField;
        
        private string eR_UnderlyingCodeField;
        
        private string eR_couponTypeField;
        
        private string exchangeField;
        
        private string expiryDateField;
        
        private string gaurantorField;
        
        private string issue_PriceField;
        
        private string issuerLongNameField;
        
        private string issuerRating_ByGuaField;
        
        private string issuerRating_ByIssuField;
        
        private string kO_Observation_FrqField;
        
        private string longShare1Field;
        
        private string longShare2Field;
        
        private string longShare3Field;
        
        private string maturityDateField;
        
        private string maxRiskRatingField;
        
        private string moodysRatingField;
        
        private string notionalField;
        
        private string observationFrequencyField;
        
        private string observationFrequency_inMonthsField;
        
        private string pPIDField;
        
        private string pricePercentageField;
        
        private string providerField;
        
        private string quotedAgainstField;
        
        private string rFQIDField;
        
        private string ratingRefersToField;
        
        private string requested_AtField;
        
        private string settlementDateField;
        
        private string settlementDaysField;
        
        private string settlementWeeksField;
        
        private string snPRatingField;
        
        private string solveForField;
        
        private string stock_CCY1Field;
        
        private string stock_CCY2Field;
        
        private string stock_CCY3Field;
        
        private string strikePercentageField;
        
        private string tenorField;
        
        private string tenorTypeField;
        
        private string tradeDateField;
        
        private string underlying_Risk_RatingField;
        
        private string underlying_Risk_Rating2Field;
        
        private string underlying_Risk_Rating3Field;
        
        private string upfrontField;
        
        private string client_PriceField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ABSBBG {
            get {
                return this.aBSBBGField;
            }
            set {
                this.aBSBBGField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ABSPrice {
            get {
                return this.aBSPriceField;
            }
            set {
                this.aBSPriceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AccrualPutStrike {
            get {
                return this.accrualPutStrikeField;
            }
            set {
                this.accrualPutStrikeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BBGShare1 {
            get {
                return this.bBGShare1Field;
            }
            set {
                this.bBGShare1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BBGShare2 {
            get {
                return this.bBGShare2Field;
            }
            set {
                this.bBGShare2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BBGShare3 {
            get {
                return this.bBGShare3Field;
            }
            set {
                this.bBGShare3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BarrierPercentage {
            get {
                return this.barrierPercentageField;
            }
            set {
                this.barrierPercentageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BarrierType {
            get {
                return this.barrierTypeField;
            }
            set {
                this.barrierTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Calc_Agent {
            get {
                return this.calc_AgentField;
            }
            set {
                this.calc_AgentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Client_Price_DRA {
            get {
                return this.client_Price_DRAField;
            }
            set {
                this.client_Price_DRAField = value;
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
        public string Currency {
            get {
                return this.currencyField;
            }
            set {
                this.currencyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CurrencyHeader {
            get {
                return this.currencyHeaderField;
            }
            set {
                this.currencyHeaderField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DRA_Price {
            get {
                return this.dRA_PriceField;
            }
            set {
                this.dRA_PriceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Day_Count_Basis {
            get {
                return this.day_Count_BasisField;
            }
            set {
                this.day_Count_BasisField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Discount_Interest {
            get {
                return this.discount_InterestField;
            }
            set {
                this.discount_InterestField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ELNType {
            get {
                return this.eLNTypeField;
            }
            set {
                this.eLNTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ELN_Upfront {
            get {
                return this.eLN_UpfrontField;
            }
            set {
                this.eLN_UpfrontField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Abs_KI1 {
            get {
                return this.eP_Abs_KI1Field;
            }
            set {
                this.eP_Abs_KI1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Abs_KI2 {
            get {
                return this.eP_Abs_KI2Field;
            }
            set {
                this.eP_Abs_KI2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Abs_KI3 {
            get {
                return this.eP_Abs_KI3Field;
            }
            set {
                this.eP_Abs_KI3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Abs_KO1 {
            get {
                return this.eP_Abs_KO1Field;
            }
            set {
                this.eP_Abs_KO1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Abs_KO2 {
            get {
                return this.eP_Abs_KO2Field;
            }
            set {
                this.eP_Abs_KO2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Abs_KO3 {
            get {
                return this.eP_Abs_KO3Field;
            }
            set {
                this.eP_Abs_KO3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Abs_Strike1 {
            get {
                return this.eP_Abs_Strike1Field;
            }
            set {
                this.eP_Abs_Strike1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Abs_Strike2 {
            get {
                return this.eP_Abs_Strike2Field;
            }
            set {
                this.eP_Abs_Strike2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Abs_Strike3 {
            get {
                return this.eP_Abs_Strike3Field;
            }
            set {
                this.eP_Abs_Strike3Field = value;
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
        public string EP_Deal_Booking_Branch {
            get {
                return this.eP_Deal_Booking_BranchField;
            }
            set {
                this.eP_Deal_Booking_BranchField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_OrderType {
            get {
                return this.eP_OrderTypeField;
            }
            set {
                this.eP_OrderTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_RFQLevelIssuerYield {
            get {
                return this.eP_RFQLevelIssuerYieldField;
            }
            set {
                this.eP_RFQLevelIssuerYieldField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_RFQLevelYield {
            get {
                return this.eP_RFQLevelYieldField;
            }
            set {
                this.eP_RFQLevelYieldField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_RM_Margin {
            get {
                return this.eP_RM_MarginField;
            }
            set {
                this.eP_RM_MarginField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_UserInputUpfront {
            get {
                return this.eP_UserInputUpfrontField;
            }
            set {
                this.eP_UserInputUpfrontField = value;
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
        public string ER_CouponBarrier {
            get {
                return this.eR_CouponBarrierField;
            }
            set {
                this.eR_CouponBarrierField = value;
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
        public string ER_EmailIdnvarchar {
            get {
                return this.eR_EmailIdnvarcharField;
            }
            set {
                this.eR_EmailIdnvarcharField = value;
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
        public string ER_GuaranteedDuration {
            get {
                return this.eR_GuaranteedDurationField;
            }
            set {
                this.eR_GuaranteedDurationField = value;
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
        public string ER_KI_Level_grid {
            get {
                return this.eR_KI_Level_gridField;
            }
            set {
                this.eR_KI_Level_gridField = value;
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
        public string ER_Quanto_Currency {
            get {
                return this.eR_Quanto_CurrencyField;
            }
            set {
                this.eR_Quanto_CurrencyField = value;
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
        public string ER_StepDown {
            get {
                return this.eR_StepDownField;
            }
            set {
                this.eR_StepDownField = value;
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
        public string ER_Type {
            get {
                return this.eR_TypeField;
            }
            set {
                this.eR_TypeField = value;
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
        public string ER_couponType {
            get {
                return this.eR_couponTypeField;
            }
            set {
                this.eR_couponTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Exchange {
            get {
                return this.exchangeField;
            }
            set {
                this.exchangeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ExpiryDate {
            get {
                return this.expiryDateField;
            }
            set {
                this.expiryDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Gaurantor {
            get {
                return this.gaurantorField;
            }
            set {
                this.gaurantorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Issue_Price {
            get {
                return this.issue_PriceField;
            }
            set {
                this.issue_PriceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IssuerLongName {
            get {
                return this.issuerLongNameField;
            }
            set {
                this.issuerLongNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IssuerRating_ByGua {
            get {
                return this.issuerRating_ByGuaField;
            }
            set {
                this.issuerRating_ByGuaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string IssuerRating_ByIssu {
            get {
                return this.issuerRating_ByIssuField;
            }
            set {
                this.issuerRating_ByIssuField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string KO_Observation_Frq {
            get {
                return this.kO_Observation_FrqField;
            }
            set {
                this.kO_Observation_FrqField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string LongShare1 {
            get {
                return this.longShare1Field;
            }
            set {
                this.longShare1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string LongShare2 {
            get {
                return this.longShare2Field;
            }
            set {
                this.longShare2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string LongShare3 {
            get {
                return this.longShare3Field;
            }
            set {
                this.longShare3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string MaturityDate {
            get {
                return this.maturityDateField;
            }
            set {
                this.maturityDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string MaxRiskRating {
            get {
                return this.maxRiskRatingField;
            }
            set {
                this.maxRiskRatingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string MoodysRating {
            get {
                return this.moodysRatingField;
            }
            set {
                this.moodysRatingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Notional {
            get {
                return this.notionalField;
            }
            set {
                this.notionalField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ObservationFrequency {
            get {
                return this.observationFrequencyField;
            }
            set {
                this.observationFrequencyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ObservationFrequency_inMonths {
            get {
                return this.observationFrequency_inMonthsField;
            }
            set {
                this.observationFrequency_inMonthsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PPID {
            get {
                return this.pPIDField;
            }
            set {
                this.pPIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PricePercentage {
            get {
                return this.pricePercentageField;
            }
            set {
                this.pricePercentageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Provider {
            get {
                return this.providerField;
            }
            set {
                this.providerField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QuotedAgainst {
            get {
                return this.quotedAgainstField;
            }
            set {
                this.quotedAgainstField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RFQID {
            get {
                return this.rFQIDField;
            }
            set {
                this.rFQIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RatingRefersTo {
            get {
                return this.ratingRefersToField;
            }
            set {
                this.ratingRefersToField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Requested_At {
            get {
                return this.requested_AtField;
            }
            set {
                this.requested_AtField = value;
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
        public string SettlementDays {
            get {
                return this.settlementDaysField;
            }
            set {
                this.settlementDaysField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SettlementWeeks {
            get {
                return this.settlementWeeksField;
            }
            set {
                this.settlementWeeksField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SnPRating {
            get {
                return this.snPRatingField;
            }
            set {
                this.snPRatingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SolveFor {
            get {
                return this.solveForField;
            }
            set {
                this.solveForField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Stock_CCY1 {
            get {
                return this.stock_CCY1Field;
            }
            set {
                this.stock_CCY1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Stock_CCY2 {
            get {
                return this.stock_CCY2Field;
            }
            set {
                this.stock_CCY2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Stock_CCY3 {
            get {
                return this.stock_CCY3Field;
            }
            set {
                this.stock_CCY3Field = value;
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
        public string Tenor {
            get {
                return this.tenorField;
            }
            set {
                this.tenorField = value;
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
        public string TradeDate {
            get {
                return this.tradeDateField;
            }
            set {
                this.tradeDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Underlying_Risk_Rating {
            get {
                return this.underlying_Risk_RatingField;
            }
            set {
                this.underlying_Risk_RatingField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Underlying_Risk_Rating2 {
            get {
                return this.underlying_Risk_Rating2Field;
            }
            set {
                this.underlying_Risk_Rating2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Underlying_Risk_Rating3 {
            get {
                return this.underlying_Risk_Rating3Field;
            }
            set {
                this.underlying_Risk_Rating3Field = value;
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
        public string client_Price {
            get {
                return this.client_PriceField;
            }
            set {
                this.client_PriceField = value;
            }
        }
    }
}

namespace PelroRio.Services.ContractTypes {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class CheckForAsyncPriceResponsewithMailForSolo {
        
        private string strRFQIDField;
        
        private string strTimeoutField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strRFQID {
            get {
                return this.strRFQIDField;
            }
            set {
                this.strRFQIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strTimeout {
            get {
                return this.strTimeoutField;
            }
            set {
                this.strTimeoutField = value;
            }
        }
    }
}

namespace PelroRio.Services.ContractTypes {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class CheckForAsyncPriceResponsewithMailForSoloResponse {
        
        private ELNPriceDetails[] checkForAsyncPriceResponsewithMailForSoloResultField;

        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
        public ELNPriceDetails[] CheckForAsyncPriceResponsewithMailForSoloResult {
            get {
                return this.checkForAsyncPriceResponsewithMailForSoloResultField;
            }
            set {
                this.checkForAsyncPriceResponsewithMailForSoloResultField = value;
            }
        }
    }
}

namespace PelroRio.Services.ContractTypes {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class CheckForAsyncAccStrikeResponsewithMail_Rewrite {
        
        private string strQuote_IDField;
        
        private string strTimeoutField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strQuote_ID {
            get {
                return this.strQuote_IDField;
            }
            set {
                this.strQuote_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strTimeout {
            get {
                return this.strTimeoutField;
            }
            set {
                this.strTimeoutField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public class CheckForAsyncAccStrikeResponsewithMail_RewriteResponse {
        
        private ELNPriceDetails[] checkForAsyncAccStrikeResponsewithMail_RewriteResultField;

        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
        public ELNPriceDetails[] CheckForAsyncAccStrikeResponsewithMail_RewriteResult {
            get {
                return this.checkForAsyncAccStrikeResponsewithMail_RewriteResultField;
            }
            set {
                this.checkForAsyncAccStrikeResponsewithMail_RewriteResultField = value;
            }
        }
    }
}
