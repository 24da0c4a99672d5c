namespace PelroRio.Services.ContractTypes {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class IssuerRFQDetails_DTO {
        
        private string barrierMonitoringModeField;
        
        private string barrierPercentageField;
        
        private string bestCptResponseField;
        
        private string cashOrderQuantityField;
        
        private string couponPercentageField;
        
        private string cptResponseField;
        
        private string eP_Client_PriceField;
        
        private string eP_Client_YieldField;
        
        private string eP_NumberOfDaysAccrualField;
        
        private string eP_Quote_Request_AtField;
        
        private string eP_Quote_Response_AtField;
        
        private string eP_RM_MarginField;
        
        private string eP_RM_Margin_AccField;
        
        private string eQOEP_Client_PriceField;
        
        private string eQOPremiumField;
        
        private string eR_BranchField;
        
        private string eR_BuySellField;
        
        private string eR_CashCurrencyField;
        
        private string eR_Created_AtField;
        
        private string eR_Created_ByField;
        
        private string eR_EQO_Quantity_TypeField;
        
        private string eR_ExerciseTypeField;
        
        private string eR_FrequencyField;
        
        private string eR_InterBankPriceField;
        
        private string eR_KI_LevelField;
        
        private string eR_PDDField;
        
        private string eR_Quanto_CurrencyField;
        
        private string eR_SecuritySubTypeField;
        
        private string eR_SettlementTypeField;
        
        private string eR_SolveForField;
        
        private string eR_StrikeTypeField;
        
        private string eR_TypeField;
        
        private string eR_TypeOptField;
        
        private string eR_UnderlyingCcyField;
        
        private string eR_UnderlyingCodeField;
        
        private string eR_UnderlyingProductField;
        
        private string exchangeField;
        
        private string expiryDateField;
        
        private string guaranteedDurationField;
        
        private string internal_RFQ_IDField;
        
        private string kI_ObservationFrequencyField;
        
        private string kI_TypeField;
        
        private string kOPercentageField;
        
        private string kOSettlementField;
        
        private string kO_LevelField;
        
        private string kO_TypeField;
        
        private string leverageRatioField;
        
        private string maturity_DateField;
        
        private string notional_Amount1Field;
        
        private string oTC_YNField;
        
        private string offerPriceField;
        
        private string parent_IDField;
        
        private string providerField;
        
        private string quote_RemarkField;
        
        private string quote_StatusField;
        
        private string settlementDaysField;
        
        private string settlementDaysNOField;
        
        private string settlmentDateField;
        
        private string strikePercentageField;
        
        private string tenorField;
        
        private string totalSharesField;
        
        private string tradeDateField;
        
        private string upfrontField;

        private string user_RFQ_IDField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BarrierMonitoringMode {
            get {
                return this.barrierMonitoringModeField;
            }
            set {
                this.barrierMonitoringModeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BarrierPercentage {
            get {
                return this.barrierPercentageField;
            }
            set {
                this.barrierPercentageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BestCptResponse {
            get {
                return this.bestCptResponseField;
            }
            set {
                this.bestCptResponseField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CashOrderQuantity {
            get {
                return this.cashOrderQuantityField;
            }
            set {
                this.cashOrderQuantityField = value;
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
        public string CptResponse {
            get {
                return this.cptResponseField;
            }
            set {
                this.cptResponseField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Client_Price {
            get {
                return this.eP_Client_PriceField;
            }
            set {
                this.eP_Client_PriceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Client_Yield {
            get {
                return this.eP_Client_YieldField;
            }
            set {
                this.eP_Client_YieldField = value;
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
        public string EP_Quote_Request_At {
            get {
                return this.eP_Quote_Request_AtField;
            }
            set {
                this.eP_Quote_Request_AtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Quote_Response_At {
            get {
                return this.eP_Quote_Response_AtField;
            }
            set {
                this.eP_Quote_Response_AtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_RM_Margin {
            get {
                return this.eP_RM_MarginField;
            }
            set {
                this.eP_RM_MarginField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_RM_Margin_Acc {
            get {
                return this.eP_RM_Margin_AccField;
            }
            set {
                this.eP_RM_Margin_AccField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EQOEP_Client_Price {
            get {
                return this.eQOEP_Client_PriceField;
            }
            set {
                this.eQOEP_Client_PriceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EQOPremium {
            get {
                return this.eQOPremiumField;
            }
            set {
                this.eQOPremiumField = value;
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
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Created_At {
            get {
                return this.eR_Created_AtField;
            }
            set {
                this.eR_Created_AtField = value;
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
        public string ER_ExerciseType {
            get {
                return this.eR_ExerciseTypeField;
            }
            set {
                this.eR_ExerciseTypeField = value;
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
        public string ER_InterBankPrice {
            get {
                return this.eR_InterBankPriceField;
            }
            set {
                this.eR_InterBankPriceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_KI_Level {
            get {
                return this.eR_KI_LevelField;
            }
            set {
                this.eR_KI_LevelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_PDD {
            get {
                return this.eR_PDDField;
            }
            set {
                this.eR_PDDField = value;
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
        public string ER_TypeOpt {
            get {
                return this.eR_TypeOptField;
            }
            set {
                this.eR_TypeOptField = value;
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
        public string Exchange {
            get {
                return this.exchangeField;
            }
            set {
                this.exchangeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ExpiryDate {
            get {
                return this.expiryDateField;
            }
            set {
                this.expiryDateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GuaranteedDuration {
            get {
                return this.guaranteedDurationField;
            }
            set {
                this.guaranteedDurationField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Internal_RFQ_ID {
            get {
                return this.internal_RFQ_IDField;
            }
            set {
                this.internal_RFQ_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string KI_ObservationFrequency {
            get {
                return this.kI_ObservationFrequencyField;
            }
            set {
                this.kI_ObservationFrequencyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string KI_Type {
            get {
                return this.kI_TypeField;
            }
            set {
                this.kI_TypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string KOPercentage {
            get {
                return this.kOPercentageField;
            }
            set {
                this.kOPercentageField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string KOSettlement {
            get {
                return this.kOSettlementField;
            }
            set {
                this.kOSettlementField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string KO_Level {
            get {
                return this.kO_LevelField;
            }
            set {
                this.kO_LevelField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string KO_Type {
            get {
                return this.kO_TypeField;
            }
            set {
                this.kO_TypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string LeverageRatio {
            get {
                return this.leverageRatioField;
            }
            set {
                this.leverageRatioField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Maturity_Date {
            get {
                return this.maturity_DateField;
            }
            set {
                this.maturity_DateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Notional_Amount1 {
            get {
                return this.notional_Amount1Field;
            }
            set {
                this.notional_Amount1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string OTC_YN {
            get {
                return this.oTC_YNField;
            }
            set {
                this.oTC_YNField = value;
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
        public string Parent_ID {
            get {
                return this.parent_IDField;
            }
            set {
                this.parent_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Provider {
            get {
                return this.providerField;
            }
            set {
                this.providerField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Quote_Remark {
            get {
                return this.quote_RemarkField;
            }
            set {
                this.quote_RemarkField = value;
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
        public string SettlementDays {
            get {
                return this.settlementDaysField;
            }
            set {
                this.settlementDaysField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SettlementDaysNO {
            get {
                return this.settlementDaysNOField;
            }
            set {
                this.settlementDaysNOField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SettlmentDate {
            get {
                return this.settlmentDateField;
            }
            set {
                this.settlmentDateField = value;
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
        public string Tenor {
            get {
                return this.tenorField;
            }
            set {
                this.tenorField = value;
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
        public string TradeDate {
            get {
                return this.tradeDateField;
            }
            set {
                this.tradeDateField = value;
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class Get_SpecialSpreadAndExceptionType_For_DI {
        
        private QECaptureDC dealField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public QECaptureDC deal {
            get {
                return this.dealField;
            }
            set {
                this.dealField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class GetUserEmailIDs {
        
        private string strLoginField;
        
        private string strEntityField;
        
        private string strUserGroupField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strLogin {
            get {
                return this.strLoginField;
            }
            set {
                this.strLoginField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strEntity {
            get {
                return this.strEntityField;
            }
            set {
                this.strEntityField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strUserGroup {
            get {
                return this.strUserGroupField;
            }
            set {
                this.strUserGroupField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class GetUserEmailIDsDC {
        
        private string entityIDField;

        private string mappedUserIDsField;
        
        private string updatedAtField;
        
        private string updatedByField;
        
        private string userEmailIDField;
        
        private string userGroupField;
        
        private string userIDField;
        
        private string userNameField;
        
        private string isCheckedField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EntityID {
            get {
                return this.entityIDField;
            }
            set {
                this.entityIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string MappedUserIDs {
            get {
                return this.mappedUserIDsField;
            }
            set {
                this.mappedUserIDsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UpdatedAt {
            get {
                return this.updatedAtField;
            }
            set {
                this.updatedAtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UpdatedBy {
            get {
                return this.updatedByField;
            }
            set {
                this.updatedByField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UserEmailID {
            get {
                return this.userEmailIDField;
            }
            set {
                this.userEmailIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UserGroup {
            get {
                return this.userGroupField;
            }
            set {
                this.userGroupField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UserID {
            get {
                return this.userIDField;
            }
            set {
                this.userIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UserName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string isChecked {
            get {
                return this.isCheckedField;
            }
            set {
                this.isCheckedField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class Update_UserEmailIDs {
        
        private GetUserEmailIDsDC objGetUserEmailIDsDCField;
        
        private string modeField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public GetUserEmailIDsDC objGetUserEmailIDsDC {
            get {
                return this.objGetUserEmailIDsDCField;
            }
            set {
                this.objGetUserEmailIDsDCField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Mode {
            get {
                return this.modeField;
            }
            set {
                this.modeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class Update_UserEmailIDsResponse {
        
        private bool update_UserEmailIDsResultField;

        private bool update_UserEmailIDsResultFieldSpecified;

        /// <remarks/>
        public bool Update_UserEmailIDsResult {
            get {
                return this.update_UserEmailIDsResultField;
            }
            set {
                this.update_UserEmailIDsResultField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Update_UserEmailIDsResultSpecified {
            get {
                return this.update_UserEmailIDsResultFieldSpecified;
            }
            set {
                this.update_UserEmailIDsResultFieldSpecified = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class GetDummyCustomer {
        
        private string strEntityIDField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strEntityID {
            get {
                return this.strEntityIDField;
            }
            set {
                this.strEntityIDField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class GetDummyCustomerResponse {
        
        private string getDummyCustomerResultField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GetDummyCustomerResult {
            get {
                return this.getDummyCustomerResultField;
            }
            set {
                this.getDummyCustomerResultField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class GetUDTSchema_Snowball {
        
        private string i_sUDTNameField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string I_sUDTName {
            get {
                return this.i_sUDTNameField;
            }
            set {
                this.i_sUDTNameField = value;
            }
        }
    }
}
