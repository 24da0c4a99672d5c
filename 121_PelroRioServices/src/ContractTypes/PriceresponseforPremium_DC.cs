namespace PelroRio.Services.ContractTypes {
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public class PriceresponseforPremium_DC {
        
        private string eP_Abs_KI1Field;
        
        private string eP_Abs_KI2Field;
        
        private string eP_Abs_KI3Field;
        
        private string eP_Abs_KO1Field;
        
        private string eP_Abs_KO2Field;
        
        private string eP_Abs_KO3Field;
        
        private string eP_Abs_Strike1Field;
        
        private string eP_Abs_Strike2Field;
        
        private string eP_Abs_Strike3Field;
        
        private string eP_Acknowledged_AtField;
        
        private string eP_Acknowledged_ByField;
        
        private string eP_Active_YNField;
        
        private string eP_AdvReasonCodeField;
        
        private string eP_AutoExpired_YNField;
        
        private string eP_AveragePriceField;
        
        private string eP_BarrierMonitoringModeField;
        
        private string eP_BarrierPercentageField;
        
        private string eP_Barrier_TypeField;
        
        private string eP_BestPrice_YNField;
        
        private string eP_BidPriceField;
        
        private string eP_BuySellField;
        
        private string eP_Cancelled_AtField;
        
        private string eP_Cancelled_ByField;
        
        private string eP_CashCurrencyField;
        
        private string eP_CashOrderQuantityField;
        
        private string eP_CashOrderQuantity_USDEqField;
        
        private string eP_Client_PriceField;
        
        private string eP_Client_YieldField;
        
        private string eP_CouponPercentageField;
        
        private string eP_Created_AtField;
        
        private string eP_Created_ByField;
        
        private string eP_CummulativeQuantityField;
        
        private string eP_DealConfirmReasonField;
        
        private string eP_Deal_Booking_BranchField;
        
        private string eP_DealerRedirectionValidityTimeField;
        
        private string eP_ER_PP_IDField;
        
        private string eP_ER_QuoteRequestIdField;
        
        private string eP_ExecReport_Sent_YNField;
        
        private string eP_ExecutionIDField;
        
        private string eP_ExecutionTypeField;
        
        private string eP_Execution_DenominationField;
        
        private string eP_Execution_Price1Field;
        
        private string eP_Execution_Price2Field;
        
        private string eP_Execution_Price3Field;
        
        private string eP_Execution_Strike1Field;
        
        private string eP_ExpiryDateField;
        
        private string eP_ExternalOrderIdField;
        
        private string eP_ExternalQuoteIdField;
        
        private string eP_FrequencyField;
        
        private string eP_GuaranteedDurationField;
        
        private string eP_GuaranteedDurationTypeField;
        
        private string eP_HandlingInstructionField;
        
        private string eP_HedgedForField;
        
        private string eP_HedgedForPoolIdField;
        
        private string eP_HedgingOrderIdField;
        
        private string eP_High_CouponField;
        
        private string eP_IDField;
        
        private string eP_InterBankPriceField;
        
        private string eP_InterBankPriceSolve_YNField;
        
        private string eP_InternalOrderIDField;
        
        private string eP_IssuerNumberOfDaysAccrualField;
        
        private string eP_KI_LevelField;
        
        private string eP_KI_ObservationFrequencyField;
        
        private string eP_KI_TypeField;
        
        private string eP_KOPercentageField;
        
        private string eP_KOSettlementField;
        
        private string eP_KO_LevelField;
        
        private string eP_KO_TypeField;
        
        private string eP_LastPriceField;
        
        private string eP_LastQuantityField;
        
        private string eP_LeavesQuantityField;
        
        private string eP_LeverageRatioField;
        
        private string eP_Lookup_TypeField;
        
        private string eP_Lookup_ValueField;
        
        private string eP_Lookup_YNField;
        
        private string eP_Low_CouponField;
        
        private string eP_MaturityDateField;
        
        private string eP_MaxNotionalField;
        
        private string eP_MaxNotionalLimitCcyField;
        
        private string eP_MaxUsdPayOffField;
        
        private string eP_MinNotionalField;
        
        private string eP_MinNotionalLimitCcyField;
        
        private string eP_MinUsdPayOffField;
        
        private string eP_Misc1Field;
        
        private string eP_Misc2Field;
        
        private string eP_Note_RFQField;
        
        private string eP_NotionalInUSDField;
        
        private string eP_NotionalLimitCcyField;
        
        private string eP_Notional_Amount1Field;
        
        private string eP_Notional_Amount2Field;
        
        private string eP_Notional_Amount3Field;
        
        private string eP_NumberOfDaysAccrualField;
        
        private string eP_OTC_YNField;
        
        private string eP_OfferPriceField;
        
        private string eP_OfferSizeField;
        
        private string eP_OrderCancelIDField;
        
        private string eP_OrderCommentField;
        
        private string eP_OrderStatusField;
        
        private string eP_OrderTypeField;
        
        private string eP_Order_Cancel_Ack_AtField;
        
        private string eP_Order_Cancel_RejReasonField;
        
        private string eP_Order_Cancel_RejReason_TextField;
        
        private string eP_Order_Cancel_Request_YNRField;
        
        private string eP_Order_Cancel_Requested_AtField;
        
        private string eP_Order_Cancel_Response_AtField;
        
        private string eP_Order_IDField;
        
        private string eP_Order_PriceField;
        
        private string eP_Order_Remark1Field;
        
        private string eP_Order_Requested_AtField;
        
        private string eP_Order_Requested_ByField;
        
        private string eP_Order_Requested_YNField;
        
        private string eP_Order_Response_AtField;
        
        private string eP_Order_Response_ByField;
        
        private string eP_PriceField;
        
        private string eP_Price_Calculated_YNField;
        
        private string eP_ProductDefinitionField;
        
        private string eP_QuoteTypeField;
        
        private string eP_Quote_Ack_StatusField;
        
        private string eP_Quote_Cancel_LevelField;
        
        private string eP_Quote_Cancel_TypeField;
        
        private string eP_Quote_Rejection_ReasonField;
        
        private string eP_Quote_Request_AtField;
        
        private string eP_Quote_Request_ByField;
        
        private string eP_Quote_Request_Rejection_ReasonField;
        
        private string eP_Quote_Request_YNField;
        
        private string eP_Quote_Response_AtField;
        
        private string eP_Quote_Response_ByField;
        
        private string eP_Quote_Response_YNField;
        
        private string eP_RFQLevelIssuerYieldField;
        
        private string eP_RFQLevelYieldField;
        
        private string eP_RM_MarginField;
        
        private string eP_RedirectAtField;
        
        private string eP_RedirectByField;
        
        private string eP_RedirectYNField;
        
        private string eP_Released_ByField;
        
        private string eP_Remark1Field;
        
        private string eP_Remark2Field;
        
        private string eP_ScheduleField;
        
        private string eP_SecurityDescriptionField;
        
        private string eP_SettlementOffsetField;
        
        private string eP_SettlmentDateField;
        
        private string eP_SolveForField;
        
        private string eP_StrikePercentageField;
        
        private string eP_SymbolField;
        
        private string eP_TenorField;
        
        private string eP_TenorTypeField;
        
        private string eP_TextField;
        
        private string eP_TimeInForceField;
        
        private string eP_TradeDateField;
        
        private string eP_Trade_Book_StatusField;
        
        private string eP_Trade_Export_YNField;
        
        private string eP_Trade_Order_StatusField;
        
        private string eP_Trade_Proceed_AtField;
        
        private string eP_Trade_Proceed_ByField;
        
        private string eP_Trade_Proceed_YNField;
        
        private string eP_TransactionTimeField;
        
        private string eP_TypeField;
        
        private string eP_UnderlyingCodeField;
        
        private string eP_UnderlyingCode1Field;
        
        private string eP_UnderlyingCode2Field;
        
        private string eP_UnderlyingCode3Field;
        
        private string eP_UnderlyingCode_TypeField;
        
        private string eP_UnderlyingProductField;
        
        private string eP_Updated_AtField;
        
        private string eP_Updated_ByField;
        
        private string eP_UpfrontField;
        
        private string eP_UserInputUpfrontField;
        
        private string eP_ValidUntilTimeField;
        
        private string eP_conversionStrikePercentageField;
        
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
        public string EP_Acknowledged_At {
            get {
                return this.eP_Acknowledged_AtField;
            }
            set {
                this.eP_Acknowledged_AtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Acknowledged_By {
            get {
                return this.eP_Acknowledged_ByField;
            }
            set {
                this.eP_Acknowledged_ByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Active_YN {
            get {
                return this.eP_Active_YNField;
            }
            set {
                this.eP_Active_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_AdvReasonCode {
            get {
                return this.eP_AdvReasonCodeField;
            }
            set {
                this.eP_AdvReasonCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_AutoExpired_YN {
            get {
                return this.eP_AutoExpired_YNField;
            }
            set {
                this.eP_AutoExpired_YNField = value;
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
        public string EP_BarrierMonitoringMode {
            get {
                return this.eP_BarrierMonitoringModeField;
            }
            set {
                this.eP_BarrierMonitoringModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_BarrierPercentage {
            get {
                return this.eP_BarrierPercentageField;
            }
            set {
                this.eP_BarrierPercentageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Barrier_Type {
            get {
                return this.eP_Barrier_TypeField;
            }
            set {
                this.eP_Barrier_TypeField = value;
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
        public string EP_BidPrice {
            get {
                return this.eP_BidPriceField;
            }
            set {
                this.eP_BidPriceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_BuySell {
            get {
                return this.eP_BuySellField;
            }
            set {
                this.eP_BuySellField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Cancelled_At {
            get {
                return this.eP_Cancelled_AtField;
            }
            set {
                this.eP_Cancelled_AtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Cancelled_By {
            get {
                return this.eP_Cancelled_ByField;
            }
            set {
                this.eP_Cancelled_ByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_CashCurrency {
            get {
                return this.eP_CashCurrencyField;
            }
            set {
                this.eP_CashCurrencyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_CashOrderQuantity {
            get {
                return this.eP_CashOrderQuantityField;
            }
            set {
                this.eP_CashOrderQuantityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_CashOrderQuantity_USDEq {
            get {
                return this.eP_CashOrderQuantity_USDEqField;
            }
            set {
                this.eP_CashOrderQuantity_USDEqField = value;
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
        public string EP_Created_At {
            get {
                return this.eP_Created_AtField;
            }
            set {
                this.eP_Created_AtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Created_By {
            get {
                return this.eP_Created_ByField;
            }
            set {
                this.eP_Created_ByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_CummulativeQuantity {
            get {
                return this.eP_CummulativeQuantityField;
            }
            set {
                this.eP_CummulativeQuantityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_DealConfirmReason {
            get {
                return this.eP_DealConfirmReasonField;
            }
            set {
                this.eP_DealConfirmReasonField = value;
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
        public string EP_DealerRedirectionValidityTime {
            get {
                return this.eP_DealerRedirectionValidityTimeField;
            }
            set {
                this.eP_DealerRedirectionValidityTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_ER_PP_ID {
            get {
                return this.eP_ER_PP_IDField;
            }
            set {
                this.eP_ER_PP_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_ER_QuoteRequestId {
            get {
                return this.eP_ER_QuoteRequestIdField;
            }
            set {
                this.eP_ER_QuoteRequestIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_ExecReport_Sent_YN {
            get {
                return this.eP_ExecReport_Sent_YNField;
            }
            set {
                this.eP_ExecReport_Sent_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_ExecutionID {
            get {
                return this.eP_ExecutionIDField;
            }
            set {
                this.eP_ExecutionIDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_ExecutionType {
            get {
                return this.eP_ExecutionTypeField;
            }
            set {
                this.eP_ExecutionTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Execution_Denomination {
            get {
                return this.eP_Execution_DenominationField;
            }
            set {
                this.eP_Execution_DenominationField = value;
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
        public string EP_Execution_Strike1 {
            get {
                return this.eP_Execution_Strike1Field;
            }
            set {
                this.eP_Execution_Strike1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_ExpiryDate {
            get {
                return this.eP_ExpiryDateField;
            }
            set {
                this.eP_ExpiryDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_ExternalOrderId {
            get {
                return this.eP_ExternalOrderIdField;
            }
            set {
                this.eP_ExternalOrderIdField = value;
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
        public string EP_Frequency {
            get {
                return this.eP_FrequencyField;
            }
            set {
                this.eP_FrequencyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_GuaranteedDuration {
            get {
                return this.eP_GuaranteedDurationField;
            }
            set {
                this.eP_GuaranteedDurationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_GuaranteedDurationType {
            get {
                return this.eP_GuaranteedDurationTypeField;
            }
            set {
                this.eP_GuaranteedDurationTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_HandlingInstruction {
            get {
                return this.eP_HandlingInstructionField;
            }
            set {
                this.eP_HandlingInstructionField = value;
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
        public string EP_HedgedForPoolId {
            get {
                return this.eP_HedgedForPoolIdField;
            }
            set {
                this.eP_HedgedForPoolIdField = value;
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
        public string EP_High_Coupon {
            get {
                return this.eP_High_CouponField;
            }
            set {
                this.eP_High_CouponField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_ID {
            get {
                return this.eP_IDField;
            }
            set {
                this.eP_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_InterBankPrice {
            get {
                return this.eP_InterBankPriceField;
            }
            set {
                this.eP_InterBankPriceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_InterBankPriceSolve_YN {
            get {
                return this.eP_InterBankPriceSolve_YNField;
            }
            set {
                this.eP_InterBankPriceSolve_YNField = value;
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
        public string EP_IssuerNumberOfDaysAccrual {
            get {
                return this.eP_IssuerNumberOfDaysAccrualField;
            }
            set {
                this.eP_IssuerNumberOfDaysAccrualField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_KI_Level {
            get {
                return this.eP_KI_LevelField;
            }
            set {
                this.eP_KI_LevelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_KI_ObservationFrequency {
            get {
                return this.eP_KI_ObservationFrequencyField;
            }
            set {
                this.eP_KI_ObservationFrequencyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_KI_Type {
            get {
                return this.eP_KI_TypeField;
            }
            set {
                this.eP_KI_TypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_KOPercentage {
            get {
                return this.eP_KOPercentageField;
            }
            set {
                this.eP_KOPercentageField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_KOSettlement {
            get {
                return this.eP_KOSettlementField;
            }
            set {
                this.eP_KOSettlementField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_KO_Level {
            get {
                return this.eP_KO_LevelField;
            }
            set {
                this.eP_KO_LevelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_KO_Type {
            get {
                return this.eP_KO_TypeField;
            }
            set {
                this.eP_KO_TypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_LastPrice {
            get {
                return this.eP_LastPriceField;
            }
            set {
                this.eP_LastPriceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_LastQuantity {
            get {
                return this.eP_LastQuantityField;
            }
            set {
                this.eP_LastQuantityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_LeavesQuantity {
            get {
                return this.eP_LeavesQuantityField;
            }
            set {
                this.eP_LeavesQuantityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_LeverageRatio {
            get {
                return this.eP_LeverageRatioField;
            }
            set {
                this.eP_LeverageRatioField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Lookup_Type {
            get {
                return this.eP_Lookup_TypeField;
            }
            set {
                this.eP_Lookup_TypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Lookup_Value {
            get {
                return this.eP_Lookup_ValueField;
            }
            set {
                this.eP_Lookup_ValueField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Lookup_YN {
            get {
                return this.eP_Lookup_YNField;
            }
            set {
                this.eP_Lookup_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Low_Coupon {
            get {
                return this.eP_Low_CouponField;
            }
            set {
                this.eP_Low_CouponField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_MaturityDate {
            get {
                return this.eP_MaturityDateField;
            }
            set {
                this.eP_MaturityDateField = value;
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
        public string EP_MaxNotionalLimitCcy {
            get {
                return this.eP_MaxNotionalLimitCcyField;
            }
            set {
                this.eP_MaxNotionalLimitCcyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_MaxUsdPayOff {
            get {
                return this.eP_MaxUsdPayOffField;
            }
            set {
                this.eP_MaxUsdPayOffField = value;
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
        public string EP_MinNotionalLimitCcy {
            get {
                return this.eP_MinNotionalLimitCcyField;
            }
            set {
                this.eP_MinNotionalLimitCcyField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_MinUsdPayOff {
            get {
                return this.eP_MinUsdPayOffField;
            }
            set {
                this.eP_MinUsdPayOffField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Misc1 {
            get {
                return this.eP_Misc1Field;
            }
            set {
                this.eP_Misc1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Misc2 {
            get {
                return this.eP_Misc2Field;
            }
            set {
                this.eP_Misc2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Note_RFQ {
            get {
                return this.eP_Note_RFQField;
            }
            set {
                this.eP_Note_RFQField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_NotionalInUSD {
            get {
                return this.eP_NotionalInUSDField;
            }
            set {
                this.eP_NotionalInUSDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_NotionalLimitCcy {
            get {
                return this.eP_NotionalLimitCcyField;
            }
            set {
                this.eP_NotionalLimitCcyField = value;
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
        public string EP_Notional_Amount2 {
            get {
                return this.eP_Notional_Amount2Field;
            }
            set {
                this.eP_Notional_Amount2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Notional_Amount3 {
            get {
                return this.eP_Notional_Amount3Field;
            }
            set {
                this.eP_Notional_Amount3Field = value;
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
        public string EP_OTC_YN {
            get {
                return this.eP_OTC_YNField;
            }
            set {
                this.eP_OTC_YNField = value;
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
        public string EP_OfferSize {
            get {
                return this.eP_OfferSizeField;
            }
            set {
                this.eP_OfferSizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_OrderCancelID {
            get {
                return this.eP_OrderCancelIDField;
            }
            set {
                this.eP_OrderCancelIDField = value;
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
        public string EP_OrderStatus {
            get {
                return this.eP_OrderStatusField;
            }
            set {
                this.eP_OrderStatusField = value;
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
        public string EP_Order_Cancel_Ack_At {
            get {
                return this.eP_Order_Cancel_Ack_AtField;
            }
            set {
                this.eP_Order_Cancel_Ack_AtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Order_Cancel_RejReason {
            get {
                return this.eP_Order_Cancel_RejReasonField;
            }
            set {
                this.eP_Order_Cancel_RejReasonField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Order_Cancel_RejReason_Text {
            get {
                return this.eP_Order_Cancel_RejReason_TextField;
            }
            set {
                this.eP_Order_Cancel_RejReason_TextField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Order_Cancel_Request_YNR {
            get {
                return this.eP_Order_Cancel_Request_YNRField;
            }
            set {
                this.eP_Order_Cancel_Request_YNRField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Order_Cancel_Requested_At {
            get {
                return this.eP_Order_Cancel_Requested_AtField;
            }
            set {
                this.eP_Order_Cancel_Requested_AtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Order_Cancel_Response_At {
            get {
                return this.eP_Order_Cancel_Response_AtField;
            }
            set {
                this.eP_Order_Cancel_Response_AtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Order_ID {
            get {
                return this.eP_Order_IDField;
            }
            set {
                this.eP_Order_IDField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Order_Price {
            get {
                return this.eP_Order_PriceField;
            }
            set {
                this.eP_Order_PriceField = value;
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
        public string EP_Order_Requested_At {
            get {
                return this.eP_Order_Requested_AtField;
            }
            set {
                this.eP_Order_Requested_AtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Order_Requested_By {
            get {
                return this.eP_Order_Requested_ByField;
            }
            set {
                this.eP_Order_Requested_ByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Order_Requested_YN {
            get {
                return this.eP_Order_Requested_YNField;
            }
            set {
                this.eP_Order_Requested_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Order_Response_At {
            get {
                return this.eP_Order_Response_AtField;
            }
            set {
                this.eP_Order_Response_AtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Order_Response_By {
            get {
                return this.eP_Order_Response_ByField;
            }
            set {
                this.eP_Order_Response_ByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Price {
            get {
                return this.eP_PriceField;
            }
            set {
                this.eP_PriceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Price_Calculated_YN {
            get {
                return this.eP_Price_Calculated_YNField;
            }
            set {
                this.eP_Price_Calculated_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_ProductDefinition {
            get {
                return this.eP_ProductDefinitionField;
            }
            set {
                this.eP_ProductDefinitionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_QuoteType {
            get {
                return this.eP_QuoteTypeField;
            }
            set {
                this.eP_QuoteTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Quote_Ack_Status {
            get {
                return this.eP_Quote_Ack_StatusField;
            }
            set {
                this.eP_Quote_Ack_StatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Quote_Cancel_Level {
            get {
                return this.eP_Quote_Cancel_LevelField;
            }
            set {
                this.eP_Quote_Cancel_LevelField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Quote_Cancel_Type {
            get {
                return this.eP_Quote_Cancel_TypeField;
            }
            set {
                this.eP_Quote_Cancel_TypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Quote_Rejection_Reason {
            get {
                return this.eP_Quote_Rejection_ReasonField;
            }
            set {
                this.eP_Quote_Rejection_ReasonField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Quote_Request_At {
            get {
                return this.eP_Quote_Request_AtField;
            }
            set {
                this.eP_Quote_Request_AtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Quote_Request_By {
            get {
                return this.eP_Quote_Request_ByField;
            }
            set {
                this.eP_Quote_Request_ByField = value;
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
        public string EP_Quote_Request_YN {
            get {
                return this.eP_Quote_Request_YNField;
            }
            set {
                this.eP_Quote_Request_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Quote_Response_At {
            get {
                return this.eP_Quote_Response_AtField;
            }
            set {
                this.eP_Quote_Response_AtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Quote_Response_By {
            get {
                return this.eP_Quote_Response_ByField;
            }
            set {
                this.eP_Quote_Response_ByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Quote_Response_YN {
            get {
                return this.eP_Quote_Response_YNField;
            }
            set {
                this.eP_Quote_Response_YNField = value;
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
        public string EP_RedirectAt {
            get {
                return this.eP_RedirectAtField;
            }
            set {
                this.eP_RedirectAtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_RedirectBy {
            get {
                return this.eP_RedirectByField;
            }
            set {
                this.eP_RedirectByField = value;
            }
        }
        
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
        public string EP_Released_By {
            get {
                return this.eP_Released_ByField;
            }
            set {
                this.eP_Released_ByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Remark1 {
            get {
                return this.eP_Remark1Field;
            }
            set {
                this.eP_Remark1Field = value;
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
        public string EP_Schedule {
            get {
                return this.eP_ScheduleField;
            }
            set {
                this.eP_ScheduleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_SecurityDescription {
            get {
                return this.eP_SecurityDescriptionField;
            }
            set {
                this.eP_SecurityDescriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_SettlementOffset {
            get {
                return this.eP_SettlementOffsetField;
            }
            set {
                this.eP_SettlementOffsetField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_SettlmentDate {
            get {
                return this.eP_SettlmentDateField;
            }
            set {
                this.eP_SettlmentDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_SolveFor {
            get {
                return this.eP_SolveForField;
            }
            set {
                this.eP_SolveForField = value;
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
        public string EP_Symbol {
            get {
                return this.eP_SymbolField;
            }
            set {
                this.eP_SymbolField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Tenor {
            get {
                return this.eP_TenorField;
            }
            set {
                this.eP_TenorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_TenorType {
            get {
                return this.eP_TenorTypeField;
            }
            set {
                this.eP_TenorTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Text {
            get {
                return this.eP_TextField;
            }
            set {
                this.eP_TextField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_TimeInForce {
            get {
                return this.eP_TimeInForceField;
            }
            set {
                this.eP_TimeInForceField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_TradeDate {
            get {
                return this.eP_TradeDateField;
            }
            set {
                this.eP_TradeDateField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Trade_Book_Status {
            get {
                return this.eP_Trade_Book_StatusField;
            }
            set {
                this.eP_Trade_Book_StatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Trade_Export_YN {
            get {
                return this.eP_Trade_Export_YNField;
            }
            set {
                this.eP_Trade_Export_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Trade_Order_Status {
            get {
                return this.eP_Trade_Order_StatusField;
            }
            set {
                this.eP_Trade_Order_StatusField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Trade_Proceed_At {
            get {
                return this.eP_Trade_Proceed_AtField;
            }
            set {
                this.eP_Trade_Proceed_AtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Trade_Proceed_By {
            get {
                return this.eP_Trade_Proceed_ByField;
            }
            set {
                this.eP_Trade_Proceed_ByField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Trade_Proceed_YN {
            get {
                return this.eP_Trade_Proceed_YNField;
            }
            set {
                this.eP_Trade_Proceed_YNField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_TransactionTime {
            get {
                return this.eP_TransactionTimeField;
            }
            set {
                this.eP_TransactionTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Type {
            get {
                return this.eP_TypeField;
            }
            set {
                this.eP_TypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_UnderlyingCode {
            get {
                return this.eP_UnderlyingCodeField;
            }
            set {
                this.eP_UnderlyingCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_UnderlyingCode1 {
            get {
                return this.eP_UnderlyingCode1Field;
            }
            set {
                this.eP_UnderlyingCode1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_UnderlyingCode2 {
            get {
                return this.eP_UnderlyingCode2Field;
            }
            set {
                this.eP_UnderlyingCode2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_UnderlyingCode3 {
            get {
                return this.eP_UnderlyingCode3Field;
            }
            set {
                this.eP_UnderlyingCode3Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_UnderlyingCode_Type {
            get {
                return this.eP_UnderlyingCode_TypeField;
            }
            set {
                this.eP_UnderlyingCode_TypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_UnderlyingProduct {
            get {
                return this.eP_UnderlyingProductField;
            }
            set {
                this.eP_UnderlyingProductField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Updated_At {
            get {
                return this.eP_Updated_AtField;
            }
            set {
                this.eP_Updated_AtField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Updated_By {
            get {
                return this.eP_Updated_ByField;
            }
            set {
                this.eP_Updated_ByField = value;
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
        public string EP_UserInputUpfront {
            get {
                return this.eP_UserInputUpfrontField;
            }
            set {
                this.eP_UserInputUpfrontField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_ValidUntilTime {
            get {
                return this.eP_ValidUntilTimeField;
            }
            set {
                this.eP_ValidUntilTimeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_conversionStrikePercentage {
            get {
                return this.eP_conversionStrikePercentageField;
            }
            set {
                this.eP_conversionStrikePercentageField = value;
            }
        }
    }
}
