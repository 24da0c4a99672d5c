namespace PelroRio.Services.ContractTypes {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute("PlaceIndicativeOrder", Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class PlaceIndicativeOrder {
        
        private string orderQuantityField;
        
        private string strOrderTypeField;
        
        private string strLimitPrice1Field;
        
        private string strLimitPrice2Field;
        
        private string strLimitPrice3Field;
        
        private string strLimitPrice4Field;
        
        private string eR_QuoteRequestIdField;
        
        private string sPoolIDField;
        
        private string sRedirectOrderIDField;
        
        private string sUserField;
        
        private string sOrderCommentField;
        
        private string strMarginField;
        
        private string strClientPriceField;
        
        private string strClientYieldField;
        
        private string strBookingBranchField;
        
        private string strRMNameforOrderConfirmField;
        
        private string strRMEmailIdforOrderConfirmField;

        private string strConfirmReasonField;

        private string strPreTradeXmlField;

        private string strAdvisoryReasonField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string orderQuantity {
            get {
                return this.orderQuantityField;
            }
            set {
                this.orderQuantityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strOrderType {
            get {
                return this.strOrderTypeField;
            }
            set {
                this.strOrderTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strLimitPrice1 {
            get {
                return this.strLimitPrice1Field;
            }
            set {
                this.strLimitPrice1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strLimitPrice2 {
            get {
                return this.strLimitPrice2Field;
            }
            set {
                this.strLimitPrice2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strLimitPrice3 {
            get {
                return this.strLimitPrice3Field;
            }
            set {
                this.strLimitPrice3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strLimitPrice4 {
            get {
                return this.strLimitPrice4Field;
            }
            set {
                this.strLimitPrice4Field = value;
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
        public string sPoolID {
            get {
                return this.sPoolIDField;
            }
            set {
                this.sPoolIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sRedirectOrderID {
            get {
                return this.sRedirectOrderIDField;
            }
            set {
                this.sRedirectOrderIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sUser {
            get {
                return this.sUserField;
            }
            set {
                this.sUserField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string sOrderComment {
            get {
                return this.sOrderCommentField;
            }
            set {
                this.sOrderCommentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strMargin {
            get {
                return this.strMarginField;
            }
            set {
                this.strMarginField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strClientPrice {
            get {
                return this.strClientPriceField;
            }
            set {
                this.strClientPriceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strClientYield {
            get {
                return this.strClientYieldField;
            }
            set {
                this.strClientYieldField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strBookingBranch {
            get {
                return this.strBookingBranchField;
            }
            set {
                this.strBookingBranchField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strRMNameforOrderConfirm {
            get {
                return this.strRMNameforOrderConfirmField;
            }
            set {
                this.strRMNameforOrderConfirmField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strRMEmailIdforOrderConfirm {
            get {
                return this.strRMEmailIdforOrderConfirmField;
            }
            set {
                this.strRMEmailIdforOrderConfirmField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strConfirmReason
        {
            get { return this.strConfirmReasonField; }
            set { this.strConfirmReasonField = value; }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strPreTradeXml
        {
            get { return this.strPreTradeXmlField; }
            set { this.strPreTradeXmlField = value; }
        }
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strAdvisoryReason
        {
            get { return this.strAdvisoryReasonField; }
            set { this.strAdvisoryReasonField = value; }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute("PlaceIndicativeOrderResponse", Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class PlaceIndicativeOrderResponse {
        
        private bool placeIndicativeOrderResultField;
        
        private bool placeIndicativeOrderResultFieldSpecified;
        
        public bool PlaceIndicativeOrderResult {
            get {
                return this.placeIndicativeOrderResultField;
            }
            set {
                this.placeIndicativeOrderResultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PlaceIndicativeOrderResultSpecified {
            get {
                return this.placeIndicativeOrderResultFieldSpecified;
            }
            set {
                this.placeIndicativeOrderResultFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute("Get_WorkFlow_EQCOrder_Details", Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class Get_WorkFlow_EQCOrder_Details {
        
        private string strRFQIDField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strRFQID {
            get {
                return this.strRFQIDField;
            }
            set {
                this.strRFQIDField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute("Get_WorkFlow_EQCOrder_DetailsResponse", Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class Get_WorkFlow_EQCOrder_DetailsResponse {
        
        private WorkflowOrderDetailsDC[] get_WorkFlow_EQCOrder_DetailsResultField;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
        public WorkflowOrderDetailsDC[] Get_WorkFlow_EQCOrder_DetailsResult {
            get {
                return this.get_WorkFlow_EQCOrder_DetailsResultField;
            }
            set {
                this.get_WorkFlow_EQCOrder_DetailsResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class WorkflowOrderDetailsDC {
        
        private string barrierMonitoringModeField;
        
        private string client_YieldField;
        
        private string eP_AveragePriceField;
        
        private string eP_BestPrice_YNField;
        
        private string eP_Client_PriceField;
        
        private string eP_Client_YieldField;
        
        private string eP_CouponPercentageField;
        
        private string eP_KOField;
        
        private string eP_NumberOfDaysAccrualField;
        
        private string eP_OfferPriceField;
        
        private string eP_OrderCommentField;
        
        private string eP_OrderTypeField;
        
        private string eP_RM_MarginField;
        
        private string eP_StrikePercentageField;
        
        private string eP_UpfrontField;
        
        private string eR_BarrierPercentageField;
        
        private string eR_BuySellField;
        
        private string eR_CashCurrencyField;
        
        private string eR_CouponBarrierField;
        
        private string eR_CouponTypeField;
        
        private string eR_EQO_Quantity_TypeField;
        
        private string eR_ExerciseTypeField;
        
        private string eR_ExpiryDateField;
        
        private string eR_Fixed_CouponField;
        
        private string eR_FrequencyField;
        
        private string eR_GuaranteedDurationField;
        
        private string eR_GuaranteedDurationTypeField;
        
        private string eR_Issuer_Date_OffsetField;
        
        private string eR_KI_LevelField;
        
        private string eR_KI_ObservationFrequencyField;
        
        private string eR_KI_TypeField;
        
        private string eR_KOPercentageField;
        
        private string eR_KO_LevelField;
        
        private string eR_KO_TypeField;
        
        private string eR_LeverageRatioField;
        
        private string eR_NoncallDurationField;
        
        private string eR_Quanto_CurrencyField;
        
        private string eR_QuoteRequestIdField;
        
        private string eR_RMNameField;
        
        private string eR_SecuritySubTypeField;
        
        private string eR_SettlementTypeField;
        
        private string eR_SettlmentDateField;
        
        private string eR_SolveForField;
        
        private string eR_StepDownField;
        
        private string eR_StrikePercentageField;
        
        private string eR_StrikeTypeField;
        
        private string eR_TenorField;
        
        private string eR_TenorTypeField;
        
        private string eR_TradeDateField;
        
        private string eR_TypeField;
        
        private string eR_UnderlyingCodeField;
        
        private string eR_UpfrontField;
        
        private string limitPrice1Field;
        
        private string limitPrice2Field;
        
        private string limitPrice3Field;
        
        private string limitPrice4Field;
        
        private string maturityDateField;
        
        private string order_StatusField;
        
        private string ordered_QtyField;
        
        private string pP_CODEField;
        
        private string rIC_CODEField;
        
        private string settlWeeksField;
        
        private string totalSharesField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BarrierMonitoringMode {
            get {
                return this.barrierMonitoringModeField;
            }
            set {
                this.barrierMonitoringModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Client_Yield {
            get {
                return this.client_YieldField;
            }
            set {
                this.client_YieldField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_AveragePrice {
            get {
                return this.eP_AveragePriceField;
            }
            set {
                this.eP_AveragePriceField = value;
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
        public string EP_KO {
            get {
                return this.eP_KOField;
            }
            set {
                this.eP_KOField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_NumberOfDaysAccrual {
            get {
                return this.eP_NumberOfDaysAccrualField;
            }
            set {
                this.eP_NumberOfDaysAccrualField = value;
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
        public string EP_OrderComment {
            get {
                return this.eP_OrderCommentField;
            }
            set {
                this.eP_OrderCommentField = value;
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
        public string EP_RM_Margin {
            get {
                return this.eP_RM_MarginField;
            }
            set {
                this.eP_RM_MarginField = value;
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
        public string EP_Upfront {
            get {
                return this.eP_UpfrontField;
            }
            set {
                this.eP_UpfrontField = value;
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
        public string ER_CouponBarrier {
            get {
                return this.eR_CouponBarrierField;
            }
            set {
                this.eR_CouponBarrierField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_CouponType {
            get {
                return this.eR_CouponTypeField;
            }
            set {
                this.eR_CouponTypeField = value;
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
        public string ER_NoncallDuration {
            get {
                return this.eR_NoncallDurationField;
            }
            set {
                this.eR_NoncallDurationField = value;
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
        public string ER_StepDown {
            get {
                return this.eR_StepDownField;
            }
            set {
                this.eR_StepDownField = value;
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
        public string ER_TradeDate {
            get {
                return this.eR_TradeDateField;
            }
            set {
                this.eR_TradeDateField = value;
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
        public string LimitPrice1 {
            get {
                return this.limitPrice1Field;
            }
            set {
                this.limitPrice1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string LimitPrice2 {
            get {
                return this.limitPrice2Field;
            }
            set {
                this.limitPrice2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string LimitPrice3 {
            get {
                return this.limitPrice3Field;
            }
            set {
                this.limitPrice3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string LimitPrice4 {
            get {
                return this.limitPrice4Field;
            }
            set {
                this.limitPrice4Field = value;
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
        public string Order_Status {
            get {
                return this.order_StatusField;
            }
            set {
                this.order_StatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Ordered_Qty {
            get {
                return this.ordered_QtyField;
            }
            set {
                this.ordered_QtyField = value;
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
        public string RIC_CODE {
            get {
                return this.rIC_CODEField;
            }
            set {
                this.rIC_CODEField = value;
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
        public string TotalShares {
            get {
                return this.totalSharesField;
            }
            set {
                this.totalSharesField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute("GetTranchNumber", Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class GetTranchNumber {
        
        private string rFQIDField;
        
        private string loginIDField;
        
        private string poolYNField;
        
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
        public string LoginID {
            get {
                return this.loginIDField;
            }
            set {
                this.loginIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PoolYN {
            get {
                return this.poolYNField;
            }
            set {
                this.poolYNField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute("GetTranchNumberResponse", Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class GetTranchNumberResponse {
        
        private string getTranchNumberResultField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string GetTranchNumberResult {
            get {
                return this.getTranchNumberResultField;
            }
            set {
                this.getTranchNumberResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute("Update_Trade_Proceed_Status", Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class Update_Trade_Proceed_Status {
        
        private string eR_QuoteRequestIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_QuoteRequestId {
            get {
                return this.eR_QuoteRequestIdField;
            }
            set {
                this.eR_QuoteRequestIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute("Update_Trade_Proceed_StatusResponse", Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class Update_Trade_Proceed_StatusResponse {
        
        private bool update_Trade_Proceed_StatusResultField;
        
        private bool update_Trade_Proceed_StatusResultFieldSpecified;
        
        public bool Update_Trade_Proceed_StatusResult {
            get {
                return this.update_Trade_Proceed_StatusResultField;
            }
            set {
                this.update_Trade_Proceed_StatusResultField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Update_Trade_Proceed_StatusResultSpecified {
            get {
                return this.update_Trade_Proceed_StatusResultFieldSpecified;
            }
            set {
                this.update_Trade_Proceed_StatusResultFieldSpecified = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute("Get_RFQDRASwap_WOAutocall_CommonRFQID", Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class Get_RFQDRASwap_WOAutocall_CommonRFQID {
        
        private string commonRFQIDField;
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute("Get_RFQDRASwap_WOAutocall_CommonRFQIDResponse", Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class Get_RFQDRASwap_WOAutocall_CommonRFQIDResponse {
        
        private ProductBasedDRA_WOAutocallDC[] get_RFQDRASwap_WOAutocall_CommonRFQIDResultField;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
        public ProductBasedDRA_WOAutocallDC[] Get_RFQDRASwap_WOAutocall_CommonRFQIDResult {
            get {
                return this.get_RFQDRASwap_WOAutocall_CommonRFQIDResultField;
            }
            set {
                this.get_RFQDRASwap_WOAutocall_CommonRFQIDResultField = value;
            }
        }
    }
}
