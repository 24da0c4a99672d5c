using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.CodeDom.Compiler;
using System.Diagnostics;

namespace PelroRio.Services.ContractTypes {
[GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
[SerializableAttribute()]
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
[XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
public class Ralvotia_Order_History_DC {
    private string amount_Limit_1Field;
    
    private string amount_Limit_2Field;
    
    private string amount_Limit_3Field;
    
    private string codeField;
    
    private string created_AtField;
    
    private string created_ByField;
    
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
    
    private string field_DisplayAliasNameField;
    
    private string field_DisplayNameField;
    
    private string field_NameField;
    
    private string field_ValueField;
    
    private string messageIDField;
    
    private string messageTypeField;
    
    private string pP_ActiveYNField;
    
    private string pP_CODEField;
    
    private string pP_ConsiderForBestPriceYNField;
    
    private string pP_Created_AtField;
    
    private string pP_Created_ByField;
    
    private string pP_Customer_IDField;
    
    private string pP_IDField;
    
    private string pP_Misc1Field;
    
    private string pP_Misc2Field;
    
    private string pP_Misc3Field;
    
    private string pP_Misc4Field;
    
    private string pP_Misc5Field;
    
    private string pP_NameField;
    
    private string pP_PriorityField;
    
    private string pP_Round_Strike_DiffField;
    
    private string pP_TypeField;
    
    private string pP_Updated_AtField;
    
    private string pP_Updated_ByField;
    
    private string premium_Override_Allowed_YNField;
    
    private string responseMethodField;
    
    [XmlElementAttribute(IsNullable=true)]
    public string Amount_Limit_1 {
        get {
            return this.amount_Limit_1Field;
        }
        set {
            this.amount_Limit_1Field = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string Amount_Limit_2 {
        get {
            return this.amount_Limit_2Field;
        }
        set {
            this.amount_Limit_2Field = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string Amount_Limit_3 {
        get {
            return this.amount_Limit_3Field;
        }
        set {
            this.amount_Limit_3Field = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string Code {
        get {
            return this.codeField;
        }
        set {
            this.codeField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string Created_At {
        get {
            return this.created_AtField;
        }
        set {
            this.created_AtField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string Created_By {
        get {
            return this.created_ByField;
        }
        set {
            this.created_ByField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Abs_KI1 {
        get {
            return this.eP_Abs_KI1Field;
        }
        set {
            this.eP_Abs_KI1Field = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Abs_KI2 {
        get {
            return this.eP_Abs_KI2Field;
        }
        set {
            this.eP_Abs_KI2Field = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Abs_KI3 {
        get {
            return this.eP_Abs_KI3Field;
        }
        set {
            this.eP_Abs_KI3Field = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Abs_KO1 {
        get {
            return this.eP_Abs_KO1Field;
        }
        set {
            this.eP_Abs_KO1Field = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Abs_KO2 {
        get {
            return this.eP_Abs_KO2Field;
        }
        set {
            this.eP_Abs_KO2Field = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Abs_KO3 {
        get {
            return this.eP_Abs_KO3Field;
        }
        set {
            this.eP_Abs_KO3Field = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Abs_Strike1 {
        get {
            return this.eP_Abs_Strike1Field;
        }
        set {
            this.eP_Abs_Strike1Field = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Abs_Strike2 {
        get {
            return this.eP_Abs_Strike2Field;
        }
        set {
            this.eP_Abs_Strike2Field = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Abs_Strike3 {
        get {
            return this.eP_Abs_Strike3Field;
        }
        set {
            this.eP_Abs_Strike3Field = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Acknowledged_At {
        get {
            return this.eP_Acknowledged_AtField;
        }
        set {
            this.eP_Acknowledged_AtField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Acknowledged_By {
        get {
            return this.eP_Acknowledged_ByField;
        }
        set {
            this.eP_Acknowledged_ByField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Active_YN {
        get {
            return this.eP_Active_YNField;
        }
        set {
            this.eP_Active_YNField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_AdvReasonCode {
        get {
            return this.eP_AdvReasonCodeField;
        }
        set {
            this.eP_AdvReasonCodeField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_AutoExpired_YN {
        get {
            return this.eP_AutoExpired_YNField;
        }
        set {
            this.eP_AutoExpired_YNField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_AveragePrice {
        get {
            return this.eP_AveragePriceField;
        }
        set {
            this.eP_AveragePriceField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_BarrierMonitoringMode {
        get {
            return this.eP_BarrierMonitoringModeField;
        }
        set {
            this.eP_BarrierMonitoringModeField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_BarrierPercentage {
        get {
            return this.eP_BarrierPercentageField;
        }
        set {
            this.eP_BarrierPercentageField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Barrier_Type {
        get {
            return this.eP_Barrier_TypeField;
        }
        set {
            this.eP_Barrier_TypeField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_BestPrice_YN {
        get {
            return this.eP_BestPrice_YNField;
        }
        set {
            this.eP_BestPrice_YNField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_BidPrice {
        get {
            return this.eP_BidPriceField;
        }
        set {
            this.eP_BidPriceField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_BuySell {
        get {
            return this.eP_BuySellField;
        }
        set {
            this.eP_BuySellField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Cancelled_At {
        get {
            return this.eP_Cancelled_AtField;
        }
        set {
            this.eP_Cancelled_AtField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Cancelled_By {
        get {
            return this.eP_Cancelled_ByField;
        }
        set {
            this.eP_Cancelled_ByField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_CashCurrency {
        get {
            return this.eP_CashCurrencyField;
        }
        set {
            this.eP_CashCurrencyField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_CashOrderQuantity {
        get {
            return this.eP_CashOrderQuantityField;
        }
        set {
            this.eP_CashOrderQuantityField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_CashOrderQuantity_USDEq {
        get {
            return this.eP_CashOrderQuantity_USDEqField;
        }
        set {
            this.eP_CashOrderQuantity_USDEqField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Client_Price {
        get {
            return this.eP_Client_PriceField;
        }
        set {
            this.eP_Client_PriceField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Client_Yield {
        get {
            return this.eP_Client_YieldField;
        }
        set {
            this.eP_Client_YieldField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_CouponPercentage {
        get {
            return this.eP_CouponPercentageField;
        }
        set {
            this.eP_CouponPercentageField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Created_At {
        get {
            return this.eP_Created_AtField;
        }
        set {
            this.eP_Created_AtField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Created_By {
        get {
            return this.eP_Created_ByField;
        }
        set {
            this.eP_Created_ByField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_CummulativeQuantity {
        get {
            return this.eP_CummulativeQuantityField;
        }
        set {
            this.eP_CummulativeQuantityField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_DealConfirmReason {
        get {
            return this.eP_DealConfirmReasonField;
        }
        set {
            this.eP_DealConfirmReasonField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Deal_Booking_Branch {
        get {
            return this.eP_Deal_Booking_BranchField;
        }
        set {
            this.eP_Deal_Booking_BranchField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_DealerRedirectionValidityTime {
        get {
            return this.eP_DealerRedirectionValidityTimeField;
        }
        set {
            this.eP_DealerRedirectionValidityTimeField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_ER_PP_ID {
        get {
            return this.eP_ER_PP_IDField;
        }
        set {
            this.eP_ER_PP_IDField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_ER_QuoteRequestId {
        get {
            return this.eP_ER_QuoteRequestIdField;
        }
        set {
            this.eP_ER_QuoteRequestIdField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_ExecReport_Sent_YN {
        get {
            return this.eP_ExecReport_Sent_YNField;
        }
        set {
            this.eP_ExecReport_Sent_YNField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_ExecutionID {
        get {
            return this.eP_ExecutionIDField;
        }
        set {
            this.eP_ExecutionIDField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_ExecutionType {
        get {
            return this.eP_ExecutionTypeField;
        }
        set {
            this.eP_ExecutionTypeField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Execution_Denomination {
        get {
            return this.eP_Execution_DenominationField;
        }
        set {
            this.eP_Execution_DenominationField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Execution_Price1 {
        get {
            return this.eP_Execution_Price1Field;
        }
        set {
            this.eP_Execution_Price1Field = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Execution_Price2 {
        get {
            return this.eP_Execution_Price2Field;
        }
        set {
            this.eP_Execution_Price2Field = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Execution_Price3 {
        get {
            return this.eP_Execution_Price3Field;
        }
        set {
            this.eP_Execution_Price3Field = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Execution_Strike1 {
        get {
            return this.eP_Execution_Strike1Field;
        }
        set {
            this.eP_Execution_Strike1Field = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_ExpiryDate {
        get {
            return this.eP_ExpiryDateField;
        }
        set {
            this.eP_ExpiryDateField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_ExternalOrderId {
        get {
            return this.eP_ExternalOrderIdField;
        }
        set {
            this.eP_ExternalOrderIdField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_ExternalQuoteId {
        get {
            return this.eP_ExternalQuoteIdField;
        }
        set {
            this.eP_ExternalQuoteIdField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Frequency {
        get {
            return this.eP_FrequencyField;
        }
        set {
            this.eP_FrequencyField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_GuaranteedDuration {
        get {
            return this.eP_GuaranteedDurationField;
        }
        set {
            this.eP_GuaranteedDurationField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_GuaranteedDurationType {
        get {
            return this.eP_GuaranteedDurationTypeField;
        }
        set {
            this.eP_GuaranteedDurationTypeField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_HandlingInstruction {
        get {
            return this.eP_HandlingInstructionField;
        }
        set {
            this.eP_HandlingInstructionField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_HedgedFor {
        get {
            return this.eP_HedgedForField;
        }
        set {
            this.eP_HedgedForField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_HedgedForPoolId {
        get {
            return this.eP_HedgedForPoolIdField;
        }
        set {
            this.eP_HedgedForPoolIdField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_HedgingOrderId {
        get {
            return this.eP_HedgingOrderIdField;
        }
        set {
            this.eP_HedgingOrderIdField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_High_Coupon {
        get {
            return this.eP_High_CouponField;
        }
        set {
            this.eP_High_CouponField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_ID {
        get {
            return this.eP_IDField;
        }
        set {
            this.eP_IDField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_InterBankPrice {
        get {
            return this.eP_InterBankPriceField;
        }
        set {
            this.eP_InterBankPriceField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_InterBankPriceSolve_YN {
        get {
            return this.eP_InterBankPriceSolve_YNField;
        }
        set {
            this.eP_InterBankPriceSolve_YNField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_InternalOrderID {
        get {
            return this.eP_InternalOrderIDField;
        }
        set {
            this.eP_InternalOrderIDField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_IssuerNumberOfDaysAccrual {
        get {
            return this.eP_IssuerNumberOfDaysAccrualField;
        }
        set {
            this.eP_IssuerNumberOfDaysAccrualField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_KI_Level {
        get {
            return this.eP_KI_LevelField;
        }
        set {
            this.eP_KI_LevelField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_KI_ObservationFrequency {
        get {
            return this.eP_KI_ObservationFrequencyField;
        }
        set {
            this.eP_KI_ObservationFrequencyField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_KI_Type {
        get {
            return this.eP_KI_TypeField;
        }
        set {
            this.eP_KI_TypeField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_KOPercentage {
        get {
            return this.eP_KOPercentageField;
        }
        set {
            this.eP_KOPercentageField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_KOSettlement {
        get {
            return this.eP_KOSettlementField;
        }
        set {
            this.eP_KOSettlementField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_KO_Level {
        get {
            return this.eP_KO_LevelField;
        }
        set {
            this.eP_KO_LevelField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_KO_Type {
        get {
            return this.eP_KO_TypeField;
        }
        set {
            this.eP_KO_TypeField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_LastPrice {
        get {
            return this.eP_LastPriceField;
        }
        set {
            this.eP_LastPriceField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_LastQuantity {
        get {
            return this.eP_LastQuantityField;
        }
        set {
            this.eP_LastQuantityField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_LeavesQuantity {
        get {
            return this.eP_LeavesQuantityField;
        }
        set {
            this.eP_LeavesQuantityField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_LeverageRatio {
        get {
            return this.eP_LeverageRatioField;
        }
        set {
            this.eP_LeverageRatioField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Lookup_Type {
        get {
            return this.eP_Lookup_TypeField;
        }
        set {
            this.eP_Lookup_TypeField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Lookup_Value {
        get {
            return this.eP_Lookup_ValueField;
        }
        set {
            this.eP_Lookup_ValueField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Lookup_YN {
        get {
            return this.eP_Lookup_YNField;
        }
        set {
            this.eP_Lookup_YNField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Low_Coupon {
        get {
            return this.eP_Low_CouponField;
        }
        set {
            this.eP_Low_CouponField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_MaturityDate {
        get {
            return this.eP_MaturityDateField;
        }
        set {
            this.eP_MaturityDateField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_MaxNotional {
        get {
            return this.eP_MaxNotionalField;
        }
        set {
            this.eP_MaxNotionalField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_MaxNotionalLimitCcy {
        get {
            return this.eP_MaxNotionalLimitCcyField;
        }
        set {
            this.eP_MaxNotionalLimitCcyField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_MaxUsdPayOff {
        get {
            return this.eP_MaxUsdPayOffField;
        }
        set {
            this.eP_MaxUsdPayOffField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_MinNotional {
        get {
            return this.eP_MinNotionalField;
        }
        set {
            this.eP_MinNotionalField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_MinNotionalLimitCcy {
        get {
            return this.eP_MinNotionalLimitCcyField;
        }
        set {
            this.eP_MinNotionalLimitCcyField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_MinUsdPayOff {
        get {
            return this.eP_MinUsdPayOffField;
        }
        set {
            this.eP_MinUsdPayOffField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Misc1 {
        get {
            return this.eP_Misc1Field;
        }
        set {
            this.eP_Misc1Field = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Misc2 {
        get {
            return this.eP_Misc2Field;
        }
        set {
            this.eP_Misc2Field = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Note_RFQ {
        get {
            return this.eP_Note_RFQField;
        }
        set {
            this.eP_Note_RFQField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_NotionalInUSD {
        get {
            return this.eP_NotionalInUSDField;
        }
        set {
            this.eP_NotionalInUSDField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_NotionalLimitCcy {
        get {
            return this.eP_NotionalLimitCcyField;
        }
        set {
            this.eP_NotionalLimitCcyField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Notional_Amount1 {
        get {
            return this.eP_Notional_Amount1Field;
        }
        set {
            this.eP_Notional_Amount1Field = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Notional_Amount2 {
        get {
            return this.eP_Notional_Amount2Field;
        }
        set {
            this.eP_Notional_Amount2Field = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Notional_Amount3 {
        get {
            return this.eP_Notional_Amount3Field;
        }
        set {
            this.eP_Notional_Amount3Field = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_NumberOfDaysAccrual {
        get {
            return this.eP_NumberOfDaysAccrualField;
        }
        set {
            this.eP_NumberOfDaysAccrualField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_OTC_YN {
        get {
            return this.eP_OTC_YNField;
        }
        set {
            this.eP_OTC_YNField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_OfferPrice {
        get {
            return this.eP_OfferPriceField;
        }
        set {
            this.eP_OfferPriceField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_OfferSize {
        get {
            return this.eP_OfferSizeField;
        }
        set {
            this.eP_OfferSizeField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_OrderCancelID {
        get {
            return this.eP_OrderCancelIDField;
        }
        set {
            this.eP_OrderCancelIDField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_OrderComment {
        get {
            return this.eP_OrderCommentField;
        }
        set {
            this.eP_OrderCommentField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_OrderStatus {
        get {
            return this.eP_OrderStatusField;
        }
        set {
            this.eP_OrderStatusField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_OrderType {
        get {
            return this.eP_OrderTypeField;
        }
        set {
            this.eP_OrderTypeField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Order_Cancel_Ack_At {
        get {
            return this.eP_Order_Cancel_Ack_AtField;
        }
        set {
            this.eP_Order_Cancel_Ack_AtField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Order_Cancel_RejReason {
        get {
            return this.eP_Order_Cancel_RejReasonField;
        }
        set {
            this.eP_Order_Cancel_RejReasonField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Order_Cancel_RejReason_Text {
        get {
            return this.eP_Order_Cancel_RejReason_TextField;
        }
        set {
            this.eP_Order_Cancel_RejReason_TextField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Order_Cancel_Request_YNR {
        get {
            return this.eP_Order_Cancel_Request_YNRField;
        }
        set {
            this.eP_Order_Cancel_Request_YNRField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Order_Cancel_Requested_At {
        get {
            return this.eP_Order_Cancel_Requested_AtField;
        }
        set {
            this.eP_Order_Cancel_Requested_AtField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Order_Cancel_Response_At {
        get {
            return this.eP_Order_Cancel_Response_AtField;
        }
        set {
            this.eP_Order_Cancel_Response_AtField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Order_ID {
        get {
            return this.eP_Order_IDField;
        }
        set {
            this.eP_Order_IDField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Order_Price {
        get {
            return this.eP_Order_PriceField;
        }
        set {
            this.eP_Order_PriceField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Order_Remark1 {
        get {
            return this.eP_Order_Remark1Field;
        }
        set {
            this.eP_Order_Remark1Field = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Order_Requested_At {
        get {
            return this.eP_Order_Requested_AtField;
        }
        set {
            this.eP_Order_Requested_AtField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Order_Requested_By {
        get {
            return this.eP_Order_Requested_ByField;
        }
        set {
            this.eP_Order_Requested_ByField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Order_Requested_YN {
        get {
            return this.eP_Order_Requested_YNField;
        }
        set {
            this.eP_Order_Requested_YNField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Order_Response_At {
        get {
            return this.eP_Order_Response_AtField;
        }
        set {
            this.eP_Order_Response_AtField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Order_Response_By {
        get {
            return this.eP_Order_Response_ByField;
        }
        set {
            this.eP_Order_Response_ByField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Price {
        get {
            return this.eP_PriceField;
        }
        set {
            this.eP_PriceField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Price_Calculated_YN {
        get {
            return this.eP_Price_Calculated_YNField;
        }
        set {
            this.eP_Price_Calculated_YNField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_ProductDefinition {
        get {
            return this.eP_ProductDefinitionField;
        }
        set {
            this.eP_ProductDefinitionField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_QuoteType {
        get {
            return this.eP_QuoteTypeField;
        }
        set {
            this.eP_QuoteTypeField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Quote_Ack_Status {
        get {
            return this.eP_Quote_Ack_StatusField;
        }
        set {
            this.eP_Quote_Ack_StatusField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Quote_Cancel_Level {
        get {
            return this.eP_Quote_Cancel_LevelField;
        }
        set {
            this.eP_Quote_Cancel_LevelField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Quote_Cancel_Type {
        get {
            return this.eP_Quote_Cancel_TypeField;
        }
        set {
            this.eP_Quote_Cancel_TypeField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Quote_Rejection_Reason {
        get {
            return this.eP_Quote_Rejection_ReasonField;
        }
        set {
            this.eP_Quote_Rejection_ReasonField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Quote_Request_At {
        get {
            return this.eP_Quote_Request_AtField;
        }
        set {
            this.eP_Quote_Request_AtField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Quote_Request_By {
        get {
            return this.eP_Quote_Request_ByField;
        }
        set {
            this.eP_Quote_Request_ByField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Quote_Request_Rejection_Reason {
        get {
            return this.eP_Quote_Request_Rejection_ReasonField;
        }
        set {
            this.eP_Quote_Request_Rejection_ReasonField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Quote_Request_YN {
        get {
            return this.eP_Quote_Request_YNField;
        }
        set {
            this.eP_Quote_Request_YNField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Quote_Response_At {
        get {
            return this.eP_Quote_Response_AtField;
        }
        set {
            this.eP_Quote_Response_AtField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Quote_Response_By {
        get {
            return this.eP_Quote_Response_ByField;
        }
        set {
            this.eP_Quote_Response_ByField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Quote_Response_YN {
        get {
            return this.eP_Quote_Response_YNField;
        }
        set {
            this.eP_Quote_Response_YNField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_RFQLevelIssuerYield {
        get {
            return this.eP_RFQLevelIssuerYieldField;
        }
        set {
            this.eP_RFQLevelIssuerYieldField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_RFQLevelYield {
        get {
            return this.eP_RFQLevelYieldField;
        }
        set {
            this.eP_RFQLevelYieldField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_RM_Margin {
        get {
            return this.eP_RM_MarginField;
        }
        set {
            this.eP_RM_MarginField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_RedirectAt {
        get {
            return this.eP_RedirectAtField;
        }
        set {
            this.eP_RedirectAtField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_RedirectBy {
        get {
            return this.eP_RedirectByField;
        }
        set {
            this.eP_RedirectByField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_RedirectYN {
        get {
            return this.eP_RedirectYNField;
        }
        set {
            this.eP_RedirectYNField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Released_By {
        get {
            return this.eP_Released_ByField;
        }
        set {
            this.eP_Released_ByField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Remark1 {
        get {
            return this.eP_Remark1Field;
        }
        set {
            this.eP_Remark1Field = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Remark2 {
        get {
            return this.eP_Remark2Field;
        }
        set {
            this.eP_Remark2Field = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Schedule {
        get {
            return this.eP_ScheduleField;
        }
        set {
            this.eP_ScheduleField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_SecurityDescription {
        get {
            return this.eP_SecurityDescriptionField;
        }
        set {
            this.eP_SecurityDescriptionField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_SettlementOffset {
        get {
            return this.eP_SettlementOffsetField;
        }
        set {
            this.eP_SettlementOffsetField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_SettlmentDate {
        get {
            return this.eP_SettlmentDateField;
        }
        set {
            this.eP_SettlmentDateField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_SolveFor {
        get {
            return this.eP_SolveForField;
        }
        set {
            this.eP_SolveForField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_StrikePercentage {
        get {
            return this.eP_StrikePercentageField;
        }
        set {
            this.eP_StrikePercentageField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Symbol {
        get {
            return this.eP_SymbolField;
        }
        set {
            this.eP_SymbolField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Tenor {
        get {
            return this.eP_TenorField;
        }
        set {
            this.eP_TenorField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_TenorType {
        get {
            return this.eP_TenorTypeField;
        }
        set {
            this.eP_TenorTypeField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Text {
        get {
            return this.eP_TextField;
        }
        set {
            this.eP_TextField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_TimeInForce {
        get {
            return this.eP_TimeInForceField;
        }
        set {
            this.eP_TimeInForceField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_TradeDate {
        get {
            return this.eP_TradeDateField;
        }
        set {
            this.eP_TradeDateField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Trade_Book_Status {
        get {
            return this.eP_Trade_Book_StatusField;
        }
        set {
            this.eP_Trade_Book_StatusField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Trade_Export_YN {
        get {
            return this.eP_Trade_Export_YNField;
        }
        set {
            this.eP_Trade_Export_YNField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Trade_Order_Status {
        get {
            return this.eP_Trade_Order_StatusField;
        }
        set {
            this.eP_Trade_Order_StatusField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Trade_Proceed_At {
        get {
            return this.eP_Trade_Proceed_AtField;
        }
        set {
            this.eP_Trade_Proceed_AtField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Trade_Proceed_By {
        get {
            return this.eP_Trade_Proceed_ByField;
        }
        set {
            this.eP_Trade_Proceed_ByField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Trade_Proceed_YN {
        get {
            return this.eP_Trade_Proceed_YNField;
        }
        set {
            this.eP_Trade_Proceed_YNField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_TransactionTime {
        get {
            return this.eP_TransactionTimeField;
        }
        set {
            this.eP_TransactionTimeField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Type {
        get {
            return this.eP_TypeField;
        }
        set {
            this.eP_TypeField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_UnderlyingCode {
        get {
            return this.eP_UnderlyingCodeField;
        }
        set {
            this.eP_UnderlyingCodeField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_UnderlyingCode1 {
        get {
            return this.eP_UnderlyingCode1Field;
        }
        set {
            this.eP_UnderlyingCode1Field = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_UnderlyingCode2 {
        get {
            return this.eP_UnderlyingCode2Field;
        }
        set {
            this.eP_UnderlyingCode2Field = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_UnderlyingCode3 {
        get {
            return this.eP_UnderlyingCode3Field;
        }
        set {
            this.eP_UnderlyingCode3Field = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_UnderlyingCode_Type {
        get {
            return this.eP_UnderlyingCode_TypeField;
        }
        set {
            this.eP_UnderlyingCode_TypeField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_UnderlyingProduct {
        get {
            return this.eP_UnderlyingProductField;
        }
        set {
            this.eP_UnderlyingProductField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Updated_At {
        get {
            return this.eP_Updated_AtField;
        }
        set {
            this.eP_Updated_AtField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Updated_By {
        get {
            return this.eP_Updated_ByField;
        }
        set {
            this.eP_Updated_ByField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_Upfront {
        get {
            return this.eP_UpfrontField;
        }
        set {
            this.eP_UpfrontField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_UserInputUpfront {
        get {
            return this.eP_UserInputUpfrontField;
        }
        set {
            this.eP_UserInputUpfrontField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_ValidUntilTime {
        get {
            return this.eP_ValidUntilTimeField;
        }
        set {
            this.eP_ValidUntilTimeField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string EP_conversionStrikePercentage {
        get {
            return this.eP_conversionStrikePercentageField;
        }
        set {
            this.eP_conversionStrikePercentageField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_Active_YN {
        get {
            return this.eR_Active_YNField;
        }
        set {
            this.eR_Active_YNField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_Alt_Exchange {
        get {
            return this.eR_Alt_ExchangeField;
        }
        set {
            this.eR_Alt_ExchangeField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_AveragePrice {
        get {
            return this.eR_AveragePriceField;
        }
        set {
            this.eR_AveragePriceField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_BarrierMonitoringMode {
        get {
            return this.eR_BarrierMonitoringModeField;
        }
        set {
            this.eR_BarrierMonitoringModeField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_BarrierPercentage {
        get {
            return this.eR_BarrierPercentageField;
        }
        set {
            this.eR_BarrierPercentageField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_Barrier_Level {
        get {
            return this.eR_Barrier_LevelField;
        }
        set {
            this.eR_Barrier_LevelField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_Barrier_Type {
        get {
            return this.eR_Barrier_TypeField;
        }
        set {
            this.eR_Barrier_TypeField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_BidPrice {
        get {
            return this.eR_BidPriceField;
        }
        set {
            this.eR_BidPriceField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_Branch {
        get {
            return this.eR_BranchField;
        }
        set {
            this.eR_BranchField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_BuySell {
        get {
            return this.eR_BuySellField;
        }
        set {
            this.eR_BuySellField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_CashCurrency {
        get {
            return this.eR_CashCurrencyField;
        }
        set {
            this.eR_CashCurrencyField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_CashOrderQuantity {
        get {
            return this.eR_CashOrderQuantityField;
        }
        set {
            this.eR_CashOrderQuantityField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_CouponPercentage {
        get {
            return this.eR_CouponPercentageField;
        }
        set {
            this.eR_CouponPercentageField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_Coupon_Frequency {
        get {
            return this.eR_Coupon_FrequencyField;
        }
        set {
            this.eR_Coupon_FrequencyField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_Created_At {
        get {
            return this.eR_Created_AtField;
        }
        set {
            this.eR_Created_AtField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_Created_By {
        get {
            return this.eR_Created_ByField;
        }
        set {
            this.eR_Created_ByField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_DailyRun_YN {
        get {
            return this.eR_DailyRun_YNField;
        }
        set {
            this.eR_DailyRun_YNField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_Day_Count_Basis {
        get {
            return this.eR_Day_Count_BasisField;
        }
        set {
            this.eR_Day_Count_BasisField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_EQO_Quantity_Type {
        get {
            return this.eR_EQO_Quantity_TypeField;
        }
        set {
            this.eR_EQO_Quantity_TypeField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_EmailId {
        get {
            return this.eR_EmailIdField;
        }
        set {
            this.eR_EmailIdField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_EntityName {
        get {
            return this.eR_EntityNameField;
        }
        set {
            this.eR_EntityNameField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_Entity_ID {
        get {
            return this.eR_Entity_IDField;
        }
        set {
            this.eR_Entity_IDField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_Exchange {
        get {
            return this.eR_ExchangeField;
        }
        set {
            this.eR_ExchangeField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_ExerciseType {
        get {
            return this.eR_ExerciseTypeField;
        }
        set {
            this.eR_ExerciseTypeField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_ExpiryDate {
        get {
            return this.eR_ExpiryDateField;
        }
        set {
            this.eR_ExpiryDateField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_Fixed_Coupon {
        get {
            return this.eR_Fixed_CouponField;
        }
        set {
            this.eR_Fixed_CouponField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_Frequency {
        get {
            return this.eR_FrequencyField;
        }
        set {
            this.eR_FrequencyField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_GuaranteedDuration {
        get {
            return this.eR_GuaranteedDurationField;
        }
        set {
            this.eR_GuaranteedDurationField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_GuaranteedDurationType {
        get {
            return this.eR_GuaranteedDurationTypeField;
        }
        set {
            this.eR_GuaranteedDurationTypeField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_High_Coupon {
        get {
            return this.eR_High_CouponField;
        }
        set {
            this.eR_High_CouponField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_ID {
        get {
            return this.eR_IDField;
        }
        set {
            this.eR_IDField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_InterBankPrice {
        get {
            return this.eR_InterBankPriceField;
        }
        set {
            this.eR_InterBankPriceField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_InterBankPriceSolve_YN {
        get {
            return this.eR_InterBankPriceSolve_YNField;
        }
        set {
            this.eR_InterBankPriceSolve_YNField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_Interest_Start_Date {
        get {
            return this.eR_Interest_Start_DateField;
        }
        set {
            this.eR_Interest_Start_DateField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_Issuer_Date_Offset {
        get {
            return this.eR_Issuer_Date_OffsetField;
        }
        set {
            this.eR_Issuer_Date_OffsetField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_KI_Level {
        get {
            return this.eR_KI_LevelField;
        }
        set {
            this.eR_KI_LevelField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_KI_ObservationFrequency {
        get {
            return this.eR_KI_ObservationFrequencyField;
        }
        set {
            this.eR_KI_ObservationFrequencyField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_KI_Type {
        get {
            return this.eR_KI_TypeField;
        }
        set {
            this.eR_KI_TypeField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_KOPercentage {
        get {
            return this.eR_KOPercentageField;
        }
        set {
            this.eR_KOPercentageField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_KOSettlement {
        get {
            return this.eR_KOSettlementField;
        }
        set {
            this.eR_KOSettlementField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_KO_Level {
        get {
            return this.eR_KO_LevelField;
        }
        set {
            this.eR_KO_LevelField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_KO_Type {
        get {
            return this.eR_KO_TypeField;
        }
        set {
            this.eR_KO_TypeField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_LeverageRatio {
        get {
            return this.eR_LeverageRatioField;
        }
        set {
            this.eR_LeverageRatioField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_LimitPrice1 {
        get {
            return this.eR_LimitPrice1Field;
        }
        set {
            this.eR_LimitPrice1Field = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_LimitPrice2 {
        get {
            return this.eR_LimitPrice2Field;
        }
        set {
            this.eR_LimitPrice2Field = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_LimitPrice3 {
        get {
            return this.eR_LimitPrice3Field;
        }
        set {
            this.eR_LimitPrice3Field = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_LongDays {
        get {
            return this.eR_LongDaysField;
        }
        set {
            this.eR_LongDaysField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_LotSize {
        get {
            return this.eR_LotSizeField;
        }
        set {
            this.eR_LotSizeField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_Low_Coupon {
        get {
            return this.eR_Low_CouponField;
        }
        set {
            this.eR_Low_CouponField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_MaturityDate {
        get {
            return this.eR_MaturityDateField;
        }
        set {
            this.eR_MaturityDateField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_Misc1 {
        get {
            return this.eR_Misc1Field;
        }
        set {
            this.eR_Misc1Field = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_Misc2 {
        get {
            return this.eR_Misc2Field;
        }
        set {
            this.eR_Misc2Field = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_Mode {
        get {
            return this.eR_ModeField;
        }
        set {
            this.eR_ModeField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_NoOfGUFixing {
        get {
            return this.eR_NoOfGUFixingField;
        }
        set {
            this.eR_NoOfGUFixingField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_Nominal_Amount {
        get {
            return this.eR_Nominal_AmountField;
        }
        set {
            this.eR_Nominal_AmountField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_OTC_YN {
        get {
            return this.eR_OTC_YNField;
        }
        set {
            this.eR_OTC_YNField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_OfferPrice {
        get {
            return this.eR_OfferPriceField;
        }
        set {
            this.eR_OfferPriceField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_PP_ID {
        get {
            return this.eR_PP_IDField;
        }
        set {
            this.eR_PP_IDField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_Premium {
        get {
            return this.eR_PremiumField;
        }
        set {
            this.eR_PremiumField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_Price {
        get {
            return this.eR_PriceField;
        }
        set {
            this.eR_PriceField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_ProductDefinition {
        get {
            return this.eR_ProductDefinitionField;
        }
        set {
            this.eR_ProductDefinitionField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_Quanto_Currency {
        get {
            return this.eR_Quanto_CurrencyField;
        }
        set {
            this.eR_Quanto_CurrencyField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_QuoteRequestId {
        get {
            return this.eR_QuoteRequestIdField;
        }
        set {
            this.eR_QuoteRequestIdField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_QuoteType {
        get {
            return this.eR_QuoteTypeField;
        }
        set {
            this.eR_QuoteTypeField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_Quote_Request_YN {
        get {
            return this.eR_Quote_Request_YNField;
        }
        set {
            this.eR_Quote_Request_YNField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_Quote_Response_YN {
        get {
            return this.eR_Quote_Response_YNField;
        }
        set {
            this.eR_Quote_Response_YNField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_RFQ_RMName {
        get {
            return this.eR_RFQ_RMNameField;
        }
        set {
            this.eR_RFQ_RMNameField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_RFQ_Source {
        get {
            return this.eR_RFQ_SourceField;
        }
        set {
            this.eR_RFQ_SourceField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_RMName {
        get {
            return this.eR_RMNameField;
        }
        set {
            this.eR_RMNameField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_Remark1 {
        get {
            return this.eR_Remark1Field;
        }
        set {
            this.eR_Remark1Field = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_Remark2 {
        get {
            return this.eR_Remark2Field;
        }
        set {
            this.eR_Remark2Field = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_SecurityDescription {
        get {
            return this.eR_SecurityDescriptionField;
        }
        set {
            this.eR_SecurityDescriptionField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_SecuritySubType {
        get {
            return this.eR_SecuritySubTypeField;
        }
        set {
            this.eR_SecuritySubTypeField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_SettlementType {
        get {
            return this.eR_SettlementTypeField;
        }
        set {
            this.eR_SettlementTypeField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_SettlmentDate {
        get {
            return this.eR_SettlmentDateField;
        }
        set {
            this.eR_SettlmentDateField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_SolveFor {
        get {
            return this.eR_SolveForField;
        }
        set {
            this.eR_SolveForField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_Spot {
        get {
            return this.eR_SpotField;
        }
        set {
            this.eR_SpotField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_StrikePercentage {
        get {
            return this.eR_StrikePercentageField;
        }
        set {
            this.eR_StrikePercentageField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_StrikeType {
        get {
            return this.eR_StrikeTypeField;
        }
        set {
            this.eR_StrikeTypeField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_SubScheme {
        get {
            return this.eR_SubSchemeField;
        }
        set {
            this.eR_SubSchemeField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_Symbol {
        get {
            return this.eR_SymbolField;
        }
        set {
            this.eR_SymbolField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_Template_ID {
        get {
            return this.eR_Template_IDField;
        }
        set {
            this.eR_Template_IDField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_Tenor {
        get {
            return this.eR_TenorField;
        }
        set {
            this.eR_TenorField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_TenorType {
        get {
            return this.eR_TenorTypeField;
        }
        set {
            this.eR_TenorTypeField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_Text {
        get {
            return this.eR_TextField;
        }
        set {
            this.eR_TextField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_TradeDate {
        get {
            return this.eR_TradeDateField;
        }
        set {
            this.eR_TradeDateField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_TransactionTime {
        get {
            return this.eR_TransactionTimeField;
        }
        set {
            this.eR_TransactionTimeField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_Type {
        get {
            return this.eR_TypeField;
        }
        set {
            this.eR_TypeField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_USD_Eqv_Notional {
        get {
            return this.eR_USD_Eqv_NotionalField;
        }
        set {
            this.eR_USD_Eqv_NotionalField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_UnderlyingAltCode {
        get {
            return this.eR_UnderlyingAltCodeField;
        }
        set {
            this.eR_UnderlyingAltCodeField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_UnderlyingAltCodeType {
        get {
            return this.eR_UnderlyingAltCodeTypeField;
        }
        set {
            this.eR_UnderlyingAltCodeTypeField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_UnderlyingCcy {
        get {
            return this.eR_UnderlyingCcyField;
        }
        set {
            this.eR_UnderlyingCcyField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_UnderlyingCode {
        get {
            return this.eR_UnderlyingCodeField;
        }
        set {
            this.eR_UnderlyingCodeField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_UnderlyingCode_Type {
        get {
            return this.eR_UnderlyingCode_TypeField;
        }
        set {
            this.eR_UnderlyingCode_TypeField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_UnderlyingProduct {
        get {
            return this.eR_UnderlyingProductField;
        }
        set {
            this.eR_UnderlyingProductField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_Updated_At {
        get {
            return this.eR_Updated_AtField;
        }
        set {
            this.eR_Updated_AtField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_Updated_By {
        get {
            return this.eR_Updated_ByField;
        }
        set {
            this.eR_Updated_ByField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_Upfront {
        get {
            return this.eR_UpfrontField;
        }
        set {
            this.eR_UpfrontField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ER_UseSoftTenor_YN {
        get {
            return this.eR_UseSoftTenor_YNField;
        }
        set {
            this.eR_UseSoftTenor_YNField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string Field_DisplayAliasName {
        get {
            return this.field_DisplayAliasNameField;
        }
        set {
            this.field_DisplayAliasNameField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string Field_DisplayName {
        get {
            return this.field_DisplayNameField;
        }
        set {
            this.field_DisplayNameField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string Field_Name {
        get {
            return this.field_NameField;
        }
        set {
            this.field_NameField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string Field_Value {
        get {
            return this.field_ValueField;
        }
        set {
            this.field_ValueField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string MessageID {
        get {
            return this.messageIDField;
        }
        set {
            this.messageIDField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string MessageType {
        get {
            return this.messageTypeField;
        }
        set {
            this.messageTypeField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string PP_ActiveYN {
        get {
            return this.pP_ActiveYNField;
        }
        set {
            this.pP_ActiveYNField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string PP_CODE {
        get {
            return this.pP_CODEField;
        }
        set {
            this.pP_CODEField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string PP_ConsiderForBestPriceYN {
        get {
            return this.pP_ConsiderForBestPriceYNField;
        }
        set {
            this.pP_ConsiderForBestPriceYNField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string PP_Created_At {
        get {
            return this.pP_Created_AtField;
        }
        set {
            this.pP_Created_AtField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string PP_Created_By {
        get {
            return this.pP_Created_ByField;
        }
        set {
            this.pP_Created_ByField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string PP_Customer_ID {
        get {
            return this.pP_Customer_IDField;
        }
        set {
            this.pP_Customer_IDField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string PP_ID {
        get {
            return this.pP_IDField;
        }
        set {
            this.pP_IDField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string PP_Misc1 {
        get {
            return this.pP_Misc1Field;
        }
        set {
            this.pP_Misc1Field = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string PP_Misc2 {
        get {
            return this.pP_Misc2Field;
        }
        set {
            this.pP_Misc2Field = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string PP_Misc3 {
        get {
            return this.pP_Misc3Field;
        }
        set {
            this.pP_Misc3Field = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string PP_Misc4 {
        get {
            return this.pP_Misc4Field;
        }
        set {
            this.pP_Misc4Field = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string PP_Misc5 {
        get {
            return this.pP_Misc5Field;
        }
        set {
            this.pP_Misc5Field = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string PP_Name {
        get {
            return this.pP_NameField;
        }
        set {
            this.pP_NameField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string PP_Priority {
        get {
            return this.pP_PriorityField;
        }
        set {
            this.pP_PriorityField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string PP_Round_Strike_Diff {
        get {
            return this.pP_Round_Strike_DiffField;
        }
        set {
            this.pP_Round_Strike_DiffField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string PP_Type {
        get {
            return this.pP_TypeField;
        }
        set {
            this.pP_TypeField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string PP_Updated_At {
        get {
            return this.pP_Updated_AtField;
        }
        set {
            this.pP_Updated_AtField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string PP_Updated_By {
        get {
            return this.pP_Updated_ByField;
        }
        set {
            this.pP_Updated_ByField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string Premium_Override_Allowed_YN {
        get {
            return this.premium_Override_Allowed_YNField;
        }
        set {
            this.premium_Override_Allowed_YNField = value;
        }
    }
    
    [XmlElementAttribute(IsNullable=true)]
    public string ResponseMethod {
        get {
            return this.responseMethodField;
        }
        set {
            this.responseMethodField = value;
        }
    }
}
}
