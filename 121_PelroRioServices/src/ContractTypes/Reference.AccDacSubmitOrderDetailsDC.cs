namespace PelroRio.Services.ContractTypes {


    #pragma warning disable 1591


    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute("AccDacSubmitOrderDetailsDC", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class AccDacSubmitOrderDetailsDC {
        
        private string avgPriceField;
        
        private string cashCurrencyField;
        
        private string cashOrderQuantityField;
        
        private string conversionStrikePercentageField;
        
        private string created_AtField;
        
        private string created_ByField;
        
        private string directionField;
        
        private string eLN_Order_TypeField;
        
        private string eP_Client_PriceField;
        
        private string eP_Client_YieldField;
        
        private string eP_Deal_Booking_BranchField;
        
        private string eP_GuaranteedDurationTypeField;
        
        private string eP_LastPriceField;
        
        private string eP_OrderTypeField;
        
        private string eP_RM_MarginField;
        
        private string eR_BranchField;
        
        private string eR_CashOrderQuantityField;
        
        private string eR_EmailIdField;
        
        private string eR_FrequencyField;
        
        private string eR_LimitPrice1Field;
        
        private string eR_LimitPrice2Field;
        
        private string eR_LimitPrice3Field;
        
        private string eR_RMNameField;
        
        private string exchangeField;
        
        private string execution_Price1Field;
        
        private string execution_Price2Field;
        
        private string execution_Price3Field;
        
        private string expiryDateField;
        
        private string external_Order_IDField;
        
        private string external_Quote_IDField;
        
        private string filled_QtyField;
        
        private string frequencyField;
        
        private string guaranteedDurationField;
        
        private string internal_Order_IDField;
        
        private string internal_RFQ_IDField;
        
        private string kI_LevelField;
        
        private string kI_ObservationFrequencyField;
        
        private string kI_TypeField;
        
        private string kOPercentageField;
        
        private string kOSettlementField;
        
        private string kO_LevelField;
        
        private string kO_TypeField;
        
        private string leverageRatioField;
        
        private string limitPrice1Field;
        
        private string limitPrice2Field;
        
        private string limitPrice3Field;
        
        private string maturity_DateField;
        
        private string notional_Amount1Field;
        
        private string oTC_YNField;
        
        private string order_Execution_StatusField;
        
        private string order_Requested_AtField;
        
        private string order_Response_AtField;
        
        private string pPCODEField;
        
        private string pPIDField;
        
        private string quoteTypeField;
        
        private string quote_Ack_AtField;
        
        private string quote_RemarkField;
        
        private string quote_Request_AtField;
        
        private string quote_Request_ByField;
        
        private string quote_Request_IDField;
        
        private string quote_Request_YNField;
        
        private string quote_Response_AtField;
        
        private string quote_StatusField;
        
        private string settlmentDateField;
        
        private string solveForField;
        
        private string strikePercentageField;
        
        private string tenorField;
        
        private string tenorTypeField;
        
        private string tradeDateField;
        
        private string typeField;
        
        private string underlyingField;
        
        private string underlyingTypeField;
        
        private string upfrontField;
        
        private string user_RFQ_IDField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string AvgPrice {
            get {
                return this.avgPriceField;
            }
            set {
                this.avgPriceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CashCurrency {
            get {
                return this.cashCurrencyField;
            }
            set {
                this.cashCurrencyField = value;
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
        public string ConversionStrikePercentage {
            get {
                return this.conversionStrikePercentageField;
            }
            set {
                this.conversionStrikePercentageField = value;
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
        public string Created_By {
            get {
                return this.created_ByField;
            }
            set {
                this.created_ByField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Direction {
            get {
                return this.directionField;
            }
            set {
                this.directionField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ELN_Order_Type {
            get {
                return this.eLN_Order_TypeField;
            }
            set {
                this.eLN_Order_TypeField = value;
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
        public string EP_Deal_Booking_Branch {
            get {
                return this.eP_Deal_Booking_BranchField;
            }
            set {
                this.eP_Deal_Booking_BranchField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_GuaranteedDurationType {
            get {
                return this.eP_GuaranteedDurationTypeField;
            }
            set {
                this.eP_GuaranteedDurationTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_LastPrice {
            get {
                return this.eP_LastPriceField;
            }
            set {
                this.eP_LastPriceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_OrderType {
            get {
                return this.eP_OrderTypeField;
            }
            set {
                this.eP_OrderTypeField = value;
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
        public string ER_LimitPrice1 {
            get {
                return this.eR_LimitPrice1Field;
            }
            set {
                this.eR_LimitPrice1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_LimitPrice2 {
            get {
                return this.eR_LimitPrice2Field;
            }
            set {
                this.eR_LimitPrice2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_LimitPrice3 {
            get {
                return this.eR_LimitPrice3Field;
            }
            set {
                this.eR_LimitPrice3Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_RMName {
            get {
                return this.eR_RMNameField;
            }
            set {
                this.eR_RMNameField = value;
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
        public string Execution_Price1 {
            get {
                return this.execution_Price1Field;
            }
            set {
                this.execution_Price1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Execution_Price2 {
            get {
                return this.execution_Price2Field;
            }
            set {
                this.execution_Price2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Execution_Price3 {
            get {
                return this.execution_Price3Field;
            }
            set {
                this.execution_Price3Field = value;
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
        public string External_Order_ID {
            get {
                return this.external_Order_IDField;
            }
            set {
                this.external_Order_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string External_Quote_ID {
            get {
                return this.external_Quote_IDField;
            }
            set {
                this.external_Quote_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Filled_Qty {
            get {
                return this.filled_QtyField;
            }
            set {
                this.filled_QtyField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Frequency {
            get {
                return this.frequencyField;
            }
            set {
                this.frequencyField = value;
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
        public string Internal_Order_ID {
            get {
                return this.internal_Order_IDField;
            }
            set {
                this.internal_Order_IDField = value;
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
        public string KI_Level {
            get {
                return this.kI_LevelField;
            }
            set {
                this.kI_LevelField = value;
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
        public string LimitPrice1 {
            get {
                return this.limitPrice1Field;
            }
            set {
                this.limitPrice1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string LimitPrice2 {
            get {
                return this.limitPrice2Field;
            }
            set {
                this.limitPrice2Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string LimitPrice3 {
            get {
                return this.limitPrice3Field;
            }
            set {
                this.limitPrice3Field = value;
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
        public string Order_Execution_Status {
            get {
                return this.order_Execution_StatusField;
            }
            set {
                this.order_Execution_StatusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Order_Requested_At {
            get {
                return this.order_Requested_AtField;
            }
            set {
                this.order_Requested_AtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Order_Response_At {
            get {
                return this.order_Response_AtField;
            }
            set {
                this.order_Response_AtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PPCODE {
            get {
                return this.pPCODEField;
            }
            set {
                this.pPCODEField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PPID {
            get {
                return this.pPIDField;
            }
            set {
                this.pPIDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QuoteType {
            get {
                return this.quoteTypeField;
            }
            set {
                this.quoteTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Quote_Ack_At {
            get {
                return this.quote_Ack_AtField;
            }
            set {
                this.quote_Ack_AtField = value;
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
        public string Quote_Request_At {
            get {
                return this.quote_Request_AtField;
            }
            set {
                this.quote_Request_AtField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Quote_Request_By {
            get {
                return this.quote_Request_ByField;
            }
            set {
                this.quote_Request_ByField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Quote_Request_ID {
            get {
                return this.quote_Request_IDField;
            }
            set {
                this.quote_Request_IDField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Quote_Request_YN {
            get {
                return this.quote_Request_YNField;
            }
            set {
                this.quote_Request_YNField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Quote_Response_At {
            get {
                return this.quote_Response_AtField;
            }
            set {
                this.quote_Response_AtField = value;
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
        public string SolveFor {
            get {
                return this.solveForField;
            }
            set {
                this.solveForField = value;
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
        public string Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Underlying {
            get {
                return this.underlyingField;
            }
            set {
                this.underlyingField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UnderlyingType {
            get {
                return this.underlyingTypeField;
            }
            set {
                this.underlyingTypeField = value;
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
    [System.Xml.Serialization.XmlRootAttribute("Get_EQO_Submit_Order_Details", Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class Get_EQO_Submit_Order_Details {
        
        private string rFQIDField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string RFQID {
            get {
                return this.rFQIDField;
            }
            set {
                this.rFQIDField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute("Get_EQO_Submit_Order_DetailsResponse", Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class Get_EQO_Submit_Order_DetailsResponse {
        
        private EQOSubmitOrderDetailsDC[] get_EQO_Submit_Order_DetailsResultField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
        public EQOSubmitOrderDetailsDC[] Get_EQO_Submit_Order_DetailsResult {
            get {
                return this.get_EQO_Submit_Order_DetailsResultField;
            }
            set {
                this.get_EQO_Submit_Order_DetailsResultField = value;
            }
        }
    }


    #pragma warning restore 1591
}
