namespace PelroRio.Services.ELNRFQService {
    using System.Runtime.Serialization;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.ComponentModel;

    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RalvotiaRFQDC", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.SerializableAttribute()]
    internal class RalvotiaRFQDC : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BarrierMonitoringModeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BarrierPercentageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CashCurrencyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CashOrderQuantityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Created_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Created_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DirectionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ELN_Order_TypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Client_PriceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Client_YieldField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Deal_Booking_BranchField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_LastPriceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Order_Remark1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_RM_MarginField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_Barrier_LevelField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_Barrier_TypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_BranchField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_Coupon_FrequencyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_Day_Count_BasisField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_Fixed_CouponField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_High_CouponField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_Interest_Start_DateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_KI_LevelField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_KI_TypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_KO_LevelField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_KO_TypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_Low_CouponField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_NoOfGUFixingField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_RMNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_SolveForField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ExchangeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Execution_Price1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ExpiryDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string External_Order_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string External_Quote_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Filled_QtyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Internal_Order_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Internal_RFQ_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LimitPrice1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Maturity_DateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Notional_Amount1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OfferPriceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Order_Execution_StatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Order_Requested_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Order_Response_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Order_StatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PriceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ProviderField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string QuoteTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Quote_Ack_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Quote_RemarkField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Quote_Request_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Quote_Request_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Quote_Request_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Quote_Request_YNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Quote_Response_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Quote_StatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SettlmentDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StrikePercentageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TenorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TenorTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TradeDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UnderlyingField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UnderlyingTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string User_RFQ_IDField;
        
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
        internal string BarrierMonitoringMode {
            get {
                return this.BarrierMonitoringModeField;
            }
            set {
                if ((object.ReferenceEquals(this.BarrierMonitoringModeField, value) != true)) {
                    this.BarrierMonitoringModeField = value;
                    this.RaisePropertyChanged("BarrierMonitoringMode");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string BarrierPercentage {
            get {
                return this.BarrierPercentageField;
            }
            set {
                if ((object.ReferenceEquals(this.BarrierPercentageField, value) != true)) {
                    this.BarrierPercentageField = value;
                    this.RaisePropertyChanged("BarrierPercentage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string CashCurrency {
            get {
                return this.CashCurrencyField;
            }
            set {
                if ((object.ReferenceEquals(this.CashCurrencyField, value) != true)) {
                    this.CashCurrencyField = value;
                    this.RaisePropertyChanged("CashCurrency");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string CashOrderQuantity {
            get {
                return this.CashOrderQuantityField;
            }
            set {
                if ((object.ReferenceEquals(this.CashOrderQuantityField, value) != true)) {
                    this.CashOrderQuantityField = value;
                    this.RaisePropertyChanged("CashOrderQuantity");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Created_At {
            get {
                return this.Created_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.Created_AtField, value) != true)) {
                    this.Created_AtField = value;
                    this.RaisePropertyChanged("Created_At");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Created_By {
            get {
                return this.Created_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.Created_ByField, value) != true)) {
                    this.Created_ByField = value;
                    this.RaisePropertyChanged("Created_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Direction {
            get {
                return this.DirectionField;
            }
            set {
                if ((object.ReferenceEquals(this.DirectionField, value) != true)) {
                    this.DirectionField = value;
                    this.RaisePropertyChanged("Direction");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ELN_Order_Type {
            get {
                return this.ELN_Order_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.ELN_Order_TypeField, value) != true)) {
                    this.ELN_Order_TypeField = value;
                    this.RaisePropertyChanged("ELN_Order_Type");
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
        internal string ER_Barrier_Level {
            get {
                return this.ER_Barrier_LevelField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_Barrier_LevelField, value) != true)) {
                    this.ER_Barrier_LevelField = value;
                    this.RaisePropertyChanged("ER_Barrier_Level");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Barrier_Type {
            get {
                return this.ER_Barrier_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_Barrier_TypeField, value) != true)) {
                    this.ER_Barrier_TypeField = value;
                    this.RaisePropertyChanged("ER_Barrier_Type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Branch {
            get {
                return this.ER_BranchField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_BranchField, value) != true)) {
                    this.ER_BranchField = value;
                    this.RaisePropertyChanged("ER_Branch");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Coupon_Frequency {
            get {
                return this.ER_Coupon_FrequencyField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_Coupon_FrequencyField, value) != true)) {
                    this.ER_Coupon_FrequencyField = value;
                    this.RaisePropertyChanged("ER_Coupon_Frequency");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Day_Count_Basis {
            get {
                return this.ER_Day_Count_BasisField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_Day_Count_BasisField, value) != true)) {
                    this.ER_Day_Count_BasisField = value;
                    this.RaisePropertyChanged("ER_Day_Count_Basis");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Fixed_Coupon {
            get {
                return this.ER_Fixed_CouponField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_Fixed_CouponField, value) != true)) {
                    this.ER_Fixed_CouponField = value;
                    this.RaisePropertyChanged("ER_Fixed_Coupon");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_High_Coupon {
            get {
                return this.ER_High_CouponField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_High_CouponField, value) != true)) {
                    this.ER_High_CouponField = value;
                    this.RaisePropertyChanged("ER_High_Coupon");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Interest_Start_Date {
            get {
                return this.ER_Interest_Start_DateField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_Interest_Start_DateField, value) != true)) {
                    this.ER_Interest_Start_DateField = value;
                    this.RaisePropertyChanged("ER_Interest_Start_Date");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_KI_Level {
            get {
                return this.ER_KI_LevelField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_KI_LevelField, value) != true)) {
                    this.ER_KI_LevelField = value;
                    this.RaisePropertyChanged("ER_KI_Level");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_KI_Type {
            get {
                return this.ER_KI_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_KI_TypeField, value) != true)) {
                    this.ER_KI_TypeField = value;
                    this.RaisePropertyChanged("ER_KI_Type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_KO_Level {
            get {
                return this.ER_KO_LevelField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_KO_LevelField, value) != true)) {
                    this.ER_KO_LevelField = value;
                    this.RaisePropertyChanged("ER_KO_Level");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_KO_Type {
            get {
                return this.ER_KO_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_KO_TypeField, value) != true)) {
                    this.ER_KO_TypeField = value;
                    this.RaisePropertyChanged("ER_KO_Type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Low_Coupon {
            get {
                return this.ER_Low_CouponField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_Low_CouponField, value) != true)) {
                    this.ER_Low_CouponField = value;
                    this.RaisePropertyChanged("ER_Low_Coupon");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_NoOfGUFixing {
            get {
                return this.ER_NoOfGUFixingField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_NoOfGUFixingField, value) != true)) {
                    this.ER_NoOfGUFixingField = value;
                    this.RaisePropertyChanged("ER_NoOfGUFixing");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_RMName {
            get {
                return this.ER_RMNameField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_RMNameField, value) != true)) {
                    this.ER_RMNameField = value;
                    this.RaisePropertyChanged("ER_RMName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_SolveFor {
            get {
                return this.ER_SolveForField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_SolveForField, value) != true)) {
                    this.ER_SolveForField = value;
                    this.RaisePropertyChanged("ER_SolveFor");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Exchange {
            get {
                return this.ExchangeField;
            }
            set {
                if ((object.ReferenceEquals(this.ExchangeField, value) != true)) {
                    this.ExchangeField = value;
                    this.RaisePropertyChanged("Exchange");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Execution_Price1 {
            get {
                return this.Execution_Price1Field;
            }
            set {
                if ((object.ReferenceEquals(this.Execution_Price1Field, value) != true)) {
                    this.Execution_Price1Field = value;
                    this.RaisePropertyChanged("Execution_Price1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ExpiryDate {
            get {
                return this.ExpiryDateField;
            }
            set {
                if ((object.ReferenceEquals(this.ExpiryDateField, value) != true)) {
                    this.ExpiryDateField = value;
                    this.RaisePropertyChanged("ExpiryDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string External_Order_ID {
            get {
                return this.External_Order_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.External_Order_IDField, value) != true)) {
                    this.External_Order_IDField = value;
                    this.RaisePropertyChanged("External_Order_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string External_Quote_ID {
            get {
                return this.External_Quote_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.External_Quote_IDField, value) != true)) {
                    this.External_Quote_IDField = value;
                    this.RaisePropertyChanged("External_Quote_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Filled_Qty {
            get {
                return this.Filled_QtyField;
            }
            set {
                if ((object.ReferenceEquals(this.Filled_QtyField, value) != true)) {
                    this.Filled_QtyField = value;
                    this.RaisePropertyChanged("Filled_Qty");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Internal_Order_ID {
            get {
                return this.Internal_Order_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.Internal_Order_IDField, value) != true)) {
                    this.Internal_Order_IDField = value;
                    this.RaisePropertyChanged("Internal_Order_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Internal_RFQ_ID {
            get {
                return this.Internal_RFQ_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.Internal_RFQ_IDField, value) != true)) {
                    this.Internal_RFQ_IDField = value;
                    this.RaisePropertyChanged("Internal_RFQ_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string LimitPrice1 {
            get {
                return this.LimitPrice1Field;
            }
            set {
                if ((object.ReferenceEquals(this.LimitPrice1Field, value) != true)) {
                    this.LimitPrice1Field = value;
                    this.RaisePropertyChanged("LimitPrice1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Maturity_Date {
            get {
                return this.Maturity_DateField;
            }
            set {
                if ((object.ReferenceEquals(this.Maturity_DateField, value) != true)) {
                    this.Maturity_DateField = value;
                    this.RaisePropertyChanged("Maturity_Date");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Notional_Amount1 {
            get {
                return this.Notional_Amount1Field;
            }
            set {
                if ((object.ReferenceEquals(this.Notional_Amount1Field, value) != true)) {
                    this.Notional_Amount1Field = value;
                    this.RaisePropertyChanged("Notional_Amount1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string OfferPrice {
            get {
                return this.OfferPriceField;
            }
            set {
                if ((object.ReferenceEquals(this.OfferPriceField, value) != true)) {
                    this.OfferPriceField = value;
                    this.RaisePropertyChanged("OfferPrice");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Order_Execution_Status {
            get {
                return this.Order_Execution_StatusField;
            }
            set {
                if ((object.ReferenceEquals(this.Order_Execution_StatusField, value) != true)) {
                    this.Order_Execution_StatusField = value;
                    this.RaisePropertyChanged("Order_Execution_Status");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Order_Requested_At {
            get {
                return this.Order_Requested_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.Order_Requested_AtField, value) != true)) {
                    this.Order_Requested_AtField = value;
                    this.RaisePropertyChanged("Order_Requested_At");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Order_Response_At {
            get {
                return this.Order_Response_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.Order_Response_AtField, value) != true)) {
                    this.Order_Response_AtField = value;
                    this.RaisePropertyChanged("Order_Response_At");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Order_Status {
            get {
                return this.Order_StatusField;
            }
            set {
                if ((object.ReferenceEquals(this.Order_StatusField, value) != true)) {
                    this.Order_StatusField = value;
                    this.RaisePropertyChanged("Order_Status");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Price {
            get {
                return this.PriceField;
            }
            set {
                if ((object.ReferenceEquals(this.PriceField, value) != true)) {
                    this.PriceField = value;
                    this.RaisePropertyChanged("Price");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Provider {
            get {
                return this.ProviderField;
            }
            set {
                if ((object.ReferenceEquals(this.ProviderField, value) != true)) {
                    this.ProviderField = value;
                    this.RaisePropertyChanged("Provider");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string QuoteType {
            get {
                return this.QuoteTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.QuoteTypeField, value) != true)) {
                    this.QuoteTypeField = value;
                    this.RaisePropertyChanged("QuoteType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Quote_Ack_At {
            get {
                return this.Quote_Ack_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.Quote_Ack_AtField, value) != true)) {
                    this.Quote_Ack_AtField = value;
                    this.RaisePropertyChanged("Quote_Ack_At");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Quote_Remark {
            get {
                return this.Quote_RemarkField;
            }
            set {
                if ((object.ReferenceEquals(this.Quote_RemarkField, value) != true)) {
                    this.Quote_RemarkField = value;
                    this.RaisePropertyChanged("Quote_Remark");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Quote_Request_At {
            get {
                return this.Quote_Request_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.Quote_Request_AtField, value) != true)) {
                    this.Quote_Request_AtField = value;
                    this.RaisePropertyChanged("Quote_Request_At");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Quote_Request_By {
            get {
                return this.Quote_Request_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.Quote_Request_ByField, value) != true)) {
                    this.Quote_Request_ByField = value;
                    this.RaisePropertyChanged("Quote_Request_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Quote_Request_ID {
            get {
                return this.Quote_Request_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.Quote_Request_IDField, value) != true)) {
                    this.Quote_Request_IDField = value;
                    this.RaisePropertyChanged("Quote_Request_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Quote_Request_YN {
            get {
                return this.Quote_Request_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.Quote_Request_YNField, value) != true)) {
                    this.Quote_Request_YNField = value;
                    this.RaisePropertyChanged("Quote_Request_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Quote_Response_At {
            get {
                return this.Quote_Response_AtField;
            }
            set {
                if ((object.ReferenceEquals(this.Quote_Response_AtField, value) != true)) {
                    this.Quote_Response_AtField = value;
                    this.RaisePropertyChanged("Quote_Response_At");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Quote_Status {
            get {
                return this.Quote_StatusField;
            }
            set {
                if ((object.ReferenceEquals(this.Quote_StatusField, value) != true)) {
                    this.Quote_StatusField = value;
                    this.RaisePropertyChanged("Quote_Status");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string SettlmentDate {
            get {
                return this.SettlmentDateField;
            }
            set {
                if ((object.ReferenceEquals(this.SettlmentDateField, value) != true)) {
                    this.SettlmentDateField = value;
                    this.RaisePropertyChanged("SettlmentDate");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string StrikePercentage {
            get {
                return this.StrikePercentageField;
            }
            set {
                if ((object.ReferenceEquals(this.StrikePercentageField, value) != true)) {
                    this.StrikePercentageField = value;
                    this.RaisePropertyChanged("StrikePercentage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Tenor {
            get {
                return this.TenorField;
            }
            set {
                if ((object.ReferenceEquals(this.TenorField, value) != true)) {
                    this.TenorField = value;
                    this.RaisePropertyChanged("Tenor");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string TenorType {
            get {
                return this.TenorTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.TenorTypeField, value) != true)) {
                    this.TenorTypeField = value;
                    this.RaisePropertyChanged("TenorType");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string TradeDate {
            get {
                return this.TradeDateField;
            }
            set {
                if ((object.ReferenceEquals(this.TradeDateField, value) != true)) {
                    this.TradeDateField = value;
                    this.RaisePropertyChanged("TradeDate");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Type {
            get {
                return this.TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.TypeField, value) != true)) {
                    this.TypeField = value;
                    this.RaisePropertyChanged("Type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Underlying {
            get {
                return this.UnderlyingField;
            }
            set {
                if ((object.ReferenceEquals(this.UnderlyingField, value) != true)) {
                    this.UnderlyingField = value;
                    this.RaisePropertyChanged("Underlying");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string UnderlyingType {
            get {
                return this.UnderlyingTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.UnderlyingTypeField, value) != true)) {
                    this.UnderlyingTypeField = value;
                    this.RaisePropertyChanged("UnderlyingType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string User_RFQ_ID {
            get {
                return this.User_RFQ_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.User_RFQ_IDField, value) != true)) {
                    this.User_RFQ_IDField = value;
                    this.RaisePropertyChanged("User_RFQ_ID");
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
