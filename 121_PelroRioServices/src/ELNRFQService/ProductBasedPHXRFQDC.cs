namespace PelroRio.Services.ELNRFQService {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ProductBasedPHXRFQDC", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.SerializableAttribute()]
    internal class ProductBasedPHXRFQDC : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string BESTYNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Best_Price_Rate_CouponField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Best_Price_Rate_PriceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Best_Price_Rate_StrikeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Bloomberg_CodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ClubbingRFQIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CouponPercentageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Created_AtField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_BestPrice_YNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Client_PriceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Client_YieldField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_CouponPercentageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_ExternalQuoteIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_MaxNotionalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_MinNotionalField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_OfferPriceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_Quote_Request_Rejection_ReasonField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EP_StrikePercentageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_BranchField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_CashCurrencyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_CashOrderQuantityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_CouponBarrierField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_CouponTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_Created_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_ExchangeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_Fixed_CouponField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_FlagField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_GuaranteedDurationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_HostField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_Issuer_Date_OffsetField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_KI_LevelField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_KI_ObservationFrequencyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_KI_TypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_KO_LevelField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_KO_TypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_NoncallDurationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_OTC_YNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_PDDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_QuoteRequestIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_QuoteRequestId_BESTField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_RFQTenorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_ReasonField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_SolveForField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_StepDownField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_TenorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime ER_TransactionTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_TypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_UnderlyingCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_UpfrontField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ER_host1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime IssueDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string KOPercentageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string KOSettlementField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime LastFixingDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime LastSettlementDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LeverageRatioField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime MaturityDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string OfferPriceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PP_CODEField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PriceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime QuoteExpiryTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Quote_StatusField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SettlWeeksField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime SettlementDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StrikePercentageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TEMP_User_RFQ_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TEMP_User_RFQ_ID2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string Template_CodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TenorTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string TenorValueField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UpfrontField;
        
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
        internal string BESTYN {
            get {
                return this.BESTYNField;
            }
            set {
                if ((object.ReferenceEquals(this.BESTYNField, value) != true)) {
                    this.BESTYNField = value;
                    this.RaisePropertyChanged("BESTYN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Best_Price_Rate_Coupon {
            get {
                return this.Best_Price_Rate_CouponField;
            }
            set {
                if ((object.ReferenceEquals(this.Best_Price_Rate_CouponField, value) != true)) {
                    this.Best_Price_Rate_CouponField = value;
                    this.RaisePropertyChanged("Best_Price_Rate_Coupon");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Best_Price_Rate_Price {
            get {
                return this.Best_Price_Rate_PriceField;
            }
            set {
                if ((object.ReferenceEquals(this.Best_Price_Rate_PriceField, value) != true)) {
                    this.Best_Price_Rate_PriceField = value;
                    this.RaisePropertyChanged("Best_Price_Rate_Price");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Best_Price_Rate_Strike {
            get {
                return this.Best_Price_Rate_StrikeField;
            }
            set {
                if ((object.ReferenceEquals(this.Best_Price_Rate_StrikeField, value) != true)) {
                    this.Best_Price_Rate_StrikeField = value;
                    this.RaisePropertyChanged("Best_Price_Rate_Strike");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Bloomberg_Code {
            get {
                return this.Bloomberg_CodeField;
            }
            set {
                if ((object.ReferenceEquals(this.Bloomberg_CodeField, value) != true)) {
                    this.Bloomberg_CodeField = value;
                    this.RaisePropertyChanged("Bloomberg_Code");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ClubbingRFQId {
            get {
                return this.ClubbingRFQIdField;
            }
            set {
                if ((object.ReferenceEquals(this.ClubbingRFQIdField, value) != true)) {
                    this.ClubbingRFQIdField = value;
                    this.RaisePropertyChanged("ClubbingRFQId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string CouponPercentage {
            get {
                return this.CouponPercentageField;
            }
            set {
                if ((object.ReferenceEquals(this.CouponPercentageField, value) != true)) {
                    this.CouponPercentageField = value;
                    this.RaisePropertyChanged("CouponPercentage");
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
        internal string EP_MaxNotional {
            get {
                return this.EP_MaxNotionalField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_MaxNotionalField, value) != true)) {
                    this.EP_MaxNotionalField = value;
                    this.RaisePropertyChanged("EP_MaxNotional");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_MinNotional {
            get {
                return this.EP_MinNotionalField;
            }
            set {
                if ((object.ReferenceEquals(this.EP_MinNotionalField, value) != true)) {
                    this.EP_MinNotionalField = value;
                    this.RaisePropertyChanged("EP_MinNotional");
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
        internal string ER_CashCurrency {
            get {
                return this.ER_CashCurrencyField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_CashCurrencyField, value) != true)) {
                    this.ER_CashCurrencyField = value;
                    this.RaisePropertyChanged("ER_CashCurrency");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_CashOrderQuantity {
            get {
                return this.ER_CashOrderQuantityField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_CashOrderQuantityField, value) != true)) {
                    this.ER_CashOrderQuantityField = value;
                    this.RaisePropertyChanged("ER_CashOrderQuantity");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_CouponBarrier {
            get {
                return this.ER_CouponBarrierField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_CouponBarrierField, value) != true)) {
                    this.ER_CouponBarrierField = value;
                    this.RaisePropertyChanged("ER_CouponBarrier");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_CouponType {
            get {
                return this.ER_CouponTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_CouponTypeField, value) != true)) {
                    this.ER_CouponTypeField = value;
                    this.RaisePropertyChanged("ER_CouponType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Created_By {
            get {
                return this.ER_Created_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_Created_ByField, value) != true)) {
                    this.ER_Created_ByField = value;
                    this.RaisePropertyChanged("ER_Created_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Exchange {
            get {
                return this.ER_ExchangeField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_ExchangeField, value) != true)) {
                    this.ER_ExchangeField = value;
                    this.RaisePropertyChanged("ER_Exchange");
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
        internal string ER_Flag {
            get {
                return this.ER_FlagField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_FlagField, value) != true)) {
                    this.ER_FlagField = value;
                    this.RaisePropertyChanged("ER_Flag");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_GuaranteedDuration {
            get {
                return this.ER_GuaranteedDurationField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_GuaranteedDurationField, value) != true)) {
                    this.ER_GuaranteedDurationField = value;
                    this.RaisePropertyChanged("ER_GuaranteedDuration");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Host {
            get {
                return this.ER_HostField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_HostField, value) != true)) {
                    this.ER_HostField = value;
                    this.RaisePropertyChanged("ER_Host");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Issuer_Date_Offset {
            get {
                return this.ER_Issuer_Date_OffsetField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_Issuer_Date_OffsetField, value) != true)) {
                    this.ER_Issuer_Date_OffsetField = value;
                    this.RaisePropertyChanged("ER_Issuer_Date_Offset");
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
        internal string ER_KI_ObservationFrequency {
            get {
                return this.ER_KI_ObservationFrequencyField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_KI_ObservationFrequencyField, value) != true)) {
                    this.ER_KI_ObservationFrequencyField = value;
                    this.RaisePropertyChanged("ER_KI_ObservationFrequency");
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
        internal string ER_NoncallDuration {
            get {
                return this.ER_NoncallDurationField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_NoncallDurationField, value) != true)) {
                    this.ER_NoncallDurationField = value;
                    this.RaisePropertyChanged("ER_NoncallDuration");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_OTC_YN {
            get {
                return this.ER_OTC_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_OTC_YNField, value) != true)) {
                    this.ER_OTC_YNField = value;
                    this.RaisePropertyChanged("ER_OTC_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_PDD {
            get {
                return this.ER_PDDField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_PDDField, value) != true)) {
                    this.ER_PDDField = value;
                    this.RaisePropertyChanged("ER_PDD");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_QuoteRequestId {
            get {
                return this.ER_QuoteRequestIdField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_QuoteRequestIdField, value) != true)) {
                    this.ER_QuoteRequestIdField = value;
                    this.RaisePropertyChanged("ER_QuoteRequestId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_QuoteRequestId_BEST {
            get {
                return this.ER_QuoteRequestId_BESTField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_QuoteRequestId_BESTField, value) != true)) {
                    this.ER_QuoteRequestId_BESTField = value;
                    this.RaisePropertyChanged("ER_QuoteRequestId_BEST");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_RFQTenor {
            get {
                return this.ER_RFQTenorField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_RFQTenorField, value) != true)) {
                    this.ER_RFQTenorField = value;
                    this.RaisePropertyChanged("ER_RFQTenor");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Reason {
            get {
                return this.ER_ReasonField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_ReasonField, value) != true)) {
                    this.ER_ReasonField = value;
                    this.RaisePropertyChanged("ER_Reason");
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
        internal string ER_StepDown {
            get {
                return this.ER_StepDownField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_StepDownField, value) != true)) {
                    this.ER_StepDownField = value;
                    this.RaisePropertyChanged("ER_StepDown");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Tenor {
            get {
                return this.ER_TenorField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_TenorField, value) != true)) {
                    this.ER_TenorField = value;
                    this.RaisePropertyChanged("ER_Tenor");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal System.DateTime ER_TransactionTime {
            get {
                return this.ER_TransactionTimeField;
            }
            set {
                if ((this.ER_TransactionTimeField.Equals(value) != true)) {
                    this.ER_TransactionTimeField = value;
                    this.RaisePropertyChanged("ER_TransactionTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Type {
            get {
                return this.ER_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_TypeField, value) != true)) {
                    this.ER_TypeField = value;
                    this.RaisePropertyChanged("ER_Type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_UnderlyingCode {
            get {
                return this.ER_UnderlyingCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_UnderlyingCodeField, value) != true)) {
                    this.ER_UnderlyingCodeField = value;
                    this.RaisePropertyChanged("ER_UnderlyingCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Upfront {
            get {
                return this.ER_UpfrontField;
            }
            set {
                if ((object.ReferenceEquals(this.ER_UpfrontField, value) != true)) {
                    this.ER_UpfrontField = value;
                    this.RaisePropertyChanged("ER_Upfront");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute(Name="ER_host")]
        internal string ER_host1 {
            get {
                return this.ER_host1Field;
            }
            set {
                if ((object.ReferenceEquals(this.ER_host1Field, value) != true)) {
                    this.ER_host1Field = value;
                    this.RaisePropertyChanged("ER_host1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal System.DateTime IssueDate {
            get {
                return this.IssueDateField;
            }
            set {
                if ((this.IssueDateField.Equals(value) != true)) {
                    this.IssueDateField = value;
                    this.RaisePropertyChanged("IssueDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string KOPercentage {
            get {
                return this.KOPercentageField;
            }
            set {
                if ((object.ReferenceEquals(this.KOPercentageField, value) != true)) {
                    this.KOPercentageField = value;
                    this.RaisePropertyChanged("KOPercentage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string KOSettlement {
            get {
                return this.KOSettlementField;
            }
            set {
                if ((object.ReferenceEquals(this.KOSettlementField, value) != true)) {
                    this.KOSettlementField = value;
                    this.RaisePropertyChanged("KOSettlement");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal System.DateTime LastFixingDate {
            get {
                return this.LastFixingDateField;
            }
            set {
                if ((this.LastFixingDateField.Equals(value) != true)) {
                    this.LastFixingDateField = value;
                    this.RaisePropertyChanged("LastFixingDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal System.DateTime LastSettlementDate {
            get {
                return this.LastSettlementDateField;
            }
            set {
                if ((this.LastSettlementDateField.Equals(value) != true)) {
                    this.LastSettlementDateField = value;
                    this.RaisePropertyChanged("LastSettlementDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string LeverageRatio {
            get {
                return this.LeverageRatioField;
            }
            set {
                if ((object.ReferenceEquals(this.LeverageRatioField, value) != true)) {
                    this.LeverageRatioField = value;
                    this.RaisePropertyChanged("LeverageRatio");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal System.DateTime MaturityDate {
            get {
                return this.MaturityDateField;
            }
            set {
                if ((this.MaturityDateField.Equals(value) != true)) {
                    this.MaturityDateField = value;
                    this.RaisePropertyChanged("MaturityDate");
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
        internal System.DateTime QuoteExpiryTime {
            get {
                return this.QuoteExpiryTimeField;
            }
            set {
                if ((this.QuoteExpiryTimeField.Equals(value) != true)) {
                    this.QuoteExpiryTimeField = value;
                    this.RaisePropertyChanged("QuoteExpiryTime");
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
        internal string SettlWeeks {
            get {
                return this.SettlWeeksField;
            }
            set {
                if ((object.ReferenceEquals(this.SettlWeeksField, value) != true)) {
                    this.SettlWeeksField = value;
                    this.RaisePropertyChanged("SettlWeeks");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal System.DateTime SettlementDate {
            get {
                return this.SettlementDateField;
            }
            set {
                if ((this.SettlementDateField.Equals(value) != true)) {
                    this.SettlementDateField = value;
                    this.RaisePropertyChanged("SettlementDate");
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
        internal string TEMP_User_RFQ_ID {
            get {
                return this.TEMP_User_RFQ_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.TEMP_User_RFQ_IDField, value) != true)) {
                    this.TEMP_User_RFQ_IDField = value;
                    this.RaisePropertyChanged("TEMP_User_RFQ_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string TEMP_User_RFQ_ID2 {
            get {
                return this.TEMP_User_RFQ_ID2Field;
            }
            set {
                if ((object.ReferenceEquals(this.TEMP_User_RFQ_ID2Field, value) != true)) {
                    this.TEMP_User_RFQ_ID2Field = value;
                    this.RaisePropertyChanged("TEMP_User_RFQ_ID2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Template_Code {
            get {
                return this.Template_CodeField;
            }
            set {
                if ((object.ReferenceEquals(this.Template_CodeField, value) != true)) {
                    this.Template_CodeField = value;
                    this.RaisePropertyChanged("Template_Code");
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
        internal string TenorValue {
            get {
                return this.TenorValueField;
            }
            set {
                if ((object.ReferenceEquals(this.TenorValueField, value) != true)) {
                    this.TenorValueField = value;
                    this.RaisePropertyChanged("TenorValue");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string Upfront {
            get {
                return this.UpfrontField;
            }
            set {
                if ((object.ReferenceEquals(this.UpfrontField, value) != true)) {
                    this.UpfrontField = value;
                    this.RaisePropertyChanged("Upfront");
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
