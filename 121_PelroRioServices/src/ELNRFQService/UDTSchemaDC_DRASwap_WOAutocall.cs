#pragma warning disable 1591

namespace PelroRio.Services.ELNRFQService {
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UDTSchemaDC_DRASwap_WOAutocall", Namespace="http://schemas.datacontract.org/2004/07/PelroRio.Services.ELNRFQ")]
    [System.SerializableAttribute()]
    internal class UDTSchemaDC_DRASwap_WOAutocall : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eP_CouponPercentageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eP_CustomerIDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eP_OfferPriceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eP_RM_MarginField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eP_Remark2Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eP_StrikePercentageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eP_UpfrontField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eR_AdjustmentTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eR_BranchField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eR_BuySellField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eR_CallableFrequencyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eR_CashCurrencyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private double eR_CashOrderQuantityField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eR_CashflowFrequencyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eR_ChannelField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eR_CouponBarrierField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eR_CouponPercentageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eR_CouponTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eR_Coupon_FrequencyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eR_Created_ByField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eR_DayBasisField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eR_DayConventionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eR_EmailIdField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eR_EntityNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eR_Entity_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eR_ExchangeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eR_ExpiryDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eR_FXSpreadField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eR_FrequencyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eR_FundingRateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private System.DateTime eR_FundingStartDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eR_GuaranteedDurationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eR_GuaranteedDurationTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eR_HostField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eR_InterBankPriceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eR_InterBankPriceSolve_YNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eR_InterestTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eR_Issuer_Date_OffsetField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eR_KI_CouponField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eR_KI_LevelField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eR_KI_ObservationFrequencyField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eR_KI_TypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eR_KOPercentageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eR_KOSettlementField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eR_KO_CouponField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eR_KO_LevelField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eR_KO_TypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eR_LeverageRatioField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eR_MaturityDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int eR_NoncallDurationField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eR_OTC_YNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eR_PP_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int eR_PaymentLagField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eR_PrincipalProtectionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eR_ProductDefinitionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eR_QuantoYNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eR_QuoteTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eR_Quote_Request_YNField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eR_RFQ_RMNameField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eR_RFQ_SourceField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eR_RateResetField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private int eR_RateResetOffsetField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eR_SecurityDescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eR_SettlementDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eR_SolveForField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eR_SpreadField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eR_StepDownField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eR_StrikePercentageField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eR_SymbolField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eR_Template_IDField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eR_TenorField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eR_TenorTypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eR_TextField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eR_TradeDateField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eR_TransactionTimeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eR_TypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eR_UnderlyingCcy1Field;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eR_UnderlyingCodeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eR_UnderlyingCode_TypeField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string eR_UpfrontField;
        
