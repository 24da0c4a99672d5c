namespace PelroRio.Services.ELNRFQService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="CheckForStrikeDC", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    internal class CheckForStrikeDC : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Amount_Limit_1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Amount_Limit_2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Amount_Limit_3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Acknowledged_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Acknowledged_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Active_YNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_AveragePriceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_BarrierMonitoringModeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_BarrierPercentageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_BestPrice_YNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_BidPriceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_BuySellField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Cancelled_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Cancelled_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_CashCurrencyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_CashOrderQuantityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_CashOrderQuantity_USDEqField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Client_PriceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Client_YieldField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_CouponPercentageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Created_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Created_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_CummulativeQuantityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_DealConfirmReasonField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Deal_Booking_BranchField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_ER_ClientIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_ER_Note_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_ER_Note_Parent_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_ER_PP_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_ER_QuoteRequestIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_ExecutionIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_ExecutionTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Execution_DenominationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Execution_Price1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Execution_Price2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Execution_Price3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Execution_Strike1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_ExpiryDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_ExternalOrderIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_ExternalQuoteIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_FrequencyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_GuaranteedDurationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_GuaranteedDurationTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_HandlingInstructionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_High_CouponField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_InterBankPriceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_InterBankPriceSolve_YNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_InternalOrderIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_KI_LevelField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_KI_ObservationFrequencyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_KI_TypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_KOPercentageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_KOSettlementField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_KO_LevelField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_KO_TypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_LastPriceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_LastQuantityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_LeavesQuantityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_LeverageRatioField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Low_CouponField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_MaturityDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Misc1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Misc2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Note_RFQField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_NotionalLimitCcyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Notional_Amount1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Notional_Amount2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Notional_Amount3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_NumberOfDaysAccrualField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_OTC_YNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_OfferPriceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_OrderStatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_OrderTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Order_Cancel_Ack_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Order_Cancel_RejReasonField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Order_Cancel_RejReason_TextField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Order_Cancel_Request_YNRField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Order_Cancel_Requested_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Order_Cancel_Response_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Order_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Order_Remark1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Order_Requested_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Order_Requested_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Order_Requested_YNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Order_Response_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Order_Response_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Parent_Link_IdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_PriceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_ProductDefinitionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_QuoteTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Quote_Ack_StatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Quote_Cancel_LevelField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Quote_Cancel_TypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Quote_Order_Email_BitmapField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Quote_Rejection_ReasonField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Quote_Request_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Quote_Request_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Quote_Request_Rejection_ReasonField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Quote_Request_YNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Quote_Response_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Quote_Response_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Quote_Response_YNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_RFQLevelIssuerYieldField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_RFQLevelYieldField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_RM_MarginField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Remark1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Remark2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_SecurityDescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_SettlmentDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_SolveForField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_StrikePercentageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_SymbolField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_TenorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_TenorTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_TimeInForceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_TradeDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Trade_Book_StatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Trade_Export_YNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Trade_Order_StatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Trade_Proceed_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Trade_Proceed_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Trade_Proceed_YNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_TransactionTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_TypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_UnderlyingCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_UnderlyingCode1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_UnderlyingCode2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_UnderlyingCode3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_UnderlyingCode_TypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Updated_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Updated_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_UpfrontField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_UserInputUpfrontField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_ValidUntilTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_conversionStrikePercentageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PP_ActiveYNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PP_CODEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PP_ConsiderForBestPriceYNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PP_Created_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PP_Created_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PP_Customer_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PP_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PP_Misc1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PP_Misc2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PP_Misc3Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PP_Misc4Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PP_Misc5Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PP_NameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PP_PriorityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PP_Round_Strike_DiffField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PP_TypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PP_Updated_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PP_Updated_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Premium_Override_Allowed_YNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ResponseMethodField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Amount_Limit_1 {
            get {
                return this.Amount_Limit_1Field;
            }
            set {
                if ((object.ReferenceEquals(this.Amount_Limit_1Field, value) != true)) {
                    this.Amount_Limit_1Field = value;
                    this.RaisePropertyChanged("Amount_Limit_1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Amount_Limit_2 {
            get {
                return this.Amount_Limit_2Field;
            }
            set {
                if ((object.ReferenceEquals(this.Amount_Limit_2Field, value) != true)) {
                    this.Amount_Limit_2Field = value;
                    this.RaisePropertyChanged("Amount_Limit_2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Amount_Limit_3 {
            get {
                return this.Amount_Limit_3Field;
            }
            set {
                if ((object.ReferenceEquals(this.Amount_Limit_3Field, value) != true)) {
                    this.Amount_Limit_3Field = value;
                    this.RaisePropertyChanged("Amount_Limit_3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Code {
            get {
                return this.CodeField;
            }
            set {
                if ((object.ReferenceEquals(this.CodeField, value) != true)) {
                    this.CodeField = value;
                    this.RaisePropertyChanged("Code");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Acknowledged_At {
            get {
                return this.EP_Acknowledged_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Acknowledged_AtField, value) != true)) {
                    this.EP_Acknowledged_AtField = value;
                    this.RaisePropertyChanged("EP_Acknowledged_At");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Acknowledged_By {
            get {
                return this.EP_Acknowledged_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Acknowledged_ByField, value) != true)) {
                    this.EP_Acknowledged_ByField = value;
                    this.RaisePropertyChanged("EP_Acknowledged_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Active_YN {
            get {
                return this.EP_Active_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Active_YNField, value) != true)) {
                    this.EP_Active_YNField = value;
                    this.RaisePropertyChanged("EP_Active_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_AveragePrice {
            get {
                return this.EP_AveragePriceField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_AveragePriceField, value) != true)) {
                    this.EP_AveragePriceField = value;
                    this.RaisePropertyChanged("EP_AveragePrice");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_BarrierMonitoringMode {
            get {
                return this.EP_BarrierMonitoringModeField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_BarrierMonitoringModeField, value) != true)) {
                    this.EP_BarrierMonitoringModeField = value;
                    this.RaisePropertyChanged("EP_BarrierMonitoringMode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_BarrierPercentage {
            get {
                return this.EP_BarrierPercentageField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_BarrierPercentageField, value) != true)) {
                    this.EP_BarrierPercentageField = value;
                    this.RaisePropertyChanged("EP_BarrierPercentage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_BestPrice_YN {
            get {
                return this.EP_BestPrice_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_BestPrice_YNField, value) != true)) {
                    this.EP_BestPrice_YNField = value;
                    this.RaisePropertyChanged("EP_BestPrice_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_BidPrice {
            get {
                return this.EP_BidPriceField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_BidPriceField, value) != true)) {
                    this.EP_BidPriceField = value;
                    this.RaisePropertyChanged("EP_BidPrice");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_BuySell {
            get {
                return this.EP_BuySellField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_BuySellField, value) != true)) {
                    this.EP_BuySellField = value;
                    this.RaisePropertyChanged("EP_BuySell");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Cancelled_At {
            get {
                return this.EP_Cancelled_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Cancelled_AtField, value) != true)) {
                    this.EP_Cancelled_AtField = value;
                    this.RaisePropertyChanged("EP_Cancelled_At");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Cancelled_By {
            get {
                return this.EP_Cancelled_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Cancelled_ByField, value) != true)) {
                    this.EP_Cancelled_ByField = value;
                    this.RaisePropertyChanged("EP_Cancelled_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_CashCurrency {
            get {
                return this.EP_CashCurrencyField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_CashCurrencyField, value) != true)) {
                    this.EP_CashCurrencyField = value;
                    this.RaisePropertyChanged("EP_CashCurrency");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_CashOrderQuantity {
            get {
                return this.EP_CashOrderQuantityField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_CashOrderQuantityField, value) != true)) {
                    this.EP_CashOrderQuantityField = value;
                    this.RaisePropertyChanged("EP_CashOrderQuantity");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_CashOrderQuantity_USDEq {
            get {
                return this.EP_CashOrderQuantity_USDEqField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_CashOrderQuantity_USDEqField, value) != true)) {
                    this.EP_CashOrderQuantity_USDEqField = value;
                    this.RaisePropertyChanged("EP_CashOrderQuantity_USDEq");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Client_Price {
            get {
                return this.EP_Client_PriceField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Client_PriceField, value) != true)) {
                    this.EP_Client_PriceField = value;
                    this.RaisePropertyChanged("EP_Client_Price");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Client_Yield {
            get {
                return this.EP_Client_YieldField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Client_YieldField, value) != true)) {
                    this.EP_Client_YieldField = value;
                    this.RaisePropertyChanged("EP_Client_Yield");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_CouponPercentage {
            get {
                return this.EP_CouponPercentageField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_CouponPercentageField, value) != true)) {
                    this.EP_CouponPercentageField = value;
                    this.RaisePropertyChanged("EP_CouponPercentage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Created_At {
            get {
                return this.EP_Created_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Created_AtField, value) != true)) {
                    this.EP_Created_AtField = value;
                    this.RaisePropertyChanged("EP_Created_At");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Created_By {
            get {
                return this.EP_Created_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Created_ByField, value) != true)) {
                    this.EP_Created_ByField = value;
                    this.RaisePropertyChanged("EP_Created_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_CummulativeQuantity {
            get {
                return this.EP_CummulativeQuantityField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_CummulativeQuantityField, value) != true)) {
                    this.EP_CummulativeQuantityField = value;
                    this.RaisePropertyChanged("EP_CummulativeQuantity");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_DealConfirmReason {
            get {
                return this.EP_DealConfirmReasonField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_DealConfirmReasonField, value) != true)) {
                    this.EP_DealConfirmReasonField = value;
                    this.RaisePropertyChanged("EP_DealConfirmReason");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Deal_Booking_Branch {
            get {
                return this.EP_Deal_Booking_BranchField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Deal_Booking_BranchField, value) != true)) {
                    this.EP_Deal_Booking_BranchField = value;
                    this.RaisePropertyChanged("EP_Deal_Booking_Branch");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_ER_ClientID {
            get {
                return this.EP_ER_ClientIDField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_ER_ClientIDField, value) != true)) {
                    this.EP_ER_ClientIDField = value;
                    this.RaisePropertyChanged("EP_ER_ClientID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_ER_Note_ID {
            get {
                return this.EP_ER_Note_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_ER_Note_IDField, value) != true)) {
                    this.EP_ER_Note_IDField = value;
                    this.RaisePropertyChanged("EP_ER_Note_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_ER_Note_Parent_ID {
            get {
                return this.EP_ER_Note_Parent_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_ER_Note_Parent_IDField, value) != true)) {
                    this.EP_ER_Note_Parent_IDField = value;
                    this.RaisePropertyChanged("EP_ER_Note_Parent_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_ER_PP_ID {
            get {
                return this.EP_ER_PP_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_ER_PP_IDField, value) != true)) {
                    this.EP_ER_PP_IDField = value;
                    this.RaisePropertyChanged("EP_ER_PP_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_ER_QuoteRequestId {
            get {
                return this.EP_ER_QuoteRequestIdField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_ER_QuoteRequestIdField, value) != true)) {
                    this.EP_ER_QuoteRequestIdField = value;
                    this.RaisePropertyChanged("EP_ER_QuoteRequestId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_ExecutionID {
            get {
                return this.EP_ExecutionIDField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_ExecutionIDField, value) != true)) {
                    this.EP_ExecutionIDField = value;
                    this.RaisePropertyChanged("EP_ExecutionID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_ExecutionType {
            get {
                return this.EP_ExecutionTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_ExecutionTypeField, value) != true)) {
                    this.EP_ExecutionTypeField = value;
                    this.RaisePropertyChanged("EP_ExecutionType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Execution_Denomination {
            get {
                return this.EP_Execution_DenominationField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Execution_DenominationField, value) != true)) {
                    this.EP_Execution_DenominationField = value;
                    this.RaisePropertyChanged("EP_Execution_Denomination");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Execution_Price1 {
            get {
                return this.EP_Execution_Price1Field;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Execution_Price1Field, value) != true)) {
                    this.EP_Execution_Price1Field = value;
                    this.RaisePropertyChanged("EP_Execution_Price1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Execution_Price2 {
            get {
                return this.EP_Execution_Price2Field;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Execution_Price2Field, value) != true)) {
                    this.EP_Execution_Price2Field = value;
                    this.RaisePropertyChanged("EP_Execution_Price2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Execution_Price3 {
            get {
                return this.EP_Execution_Price3Field;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Execution_Price3Field, value) != true)) {
                    this.EP_Execution_Price3Field = value;
                    this.RaisePropertyChanged("EP_Execution_Price3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Execution_Strike1 {
            get {
                return this.EP_Execution_Strike1Field;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Execution_Strike1Field, value) != true)) {
                    this.EP_Execution_Strike1Field = value;
                    this.RaisePropertyChanged("EP_Execution_Strike1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_ExpiryDate {
            get {
                return this.EP_ExpiryDateField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_ExpiryDateField, value) != true)) {
                    this.EP_ExpiryDateField = value;
                    this.RaisePropertyChanged("EP_ExpiryDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_ExternalOrderId {
            get {
                return this.EP_ExternalOrderIdField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_ExternalOrderIdField, value) != true)) {
                    this.EP_ExternalOrderIdField = value;
                    this.RaisePropertyChanged("EP_ExternalOrderId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_ExternalQuoteId {
            get {
                return this.EP_ExternalQuoteIdField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_ExternalQuoteIdField, value) != true)) {
                    this.EP_ExternalQuoteIdField = value;
                    this.RaisePropertyChanged("EP_ExternalQuoteId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Frequency {
            get {
                return this.EP_FrequencyField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_FrequencyField, value) != true)) {
                    this.EP_FrequencyField = value;
                    this.RaisePropertyChanged("EP_Frequency");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_GuaranteedDuration {
            get {
                return this.EP_GuaranteedDurationField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_GuaranteedDurationField, value) != true)) {
                    this.EP_GuaranteedDurationField = value;
                    this.RaisePropertyChanged("EP_GuaranteedDuration");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_GuaranteedDurationType {
            get {
                return this.EP_GuaranteedDurationTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_GuaranteedDurationTypeField, value) != true)) {
                    this.EP_GuaranteedDurationTypeField = value;
                    this.RaisePropertyChanged("EP_GuaranteedDurationType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_HandlingInstruction {
            get {
                return this.EP_HandlingInstructionField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_HandlingInstructionField, value) != true)) {
                    this.EP_HandlingInstructionField = value;
                    this.RaisePropertyChanged("EP_HandlingInstruction");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_High_Coupon {
            get {
                return this.EP_High_CouponField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_High_CouponField, value) != true)) {
                    this.EP_High_CouponField = value;
                    this.RaisePropertyChanged("EP_High_Coupon");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_ID {
            get {
                return this.EP_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_IDField, value) != true)) {
                    this.EP_IDField = value;
                    this.RaisePropertyChanged("EP_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_InterBankPrice {
            get {
                return this.EP_InterBankPriceField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_InterBankPriceField, value) != true)) {
                    this.EP_InterBankPriceField = value;
                    this.RaisePropertyChanged("EP_InterBankPrice");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_InterBankPriceSolve_YN {
            get {
                return this.EP_InterBankPriceSolve_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_InterBankPriceSolve_YNField, value) != true)) {
                    this.EP_InterBankPriceSolve_YNField = value;
                    this.RaisePropertyChanged("EP_InterBankPriceSolve_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_InternalOrderID {
            get {
                return this.EP_InternalOrderIDField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_InternalOrderIDField, value) != true)) {
                    this.EP_InternalOrderIDField = value;
                    this.RaisePropertyChanged("EP_InternalOrderID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_KI_Level {
            get {
                return this.EP_KI_LevelField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_KI_LevelField, value) != true)) {
                    this.EP_KI_LevelField = value;
                    this.RaisePropertyChanged("EP_KI_Level");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_KI_ObservationFrequency {
            get {
                return this.EP_KI_ObservationFrequencyField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_KI_ObservationFrequencyField, value) != true)) {
                    this.EP_KI_ObservationFrequencyField = value;
                    this.RaisePropertyChanged("EP_KI_ObservationFrequency");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_KI_Type {
            get {
                return this.EP_KI_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_KI_TypeField, value) != true)) {
                    this.EP_KI_TypeField = value;
                    this.RaisePropertyChanged("EP_KI_Type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_KOPercentage {
            get {
                return this.EP_KOPercentageField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_KOPercentageField, value) != true)) {
                    this.EP_KOPercentageField = value;
                    this.RaisePropertyChanged("EP_KOPercentage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_KOSettlement {
            get {
                return this.EP_KOSettlementField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_KOSettlementField, value) != true)) {
                    this.EP_KOSettlementField = value;
                    this.RaisePropertyChanged("EP_KOSettlement");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_KO_Level {
            get {
                return this.EP_KO_LevelField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_KO_LevelField, value) != true)) {
                    this.EP_KO_LevelField = value;
                    this.RaisePropertyChanged("EP_KO_Level");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_KO_Type {
            get {
                return this.EP_KO_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_KO_TypeField, value) != true)) {
                    this.EP_KO_TypeField = value;
                    this.RaisePropertyChanged("EP_KO_Type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_LastPrice {
            get {
                return this.EP_LastPriceField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_LastPriceField, value) != true)) {
                    this.EP_LastPriceField = value;
                    this.RaisePropertyChanged("EP_LastPrice");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_LastQuantity {
            get {
                return this.EP_LastQuantityField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_LastQuantityField, value) != true)) {
                    this.EP_LastQuantityField = value;
                    this.RaisePropertyChanged("EP_LastQuantity");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_LeavesQuantity {
            get {
                return this.EP_LeavesQuantityField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_LeavesQuantityField, value) != true)) {
                    this.EP_LeavesQuantityField = value;
                    this.RaisePropertyChanged("EP_LeavesQuantity");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_LeverageRatio {
            get {
                return this.EP_LeverageRatioField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_LeverageRatioField, value) != true)) {
                    this.EP_LeverageRatioField = value;
                    this.RaisePropertyChanged("EP_LeverageRatio");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Low_Coupon {
            get {
                return this.EP_Low_CouponField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Low_CouponField, value) != true)) {
                    this.EP_Low_CouponField = value;
                    this.RaisePropertyChanged("EP_Low_Coupon");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_MaturityDate {
            get {
                return this.EP_MaturityDateField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_MaturityDateField, value) != true)) {
                    this.EP_MaturityDateField = value;
                    this.RaisePropertyChanged("EP_MaturityDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Misc1 {
            get {
                return this.EP_Misc1Field;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Misc1Field, value) != true)) {
                    this.EP_Misc1Field = value;
                    this.RaisePropertyChanged("EP_Misc1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Misc2 {
            get {
                return this.EP_Misc2Field;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Misc2Field, value) != true)) {
                    this.EP_Misc2Field = value;
                    this.RaisePropertyChanged("EP_Misc2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Note_RFQ {
            get {
                return this.EP_Note_RFQField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Note_RFQField, value) != true)) {
                    this.EP_Note_RFQField = value;
                    this.RaisePropertyChanged("EP_Note_RFQ");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_NotionalLimitCcy {
            get {
                return this.EP_NotionalLimitCcyField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_NotionalLimitCcyField, value) != true)) {
                    this.EP_NotionalLimitCcyField = value;
                    this.RaisePropertyChanged("EP_NotionalLimitCcy");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Notional_Amount1 {
            get {
                return this.EP_Notional_Amount1Field;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Notional_Amount1Field, value) != true)) {
                    this.EP_Notional_Amount1Field = value;
                    this.RaisePropertyChanged("EP_Notional_Amount1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Notional_Amount2 {
            get {
                return this.EP_Notional_Amount2Field;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Notional_Amount2Field, value) != true)) {
                    this.EP_Notional_Amount2Field = value;
                    this.RaisePropertyChanged("EP_Notional_Amount2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Notional_Amount3 {
            get {
                return this.EP_Notional_Amount3Field;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Notional_Amount3Field, value) != true)) {
                    this.EP_Notional_Amount3Field = value;
                    this.RaisePropertyChanged("EP_Notional_Amount3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_NumberOfDaysAccrual {
            get {
                return this.EP_NumberOfDaysAccrualField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_NumberOfDaysAccrualField, value) != true)) {
                    this.EP_NumberOfDaysAccrualField = value;
                    this.RaisePropertyChanged("EP_NumberOfDaysAccrual");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_OTC_YN {
            get {
                return this.EP_OTC_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_OTC_YNField, value) != true)) {
                    this.EP_OTC_YNField = value;
                    this.RaisePropertyChanged("EP_OTC_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_OfferPrice {
            get {
                return this.EP_OfferPriceField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_OfferPriceField, value) != true)) {
                    this.EP_OfferPriceField = value;
                    this.RaisePropertyChanged("EP_OfferPrice");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_OrderStatus {
            get {
                return this.EP_OrderStatusField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_OrderStatusField, value) != true)) {
                    this.EP_OrderStatusField = value;
                    this.RaisePropertyChanged("EP_OrderStatus");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_OrderType {
            get {
                return this.EP_OrderTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_OrderTypeField, value) != true)) {
                    this.EP_OrderTypeField = value;
                    this.RaisePropertyChanged("EP_OrderType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Order_Cancel_Ack_At {
            get {
                return this.EP_Order_Cancel_Ack_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Order_Cancel_Ack_AtField, value) != true)) {
                    this.EP_Order_Cancel_Ack_AtField = value;
                    this.RaisePropertyChanged("EP_Order_Cancel_Ack_At");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Order_Cancel_RejReason {
            get {
                return this.EP_Order_Cancel_RejReasonField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Order_Cancel_RejReasonField, value) != true)) {
                    this.EP_Order_Cancel_RejReasonField = value;
                    this.RaisePropertyChanged("EP_Order_Cancel_RejReason");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Order_Cancel_RejReason_Text {
            get {
                return this.EP_Order_Cancel_RejReason_TextField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Order_Cancel_RejReason_TextField, value) != true)) {
                    this.EP_Order_Cancel_RejReason_TextField = value;
                    this.RaisePropertyChanged("EP_Order_Cancel_RejReason_Text");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Order_Cancel_Request_YNR {
            get {
                return this.EP_Order_Cancel_Request_YNRField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Order_Cancel_Request_YNRField, value) != true)) {
                    this.EP_Order_Cancel_Request_YNRField = value;
                    this.RaisePropertyChanged("EP_Order_Cancel_Request_YNR");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Order_Cancel_Requested_At {
            get {
                return this.EP_Order_Cancel_Requested_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Order_Cancel_Requested_AtField, value) != true)) {
                    this.EP_Order_Cancel_Requested_AtField = value;
                    this.RaisePropertyChanged("EP_Order_Cancel_Requested_At");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Order_Cancel_Response_At {
            get {
                return this.EP_Order_Cancel_Response_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Order_Cancel_Response_AtField, value) != true)) {
                    this.EP_Order_Cancel_Response_AtField = value;
                    this.RaisePropertyChanged("EP_Order_Cancel_Response_At");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Order_ID {
            get {
                return this.EP_Order_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Order_IDField, value) != true)) {
                    this.EP_Order_IDField = value;
                    this.RaisePropertyChanged("EP_Order_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Order_Remark1 {
            get {
                return this.EP_Order_Remark1Field;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Order_Remark1Field, value) != true)) {
                    this.EP_Order_Remark1Field = value;
                    this.RaisePropertyChanged("EP_Order_Remark1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Order_Requested_At {
            get {
                return this.EP_Order_Requested_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Order_Requested_AtField, value) != true)) {
                    this.EP_Order_Requested_AtField = value;
                    this.RaisePropertyChanged("EP_Order_Requested_At");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Order_Requested_By {
            get {
                return this.EP_Order_Requested_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Order_Requested_ByField, value) != true)) {
                    this.EP_Order_Requested_ByField = value;
                    this.RaisePropertyChanged("EP_Order_Requested_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Order_Requested_YN {
            get {
                return this.EP_Order_Requested_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Order_Requested_YNField, value) != true)) {
                    this.EP_Order_Requested_YNField = value;
                    this.RaisePropertyChanged("EP_Order_Requested_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Order_Response_At {
            get {
                return this.EP_Order_Response_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Order_Response_AtField, value) != true)) {
                    this.EP_Order_Response_AtField = value;
                    this.RaisePropertyChanged("EP_Order_Response_At");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Order_Response_By {
            get {
                return this.EP_Order_Response_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Order_Response_ByField, value) != true)) {
                    this.EP_Order_Response_ByField = value;
                    this.RaisePropertyChanged("EP_Order_Response_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Parent_Link_Id {
            get {
                return this.EP_Parent_Link_IdField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Parent_Link_IdField, value) != true)) {
                    this.EP_Parent_Link_IdField = value;
                    this.RaisePropertyChanged("EP_Parent_Link_Id");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Price {
            get {
                return this.EP_PriceField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_PriceField, value) != true)) {
                    this.EP_PriceField = value;
                    this.RaisePropertyChanged("EP_Price");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_ProductDefinition {
            get {
                return this.EP_ProductDefinitionField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_ProductDefinitionField, value) != true)) {
                    this.EP_ProductDefinitionField = value;
                    this.RaisePropertyChanged("EP_ProductDefinition");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_QuoteType {
            get {
                return this.EP_QuoteTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_QuoteTypeField, value) != true)) {
                    this.EP_QuoteTypeField = value;
                    this.RaisePropertyChanged("EP_QuoteType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Quote_Ack_Status {
            get {
                return this.EP_Quote_Ack_StatusField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Quote_Ack_StatusField, value) != true)) {
                    this.EP_Quote_Ack_StatusField = value;
                    this.RaisePropertyChanged("EP_Quote_Ack_Status");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Quote_Cancel_Level {
            get {
                return this.EP_Quote_Cancel_LevelField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Quote_Cancel_LevelField, value) != true)) {
                    this.EP_Quote_Cancel_LevelField = value;
                    this.RaisePropertyChanged("EP_Quote_Cancel_Level");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Quote_Cancel_Type {
            get {
                return this.EP_Quote_Cancel_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Quote_Cancel_TypeField, value) != true)) {
                    this.EP_Quote_Cancel_TypeField = value;
                    this.RaisePropertyChanged("EP_Quote_Cancel_Type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Quote_Order_Email_Bitmap {
            get {
                return this.EP_Quote_Order_Email_BitmapField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Quote_Order_Email_BitmapField, value) != true)) {
                    this.EP_Quote_Order_Email_BitmapField = value;
                    this.RaisePropertyChanged("EP_Quote_Order_Email_Bitmap");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Quote_Rejection_Reason {
            get {
                return this.EP_Quote_Rejection_ReasonField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Quote_Rejection_ReasonField, value) != true)) {
                    this.EP_Quote_Rejection_ReasonField = value;
                    this.RaisePropertyChanged("EP_Quote_Rejection_Reason");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Quote_Request_At {
            get {
                return this.EP_Quote_Request_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Quote_Request_AtField, value) != true)) {
                    this.EP_Quote_Request_AtField = value;
                    this.RaisePropertyChanged("EP_Quote_Request_At");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Quote_Request_By {
            get {
                return this.EP_Quote_Request_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Quote_Request_ByField, value) != true)) {
                    this.EP_Quote_Request_ByField = value;
                    this.RaisePropertyChanged("EP_Quote_Request_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Quote_Request_Rejection_Reason {
            get {
                return this.EP_Quote_Request_Rejection_ReasonField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Quote_Request_Rejection_ReasonField, value) != true)) {
                    this.EP_Quote_Request_Rejection_ReasonField = value;
                    this.RaisePropertyChanged("EP_Quote_Request_Rejection_Reason");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Quote_Request_YN {
            get {
                return this.EP_Quote_Request_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Quote_Request_YNField, value) != true)) {
                    this.EP_Quote_Request_YNField = value;
                    this.RaisePropertyChanged("EP_Quote_Request_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Quote_Response_At {
            get {
                return this.EP_Quote_Response_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Quote_Response_AtField, value) != true)) {
                    this.EP_Quote_Response_AtField = value;
                    this.RaisePropertyChanged("EP_Quote_Response_At");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Quote_Response_By {
            get {
                return this.EP_Quote_Response_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Quote_Response_ByField, value) != true)) {
                    this.EP_Quote_Response_ByField = value;
                    this.RaisePropertyChanged("EP_Quote_Response_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Quote_Response_YN {
            get {
                return this.EP_Quote_Response_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Quote_Response_YNField, value) != true)) {
                    this.EP_Quote_Response_YNField = value;
                    this.RaisePropertyChanged("EP_Quote_Response_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_RFQLevelIssuerYield {
            get {
                return this.EP_RFQLevelIssuerYieldField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_RFQLevelIssuerYieldField, value) != true)) {
                    this.EP_RFQLevelIssuerYieldField = value;
                    this.RaisePropertyChanged("EP_RFQLevelIssuerYield");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_RFQLevelYield {
            get {
                return this.EP_RFQLevelYieldField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_RFQLevelYieldField, value) != true)) {
                    this.EP_RFQLevelYieldField = value;
                    this.RaisePropertyChanged("EP_RFQLevelYield");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_RM_Margin {
            get {
                return this.EP_RM_MarginField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_RM_MarginField, value) != true)) {
                    this.EP_RM_MarginField = value;
                    this.RaisePropertyChanged("EP_RM_Margin");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Remark1 {
            get {
                return this.EP_Remark1Field;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Remark1Field, value) != true)) {
                    this.EP_Remark1Field = value;
                    this.RaisePropertyChanged("EP_Remark1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Remark2 {
            get {
                return this.EP_Remark2Field;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Remark2Field, value) != true)) {
                    this.EP_Remark2Field = value;
                    this.RaisePropertyChanged("EP_Remark2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_SecurityDescription {
            get {
                return this.EP_SecurityDescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_SecurityDescriptionField, value) != true)) {
                    this.EP_SecurityDescriptionField = value;
                    this.RaisePropertyChanged("EP_SecurityDescription");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_SettlmentDate {
            get {
                return this.EP_SettlmentDateField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_SettlmentDateField, value) != true)) {
                    this.EP_SettlmentDateField = value;
                    this.RaisePropertyChanged("EP_SettlmentDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_SolveFor {
            get {
                return this.EP_SolveForField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_SolveForField, value) != true)) {
                    this.EP_SolveForField = value;
                    this.RaisePropertyChanged("EP_SolveFor");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_StrikePercentage {
            get {
                return this.EP_StrikePercentageField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_StrikePercentageField, value) != true)) {
                    this.EP_StrikePercentageField = value;
                    this.RaisePropertyChanged("EP_StrikePercentage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Symbol {
            get {
                return this.EP_SymbolField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_SymbolField, value) != true)) {
                    this.EP_SymbolField = value;
                    this.RaisePropertyChanged("EP_Symbol");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Tenor {
            get {
                return this.EP_TenorField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_TenorField, value) != true)) {
                    this.EP_TenorField = value;
                    this.RaisePropertyChanged("EP_Tenor");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_TenorType {
            get {
                return this.EP_TenorTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_TenorTypeField, value) != true)) {
                    this.EP_TenorTypeField = value;
                    this.RaisePropertyChanged("EP_TenorType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_TimeInForce {
            get {
                return this.EP_TimeInForceField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_TimeInForceField, value) != true)) {
                    this.EP_TimeInForceField = value;
                    this.RaisePropertyChanged("EP_TimeInForce");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_TradeDate {
            get {
                return this.EP_TradeDateField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_TradeDateField, value) != true)) {
                    this.EP_TradeDateField = value;
                    this.RaisePropertyChanged("EP_TradeDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Trade_Book_Status {
            get {
                return this.EP_Trade_Book_StatusField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Trade_Book_StatusField, value) != true)) {
                    this.EP_Trade_Book_StatusField = value;
                    this.RaisePropertyChanged("EP_Trade_Book_Status");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Trade_Export_YN {
            get {
                return this.EP_Trade_Export_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Trade_Export_YNField, value) != true)) {
                    this.EP_Trade_Export_YNField = value;
                    this.RaisePropertyChanged("EP_Trade_Export_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Trade_Order_Status {
            get {
                return this.EP_Trade_Order_StatusField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Trade_Order_StatusField, value) != true)) {
                    this.EP_Trade_Order_StatusField = value;
                    this.RaisePropertyChanged("EP_Trade_Order_Status");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Trade_Proceed_At {
            get {
                return this.EP_Trade_Proceed_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Trade_Proceed_AtField, value) != true)) {
                    this.EP_Trade_Proceed_AtField = value;
                    this.RaisePropertyChanged("EP_Trade_Proceed_At");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Trade_Proceed_By {
            get {
                return this.EP_Trade_Proceed_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Trade_Proceed_ByField, value) != true)) {
                    this.EP_Trade_Proceed_ByField = value;
                    this.RaisePropertyChanged("EP_Trade_Proceed_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Trade_Proceed_YN {
            get {
                return this.EP_Trade_Proceed_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Trade_Proceed_YNField, value) != true)) {
                    this.EP_Trade_Proceed_YNField = value;
                    this.RaisePropertyChanged("EP_Trade_Proceed_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_TransactionTime {
            get {
                return this.EP_TransactionTimeField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_TransactionTimeField, value) != true)) {
                    this.EP_TransactionTimeField = value;
                    this.RaisePropertyChanged("EP_TransactionTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Type {
            get {
                return this.EP_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_TypeField, value) != true)) {
                    this.EP_TypeField = value;
                    this.RaisePropertyChanged("EP_Type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_UnderlyingCode {
            get {
                return this.EP_UnderlyingCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_UnderlyingCodeField, value) != true)) {
                    this.EP_UnderlyingCodeField = value;
                    this.RaisePropertyChanged("EP_UnderlyingCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_UnderlyingCode1 {
            get {
                return this.EP_UnderlyingCode1Field;
            }
            set {
                if ((object.ReferenceEquals(this.EP_UnderlyingCode1Field, value) != true)) {
                    this.EP_UnderlyingCode1Field = value;
                    this.RaisePropertyChanged("EP_UnderlyingCode1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_UnderlyingCode2 {
            get {
                return this.EP_UnderlyingCode2Field;
            }
            set {
                if ((object.ReferenceEquals(this.EP_UnderlyingCode2Field, value) != true)) {
                    this.EP_UnderlyingCode2Field = value;
                    this.RaisePropertyChanged("EP_UnderlyingCode2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_UnderlyingCode3 {
            get {
                return this.EP_UnderlyingCode3Field;
            }
            set {
                if ((object.ReferenceEquals(this.EP_UnderlyingCode3Field, value) != true)) {
                    this.EP_UnderlyingCode3Field = value;
                    this.RaisePropertyChanged("EP_UnderlyingCode3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_UnderlyingCode_Type {
            get {
                return this.EP_UnderlyingCode_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_UnderlyingCode_TypeField, value) != true)) {
                    this.EP_UnderlyingCode_TypeField = value;
                    this.RaisePropertyChanged("EP_UnderlyingCode_Type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Updated_At {
            get {
                return this.EP_Updated_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Updated_AtField, value) != true)) {
                    this.EP_Updated_AtField = value;
                    this.RaisePropertyChanged("EP_Updated_At");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Updated_By {
            get {
                return this.EP_Updated_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_Updated_ByField, value) != true)) {
                    this.EP_Updated_ByField = value;
                    this.RaisePropertyChanged("EP_Updated_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Upfront {
            get {
                return this.EP_UpfrontField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_UpfrontField, value) != true)) {
                    this.EP_UpfrontField = value;
                    this.RaisePropertyChanged("EP_Upfront");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_UserInputUpfront {
            get {
                return this.EP_UserInputUpfrontField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_UserInputUpfrontField, value) != true)) {
                    this.EP_UserInputUpfrontField = value;
                    this.RaisePropertyChanged("EP_UserInputUpfront");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_ValidUntilTime {
            get {
                return this.EP_ValidUntilTimeField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_ValidUntilTimeField, value) != true)) {
                    this.EP_ValidUntilTimeField = value;
                    this.RaisePropertyChanged("EP_ValidUntilTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_conversionStrikePercentage {
            get {
                return this.EP_conversionStrikePercentageField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_conversionStrikePercentageField, value) != true)) {
                    this.EP_conversionStrikePercentageField = value;
                    this.RaisePropertyChanged("EP_conversionStrikePercentage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string PP_ActiveYN {
            get {
                return this.PP_ActiveYNField;
            }
            set {
                if ((object.ReferenceEquals(this.PP_ActiveYNField, value) != true)) {
                    this.PP_ActiveYNField = value;
                    this.RaisePropertyChanged("PP_ActiveYN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string PP_CODE {
            get {
                return this.PP_CODEField;
            }
            set {
                if ((object.ReferenceEquals(this.PP_CODEField, value) != true)) {
                    this.PP_CODEField = value;
                    this.RaisePropertyChanged("PP_CODE");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string PP_ConsiderForBestPriceYN {
            get {
                return this.PP_ConsiderForBestPriceYNField;
            }
            set {
                if ((object.ReferenceEquals(this.PP_ConsiderForBestPriceYNField, value) != true)) {
                    this.PP_ConsiderForBestPriceYNField = value;
                    this.RaisePropertyChanged("PP_ConsiderForBestPriceYN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string PP_Created_At {
            get {
                return this.PP_Created_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.PP_Created_AtField, value) != true)) {
                    this.PP_Created_AtField = value;
                    this.RaisePropertyChanged("PP_Created_At");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string PP_Created_By {
            get {
                return this.PP_Created_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.PP_Created_ByField, value) != true)) {
                    this.PP_Created_ByField = value;
                    this.RaisePropertyChanged("PP_Created_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string PP_Customer_ID {
            get {
                return this.PP_Customer_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.PP_Customer_IDField, value) != true)) {
                    this.PP_Customer_IDField = value;
                    this.RaisePropertyChanged("PP_Customer_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string PP_ID {
            get {
                return this.PP_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.PP_IDField, value) != true)) {
                    this.PP_IDField = value;
                    this.RaisePropertyChanged("PP_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string PP_Misc1 {
            get {
                return this.PP_Misc1Field;
            }
            set {
                if ((object.ReferenceEquals(this.PP_Misc1Field, value) != true)) {
                    this.PP_Misc1Field = value;
                    this.RaisePropertyChanged("PP_Misc1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string PP_Misc2 {
            get {
                return this.PP_Misc2Field;
            }
            set {
                if ((object.ReferenceEquals(this.PP_Misc2Field, value) != true)) {
                    this.PP_Misc2Field = value;
                    this.RaisePropertyChanged("PP_Misc2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string PP_Misc3 {
            get {
                return this.PP_Misc3Field;
            }
            set {
                if ((object.ReferenceEquals(this.PP_Misc3Field, value) != true)) {
                    this.PP_Misc3Field = value;
                    this.RaisePropertyChanged("PP_Misc3");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string PP_Misc4 {
            get {
                return this.PP_Misc4Field;
            }
            set {
                if ((object.ReferenceEquals(this.PP_Misc4Field, value) != true)) {
                    this.PP_Misc4Field = value;
                    this.RaisePropertyChanged("PP_Misc4");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string PP_Misc5 {
            get {
                return this.PP_Misc5Field;
            }
            set {
                if ((object.ReferenceEquals(this.PP_Misc5Field, value) != true)) {
                    this.PP_Misc5Field = value;
                    this.RaisePropertyChanged("PP_Misc5");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string PP_Name {
            get {
                return this.PP_NameField;
            }
            set {
                if ((object.ReferenceEquals(this.PP_NameField, value) != true)) {
                    this.PP_NameField = value;
                    this.RaisePropertyChanged("PP_Name");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string PP_Priority {
            get {
                return this.PP_PriorityField;
            }
            set {
                if ((object.ReferenceEquals(this.PP_PriorityField, value) != true)) {
                    this.PP_PriorityField = value;
                    this.RaisePropertyChanged("PP_Priority");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string PP_Round_Strike_Diff {
            get {
                return this.PP_Round_Strike_DiffField;
            }
            set {
                if ((object.ReferenceEquals(this.PP_Round_Strike_DiffField, value) != true)) {
                    this.PP_Round_Strike_DiffField = value;
                    this.RaisePropertyChanged("PP_Round_Strike_Diff");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string PP_Type {
            get {
                return this.PP_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.PP_TypeField, value) != true)) {
                    this.PP_TypeField = value;
                    this.RaisePropertyChanged("PP_Type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string PP_Updated_At {
            get {
                return this.PP_Updated_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.PP_Updated_AtField, value) != true)) {
                    this.PP_Updated_AtField = value;
                    this.RaisePropertyChanged("PP_Updated_At");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string PP_Updated_By {
            get {
                return this.PP_Updated_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.PP_Updated_ByField, value) != true)) {
                    this.PP_Updated_ByField = value;
                    this.RaisePropertyChanged("PP_Updated_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Premium_Override_Allowed_YN {
            get {
                return this.Premium_Override_Allowed_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.Premium_Override_Allowed_YNField, value) != true)) {
                    this.Premium_Override_Allowed_YNField = value;
                    this.RaisePropertyChanged("Premium_Override_Allowed_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ResponseMethod {
            get {
                return this.ResponseMethodField;
            }
            set {
                if ((object.ReferenceEquals(this.ResponseMethodField, value) != true)) {
                    this.ResponseMethodField = value;
                    this.RaisePropertyChanged("ResponseMethod");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
