namespace PelroRio.Services.ContractTypes
{
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class DRAFCNDC
    {
        private string eP_CouponPercentageField;

        private string eP_ExternalQuoteIdField;

        private string eP_OfferPriceField;

        private string eP_Quote_Request_Rejection_ReasonField;

        private string eP_StrikePercentageField;

        private string eR_CashCurrencyField;

        private string eR_CashOrderQuantityField;

        private string eR_ExchangeField;

        private string eR_GuaranteedDurationField;

        private string eR_KI_LevelField;

        private string eR_KI_ObservationFrequencyField;

        private string eR_KI_TypeField;

        private string eR_KO_LevelField;

        private string eR_KO_TypeField;

        private string eR_OTC_YNField;

        private string eR_QuoteRequestIdField;

        private string eR_SolveForField;

        private string eR_TenorField;

        private string eR_TransactionTimeField;

        private string eR_TypeField;

        private string eR_UnderlyingCodeField;

        private string kOPercentageField;

        private string kOSettlementField;

        private string leverageRatioField;

        private string pP_CODEField;

        private string template_CodeField;

        private string upfrontField;

        private string user_RFQ_IDField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_CouponPercentage
        {
            get
            {
                return this.eP_CouponPercentageField;
            }
            set
            {
                this.eP_CouponPercentageField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_ExternalQuoteId
        {
            get
            {
                return this.eP_ExternalQuoteIdField;
            }
            set
            {
                this.eP_ExternalQuoteIdField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_OfferPrice
        {
            get
            {
                return this.eP_OfferPriceField;
            }
            set
            {
                this.eP_OfferPriceField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Quote_Request_Rejection_Reason
        {
            get
            {
                return this.eP_Quote_Request_Rejection_ReasonField;
            }
            set
            {
                this.eP_Quote_Request_Rejection_ReasonField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_StrikePercentage
        {
            get
            {
                return this.eP_StrikePercentageField;
            }
            set
            {
                this.eP_StrikePercentageField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_CashCurrency
        {
            get
            {
                return this.eR_CashCurrencyField;
            }
            set
            {
                this.eR_CashCurrencyField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_CashOrderQuantity
        {
            get
            {
                return this.eR_CashOrderQuantityField;
            }
            set
            {
                this.eR_CashOrderQuantityField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Exchange
        {
            get
            {
                return this.eR_ExchangeField;
            }
            set
            {
                this.eR_ExchangeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_GuaranteedDuration
        {
            get
            {
                return this.eR_GuaranteedDurationField;
            }
            set
            {
                this.eR_GuaranteedDurationField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_KI_Level
        {
            get
            {
                return this.eR_KI_LevelField;
            }
            set
            {
                this.eR_KI_LevelField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_KI_ObservationFrequency
        {
            get
            {
                return this.eR_KI_ObservationFrequencyField;
            }
            set
            {
                this.eR_KI_ObservationFrequencyField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_KI_Type
        {
            get
            {
                return this.eR_KI_TypeField;
            }
            set
            {
                this.eR_KI_TypeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_KO_Level
        {
            get
            {
                return this.eR_KO_LevelField;
            }
            set
            {
                this.eR_KO_LevelField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_KO_Type
        {
            get
            {
                return this.eR_KO_TypeField;
            }
            set
            {
                this.eR_KO_TypeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_OTC_YN
        {
            get
            {
                return this.eR_OTC_YNField;
            }
            set
            {
                this.eR_OTC_YNField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_QuoteRequestId
        {
            get
            {
                return this.eR_QuoteRequestIdField;
            }
            set
            {
                this.eR_QuoteRequestIdField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_SolveFor
        {
            get
            {
                return this.eR_SolveForField;
            }
            set
            {
                this.eR_SolveForField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Tenor
        {
            get
            {
                return this.eR_TenorField;
            }
            set
            {
                this.eR_TenorField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_TransactionTime
        {
            get
            {
                return this.eR_TransactionTimeField;
            }
            set
            {
                this.eR_TransactionTimeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Type
        {
            get
            {
                return this.eR_TypeField;
            }
            set
            {
                this.eR_TypeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_UnderlyingCode
        {
            get
            {
                return this.eR_UnderlyingCodeField;
            }
            set
            {
                this.eR_UnderlyingCodeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string KOPercentage
        {
            get
            {
                return this.kOPercentageField;
            }
            set
            {
                this.kOPercentageField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string KOSettlement
        {
            get
            {
                return this.kOSettlementField;
            }
            set
            {
                this.kOSettlementField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string LeverageRatio
        {
            get
            {
                return this.leverageRatioField;
            }
            set
            {
                this.leverageRatioField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string PP_CODE
        {
            get
            {
                return this.pP_CODEField;
            }
            set
            {
                this.pP_CODEField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Template_Code
        {
            get
            {
                return this.template_CodeField;
            }
            set
            {
                this.template_CodeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Upfront
        {
            get
            {
                return this.upfrontField;
            }
            set
            {
                this.upfrontField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string User_RFQ_ID
        {
            get
            {
                return this.user_RFQ_IDField;
            }
            set
            {
                this.user_RFQ_IDField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class Get_Ralvotia_RFQ
    {
        private string from_TradeDateField;

        private string to_TradeDateField;

        private string csvEntity_IDsField;

        private string csvProvider_IDsField;

        private string strUserNameField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string From_TradeDate
        {
            get
            {
                return this.from_TradeDateField;
            }
            set
            {
                this.from_TradeDateField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string To_TradeDate
        {
            get
            {
                return this.to_TradeDateField;
            }
            set
            {
                this.to_TradeDateField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string csvEntity_IDs
        {
            get
            {
                return this.csvEntity_IDsField;
            }
            set
            {
                this.csvEntity_IDsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string csvProvider_IDs
        {
            get
            {
                return this.csvProvider_IDsField;
            }
            set
            {
                this.csvProvider_IDsField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strUserName
        {
            get
            {
                return this.strUserNameField;
            }
            set
            {
                this.strUserNameField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ", IsNullable=true)]
    public partial class RalvotiaRFQDC
    {
        private string barrierMonitoringModeField;

        private string barrierPercentageField;

        private string cashCurrencyField;

        private string cashOrderQuantityField;

        private string created_AtField;

        private string created_ByField;

        private string directionField;

        private string eLN_Order_TypeField;

        private string eP_Client_PriceField;

        private string eP_Client_YieldField;

        private string eP_Deal_Booking_BranchField;

        private string eP_LastPriceField;

        private string eP_Order_Remark1Field;

        private string eP_RM_MarginField;

        private string eR_Barrier_LevelField;

        private string eR_Barrier_TypeField;

        private string eR_BranchField;

        private string eR_Coupon_FrequencyField;

        private string eR_Day_Count_BasisField;

        private string eR_Fixed_CouponField;

        private string eR_High_CouponField;

        private string eR_Interest_Start_DateField;

        private string eR_KI_LevelField;

        private string eR_KI_TypeField;

        private string eR_KO_LevelField;

        private string eR_KO_TypeField;

        private string eR_Low_CouponField;

        private string eR_NoOfGUFixingField;

        private string eR_RMNameField;

        private string eR_SolveForField;

        private string exchangeField;

        private string execution_Price1Field;

        private string expiryDateField;

        private string external_Order_IDField;

        private string external_Quote_IDField;

        private string filled_QtyField;

        private string internal_Order_IDField;

        private string internal_RFQ_IDField;

        private string limitPrice1Field;

        private string maturity_DateField;

        private string notional_Amount1Field;

        private string offerPriceField;

        private string order_Execution_StatusField;

        private string order_Requested_AtField;

        private string order_Response_AtField;

        private string order_StatusField;

        private string priceField;

        private string providerField;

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

        private string strikePercentageField;

        private string tenorField;

        private string tenorTypeField;

        private string tradeDateField;

        private string typeField;

        private string underlyingField;

        private string underlyingTypeField;

        private string user_RFQ_IDField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BarrierMonitoringMode
        {
            get
            {
                return this.barrierMonitoringModeField;
            }
            set
            {
                this.barrierMonitoringModeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string BarrierPercentage
        {
            get
            {
                return this.barrierPercentageField;
            }
            set
            {
                this.barrierPercentageField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CashCurrency
        {
            get
            {
                return this.cashCurrencyField;
            }
            set
            {
                this.cashCurrencyField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string CashOrderQuantity
        {
            get
            {
                return this.cashOrderQuantityField;
            }
            set
            {
                this.cashOrderQuantityField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Created_At
        {
            get
            {
                return this.created_AtField;
            }
            set
            {
                this.created_AtField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Created_By
        {
            get
            {
                return this.created_ByField;
            }
            set
            {
                this.created_ByField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Direction
        {
            get
            {
                return this.directionField;
            }
            set
            {
                this.directionField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ELN_Order_Type
        {
            get
            {
                return this.eLN_Order_TypeField;
            }
            set
            {
                this.eLN_Order_TypeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Client_Price
        {
            get
            {
                return this.eP_Client_PriceField;
            }
            set
            {
                this.eP_Client_PriceField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Client_Yield
        {
            get
            {
                return this.eP_Client_YieldField;
            }
            set
            {
                this.eP_Client_YieldField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Deal_Booking_Branch
        {
            get
            {
                return this.eP_Deal_Booking_BranchField;
            }
            set
            {
                this.eP_Deal_Booking_BranchField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_LastPrice
        {
            get
            {
                return this.eP_LastPriceField;
            }
            set
            {
                this.eP_LastPriceField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_Order_Remark1
        {
            get
            {
                return this.eP_Order_Remark1Field;
            }
            set
            {
                this.eP_Order_Remark1Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string EP_RM_Margin
        {
            get
            {
                return this.eP_RM_MarginField;
            }
            set
            {
                this.eP_RM_MarginField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Barrier_Level
        {
            get
            {
                return this.eR_Barrier_LevelField;
            }
            set
            {
                this.eR_Barrier_LevelField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Barrier_Type
        {
            get
            {
                return this.eR_Barrier_TypeField;
            }
            set
            {
                this.eR_Barrier_TypeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Branch
        {
            get
            {
                return this.eR_BranchField;
            }
            set
            {
                this.eR_BranchField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Coupon_Frequency
        {
            get
            {
                return this.eR_Coupon_FrequencyField;
            }
            set
            {
                this.eR_Coupon_FrequencyField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Day_Count_Basis
        {
            get
            {
                return this.eR_Day_Count_BasisField;
            }
            set
            {
                this.eR_Day_Count_BasisField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Fixed_Coupon
        {
            get
            {
                return this.eR_Fixed_CouponField;
            }
            set
            {
                this.eR_Fixed_CouponField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_High_Coupon
        {
            get
            {
                return this.eR_High_CouponField;
            }
            set
            {
                this.eR_High_CouponField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Interest_Start_Date
        {
            get
            {
                return this.eR_Interest_Start_DateField;
            }
            set
            {
                this.eR_Interest_Start_DateField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_KI_Level
        {
            get
            {
                return this.eR_KI_LevelField;
            }
            set
            {
                this.eR_KI_LevelField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_KI_Type
        {
            get
            {
                return this.eR_KI_TypeField;
            }
            set
            {
                this.eR_KI_TypeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_KO_Level
        {
            get
            {
                return this.eR_KO_LevelField;
            }
            set
            {
                this.eR_KO_LevelField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_KO_Type
        {
            get
            {
                return this.eR_KO_TypeField;
            }
            set
            {
                this.eR_KO_TypeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_Low_Coupon
        {
            get
            {
                return this.eR_Low_CouponField;
            }
            set
            {
                this.eR_Low_CouponField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_NoOfGUFixing
        {
            get
            {
                return this.eR_NoOfGUFixingField;
            }
            set
            {
                this.eR_NoOfGUFixingField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_RMName
        {
            get
            {
                return this.eR_RMNameField;
            }
            set
            {
                this.eR_RMNameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ER_SolveFor
        {
            get
            {
                return this.eR_SolveForField;
            }
            set
            {
                this.eR_SolveForField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Exchange
        {
            get
            {
                return this.exchangeField;
            }
            set
            {
                this.exchangeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Execution_Price1
        {
            get
            {
                return this.execution_Price1Field;
            }
            set
            {
                this.execution_Price1Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string ExpiryDate
        {
            get
            {
                return this.expiryDateField;
            }
            set
            {
                this.expiryDateField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string External_Order_ID
        {
            get
            {
                return this.external_Order_IDField;
            }
            set
            {
                this.external_Order_IDField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string External_Quote_ID
        {
            get
            {
                return this.external_Quote_IDField;
            }
            set
            {
                this.external_Quote_IDField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Filled_Qty
        {
            get
            {
                return this.filled_QtyField;
            }
            set
            {
                this.filled_QtyField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Internal_Order_ID
        {
            get
            {
                return this.internal_Order_IDField;
            }
            set
            {
                this.internal_Order_IDField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Internal_RFQ_ID
        {
            get
            {
                return this.internal_RFQ_IDField;
            }
            set
            {
                this.internal_RFQ_IDField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string LimitPrice1
        {
            get
            {
                return this.limitPrice1Field;
            }
            set
            {
                this.limitPrice1Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Maturity_Date
        {
            get
            {
                return this.maturity_DateField;
            }
            set
            {
                this.maturity_DateField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Notional_Amount1
        {
            get
            {
                return this.notional_Amount1Field;
            }
            set
            {
                this.notional_Amount1Field = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string OfferPrice
        {
            get
            {
                return this.offerPriceField;
            }
            set
            {
                this.offerPriceField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Order_Execution_Status
        {
            get
            {
                return this.order_Execution_StatusField;
            }
            set
            {
                this.order_Execution_StatusField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Order_Requested_At
        {
            get
            {
                return this.order_Requested_AtField;
            }
            set
            {
                this.order_Requested_AtField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Order_Response_At
        {
            get
            {
                return this.order_Response_AtField;
            }
            set
            {
                this.order_Response_AtField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Order_Status
        {
            get
            {
                return this.order_StatusField;
            }
            set
            {
                this.order_StatusField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Price
        {
            get
            {
                return this.priceField;
            }
            set
            {
                this.priceField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Provider
        {
            get
            {
                return this.providerField;
            }
            set
            {
                this.providerField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string QuoteType
        {
            get
            {
                return this.quoteTypeField;
            }
            set
            {
                this.quoteTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Quote_Ack_At
        {
            get
            {
                return this.quote_Ack_AtField;
            }
            set
            {
                this.quote_Ack_AtField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Quote_Remark
        {
            get
            {
                return this.quote_RemarkField;
            }
            set
            {
                this.quote_RemarkField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Quote_Request_At
        {
            get
            {
                return this.quote_Request_AtField;
            }
            set
            {
                this.quote_Request_AtField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Quote_Request_By
        {
            get
            {
                return this.quote_Request_ByField;
            }
            set
            {
                this.quote_Request_ByField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Quote_Request_ID
        {
            get
            {
                return this.quote_Request_IDField;
            }
            set
            {
                this.quote_Request_IDField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Quote_Request_YN
        {
            get
            {
                return this.quote_Request_YNField;
            }
            set
            {
                this.quote_Request_YNField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Quote_Response_At
        {
            get
            {
                return this.quote_Response_AtField;
            }
            set
            {
                this.quote_Response_AtField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Quote_Status
        {
            get
            {
                return this.quote_StatusField;
            }
            set
            {
                this.quote_StatusField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string SettlmentDate
        {
            get
            {
                return this.settlmentDateField;
            }
            set
            {
                this.settlmentDateField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string StrikePercentage
        {
            get
            {
                return this.strikePercentageField;
            }
            set
            {
                this.strikePercentageField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Tenor
        {
            get
            {
                return this.tenorField;
            }
            set
            {
                this.tenorField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TenorType
        {
            get
            {
                return this.tenorTypeField;
            }
            set
            {
                this.tenorTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string TradeDate
        {
            get
            {
                return this.tradeDateField;
            }
            set
            {
                this.tradeDateField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Type
        {
            get
            {
                return this.typeField;
            }
            set
            {
                this.typeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string Underlying
        {
            get
            {
                return this.underlyingField;
            }
            set
            {
                this.underlyingField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string UnderlyingType
        {
            get
            {
                return this.underlyingTypeField;
            }
            set
            {
                this.underlyingTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string User_RFQ_ID
        {
            get
            {
                return this.user_RFQ_IDField;
            }
            set
            {
                this.user_RFQ_IDField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("MSBuild", "16.11.2+f3225964253d565862806752e54a7608191a9035")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", IsNullable=false)]
    public partial class Get_FXORFQ
    {
        private string strTemplateNameField;

        private string strUserNameField;

        private string strTradeDateField;

        private string strcountField;

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strTemplateName
        {
            get
            {
                return this.strTemplateNameField;
            }
            set
            {
                this.strTemplateNameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strUserName
        {
            get
            {
                return this.strUserNameField;
            }
            set
            {
                this.strUserNameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strTradeDate
        {
            get
            {
                return this.strTradeDateField;
            }
            set
            {
                this.strTradeDateField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true)]
        public string strcount
        {
            get
            {
                return this.strcountField;
            }
            set
            {
                this.strcountField = value;
            }
        }
    }
}
