#pragma warning disable 1591

namespace PelroRio.Services.ContractTypes {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class Get_ProductBased_Snowball_RFQ {
        
        private string branch_entityField;
        
        private string strTemplateNameField;
        
        private string strUserNameField;
        
        private string strTradeDateField;
        
        private string strRowCountField;
        
        private string strModeField;
        
        private string strPrdCodeField;
        
        private string strLoginNameField;
        
        private string strRFQIdField;
        
        private string strExpandAllField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string branch_entity {
            get {
                return this.branch_entityField;
            }
            set {
                this.branch_entityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strTemplateName {
            get {
                return this.strTemplateNameField;
            }
            set {
                this.strTemplateNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strUserName {
            get {
                return this.strUserNameField;
            }
            set {
                this.strUserNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strTradeDate {
            get {
                return this.strTradeDateField;
            }
            set {
                this.strTradeDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strRowCount {
            get {
                return this.strRowCountField;
            }
            set {
                this.strRowCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strMode {
            get {
                return this.strModeField;
            }
            set {
                this.strModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strPrdCode {
            get {
                return this.strPrdCodeField;
            }
            set {
                this.strPrdCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strLoginName {
            get {
                return this.strLoginNameField;
            }
            set {
                this.strLoginNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strRFQId {
            get {
                return this.strRFQIdField;
            }
            set {
                this.strRFQIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strExpandAll {
            get {
                return this.strExpandAllField;
            }
            set {
                this.strExpandAllField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class GetSnowballOrderHistory {
        
        private string branch_entityField;
        
        private string strSchemeNameField;
        
        private string strUserNameField;
        
        private string strTradeDateField;
        
        private string strRowCountField;
        
        private string strModeField;
        
        private string strPrdCodeField;
        
        private string loginHostNameField;
        
        private string rFQIDField;
        
        private string strOrderModeField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string branch_entity {
            get {
                return this.branch_entityField;
            }
            set {
                this.branch_entityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strSchemeName {
            get {
                return this.strSchemeNameField;
            }
            set {
                this.strSchemeNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strUserName {
            get {
                return this.strUserNameField;
            }
            set {
                this.strUserNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strTradeDate {
            get {
                return this.strTradeDateField;
            }
            set {
                this.strTradeDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strRowCount {
            get {
                return this.strRowCountField;
            }
            set {
                this.strRowCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strMode {
            get {
                return this.strModeField;
            }
            set {
                this.strModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strPrdCode {
            get {
                return this.strPrdCodeField;
            }
            set {
                this.strPrdCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string LoginHostName {
            get {
                return this.loginHostNameField;
            }
            set {
                this.loginHostNameField = value;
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
        public string strOrderMode {
            get {
                return this.strOrderModeField;
            }
            set {
                this.strOrderModeField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class DC_FundingFloatingDetails {
        
        private string actual_CcyField;
        
        private string bloomberg_CodeField;
        
        private string categoryGroupField;
        
        private string codeField;
        
        private string decimalAmountField;
        
        private string decimalRateField;
        
        private int idField;
        
        private bool idFieldSpecified;
        
        private string longNameField;
        
        private string longName2Field;
        
        private string quotationOrderField;
        
        private string quoteTypeField;
        
        private string quotedAgainstField;
        
        private string settlementModeField;
        
        private string underlying_Risk_RatingField;
        
        private string yearBasisLongTermField;
        
        private string yearBasisShortTermField;
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Actual_Ccy {
            get {
                return this.actual_CcyField;
            }
            set {
                this.actual_CcyField = value;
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
        public string CategoryGroup {
            get {
                return this.categoryGroupField;
            }
            set {
                this.categoryGroupField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DecimalAmount {
            get {
                return this.decimalAmountField;
            }
            set {
                this.decimalAmountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string DecimalRate {
            get {
                return this.decimalRateField;
            }
            set {
                this.decimalRateField = value;
            }
        }
        
        public int ID {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IDSpecified {
            get {
                return this.idFieldSpecified;
            }
            set {
                this.idFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string LongName {
            get {
                return this.longNameField;
            }
            set {
                this.longNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string LongName2 {
            get {
                return this.longName2Field;
            }
            set {
                this.longName2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QuotationOrder {
            get {
                return this.quotationOrderField;
            }
            set {
                this.quotationOrderField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QuoteType {
            get {
                return this.quoteTypeField;
            }
            set {
                this.quoteTypeField = value;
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
        public string SettlementMode {
            get {
                return this.settlementModeField;
            }
            set {
                this.settlementModeField = value;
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
        public string YearBasisLongTerm {
            get {
                return this.yearBasisLongTermField;
            }
            set {
                this.yearBasisLongTermField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string YearBasisShortTerm {
            get {
                return this.yearBasisShortTermField;
            }
            set {
                this.yearBasisShortTermField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class GetSnowballOrderHistoryResponse {
        
        private SnowballOrderHistoryDC[] getSnowballOrderHistoryResultField;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
        public SnowballOrderHistoryDC[] GetSnowballOrderHistoryResult {
            get {
                return this.getSnowballOrderHistoryResultField;
            }
            set {
                this.getSnowballOrderHistoryResultField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class SnowballOrderHistoryDC {
        
        private string barrierMonitoringModeField;
        
        private string eLN_Order_TypeField;
        
        private string eP_AveragePriceField;
        
        private string eP_BestPrice_YNField;
        
        private string eP_Client_PriceField;
        
        private string eP_Client_YieldField;
        
        private string eP_CouponPercentageField;
        
        private string eP_Deal_Booking_BranchField;
        
        private string eP_Execution_Price1Field;
        
        private string eP_Execution_Price2Field;
        
        private string eP_Execution_Price3Field;
        
        private string eP_Execution_Price4Field;
        
        private string eP_ExternalQuoteIdField;
        
        private string eP_HedgedForField;
        
        private string eP_HedgingOrderIdField;
        
        private string eP_InternalOrderIDField;
        
        private string eP_KOField;
        
        private string eP_Notional_Amount1Field;
        
        private string eP_NumberOfDaysAccrualField;
        
        private string eP_OfferPriceField;
        
        private string eP_OrderCommentField;
        
        private string eP_Order_Remark1Field;
        
        private string eP_RM_MarginField;
        
        private System.DateTime eP_RedirectAtField;
        
        private bool eP_RedirectAtFieldSpecified;
        
        private string eP_Released_ByField;
        
        private string eP_StrikePercentageField;
        
        private string eP_UpfrontField;
        
        private string eR_CashCurrencyField;
        
        private string eR_CouponBarrierField;
        
        private string eR_CouponTypeField;
        
        private string eR_Coupon_FrequencyField;
        
        private string eR_Created_ByField;
        
        private string eR_Fixed_CouponField;
        
        private string eR_FrequencyField;
        
        private string eR_GuaranteedDurationField;
        
        private string eR_HostField;
        
        private string eR_KI_LevelField;
        
        private string eR_KI_TypeField;
        
        private string eR_KO_TypeField;
        
        private string eR_LeverageRatioField;
        
        private string eR_NoncallDurationField;
        
        private string eR_PDDField;
        
        private string eR_QuoteRequestIdField;
        
        private string eR_RMNameField;
        
        private string eR_SecurityDescriptionField;
        
        private string eR_SolveForField;
        
        private string eR_StepDownField;
        
        private string eR_TenorField;
        
        private System.DateTime eR_TradeDateField;
        
        private bool eR_TradeDateFieldSpecified;
        
        private System.DateTime eR_TransactionTimeField;
        
        private bool eR_TransactionTimeFieldSpecified;
        
        private string eR_TypeField;
        
        private string eR_UnderlyingCodeField;
        
        private System.DateTime expiryDateField;
        
        private bool expiryDateFieldSpecified;
        
        private string fIXorPelroRioStatusField;
        
        private string field_DisplayAliasNameField;
        
        private string field_DisplayNameField;
        
        private string filled_QtyField;
        
        private string internalOrderIDField;
        
        private string internal_Order_IDField;
        
        private string limitPrice1Field;
        
        private string limitPrice2Field;
        
        private string limitPrice3Field;
        
        private string limitPrice4Field;
        
        private System.DateTime maturity_DateField;
        
        private bool maturity_DateFieldSpecified;
        
        private string order_Book_StatusField;
        
        private string order_IDField;
        
        private string order_StatusField;
        
        private string ordered_QtyField;
        
        private string pP_CODEField;
        
        private string releaseField;
        
        private string settlWeeksField;
        
        private string settlementDaysField;
        
        private System.DateTime settlmentDateField;
        
        private bool settlmentDateFieldSpecified;
        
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
        public string ELN_Order_Type {
            get {
                return this.eLN_Order_TypeField;
            }
            set {
                this.eLN_Order_TypeField = value;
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
        public string EP_Deal_Booking_Branch {
            get {
                return this.eP_Deal_Booking_BranchField;
            }
            set {
                this.eP_Deal_Booking_BranchField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Execution_Price1 {
            get {
                return this.eP_Execution_Price1Field;
            }
            set {
                this.eP_Execution_Price1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Execution_Price2 {
            get {
                return this.eP_Execution_Price2Field;
            }
            set {
                this.eP_Execution_Price2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Execution_Price3 {
            get {
                return this.eP_Execution_Price3Field;
            }
            set {
                this.eP_Execution_Price3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Execution_Price4 {
            get {
                return this.eP_Execution_Price4Field;
            }
            set {
                this.eP_Execution_Price4Field = value;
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
        public string EP_HedgedFor {
            get {
                return this.eP_HedgedForField;
            }
            set {
                this.eP_HedgedForField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_HedgingOrderId {
            get {
                return this.eP_HedgingOrderIdField;
            }
            set {
                this.eP_HedgingOrderIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_InternalOrderID {
            get {
                return this.eP_InternalOrderIDField;
            }
            set {
                this.eP_InternalOrderIDField = value;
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
        public string EP_Notional_Amount1 {
            get {
                return this.eP_Notional_Amount1Field;
            }
            set {
                this.eP_Notional_Amount1Field = value;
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
        public string EP_Order_Remark1 {
            get {
                return this.eP_Order_Remark1Field;
            }
            set {
                this.eP_Order_Remark1Field = value;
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
        
        public System.DateTime EP_RedirectAt {
            get {
                return this.eP_RedirectAtField;
            }
            set {
                this.eP_RedirectAtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool EP_RedirectAtSpecified {
            get {
                return this.eP_RedirectAtFieldSpecified;
            }
            set {
                this.eP_RedirectAtFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Released_By {
            get {
                return this.eP_Released_ByField;
            }
            set {
                this.eP_Released_ByField = value;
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
        public string ER_Host {
            get {
                return this.eR_HostField;
            }
            set {
                this.eR_HostField = value;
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
        public string ER_KI_Type {
            get {
                return this.eR_KI_TypeField;
            }
            set {
                this.eR_KI_TypeField = value;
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
        public string ER_RMName {
            get {
                return this.eR_RMNameField;
            }
            set {
                this.eR_RMNameField = value;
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
        public string ER_Tenor {
            get {
                return this.eR_TenorField;
            }
            set {
                this.eR_TenorField = value;
            }
        }
        
        public System.DateTime ER_TradeDate {
            get {
                return this.eR_TradeDateField;
            }
            set {
                this.eR_TradeDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ER_TradeDateSpecified {
            get {
                return this.eR_TradeDateFieldSpecified;
            }
            set {
                this.eR_TradeDateFieldSpecified = value;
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
        
        public System.DateTime ExpiryDate {
            get {
                return this.expiryDateField;
            }
            set {
                this.expiryDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExpiryDateSpecified {
            get {
                return this.expiryDateFieldSpecified;
            }
            set {
                this.expiryDateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string FIXorPelroRioStatus {
            get {
                return this.fIXorPelroRioStatusField;
            }
            set {
                this.fIXorPelroRioStatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Field_DisplayAliasName {
            get {
                return this.field_DisplayAliasNameField;
            }
            set {
                this.field_DisplayAliasNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Field_DisplayName {
            get {
                return this.field_DisplayNameField;
            }
            set {
                this.field_DisplayNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Filled_Qty {
            get {
                return this.filled_QtyField;
            }
            set {
                this.filled_QtyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string InternalOrderID {
            get {
                return this.internalOrderIDField;
            }
            set {
                this.internalOrderIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Internal_Order_ID {
            get {
                return this.internal_Order_IDField;
            }
            set {
                this.internal_Order_IDField = value;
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
        
        public System.DateTime Maturity_Date {
            get {
                return this.maturity_DateField;
            }
            set {
                this.maturity_DateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Maturity_DateSpecified {
            get {
                return this.maturity_DateFieldSpecified;
            }
            set {
                this.maturity_DateFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Order_Book_Status {
            get {
                return this.order_Book_StatusField;
            }
            set {
                this.order_Book_StatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Order_ID {
            get {
                return this.order_IDField;
            }
            set {
                this.order_IDField = value;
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
        public string Release {
            get {
                return this.releaseField;
            }
            set {
                this.releaseField = value;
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
        public string SettlementDays {
            get {
                return this.settlementDaysField;
            }
            set {
                this.settlementDaysField = value;
            }
        }
        
        public System.DateTime SettlmentDate {
            get {
                return this.settlmentDateField;
            }
            set {
                this.settlmentDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SettlmentDateSpecified {
            get {
                return this.settlmentDateFieldSpecified;
            }
            set {
                this.settlmentDateFieldSpecified = value;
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
}

#pragma warning restore 1591