        [System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_CouponPercentage {
            get {
                return this.eP_CouponPercentageField;
            }
            set {
                if ((object.ReferenceEquals(this.eP_CouponPercentageField, value) != true)) {
                    this.eP_CouponPercentageField = value;
                    this.RaisePropertyChanged("EP_CouponPercentage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_CustomerID {
            get {
                return this.eP_CustomerIDField;
            }
            set {
                if ((object.ReferenceEquals(this.eP_CustomerIDField, value) != true)) {
                    this.eP_CustomerIDField = value;
                    this.RaisePropertyChanged("EP_CustomerID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_OfferPrice {
            get {
                return this.eP_OfferPriceField;
            }
            set {
                if ((object.ReferenceEquals(this.eP_OfferPriceField, value) != true)) {
                    this.eP_OfferPriceField = value;
                    this.RaisePropertyChanged("EP_OfferPrice");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_RM_Margin {
            get {
                return this.eP_RM_MarginField;
            }
            set {
                if ((object.ReferenceEquals(this.eP_RM_MarginField, value) != true)) {
                    this.eP_RM_MarginField = value;
                    this.RaisePropertyChanged("EP_RM_Margin");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Remark2 {
            get {
                return this.eP_Remark2Field;
            }
            set {
                if ((object.ReferenceEquals(this.eP_Remark2Field, value) != true)) {
                    this.eP_Remark2Field = value;
                    this.RaisePropertyChanged("EP_Remark2");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_StrikePercentage {
            get {
                return this.eP_StrikePercentageField;
            }
            set {
                if ((object.ReferenceEquals(this.eP_StrikePercentageField, value) != true)) {
                    this.eP_StrikePercentageField = value;
                    this.RaisePropertyChanged("EP_StrikePercentage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string EP_Upfront {
            get {
                return this.eP_UpfrontField;
            }
            set {
                if ((object.ReferenceEquals(this.eP_UpfrontField, value) != true)) {
                    this.eP_UpfrontField = value;
                    this.RaisePropertyChanged("EP_Upfront");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_AdjustmentType {
            get {
                return this.eR_AdjustmentTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.eR_AdjustmentTypeField, value) != true)) {
                    this.eR_AdjustmentTypeField = value;
                    this.RaisePropertyChanged("ER_AdjustmentType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Branch {
            get {
                return this.eR_BranchField;
            }
            set {
                if ((object.ReferenceEquals(this.eR_BranchField, value) != true)) {
                    this.eR_BranchField = value;
                    this.RaisePropertyChanged("ER_Branch");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_BuySell {
            get {
                return this.eR_BuySellField;
            }
            set {
                if ((object.ReferenceEquals(this.eR_BuySellField, value) != true)) {
                    this.eR_BuySellField = value;
                    this.RaisePropertyChanged("ER_BuySell");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_CallableFrequency {
            get {
                return this.eR_CallableFrequencyField;
            }
            set {
                if ((object.ReferenceEquals(this.eR_CallableFrequencyField, value) != true)) {
                    this.eR_CallableFrequencyField = value;
                    this.RaisePropertyChanged("ER_CallableFrequency");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_CashCurrency {
            get {
                return this.eR_CashCurrencyField;
            }
            set {
                if ((object.ReferenceEquals(this.eR_CashCurrencyField, value) != true)) {
                    this.eR_CashCurrencyField = value;
                    this.RaisePropertyChanged("ER_CashCurrency");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal double ER_CashOrderQuantity {
            get {
                return this.eR_CashOrderQuantityField;
            }
            set {
                if ((this.eR_CashOrderQuantityField.Equals(value) != true)) {
                    this.eR_CashOrderQuantityField = value;
                    this.RaisePropertyChanged("ER_CashOrderQuantity");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_CashflowFrequency {
            get {
                return this.eR_CashflowFrequencyField;
            }
            set {
                if ((object.ReferenceEquals(this.eR_CashflowFrequencyField, value) != true)) {
                    this.eR_CashflowFrequencyField = value;
                    this.RaisePropertyChanged("ER_CashflowFrequency");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Channel {
            get {
                return this.eR_ChannelField;
            }
            set {
                if ((object.ReferenceEquals(this.eR_ChannelField, value) != true)) {
                    this.eR_ChannelField = value;
                    this.RaisePropertyChanged("ER_Channel");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_CouponBarrier {
            get {
                return this.eR_CouponBarrierField;
            }
            set {
                if ((object.ReferenceEquals(this.eR_CouponBarrierField, value) != true)) {
                    this.eR_CouponBarrierField = value;
                    this.RaisePropertyChanged("ER_CouponBarrier");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_CouponPercentage {
            get {
                return this.eR_CouponPercentageField;
            }
            set {
                if ((object.ReferenceEquals(this.eR_CouponPercentageField, value) != true)) {
                    this.eR_CouponPercentageField = value;
                    this.RaisePropertyChanged("ER_CouponPercentage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_CouponType {
            get {
                return this.eR_CouponTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.eR_CouponTypeField, value) != true)) {
                    this.eR_CouponTypeField = value;
                    this.RaisePropertyChanged("ER_CouponType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Coupon_Frequency {
            get {
                return this.eR_Coupon_FrequencyField;
            }
            set {
                if ((object.ReferenceEquals(this.eR_Coupon_FrequencyField, value) != true)) {
                    this.eR_Coupon_FrequencyField = value;
                    this.RaisePropertyChanged("ER_Coupon_Frequency");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Created_By {
            get {
                return this.eR_Created_ByField;
            }
            set {
                if ((object.ReferenceEquals(this.eR_Created_ByField, value) != true)) {
                    this.eR_Created_ByField = value;
                    this.RaisePropertyChanged("ER_Created_By");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_DayBasis {
            get {
                return this.eR_DayBasisField;
            }
            set {
                if ((object.ReferenceEquals(this.eR_DayBasisField, value) != true)) {
                    this.eR_DayBasisField = value;
                    this.RaisePropertyChanged("ER_DayBasis");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_DayConvention {
            get {
                return this.eR_DayConventionField;
            }
            set {
                if ((object.ReferenceEquals(this.eR_DayConventionField, value) != true)) {
                    this.eR_DayConventionField = value;
                    this.RaisePropertyChanged("ER_DayConvention");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_EmailId {
            get {
                return this.eR_EmailIdField;
            }
            set {
                if ((object.ReferenceEquals(this.eR_EmailIdField, value) != true)) {
                    this.eR_EmailIdField = value;
                    this.RaisePropertyChanged("ER_EmailId");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_EntityName {
            get {
                return this.eR_EntityNameField;
            }
            set {
                if ((object.ReferenceEquals(this.eR_EntityNameField, value) != true)) {
                    this.eR_EntityNameField = value;
                    this.RaisePropertyChanged("ER_EntityName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Entity_ID {
            get {
                return this.eR_Entity_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.eR_Entity_IDField, value) != true)) {
                    this.eR_Entity_IDField = value;
                    this.RaisePropertyChanged("ER_Entity_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Exchange {
            get {
                return this.eR_ExchangeField;
            }
            set {
                if ((object.ReferenceEquals(this.eR_ExchangeField, value) != true)) {
                    this.eR_ExchangeField = value;
                    this.RaisePropertyChanged("ER_Exchange");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_ExpiryDate {
            get {
                return this.eR_ExpiryDateField;
            }
            set {
                if ((object.ReferenceEquals(this.eR_ExpiryDateField, value) != true)) {
                    this.eR_ExpiryDateField = value;
                    this.RaisePropertyChanged("ER_ExpiryDate");
                }
            }
        }

        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_FXSpread {
            get {
                return this.eR_FXSpreadField;
            }
            set {
                if ((object.ReferenceEquals(this.eR_FXSpreadField, value) != true)) {
                    this.eR_FXSpreadField = value;
                    this.RaisePropertyChanged("ER_FXSpread");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Frequency {
            get {
                return this.eR_FrequencyField;
            }
            set {
                if ((object.ReferenceEquals(this.eR_FrequencyField, value) != true)) {
                    this.eR_FrequencyField = value;
                    this.RaisePropertyChanged("ER_Frequency");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_FundingRate {
            get {
                return this.eR_FundingRateField;
            }
            set {
                if ((object.ReferenceEquals(this.eR_FundingRateField, value) != true)) {
                    this.eR_FundingRateField = value;
                    this.RaisePropertyChanged("ER_FundingRate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal System.DateTime ER_FundingStartDate {
            get {
                return this.eR_FundingStartDateField;
            }
            set {
                if ((this.eR_FundingStartDateField.Equals(value) != true)) {
                    this.eR_FundingStartDateField = value;
                    this.RaisePropertyChanged("ER_FundingStartDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_GuaranteedDuration {
            get {
                return this.eR_GuaranteedDurationField;
            }
            set {
                if ((object.ReferenceEquals(this.eR_GuaranteedDurationField, value) != true)) {
                    this.eR_GuaranteedDurationField = value;
                    this.RaisePropertyChanged("ER_GuaranteedDuration");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_GuaranteedDurationType {
            get {
                return this.eR_GuaranteedDurationTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.eR_GuaranteedDurationTypeField, value) != true)) {
                    this.eR_GuaranteedDurationTypeField = value;
                    this.RaisePropertyChanged("ER_GuaranteedDurationType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Host {
            get {
                return this.eR_HostField;
            }
            set {
                if ((object.ReferenceEquals(this.eR_HostField, value) != true)) {
                    this.eR_HostField = value;
                    this.RaisePropertyChanged("ER_Host");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_InterBankPrice {
            get {
                return this.eR_InterBankPriceField;
            }
            set {
                if ((object.ReferenceEquals(this.eR_InterBankPriceField, value) != true)) {
                    this.eR_InterBankPriceField = value;
                    this.RaisePropertyChanged("ER_InterBankPrice");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_InterBankPriceSolve_YN {
            get {
                return this.eR_InterBankPriceSolve_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.eR_InterBankPriceSolve_YNField, value) != true)) {
                    this.eR_InterBankPriceSolve_YNField = value;
                    this.RaisePropertyChanged("ER_InterBankPriceSolve_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_InterestType {
            get {
                return this.eR_InterestTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.eR_InterestTypeField, value) != true)) {
                    this.eR_InterestTypeField = value;
                    this.RaisePropertyChanged("ER_InterestType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Issuer_Date_Offset {
            get {
                return this.eR_Issuer_Date_OffsetField;
            }
            set {
                if ((object.ReferenceEquals(this.eR_Issuer_Date_OffsetField, value) != true)) {
                    this.eR_Issuer_Date_OffsetField = value;
                    this.RaisePropertyChanged("ER_Issuer_Date_Offset");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_KI_Coupon {
            get {
                return this.eR_KI_CouponField;
            }
            set {
                if ((object.ReferenceEquals(this.eR_KI_CouponField, value) != true)) {
                    this.eR_KI_CouponField = value;
                    this.RaisePropertyChanged("ER_KI_Coupon");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_KI_Level {
            get {
                return this.eR_KI_LevelField;
            }
            set {
                if ((object.ReferenceEquals(this.eR_KI_LevelField, value) != true)) {
                    this.eR_KI_LevelField = value;
                    this.RaisePropertyChanged("ER_KI_Level");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_KI_ObservationFrequency {
            get {
                return this.eR_KI_ObservationFrequencyField;
            }
            set {
                if ((object.ReferenceEquals(this.eR_KI_ObservationFrequencyField, value) != true)) {
                    this.eR_KI_ObservationFrequencyField = value;
                    this.RaisePropertyChanged("ER_KI_ObservationFrequency");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_KI_Type {
            get {
                return this.eR_KI_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.eR_KI_TypeField, value) != true)) {
                    this.eR_KI_TypeField = value;
                    this.RaisePropertyChanged("ER_KI_Type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_KOPercentage {
            get {
                return this.eR_KOPercentageField;
            }
            set {
                if ((object.ReferenceEquals(this.eR_KOPercentageField, value) != true)) {
                    this.eR_KOPercentageField = value;
                    this.RaisePropertyChanged("ER_KOPercentage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_KOSettlement {
            get {
                return this.eR_KOSettlementField;
            }
            set {
                if ((object.ReferenceEquals(this.eR_KOSettlementField, value) != true)) {
                    this.eR_KOSettlementField = value;
                    this.RaisePropertyChanged("ER_KOSettlement");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_KO_Coupon {
            get {
                return this.eR_KO_CouponField;
            }
            set {
                if ((object.ReferenceEquals(this.eR_KO_CouponField, value) != true)) {
                    this.eR_KO_CouponField = value;
                    this.RaisePropertyChanged("ER_KO_Coupon");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_KO_Level {
            get {
                return this.eR_KO_LevelField;
            }
            set {
                if ((object.ReferenceEquals(this.eR_KO_LevelField, value) != true)) {
                    this.eR_KO_LevelField = value;
                    this.RaisePropertyChanged("ER_KO_Level");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_KO_Type {
            get {
                return this.eR_KO_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.eR_KO_TypeField, value) != true)) {
                    this.eR_KO_TypeField = value;
                    this.RaisePropertyChanged("ER_KO_Type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_LeverageRatio {
            get {
                return this.eR_LeverageRatioField;
            }
            set {
                if ((object.ReferenceEquals(this.eR_LeverageRatioField, value) != true)) {
                    this.eR_LeverageRatioField = value;
                    this.RaisePropertyChanged("ER_LeverageRatio");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_MaturityDate {
            get {
                return this.eR_MaturityDateField;
            }
            set {
                if ((object.ReferenceEquals(this.eR_MaturityDateField, value) != true)) {
                    this.eR_MaturityDateField = value;
                    this.RaisePropertyChanged("ER_MaturityDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal int ER_NoncallDuration {
            get {
                return this.eR_NoncallDurationField;
            }
            set {
                if ((this.eR_NoncallDurationField.Equals(value) != true)) {
                    this.eR_NoncallDurationField = value;
                    this.RaisePropertyChanged("ER_NoncallDuration");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_OTC_YN {
            get {
                return this.eR_OTC_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.eR_OTC_YNField, value) != true)) {
                    this.eR_OTC_YNField = value;
                    this.RaisePropertyChanged("ER_OTC_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_PP_ID {
            get {
                return this.eR_PP_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.eR_PP_IDField, value) != true)) {
                    this.eR_PP_IDField = value;
                    this.RaisePropertyChanged("ER_PP_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal int ER_PaymentLag {
            get {
                return this.eR_PaymentLagField;
            }
            set {
                if ((this.eR_PaymentLagField.Equals(value) != true)) {
                    this.eR_PaymentLagField = value;
                    this.RaisePropertyChanged("ER_PaymentLag");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_PrincipalProtection {
            get {
                return this.eR_PrincipalProtectionField;
            }
            set {
                if ((object.ReferenceEquals(this.eR_PrincipalProtectionField, value) != true)) {
                    this.eR_PrincipalProtectionField = value;
                    this.RaisePropertyChanged("ER_PrincipalProtection");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_ProductDefinition {
            get {
                return this.eR_ProductDefinitionField;
            }
            set {
                if ((object.ReferenceEquals(this.eR_ProductDefinitionField, value) != true)) {
                    this.eR_ProductDefinitionField = value;
                    this.RaisePropertyChanged("ER_ProductDefinition");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_QuantoYN {
            get {
                return this.eR_QuantoYNField;
            }
            set {
                if ((object.ReferenceEquals(this.eR_QuantoYNField, value) != true)) {
                    this.eR_QuantoYNField = value;
                    this.RaisePropertyChanged("ER_QuantoYN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_QuoteType {
            get {
                return this.eR_QuoteTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.eR_QuoteTypeField, value) != true)) {
                    this.eR_QuoteTypeField = value;
                    this.RaisePropertyChanged("ER_QuoteType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Quote_Request_YN {
            get {
                return this.eR_Quote_Request_YNField;
            }
            set {
                if ((object.ReferenceEquals(this.eR_Quote_Request_YNField, value) != true)) {
                    this.eR_Quote_Request_YNField = value;
                    this.RaisePropertyChanged("ER_Quote_Request_YN");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_RFQ_RMName {
            get {
                return this.eR_RFQ_RMNameField;
            }
            set {
                if ((object.ReferenceEquals(this.eR_RFQ_RMNameField, value) != true)) {
                    this.eR_RFQ_RMNameField = value;
                    this.RaisePropertyChanged("ER_RFQ_RMName");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_RFQ_Source {
            get {
                return this.eR_RFQ_SourceField;
            }
            set {
                if ((object.ReferenceEquals(this.eR_RFQ_SourceField, value) != true)) {
                    this.eR_RFQ_SourceField = value;
                    this.RaisePropertyChanged("ER_RFQ_Source");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_RateReset {
            get {
                return this.eR_RateResetField;
            }
            set {
                if ((object.ReferenceEquals(this.eR_RateResetField, value) != true)) {
                    this.eR_RateResetField = value;
                    this.RaisePropertyChanged("ER_RateReset");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal int ER_RateResetOffset {
            get {
                return this.eR_RateResetOffsetField;
            }
            set {
                if ((this.eR_RateResetOffsetField.Equals(value) != true)) {
                    this.eR_RateResetOffsetField = value;
                    this.RaisePropertyChanged("ER_RateResetOffset");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_SecurityDescription {
            get {
                return this.eR_SecurityDescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.eR_SecurityDescriptionField, value) != true)) {
                    this.eR_SecurityDescriptionField = value;
                    this.RaisePropertyChanged("ER_SecurityDescription");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_SettlementDate {
            get {
                return this.eR_SettlementDateField;
            }
            set {
                if ((object.ReferenceEquals(this.eR_SettlementDateField, value) != true)) {
                    this.eR_SettlementDateField = value;
                    this.RaisePropertyChanged("ER_SettlementDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_SolveFor {
            get {
                return this.eR_SolveForField;
            }
            set {
                if ((object.ReferenceEquals(this.eR_SolveForField, value) != true)) {
                    this.eR_SolveForField = value;
                    this.RaisePropertyChanged("ER_SolveFor");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Spread {
            get {
                return this.eR_SpreadField;
            }
            set {
                if ((object.ReferenceEquals(this.eR_SpreadField, value) != true)) {
                    this.eR_SpreadField = value;
                    this.RaisePropertyChanged("ER_Spread");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_StepDown {
            get {
                return this.eR_StepDownField;
            }
            set {
                if ((object.ReferenceEquals(this.eR_StepDownField, value) != true)) {
                    this.eR_StepDownField = value;
                    this.RaisePropertyChanged("ER_StepDown");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_StrikePercentage {
            get {
                return this.eR_StrikePercentageField;
            }
            set {
                if ((object.ReferenceEquals(this.eR_StrikePercentageField, value) != true)) {
                    this.eR_StrikePercentageField = value;
                    this.RaisePropertyChanged("ER_StrikePercentage");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Symbol {
            get {
                return this.eR_SymbolField;
            }
            set {
                if ((object.ReferenceEquals(this.eR_SymbolField, value) != true)) {
                    this.eR_SymbolField = value;
                    this.RaisePropertyChanged("ER_Symbol");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Template_ID {
            get {
                return this.eR_Template_IDField;
            }
            set {
                if ((object.ReferenceEquals(this.eR_Template_IDField, value) != true)) {
                    this.eR_Template_IDField = value;
                    this.RaisePropertyChanged("ER_Template_ID");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Tenor {
            get {
                return this.eR_TenorField;
            }
            set {
                if ((object.ReferenceEquals(this.eR_TenorField, value) != true)) {
                    this.eR_TenorField = value;
                    this.RaisePropertyChanged("ER_Tenor");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_TenorType {
            get {
                return this.eR_TenorTypeField;
            }
            set {
                if ((object.ReferenceEquals(this.eR_TenorTypeField, value) != true)) {
                    this.eR_TenorTypeField = value;
                    this.RaisePropertyChanged("ER_TenorType");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Text {
            get {
                return this.eR_TextField;
            }
            set {
                if ((object.ReferenceEquals(this.eR_TextField, value) != true)) {
                    this.eR_TextField = value;
                    this.RaisePropertyChanged("ER_Text");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_TradeDate {
            get {
                return this.eR_TradeDateField;
            }
            set {
                if ((object.ReferenceEquals(this.eR_TradeDateField, value) != true)) {
                    this.eR_TradeDateField = value;
                    this.RaisePropertyChanged("ER_TradeDate");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_TransactionTime {
            get {
                return this.eR_TransactionTimeField;
            }
            set {
                if ((object.ReferenceEquals(this.eR_TransactionTimeField, value) != true)) {
                    this.eR_TransactionTimeField = value;
                    this.RaisePropertyChanged("ER_TransactionTime");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Type {
            get {
                return this.eR_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.eR_TypeField, value) != true)) {
                    this.eR_TypeField = value;
                    this.RaisePropertyChanged("ER_Type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_UnderlyingCcy1 {
            get {
                return this.eR_UnderlyingCcy1Field;
            }
            set {
                if ((object.ReferenceEquals(this.eR_UnderlyingCcy1Field, value) != true)) {
                    this.eR_UnderlyingCcy1Field = value;
                    this.RaisePropertyChanged("ER_UnderlyingCcy1");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_UnderlyingCode {
            get {
                return this.eR_UnderlyingCodeField;
            }
            set {
                if ((object.ReferenceEquals(this.eR_UnderlyingCodeField, value) != true)) {
                    this.eR_UnderlyingCodeField = value;
                    this.RaisePropertyChanged("ER_UnderlyingCode");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_UnderlyingCode_Type {
            get {
                return this.eR_UnderlyingCode_TypeField;
            }
            set {
                if ((object.ReferenceEquals(this.eR_UnderlyingCode_TypeField, value) != true)) {
                    this.eR_UnderlyingCode_TypeField = value;
                    this.RaisePropertyChanged("ER_UnderlyingCode_Type");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        internal string ER_Upfront {
            get {
                return this.eR_UpfrontField;
            }
            set {
                if ((object.ReferenceEquals(this.eR_UpfrontField, value) != true)) {
                    this.eR_UpfrontField = value;
                    this.RaisePropertyChanged("ER_Upfront");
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

#pragma warning restore 1591
